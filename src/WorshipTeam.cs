/*
 * Runs a WebView2 browser for the worship team and reads each page it reaches. A change of address
 * records a YouTube embed address. When loading finishes, the page's HTML is read back through a
 * script, and ReadPage collects links to ChordPro files. Either finding turns the parent's grow
 * button yellow. FetchSongs downloads the collected links and has ChordPro parse each one. It
 * builds a Song from ChordPro's static results and hands it to the parent to store. The two Show
 * methods build a page from the parent's current song and the selected part.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace WorshipTime
{
    /// <summary>
    /// A web panel beside the meeting: the worship team's service lists and song files, YouTube
    /// searches, and the whole current song or slideshow with the current part marked.
    /// </summary>
    internal class WorshipTeam
    {
        private Form1 m_parent;

        internal Microsoft.Web.WebView2.WinForms.WebView2 webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
        /// <summary>The current page's HTML, "" before any page.</summary>
        internal string html { get; private set; } = "";
        /// <summary>The current page's links to song files.</summary>
        internal List<string> songLinks = new List<string>();
        /// <summary>The embed address of the YouTube video page reached, "" when there is none.</summary>
        internal string youTubeLink = "";
        internal string youTubeTitle = "";

        internal WorshipTeam(Form1 parent)
        {
            m_parent = parent;
            InitializeBrowser();
        }

        /// <summary>
        /// This runs as async void from the constructor, so it returns before the browser is ready,
        /// and a failure is only logged. Until it completes, CoreWebView2 stays null, which the
        /// slideshow view checks.
        /// </summary>
        private async void InitializeBrowser()
        {
            webView21.DefaultBackgroundColor = Color.White;
            webView21.Name = "webView21";
            webView21.Dock = DockStyle.Fill;
            webView21.Hide();
            webView21.NavigationCompleted += webView21_NavigationCompleted;
            webView21.SourceChanged += webView21_SourceChanged;

            // The browser profile is kept in a temp folder named after the assembly.
            string userDataFolder = Path.Combine(Path.GetTempPath(), Assembly.GetExecutingAssembly().GetName().Name);
            try
            {
                var cwv2Environment = await CoreWebView2Environment.CreateAsync(null, userDataFolder);
                await webView21.EnsureCoreWebView2Async(cwv2Environment);
            }
            catch (Exception ex)
            {
                SimpleLogger.SimpleLog.Error(ex.Message, true);
            }
        }

        private void webView21_SourceChanged(object sender, CoreWebView2SourceChangedEventArgs e)
        {
            // A YouTube video page gives its embed address; "+" then adds the video.
            Match video = Regex.Match(webView21.Source?.ToString() ?? "", @"youtube\.com/watch\?v=([\w-]+)");
            youTubeLink = video.Success ? "https://www.youtube.com/embed/" + video.Groups[1].Value : "";
            MarkGrowButton();
        }

        private async void webView21_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // ExecuteScriptAsync returns its result as JSON, so a string comes back quoted and
            // escaped. The quotes are stripped and the escapes undone, and a non-string result
            // such as null is skipped.
            string page = await webView21.ExecuteScriptAsync("document.documentElement.outerHTML;");
            if (page.Length > 1 && page.StartsWith("\""))
                ReadPage(Regex.Unescape(page.Substring(1, page.Length - 2)));
        }

        /// <summary>Takes in the page the browser loaded: keeps its HTML and its song file links.</summary>
        internal void ReadPage(string pageHtml)
        {
            html = pageHtml;
            songLinks.Clear();
            Uri baseUri = webView21.Source;
            // The pattern takes only quoted href values that end in one of the listed ChordPro
            // extensions, in any letter case.
            foreach (Match link in Regex.Matches(pageHtml, "href\\s*=\\s*[\"']([^\"']+\\.(?:cho|chopro|chordpro|crd|pro))[\"']", RegexOptions.IgnoreCase))
            {
                // Entities are decoded before the address is resolved, so &amp; inside a link
                // becomes &.
                string href = WebUtility.HtmlDecode(link.Groups[1].Value);
                Uri uri;
                if (baseUri != null ? Uri.TryCreate(baseUri, href, out uri) : Uri.TryCreate(href, UriKind.Absolute, out uri))
                    if (!songLinks.Contains(uri.AbsoluteUri)) songLinks.Add(uri.AbsoluteUri);
            }
            MarkGrowButton();
        }

        private void MarkGrowButton()
        {
            // This only sets the colour; no code here turns it back.
            if (songLinks.Count > 0 || youTubeLink.Length > 0)
                m_parent.growButton.BackColor = Color.Yellow;
        }

        /// <summary>
        /// Downloads each song link, stores the song in the database and adds it to the meeting.
        /// A link that cannot be read is reported and skipped.
        /// </summary>
        internal void FetchSongs()
        {
            var failed = new List<string>();
            foreach (string link in songLinks)
            {
                // Each download goes to the temp folder under the link's file name, replacing any
                // earlier file with that name.
                string file = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(link).LocalPath));
                try
                {
                    using (var client = new WebClient())
                        client.DownloadFile(link, file);
                    // parseChordpro leaves its results in ChordPro's static members, so
                    // SongFromChordPro must read them before the next file is parsed.
                    ChordPro.parseChordpro(file);
                    m_parent.StoreSong(SongFromChordPro(Path.GetFileNameWithoutExtension(file)), true);
                }
                catch (Exception ex)
                {
                    SimpleLogger.SimpleLog.Error(link + ": " + ex.Message, true);
                    failed.Add(link);
                }
            }
            // The list is cleared even after failures, so the same links are not fetched twice.
            songLinks.Clear();
            if (failed.Count > 0)
                MessageBox.Show("Could not read\r\n" + string.Join("\r\n", failed));
        }

        /// <summary>
        /// The song ChordPro has just read: a comment line names a part, and a blank line ends
        /// one, so lines after it without a name start a new numbered part.
        /// </summary>
        private static Song SongFromChordPro(string fileTitle)
        {
            var song = new Song();
            song.Title = ChordPro.Title.Length > 0 ? ChordPro.Title : fileTitle;
            song.AugmentedTitle = song.Title;
            song.Author = ChordPro.Author;
            song.Copyright = ChordPro.Copyright;
            song.Background = "";
            song.ChordsData = ChordPro.chordLines;
            var sections = new Queue<string>();
            // Section names are taken in page order from the chord HTML; each one starts a named
            // part only when its line comes up in the lyrics, in that order.
            foreach (Match m in Regex.Matches(ChordPro.chordLines, "<span class=\"section\">(.*?)</span>"))
                sections.Enqueue(WebUtility.HtmlDecode(m.Groups[1].Value));
            List<string> part = null;
            foreach (string line in ChordPro.lyricLines)
            {
                // Only the head of the queue is compared, so a section line that comes out of
                // order is treated as an ordinary lyric line.
                if (sections.Count > 0 && line == sections.Peek())
                    part = NewPart(song, sections.Dequeue());
                else if (line.Trim().Length == 0)
                    part = null;
                else
                {
                    // For example, lyrics Verse 1, a, b, blank, c with a single section Verse 1
                    // give Verse 1 with a and b, then Part 2 with c.
                    if (part == null) part = NewPart(song, "Part " + (song.ItemKeys.Count + 1));
                    part.Add(line);
                }
            }
            return song;
        }

        private static List<string> NewPart(Song song, string name)
        {
            string key = name;
            // Repeated names get a number: Chorus, Chorus (2), Chorus (3).
            for (int i = 2; song.Items.ContainsKey(key); i++) key = name + " (" + i + ")";
            song.ItemKeys.Add(key);
            song.Items.Add(key, new List<string>());
            return song.Items[key];
        }

        internal void Show()
        {
            webView21.Show();
            webView21.BringToFront();
        }

        internal void Hide()
        {
            webView21.Hide();
        }

        internal void GoBack()
        {
            // The browser steps through its history by script, and the call is not awaited.
            webView21.ExecuteScriptAsync("window.history.back()");
        }

        internal void GoForward()
        {
            webView21.ExecuteScriptAsync("window.history.go(1)");
        }

        /// <summary>The whole current song with the current part marked, or hidden when hide is set.</summary>
        internal void ShowSongInWorshipTeamBrowser(bool hide)
        {
            Song song = m_parent.g_song;
            if (hide || song == null)
            {
                Hide();
                return;
            }
            string page = "<!DOCTYPE html><html><head><style> body { background-color: white; font-family: Arial, Helvetica, sans-serif; } " +
                          " .current { background-color: yellow; } h3 { margin-bottom: 2px; } </style></head><body>";
            page += "<h2>" + WebUtility.HtmlEncode(song.Title) + "</h2>";
            for (int i = 0; i < song.ItemKeys.Count; i++)
            {
                string key = song.ItemKeys[i];
                // A part is marked when its index equals the parent's selected index; -1 marks no
                // part. Titles, names and lines are all HTML-encoded.
                page += "<div" + (i == m_parent.versesCombo.SelectedIndex ? " class=\"current\"" : "") + "><h3>" + WebUtility.HtmlEncode(key) + "</h3><p>";
                page += string.Join("<br>\r\n", song.Items[key].ConvertAll(WebUtility.HtmlEncode)) + "</p></div>\r\n";
            }
            page += "</body></html>";
            webView21.NavigateToString(page);
            Show();
        }

        /// <summary>All the slides of the current slideshow with the current one marked, or hidden when hide is set.</summary>
        internal void ShowSlideshowInWorshipTeamBrowser(bool hide)
        {
            Song song = m_parent.g_song;
            if (hide || song == null)
            {
                Hide();
                return;
            }
            string page = "<!DOCTYPE html><html><head><style> body { background-color: white; font-family: Arial, Helvetica, sans-serif; } " +
                          " img { width: 30%; margin: 4px; border: 4px solid white; } img.current { border-color: yellow; } </style></head><body>";
            page += "<h2>" + WebUtility.HtmlEncode(song.Title) + "</h2>";
            string folder = "";
            for (int i = 0; i < song.ItemKeys.Count; i++)
            {
                // The first line of each part holds the picture's path.
                string picture = song.Items[song.ItemKeys[i]][0];
                folder = Path.GetDirectoryName(picture);
                // Each src is the bare file name under the virtual host, and that host is mapped
                // to the folder of the last picture in the loop.
                page += "<img" + (i == m_parent.versesCombo.SelectedIndex ? " class=\"current\"" : "") + " alt=\"" + WebUtility.HtmlEncode(song.ItemKeys[i]) +
                        "\" src=\"http://appassets.example/" + WebUtility.HtmlEncode(Path.GetFileName(picture)) + "\">\r\n";
            }
            page += "</body></html>";
            // The mapping needs the browser to be ready; without it, the page still loads, but the
            // pictures cannot be fetched.
            if (folder.Length > 0 && webView21.CoreWebView2 != null)
                webView21.CoreWebView2.SetVirtualHostNameToFolderMapping("appassets.example", folder, CoreWebView2HostResourceAccessKind.DenyCors);
            webView21.NavigateToString(page);
            Show();
        }
    }
}
