using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace WorshipTime
{
    /// <summary>
    /// Looks up Bible passages at the Bible service (the BibleServiceAddress setting) and adds the
    /// page scripts the Bible and chord-sheet views rely on.
    /// </summary>
    internal static class BibleSearch
    {
        internal static readonly string[] bibleBooksArray =
        {
            "Genesis", "Exodus", "Leviticus", "Numbers", "Deuteronomy", "Joshua", "Judges", "Ruth", "1 Samuel", "2 Samuel",
            "1 Kings", "2 Kings", "1 Chronicles", "2 Chronicles", "Ezra", "Nehemiah", "Esther", "Job", "Psalms", "Proverbs",
            "Ecclesiastes", "Song of Solomon", "Isaiah", "Jeremiah", "Lamentations", "Ezekiel", "Daniel", "Hosea", "Joel", "Amos",
            "Obadiah", "Jonah", "Micah", "Nahum", "Habakkuk", "Zephaniah", "Haggai", "Zechariah", "Malachi",
            "Matthew", "Mark", "Luke", "John", "Acts", "Romans", "1 Corinthians", "2 Corinthians", "Galatians", "Ephesians",
            "Philippians", "Colossians", "1 Thessalonians", "2 Thessalonians", "1 Timothy", "2 Timothy", "Titus", "Philemon",
            "Hebrews", "James", "1 Peter", "2 Peter", "1 John", "2 John", "3 John", "Jude", "Revelation",
        };

        /// <summary>The translations the service offered at the last successful ask.</summary>
        internal static List<string> bibleVersions = new List<string>();
        private static ComboBox versionCombo;

        private static string Get(string path)
        {
            using (var client = new TimeoutWebClient())
            {
                client.Encoding = System.Text.Encoding.UTF8;
                return client.DownloadString(new Uri(new Uri(Properties.Settings.Default.BibleServiceAddress), path));
            }
        }

        private class TimeoutWebClient : WebClient
        {
            protected override WebRequest GetWebRequest(Uri address)
            {
                WebRequest request = base.GetWebRequest(address);
                request.Timeout = 3000;
                return request;
            }
        }

        /// <summary>
        /// Asks the service for its translations and fills the box with them (null: the box given
        /// before). Without an answer the box keeps what it had.
        /// </summary>
        internal static void updateBibleList(ComboBox combo)
        {
            if (combo != null) versionCombo = combo;
            try
            {
                List<string> versions = JArray.Parse(Get("versions")).Select(v => (string)v).ToList();
                if (versions.SequenceEqual(bibleVersions) && combo == null) return;
                bibleVersions = versions;
                if (versionCombo != null)
                {
                    string selected = versionCombo.Text;
                    versionCombo.DataSource = new BindingSource(bibleVersions, null);
                    if (bibleVersions.Contains(selected)) versionCombo.SelectedItem = selected;
                }
            }
            catch (Exception ex)
            {
                SimpleLogger.SimpleLog.Info("Bible translations not updated: " + ex.Message);
            }
        }

        /// <summary>
        /// Looks the reference up in the translation. The passage comes back as a Bible item whose
        /// Author is "God" with a part for each verse; a reference the service cannot find, or no
        /// answer, gives a song without that Author.
        /// </summary>
        internal static Song BibleLookupWeb(string reference, string version)
        {
            Song song = new Song();
            try
            {
                JObject passage = JObject.Parse(Get("passage?ref=" + Uri.EscapeDataString(reference) + "&version=" + Uri.EscapeDataString(version ?? "")));
                foreach (JObject verse in passage["verses"])
                {
                    string key = (string)verse["verse"];
                    song.ItemKeys.Add(key);
                    song.Items.Add(key, new List<string> { (string)verse["text"] });
                }
                if (song.ItemKeys.Count == 0) return song;
                song.Title = (string)passage["reference"] + " " + (string)passage["version"];
                song.AugmentedTitle = song.Title + " (Bible)";
                song.Copyright = (string)passage["version"];
                song.Background = "";
                song.Author = "God";
            }
            catch (Exception ex)
            {
                SimpleLogger.SimpleLog.Info("Bible passage " + reference + " not found: " + ex.Message);
            }
            return song;
        }

        /// <summary>
        /// Adds the hidden scroll controls up, down, stop and top to the page: each click on up or
        /// down scrolls faster that way, stop halts, top goes back to the start. The page opens at
        /// the start position the setting holds, a percentage of the page's scrollable height.
        /// </summary>
        internal static string AddScrolling(string html, string setting)
        {
            double start;
            if (!double.TryParse(setting, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out start)) start = 0;
            string controls = "<div style=\"display: none;\">" +
                "<button id=\"up\" onclick=\"scrollSpeed -= 1; startScrolling();\"></button>" +
                "<button id=\"down\" onclick=\"scrollSpeed += 1; startScrolling();\"></button>" +
                "<button id=\"stop\" onclick=\"scrollSpeed = 0;\"></button>" +
                "<button id=\"top\" onclick=\"scrollSpeed = 0; window.scrollTo(0, 0);\"></button></div>\r\n" +
                "<script>\r\n var scrollSpeed = 0; var scrollTimer = null;\r\n" +
                " function startScrolling() { if (scrollTimer == null) scrollTimer = setInterval(function () { if (scrollSpeed != 0) window.scrollBy(0, scrollSpeed); }, 50); }\r\n" +
                " window.addEventListener('load', function () { window.scrollTo(0, (document.documentElement.scrollHeight - document.documentElement.clientHeight) * " +
                start.ToString(System.Globalization.CultureInfo.InvariantCulture) + " / 100); });\r\n</script>\r\n";
            return InsertBeforeBodyEnd(html, controls);
        }

        /// <summary>
        /// Makes the page post {"Key":"wheel","Value": the scrolled percentage} when the mouse wheel
        /// scrolls it and {"Key":"click","Value": the clicked text} on a click.
        /// </summary>
        internal static string AddMouseHandling(string html)
        {
            string script = "<script>\r\n" +
                " window.addEventListener('wheel', function () { setTimeout(function () {" +
                " var range = document.documentElement.scrollHeight - document.documentElement.clientHeight;" +
                " window.chrome.webview.postMessage({ Key: 'wheel', Value: String(range > 0 ? Math.round(window.scrollY * 100 / range) : 0) }); }, 100); });\r\n" +
                " window.addEventListener('click', function (e) { window.chrome.webview.postMessage({ Key: 'click', Value: e.target.innerText }); });\r\n" +
                "</script>\r\n";
            return InsertBeforeBodyEnd(html, script);
        }

        private static string InsertBeforeBodyEnd(string html, string addition)
        {
            int end = html.LastIndexOf("</body>", StringComparison.OrdinalIgnoreCase);
            return end < 0 ? html + addition : html.Insert(end, addition);
        }
    }
}
