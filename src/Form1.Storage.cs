/*
 * Keeps the meeting's songs and the song database in step, builds the Bible projection page, and
 * opens and closes the projection screens. Meeting songs live in the g_songs dictionary, keyed by
 * the title strings that songsCombo also lists. Changes reach that dictionary from captured web
 * pages (ProcessDocument, doDyslexiaMode), from StoreSong and from the YouTube button, and each
 * change then saves the meeting list to tempDb through SaveCurrentSongList. LoadCurrentSongList
 * reads that list back and only sets m_refreshMeetingSongs; the 40 ms RefreshSongsTimer sees the
 * flag and rebuilds the combo on the UI thread. Several database methods first check
 * g_dbThreadRunning, set it and clear it afterwards, and they skip their work entirely when it is
 * already set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using LibVLCSharp.Shared;

using LiteDB;

namespace WorshipTime
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Builds a complete HTML page for the current item of g_song and hands it to
        /// BibleProjectionScreen together with the song's background, then marks the Bible as
        /// showing.
        /// </summary>
        private void ShowBibleReferenceProjection()
        {
            // The size comes from the setting parsed in onFormLoad and is later written with the
            // invariant culture, so 2.5 becomes "2.5em" and not "2,5em" on a comma-decimal system.
            double fontSize = m_fontSizeBibleProjection;
            // Kill any currently active PowerPoint slideshow.
            if (powerPoint != null && !powerPoint.HasExited)
                powerPoint.CloseMainWindow();


            string html = "<!DOCTYPE html><html>\r\n<head>\r\n<style type = \"text/css\"> \r\n ";
            // With no background or after a fade to blank, the body rule only sets a black
            // background; otherwise it also sets Arial and 3% side margins.
            if (noBackground||fadedToBlank)
            {
                html += " body { background-color: black; overflow: hidden; } \r\n";
            }
            else
            {
                html += " body { font-family: Arial, Helvetica, sans-serif; background-color: black; margin-left: 3%; margin-right: 3%; overflow-y: hidden; } \r\n";

            }
            // The verse text and background image are added only when neither fade flag is set; a
            // faded state produces a page with just the style block and the index script, so the
            // screen shows an empty body.
            if (!fadedToBackground && !fadedToBlank)
            {
                html += " html, body { width: 100%; height: 100%;\t} ";
                html += " html { display: table; } ";
                // Making html a table and body a middle-aligned table cell centres the verse text
                // vertically on the screen.
                html += " body { display: table-cell; vertical-align: middle; color: white;" +
                                    "\r\n\t\t\t\t\t font-size: " + fontSize.ToString(CultureInfo.InvariantCulture) + "em; text-shadow: -1px 1px 2px black, 0 0 2px black, 0 0 2px black; transition: opacity 1s; } ";
                html += " h2 {  font-style: italic; font-size: 1.2em; } \r\n ";
                // These elements are hidden, so any such tags in the item text do not appear on
                // the projection.
                html += " h3, h4,ol,a { display: none; } \r\n ";
                html += " div {  font-weight: bold;  margin: 0.5%; } \r\n ";

                html += "</style>\r\n </head>\r\n <body>\r\n";
                // background image.

                html += "<img id=\"background\" style=\"width: 100vw; height: 100vh; object-fit: cover; position: fixed; top: 0px; left: 0px; z-index: -1; transition: opacity 1s;\" " +
                    "src=\"http://appassets.example/" + Path.GetFileName(g_song.Background) + "\" >";



                //text 
                html += "<div class=\"mySlides\" style=\"transition: height 0s ease 0.5s; transition: opacity 0.5s\">";
                html += "<div id=\"main\" class=\"element\" >";

                // currentDisplayItem indexes ItemKeys, and that key selects the item's list of
                // lines. The lines are joined with CRLF inside one paragraph, and HTML renders
                // those breaks as spaces, so the lines flow together as running text.
                string bibleKey = g_song.ItemKeys[currentDisplayItem];
                html += "<p>" + String.Join("\r\n", g_song.Items[bibleKey].ToArray()) + "</p></div>";
                html += "</div>";
                html += "\r\n";

            }
            else
                html += "</style>\r\n </head>\r\n <body>\r\n";
            // jump to the current verse.
            html += string.Format("<script>\tvar myIndex = {0}; </script> ", versesCombo.SelectedIndex);
            html += "</body></html>\r\n";

            html = BibleSearch.AddScrolling(html, Properties.Settings.Default.InitialScrollBible);

            // The background path also goes to the screen, matching the image name that the page
            // requests from the appassets host.
            BibleProjectionScreen.ShowOnProjectionScreen(html, g_song.Background);

            g_showingBible = true;
        }


        /// <summary>
        /// In portrait mode the handler pushes the splitter to the full form width and explains
        /// why. In landscape mode it toggles the splitter. For example, on a form 1800 wide, a
        /// position of 900 or more (or exactly 320) moves it to 800, which is 4/9 of the width. A
        /// position below 900 moves it to 1800, so the next click brings it back to 800.
        /// </summary>
        private void enablePreviewScreen_Click(object sender, EventArgs e)
        {
            if (!g_landscapeMode)
            {
                splitContainer2.SplitterDistance = this.Width;
                MessageBox.Show("Projection controls are disabled \r\nin portrait mode.");
            }
            else
            {
                int pos = splitContainer2.SplitterDistance;

                if (pos >= this.Width / 2 || pos == 320)
                    splitContainer2.SplitterDistance = this.Width * 4 / 9;
                else
                    splitContainer2.SplitterDistance = this.Width;

                previewBrowser.Visible = true;

                controlsPanel.Visible = true;
                // The Bible book list is bound again on every click, which resets the combo to
                // that array.
                bibleSearchCombo.DataSource = new BindingSource(BibleSearch.bibleBooksArray, null);
                bibleSearchCombo.Enabled = true;

                if (songsCombo.Items.Count > 0)
                    versesCombo.Focus();
                // An empty message clears whatever the projection screen was showing.
                ShowMessageOnProjectionScreen("");
            }
        }


        /// <summary>
        /// Clears the projection screen. If the media display reports that it resumed from a pause,
        /// focus simply returns to the verse list; otherwise the one-second
        /// ShowProjectionScreenTimer is started to bring the screen up.
        /// </summary>
        private void CreateProjectionScreen()
        {
            ShowMessageOnProjectionScreen("");

            if (mediaDisplay.UnPauze())
            {
                versesCombo.Focus();
            }
            else
            {
                ShowProjectionScreenTimer.Interval = 1000;
                ShowProjectionScreenTimer.Start();

                if (songsCombo.Items.Count > 0)
                    versesCombo.Focus();
            }
        }

        /// <summary>
        /// Hides the fade buttons first. When the media display pauses, only the Bible screen is
        /// hidden, so playback can later resume through CreateProjectionScreen. Otherwise
        /// PowerPoint is closed, all control panels are hidden and every projection surface is
        /// hidden.
        /// </summary>
        private void DestroyProjectionScreen()
        {
            button_FadeToBackground.Visible = false;
            button_FadeToBlank.Visible = false;
            if (mediaDisplay.Pauze())
            {
                if (BibleProjectionScreen.OnProjectionScreen)
                    BibleProjectionScreen.Hyde();
            }
            else
            {
                if (powerPoint != null && !powerPoint.HasExited)
                {
                    // CloseMainWindow asks the slideshow to close, and Close then releases this
                    // Process object. Setting the field to null makes later HasExited checks skip
                    // it.
                    powerPoint.CloseMainWindow();
                    powerPoint.Close();
                    powerPoint = null;
                }
                bibleControls.Visible = false;
                mediaControls.Visible = false;
                songControls.Visible = false;
                slideshowControls.Visible = false;
                youTubeControls.Visible = false;
                powerPointControls.Visible = false;


                YouTubeScreensHide(false);
                if (BibleProjectionScreen.OnProjectionScreen)
                    BibleProjectionScreen.Hyde();
                ProgectionScreen.Hyde();
                mediaDisplay.Hyde();
            }
        }


        private void aboutButton_Click(object sender, EventArgs e)
        {
            // The static alreadyShowing flag stops a second About box from opening while one is
            // already visible.
            if (AboutBox1.alreadyShowing == false)
            {
                aboutBox = new AboutBox1(WebInterface.CurrentVersion);
                aboutBox.Show();
                aboutBox.TopMost = true;
            }
        }

        /// <summary>
        /// Orientation is judged from the primary screen's working area, not from the form size. A
        /// square area counts as landscape.
        /// </summary>
        private void OnSizeChangedHandler(object sender, EventArgs e)
        {
            Screen screen = Screen.PrimaryScreen;
            if (screen.WorkingArea.Width < screen.WorkingArea.Height)
            {
                g_landscapeMode = false;
                // Move majority of menu screen off to the right.
                splitContainer2.SplitterDistance = this.Width;
                // No popup buttons in portrait mode.
                youtubeBrowseButton2.Visible = false;
                // The secondary browse buttons are only hidden here; the landscape branch leaves
                // their visibility to controlsPanelSizeChanged.
                slideshowBrowseButton2.Visible = false;
                videoBrowseButton2.Visible = false;
                powerpointBrowseButton2.Visible = false;

            }
            else
            {
                g_landscapeMode = true;
                // Landscape layout is recalculated by the panel's own size handler, called with
                // null event arguments.
                controlsPanelSizeChanged(sender, null);
            }
        }

        private void onFormLoad(object sender, EventArgs e)
        {
            // Font sizes are stored as text and parsed with the invariant culture, so a stored
            // "1.5" reads as one and a half in any locale.
            m_previewfontSize = Convert.ToDouble(Properties.Settings.Default.PreviewScreenFontSize, CultureInfo.InvariantCulture);
            m_projectionfontSize = Convert.ToDouble(Properties.Settings.Default.ProjectionScreenFontSize, CultureInfo.InvariantCulture);
            m_fontSizeBiblePreview = Convert.ToDouble(Properties.Settings.Default.PreviewScreenBibleFontSize, CultureInfo.InvariantCulture);
            m_fontSizeBibleProjection = Convert.ToDouble(Properties.Settings.Default.ProjectionScreenBibleFontSize, CultureInfo.InvariantCulture);

            String password = Properties.Settings.Default.Password;

            // This short 40 ms poll is how a meeting list loaded away from the combo reaches the
            // UI soon after m_refreshMeetingSongs is set.
            RefreshSongsTimer.Interval = 40;
            RefreshSongsTimer.Tick += RefreshSongsTimer_Tick;
            RefreshSongsTimer.Start();

            // Every 20 seconds the Bible version list is refreshed.
            RefreshBibleVersionsTimer.Interval = 20000;
            RefreshBibleVersionsTimer.Tick += RefreshBibleVersionsTimer_Tick;
            RefreshBibleVersionsTimer.Start();

            // 5 * 60000 ms is five minutes between licence checks and song uploads.
            CheckUpdateTimer.Interval = 5 * 60000;
            CheckUpdateTimer.Tick += CheckUpdateTimer_Tick;
            CheckUpdateTimer.Start();
        }

        private void RefreshBibleVersionsTimer_Tick(object sender, EventArgs e)
        {
            BibleSearch.updateBibleList(null);
        }


        /// <summary>
        /// Refills the song combo from the keys of g_songs, re-enables it and updates the dyslexia
        /// song list. Focus moves to the verse list only when there is at least one song.
        /// </summary>
        private void RefreshSongs()
        {
            List<string> userSongs = g_songs.Select(kvp => kvp.Key).ToList();

            songsCombo.Items.Clear();
            songsCombo.Items.AddRange(userSongs.ToArray());

            songsCombo.Enabled = true;
            updateDyslexiaSongs();
            if (songsCombo.Items.Count > 0)
                versesCombo.Focus();
        }

        private void RefreshSongsTimer_Tick(object sender, EventArgs e)
        {
            if (m_refreshMeetingSongs)
            {
                // The flag is cleared before refreshing, so each request causes exactly one
                // rebuild.
                m_refreshMeetingSongs = false;
                RefreshSongs();
            }
        }

        private void ApplyLicenceOptions()
        {
            // When called off the UI thread, the method queues itself on the UI thread with
            // BeginInvoke and returns at once, so all control changes below run on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new valueDelegate(ApplyLicenceOptions));
                return;
            }


            // A restricted licence disables projection, dyslexia mode and song find, create and
            // edit, hides the controls panel and disables the preview browser.
            ProjectionButton.Enabled = !WebInterface.Restricted;
            DyslexiaButton.Enabled = !WebInterface.Restricted;
            findSongButton.Enabled = !WebInterface.Restricted;
            createSongButton.Enabled = !WebInterface.Restricted;
            editSongButton.Enabled = !WebInterface.Restricted;
            previewBrowser.webView21.Enabled = !WebInterface.Restricted;

            controlsPanel.Visible = !WebInterface.Restricted;

            if (WebInterface.Restricted)
            {
                // Move majority of menus off to the right.
                splitContainer2.SplitterDistance = this.Width;
            }

            // The title shows the assembly's major and minor version and the server status;
            // version 3.2 gives "WorshipTime v3.2, " followed by the status.
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            string newText = "WorshipTime v" + ver.Major.ToString() + "." + ver.Minor.ToString() + ", " + WebInterface.ServerStatus;
            if(this.InvokeRequired)
            {
                this.Invoke((Action)(() => Text = newText));
            }
            else
                this.Text = newText;
        }
        /// <summary>
        /// Checks the licence before applying it, so the UI reflects the latest answer, and then
        /// uploads the local song library.
        /// </summary>
        private void CheckUpdateTimer_Tick(object sender, EventArgs e)
        {
            WebInterface.checkLicence();
            ApplyLicenceOptions();
            WebInterface.uploadLocalSongLibraryToWeb();
        }




        /// <summary>
        /// Turns a captured chord page into a standalone page with the performance background
        /// colour. It stores the result as ChordsData on every meeting song with a matching Title,
        /// writes it to the database and saves the meeting list. Two page layouts are recognised by
        /// marker text. For any other page it returns the current song's stored chords, or "" when
        /// there is no current song.
        /// </summary>
        internal string doDyslexiaMode(string html)
        {
            try
            {
                string retVal = html;
                if (retVal.Contains("ChordSheetViewerContainer"))
                {

                    // get the title first.
                    int start = retVal.IndexOf("cproTitle\"") + 11;
                    // The + 11 above skips the 11 characters of cproTitle"> so that start sits on
                    // the title text, which ends at the next </span>.
                    int end = retVal.IndexOf("</span>", start);
                    string title = retVal.Substring(start, end - start);

                    // Steps back nine characters before the container marker so the cut includes
                    // the start of its tag; the cut ends at the first <script after it.
                    start = retVal.IndexOf("ChordSheetViewerContainer") - 9;
                    end = retVal.IndexOf("<script", start);
                    retVal = retVal.Substring(start, (end - start));

                    // Remove the CSS file inclusion in the centre of the chords text.
                    start = retVal.IndexOf("<link");
                    // Removes only the first <link ...> tag, up to and including its closing >.
                    end = retVal.IndexOf(">", start) + 1;
                    retVal = retVal.Remove(start, end - start);

                    // The page's own stylesheet is replaced by a single link to the chord sheet
                    // stylesheet served from the appassets host.
                    string endScript = "http://appassets.example/ChordSheet_v21.css";
                    string js = "<html><head><link rel='stylesheet' type='text/css' href='" + endScript + "' /></head>";
                    retVal = js + "<body style=\"background-color: " + Properties.Settings.Default.PerformanceBackground + "; padding: 0px; margin: 0px;\" >" + retVal + "</body></html>";
                    // And use the correct background colour
                    retVal = retVal.Replace("<div", "<div style=\"background-color: " + Properties.Settings.Default.PerformanceBackground + ";\" ");
                    // Every div and span gets an inline background, so nested elements cannot show
                    // a different colour from the body.
                    retVal = retVal.Replace("<span", "<span style=\"background-color: " + Properties.Settings.Default.PerformanceBackground + ";\" ");

                    List<Song> songs = g_songs.Select(x => x.Value).ToList();


                    // All songs with this Title are updated, not just the first, and each one
                    // triggers a separate database update.
                    foreach (Song s in songs)
                    {
                        if (s.Title.Equals(title))
                        {
                            s.ChordsData = retVal;
                            UpdateSongInDatabase(s);
                            // Writes back through the dictionary by AugmentedTitle when the song is
                            // keyed by it; items keyed by Title are the same object, already set.
                            if (g_songs.ContainsKey(s.AugmentedTitle))
                                g_songs[s.AugmentedTitle].ChordsData = retVal;
                        }
                    }
                    SaveCurrentSongList();
                    return retVal;
                }

                else if (retVal.Contains("<!-- Chord Stuff -->"))
                {
                    // Header title is the song title. Really.
                    int start = retVal.ToLower().IndexOf("<h1>", retVal.IndexOf("<h1>") + 1) + 4;
                    // The title is the text of the second <h1> on the page: the search starts one
                    // character past the first <h1>, and + 4 skips the tag itself.
                    int end = retVal.ToLower().IndexOf("</h1>", start);
                    string title = retVal.Substring(start, end - start);

                    // Start from the div.
                    start = retVal.IndexOf("<div id=\"songDisplay\"");
                    // Everything before the songDisplay div is dropped, and then everything from
                    // the //Chords comment onward is cut off.
                    retVal = retVal.Remove(0, start);
                    // Remove and before and after the HTML section.
                    end = retVal.IndexOf("<!-- //Chords -->");
                    retVal = retVal.Substring(0, end);

                    // Each "125%" in the fragment becomes "200%", enlarging those sizes for
                    // performance.
                    retVal = retVal.Replace("125%", "200%");
                    string js = "<!DOCTYPE html>\t" +
                        "<html><head><style>";

                    js += " body { background-color: " + Properties.Settings.Default.PerformanceBackground + "; } ";
                    // Chord and lyric divs use monospace fonts, and spans are inline-block;
                    // section labels get a 20px top margin.
                    js += " div { font-family: \"Lucida Console\", \"Courier New\", monospace;  } ";
                    js += " h1 { font-family: Arial, Helvetica, sans-serif; } ";
                    js += " span { display: inline-block; } ";
                  js += " .segment-label { margin-top: 20px; } ";

                    js += "</style></head>";


                    // The title is put back as an h1 because the cut removed the original heading.
                    retVal = js + "<body><h1>" + title + "</h1>" + retVal + "</body>";



                    List<Song> songs = g_songs.Select(x => x.Value).ToList();

                    foreach (Song s in songs)
                    {
                        if (s.Title.Equals(title))
                        {
                            s.ChordsData = retVal;
                            UpdateSongInDatabase(s);
                            if (g_songs.ContainsKey(s.AugmentedTitle))
                                g_songs[s.AugmentedTitle].ChordsData = retVal;
                        }
                    }
                    SaveCurrentSongList();
                    return retVal;

                }
                else
                {
                    // For a page in neither layout, the stored chords of the current song are
                    // returned instead.
                    if (g_song != null)
                        return g_song.ChordsData;
                }
            }
            catch(Exception dme)
            {
                // Any failure, such as a missing end marker giving Substring a negative length, is
                // logged and the method falls through to return "".
                SimpleLogger.SimpleLog.Error(dme.Message, true);
            }
            return "";
        }




        /// <summary>
        /// Stores the song in the song database, replacing the stored song with the same Id or
        /// else the one stored under previousTitle (the song's own AugmentedTitle when null), and
        /// refreshes the database list. The meeting's copy under that title is replaced, keeping
        /// its place; a song the meeting does not hold is added when addToMeeting is set.
        /// </summary>
        internal void StoreSong(Song song, bool addToMeeting, string previousTitle = null)
        {
            // The lookup key is the old title when the song is being renamed, otherwise its
            // current AugmentedTitle.
            string key = previousTitle ?? song.AugmentedTitle;
            Directory.CreateDirectory(Path.GetDirectoryName(songDb));
            using (var db = new LiteDatabase(songDb))
            {
                var songs = db.GetCollection<Song>("songs", BsonAutoId.ObjectId);
                // Id is used for lookup only when it already holds an ObjectId; otherwise the
                // stored song is looked up by the key title.
                Song stored = song.Id != null && song.Id.IsObjectId ? songs.FindById(song.Id) : null;
                if (stored == null)
                    stored = songs.FindOne(x => x.AugmentedTitle == key);
                // A new song gets its ObjectId here: Id also holds the meeting file's numbers, so
                // LiteDB cannot fill it in itself.
                song.Id = stored?.Id ?? ObjectId.NewObjectId();
                // Update replaces the whole stored document with this song, since song.Id now
                // matches the stored one.
                if (stored != null)
                    songs.Update(song);
                else
                    songs.Insert(song);
            }
            // The database song list is re-queried and rebound, so the combo also shows a new or
            // renamed song.
            g_SongsInDatabase = new List<string>(ListSongsInDatabase());
            databaseSongsCombo.DataSource = new BindingSource(g_SongsInDatabase, null);

            if (g_songs.ContainsKey(key))
            {
                // Rebuilt in the same order, so a changed title keeps the song's place.
                var meeting = g_songs.ToList();
                // Example: a meeting of A, B, C where B is renamed B2 becomes A, B2, C, and the
                // combo entry at B's index is replaced in place.
                g_songs.Clear();
                foreach (var kvp in meeting)
                    g_songs.Add(kvp.Key == key ? song.AugmentedTitle : kvp.Key, kvp.Key == key ? song : kvp.Value);
                songsCombo.Items[songsCombo.Items.IndexOf(key)] = song.AugmentedTitle;
            }
            else if (addToMeeting && !g_songs.ContainsKey(song.AugmentedTitle))
            {
                g_songs.Add(song.AugmentedTitle, song);
                songsCombo.Items.Add(song.AugmentedTitle);
            }
            else
                return;
            // If the replaced song was the current one, it is reselected and the selection handler
            // is run again so the displays show the new content.
            if (g_song != null && g_song.AugmentedTitle == key)
            {
                g_song = song;
                songsCombo.SelectedItem = song.AugmentedTitle;
                songsCombo_SelectedIndexChanged(null, null);
            }
            SaveCurrentSongList();
        }

        /// <summary>
        /// Takes a page the SongSelect browser reached. A chord sheet goes to doDyslexiaMode. A
        /// lyrics page, marked by "CCLI Song #", becomes a song: the first h1 or h2 is the title,
        /// each h3 names a part whose lines are the following paragraph's lines, the element of
        /// class "author" holds the author and the one of class "copyright" the copyright. The
        /// song is stored and added to the meeting. Other pages change nothing.
        /// </summary>
        internal void ProcessDocument(string html)
        {
            if (html.Contains("ChordSheetViewerContainer"))
            {
                doDyslexiaMode(html);
                return;
            }
            if (!html.Contains("CCLI Song #")) return;

            // Strips tags, decodes HTML entities and trims, so "<b>Faith &amp; Hope</b> " becomes
            // "Faith & Hope".
            Func<string, string> text = fragment => WebUtility.HtmlDecode(Regex.Replace(fragment, "<[^>]*>", "")).Trim();
            // Singleline lets . match across line breaks inside elements, and IgnoreCase accepts
            // <H1> as well as <h1>.
            var options = RegexOptions.Singleline | RegexOptions.IgnoreCase;
            var title = Regex.Match(html, "<h[12][^>]*>(.*?)</h[12]>", options);
            // Without a non-empty h1 or h2 there is no title, and the page is ignored.
            if (!title.Success || text(title.Groups[1].Value).Length == 0) return;

            Song song = new Song();
            song.Title = text(title.Groups[1].Value);
            song.AugmentedTitle = song.Title;
            // Matches the first class attribute that contains "author" anywhere, such as
            // class="song-author", and takes the text up to the next closing tag. With no match
            // the group is empty and the author becomes "".
            song.Author = text(Regex.Match(html, "class=\"[^\"]*author[^\"]*\"[^>]*>(.*?)</", options).Groups[1].Value);
            song.Copyright = text(Regex.Match(html, "class=\"[^\"]*copyright[^\"]*\"[^>]*>(.*?)</", options).Groups[1].Value);
            song.Background = "";
            // Only an h3 followed by nothing but whitespace and then a <p> counts as a part.
            foreach (Match part in Regex.Matches(html, "<h3[^>]*>(.*?)</h3>\\s*<p[^>]*>(.*?)</p>", options))
            {
                string name = text(part.Groups[1].Value);
                // Unnamed parts are skipped, and for a repeated name only the first paragraph is
                // kept.
                if (name.Length == 0 || song.Items.ContainsKey(name)) continue;
                song.ItemKeys.Add(name);
                // Lines are split on <br>, <br/> or <br />, and lines that are empty after
                // stripping are dropped: "One<br/>Two<br>" gives ["One", "Two"].
                song.Items.Add(name, Regex.Split(part.Groups[2].Value, "<br\\s*/?>", options).Select(text).Where(l => l.Length > 0).ToList());
            }
            if (song.ItemKeys.Count == 0) return;
            StoreSong(song, true);
        }

        #region Button Events

        /// <summary>
        /// Handles three cases in order. If the worship team page has song links, it fetches those
        /// songs. Otherwise, if it has a YouTube link, it adds that video as a meeting item.
        /// Otherwise it sends Ctrl and plus to enlarge the focused view.
        /// </summary>
        private void enlargeButton_Click(object sender, EventArgs e)
        {
            //Make Text Bigger
            if (worshipTeam.songLinks.Count > 0)
            {
                worshipTeam.FetchSongs();
            }
            else
            // Only create a new YouTube form if the selected page is for a YouTube link.
            if (worshipTeam.youTubeLink.Length > 0)
            {
                if (YouTubeScreens == null)
                    YouTubeScreens = new List<YouTubeForm>();

                // A YouTube item has one empty part named "YouTube", and its link is kept in
                // Background.
                Song youTubeSong = new Song();
                youTubeSong.Author = "Unknown";
                youTubeSong.Title = worshipTeam.youTubeTitle;
                // InitialiseYouTubeVideos recognises these items by the "(YouTube)" text in the
                // AugmentedTitle.
                youTubeSong.AugmentedTitle = worshipTeam.youTubeTitle + " (YouTube)";
                youTubeSong.Copyright = "";
                youTubeSong.Background = worshipTeam.youTubeLink;
                youTubeSong.Items = new Dictionary<string, List<string>>();
                youTubeSong.Items.Add("YouTube", new List<string>());
                youTubeSong.ItemKeys = new List<string>();
                youTubeSong.ItemKeys.Add("YouTube");
                YouTubeForm y = new YouTubeForm(this, worshipTeam.youTubeLink);
                // The link is cleared so the next click does not add the same video again.
                worshipTeam.youTubeLink = "";
                YouTubeScreens.Add(y);
                // This item is keyed and listed by Title, without the suffix.
                if (!g_songs.ContainsKey(youTubeSong.Title))
                    g_songs.Add(youTubeSong.Title, youTubeSong);
                if (!songsCombo.Items.Contains(youTubeSong.Title))
                    songsCombo.Items.Add(youTubeSong.Title);
                SaveCurrentSongList();
            }
            else
                SendKeys.Send("^{+}");
            growButton.BackColor = Color.AliceBlue;
        }
        private void forwardButton_Click(object sender, EventArgs e)
        {
            // While the full song preview is visible, both navigation buttons only hide it;
            // otherwise they navigate whichever browser is visible.
            if (songFullPreview.webView21.Visible)
                songFullPreview.webView21.Visible = false;
            else
            {
                if (songSelect.webView21.Visible)
                    songSelect.GoForward();
                else
                    worshipTeam.GoForward();
            }
        }
        private void backButton_Click(object sender, EventArgs e)
        {
            if (songFullPreview.webView21.Visible)
                songFullPreview.webView21.Visible = false;
            else
            {
                if (songSelect.webView21.Visible)
                    songSelect.GoBack();
                else
                    worshipTeam.GoBack();
            }
        }

        private void reduceButton_Click(object sender, EventArgs e)
        {
            //Make Text Smaller
            SendKeys.Send("^{-}");
        }
        private void buttonTop_Click(object sender, EventArgs e)
        {
        }

        private void ScrollButton_Click(object sender, EventArgs e)
        {
        }


        //Allows the Image to be saved with an Alpha/ transparancy
        private static Bitmap SetAlpha(Bitmap bmpIn, int alpha)
        {
            Bitmap bmpOut = new Bitmap(bmpIn.Width, bmpIn.Height);
            // The alpha value is scaled from 0–255 to 0–1, so 128 gives about 0.502.
            float a = alpha / 255f;
            Rectangle r = new Rectangle(0, 0, bmpIn.Width, bmpIn.Height);

            // This is an identity matrix except for the alpha entry, so red, green and blue are
            // kept and each pixel's alpha is multiplied by a.
            float[][] matrixItems = {
               new float[] {1, 0, 0, 0, 0},
               new float[] {0, 1, 0, 0, 0},
               new float[] {0, 0, 1, 0, 0},
               new float[] {0, 0, 0, a, 0},
               new float[] {0, 0, 0, 0, 1}};

            ColorMatrix colorMatrix = new ColorMatrix(matrixItems);

            ImageAttributes imageAtts = new ImageAttributes();
            imageAtts.SetColorMatrix(
               colorMatrix,
               ColorMatrixFlag.Default,
               ColorAdjustType.Bitmap);

            using (Graphics g = Graphics.FromImage(bmpOut))
                g.DrawImage(bmpIn,
                    r,
                    r.X, r.Y, r.Width, r.Height,
                    GraphicsUnit.Pixel, imageAtts);

            // The caller receives a new bitmap and must dispose it; bmpIn is left unchanged.
            return bmpOut;
        }
        #endregion

        /// <summary>
        /// When no other guarded database operation is in progress, copies the song's ChordsData
        /// onto the first stored song with the same Title, or inserts the whole song when none
        /// matches. When the flag is already set, the update is silently skipped.
        /// </summary>
        private void UpdateSongInDatabase(Song l_song)
        {
            if (!g_dbThreadRunning)
            {
                g_dbThreadRunning = true;
                // Creates the WorshipTime folder under the roaming application data folder before
                // the database is opened.
                Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WorshipTime"));
                try
                {
                    using (var db = new LiteDatabase(songDb))
                    {
                        // Get songs from custom collection
                        var songs = db.GetCollection<Song>("songs", BsonAutoId.ObjectId);

                        var foundOne = songs.Find(x => x.Title == l_song.Title).FirstOrDefault();
                        if (foundOne != null)
                        {
                            // Only ChordsData is copied, so the stored song's other fields stay as
                            // they were.
                            foundOne.ChordsData = l_song.ChordsData;
                            songs.Update(foundOne);
                        }
                        else
                        {
                            // Song doesn't exist - add it now.
                            songs.Insert(l_song);
                        }
                    }
                }
                catch (Exception sql)
                {
                    SimpleLogger.SimpleLog.Error(sql.Message, true);
                }
                // The flag is cleared after the try block, so a failed database call does not
                // leave it set.
                g_dbThreadRunning = false;
            }

        }


        /// <summary>
        /// Returns AugmentedTitle values longer than three characters, sorted. If the query fails,
        /// the user may delete the database file; it is closed first, and a failed delete is
        /// reported.
        /// </summary>
        internal static List<string> ListSongsInDatabase()
        {
            {
                // Creates the database folder if needed, because LiteDatabase does not create
                // missing directories.
                DirectoryInfo songDir = Directory.GetParent(songDb);
                if (!songDir.Exists)
                    Directory.CreateDirectory(songDir.FullName);
                using (var db = new LiteDatabase(songDb))
                {
                    // Get songs from custom collection

                    var songs = db.GetCollection<Song>("songs", BsonAutoId.ObjectId);


                    // Set an index for fast queries by song name (equals operator)
                    songs.EnsureIndex(s => s.Title);
                    // Starts as an empty list, so a failed query, whether or not the database is
                    // reset, returns no titles.
                    List<string> l_songs = new List<string>();
                    try
                    {
                        // Titles of three characters or fewer are left out: "Joy" is skipped,
                        // while "Joy!" is listed.
                        l_songs = songs
                                .Query()
                                .Where(s => s.AugmentedTitle.Length > 3)
                                .OrderBy(s => s.AugmentedTitle)
                                .Select(s => s.AugmentedTitle)
                                .ToList();
                    }
                    catch
                    {
                        SimpleLogger.SimpleLog.Error("Can't read songs database!", true);
                        // This will only happen if the songDB is corrupted.
                        string message = "Error reading songs database. Reset?";
                        // An invisible TopMost owner keeps the warning above other windows.
                        Form topMost = new Form { TopMost = true };
                        DialogResult result = MessageBox.Show(topMost, message, "Database error!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                        if (result == DialogResult.Yes)
                        {
                            try
                            {
                                // The database is disposed before the delete because the open
                                // database holds the file.
                                db.Dispose();
                                System.IO.File.Delete(songDb);
                            }
                            catch (Exception fail)
                            {
                                SimpleLogger.SimpleLog.ErrorFormat("Failed to delete songs database! {0}", fail.Message);
                                message = "Failed to delete songs database";
                                MessageBox.Show(topMost, message, "Database error!", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            }
                        }
                    }
                    return l_songs;
                }
            }

        }

        /// <summary>
        /// Loads the meeting list from tempDb, but only if the file exists and was written within
        /// RetainMeetingHours. For example, with 12 hours set, a file written 13 hours ago is
        /// ignored.
        /// </summary>
        private void LoadCurrentSongList()
        {
            if (File.Exists(tempDb))
            {
                if(File.GetLastWriteTime(tempDb)<DateTime.Now.AddHours(-Properties.Settings.Default.RetainMeetingHours))
                {
                    SimpleLogger.SimpleLog.Info("Saved song list ignored as too old.", true);
                    return;
                }
            }
            else
                return;
            if (!g_dbThreadRunning)
            {
                g_dbThreadRunning = true;
                DirectoryInfo songDir = Directory.GetParent(tempDb);
                if (!songDir.Exists)
                    Directory.CreateDirectory(songDir.FullName);
                try
                {
                    using (var db = new LiteDatabase(tempDb))
                    {
                        // Get songs from custom collection

                        var songs = db.GetCollection<Song>("songs", BsonAutoId.ObjectId);
                        // FindAll walks the _id index, so songs come back in the order that
                        // SaveCurrentSongList numbered them.
                        List<Song> l_songs = songs.FindAll().ToList();
                        g_songs.Clear();
                        foreach (Song s in l_songs)
                        {
                            try
                            {
                                // A duplicate AugmentedTitle makes Add throw; the exception is
                                // swallowed, so the first copy is kept.
                                g_songs.Add(s.AugmentedTitle, s);
                            }
                            catch { }
                        }
                    }
                    // The combo is not touched here; RefreshSongsTimer_Tick sees this flag and
                    // rebuilds the combo on the UI thread.
                    m_refreshMeetingSongs = true;
                }
                catch(Exception sql)
                {
                    SimpleLogger.SimpleLog.Error(sql.Message, true);
                }
                g_dbThreadRunning = false;
            }
        }

        /// <summary>
        /// Runs only while the list is still null. It creates one YouTubeForm for each meeting song
        /// whose AugmentedTitle contains "(YouTube)", using its Background as the link.
        /// </summary>
        private void InitialiseYouTubeVideos()
        {
            if (YouTubeScreens == null)
            {
                YouTubeScreens = new List<YouTubeForm>();
                foreach (Song s in g_songs.Values)
                {
                    if (s.AugmentedTitle.Contains("(YouTube)"))
                    {
                        YouTubeForm y = new YouTubeForm(this, s.Background);
                        YouTubeScreens.Add(y);
                    }

                }
            }
        }
        /// <summary>
        /// Rewrites tempDb with the meeting list in combo order. Every stored song is deleted
        /// first, and each combo entry's song is then inserted with its position as the id (0, 1,
        /// 2, …), which LoadCurrentSongList relies on for order.
        /// </summary>
        internal void SaveCurrentSongList()
        {
            if (!g_dbThreadRunning)
            {
                g_dbThreadRunning = true;
                DirectoryInfo songDir = Directory.GetParent(tempDb);
                if (!songDir.Exists)
                    Directory.CreateDirectory(songDir.FullName);
                try
                {
                    int index = 0;
                    using (var db = new LiteDatabase(tempDb))
                    {
                        // Get songs from custom collection

                        var songs = db.GetCollection<Song>("songs", BsonAutoId.ObjectId);

                        songs.DeleteAll();
                        foreach (var s in songsCombo.Items)
                        {
                            string title = s.ToString();
                            // A combo entry with no matching key throws KeyNotFoundException; it
                            // is logged below, and the remaining entries are not written.
                            Song successfulHit = g_songs[title];
                            songs.Insert(index, successfulHit);
                            index++;
                        }
                    }
                }
                catch(Exception sql)
                {
                    SimpleLogger.SimpleLog.Error(sql.Message, true);
                }
                g_dbThreadRunning = false;
            }
        }

        /// <summary>
        /// Sizes the box to the rendered width of the string in the box's font before setting the
        /// text, so a measured width of 84.6 becomes 85 pixels.
        /// </summary>
        private static void SetText(TextBox textBox, string str)
        {
            Graphics graphics = textBox.CreateGraphics();
            System.Drawing.SizeF size = graphics.MeasureString(str, textBox.Font);
            graphics.Dispose();
            textBox.Width = (int)Math.Round(size.Width);
            textBox.Text = str;
        }

    }   // End class

}   // End namespace
