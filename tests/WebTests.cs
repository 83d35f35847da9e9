/*
 * Tests the worship team and song-select web panels and the YouTube items of the main window, each
 * test starting the program afresh through Ui.StartProgram. Song files are written to a folder
 * under Ui.Home, and pages are handed to the panels' parsing methods as strings. Results are read
 * back from the form's song dictionary, the meeting list and private members reached by name. A
 * click that opens a box is started with Ui.Post, and the check it returns is polled with
 * Ui.WaitFor, so the test can answer the box while the click is still pending.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WorshipTime.Tests
{
    public class WebTests
    {
        /// <summary>
        /// Song files and the page's base address share this folder, so the page's relative links
        /// point at the files written here.
        /// </summary>
        private static readonly string Folder = Path.Combine(Ui.Home, "web");

        /// <summary>
        /// Creates the folder when needed and overwrites any earlier file of the same name, so a
        /// rerun starts from the given text.
        /// </summary>
        private static string SongFile(string name, string text)
        {
            Directory.CreateDirectory(Folder);
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void WorshipTeamPanelFindsSongLinksFetchesChordProFilesAndReportsABadLink()
        {
            Form1 form = Ui.StartProgram();
            // No page has been read yet, so the panel holds no page text.
            Assert.Equal("", Ui.Run(() => form.worshipTeam.html));
            SongFile("grace.cho", "{title: Grace Alone}\n{artist: Some Writer}\n{copyright: 2001 Hymns}\n{c: Verse 1}\n[G]Grace alone can [C]save\nMercy [D]flows\n\n{c: Chorus}\n[Em]Grace alone\n");
            SongFile("light.chopro", "{title: Walk In The Light}\n[A]We will walk\n[E]In the light\n");
            // Of the four links, grace.cho and missing.cho end in .cho and light.chopro ends in
            // .chopro, so three count as song links and notes.txt is left out; both quote styles
            // are used in the href values.
            string page = "<html><body><a href=\"grace.cho\">Grace</a> <a href='light.chopro'>Light</a> <a href=\"missing.cho\">Gone</a> <a href=\"notes.txt\">Notes</a></body></html>";
            Ui.Run(() =>
            {
                // The page's source is set before it is read, giving the relative links a base in
                // Folder.
                form.worshipTeam.webView21.Source = new Uri(Folder + "/index.html");
                form.worshipTeam.ReadPage(page);
            });
            Assert.Equal(3, Ui.Run(() => form.worshipTeam.songLinks.Count));
            // Yellow on the grow button marks links waiting to be fetched; once they are fetched
            // the list empties and the colour returns to AliceBlue.
            Assert.Equal(Color.Yellow, Ui.Run(() => form.growButton.BackColor));

            // "+" fetches them: two songs into the database and the meeting, the missing one reported.
            Func<bool> fetched = Ui.Post(() => form.growButton.PerformClick());
            // The click is still pending at this point, so the report naming missing.cho must be
            // answered before the wait below can end.
            Ui.Answer("missing.cho", "OK");
            // Only the two existing files become songs, so the meeting list reaches 2 and the
            // missing link adds nothing.
            Ui.WaitFor(() => fetched() && form.songsCombo.Items.Count == 2, "the click to return with the fetched songs in the meeting");
            Ui.Run(() =>
            {
                Assert.Empty(form.worshipTeam.songLinks);
                Assert.Equal(Color.AliceBlue, form.growButton.BackColor);
                Song grace = form.g_songs["Grace Alone"];
                Assert.Equal("Some Writer", grace.Author);
                // Each {c: ...} line starts a section named by its text, and the sections keep
                // file order.
                Assert.Equal(new[] { "Verse 1", "Chorus" }, grace.ItemKeys);
                // Chord brackets are stripped from the lyric lines: "[G]Grace alone can [C]save"
                // becomes "Grace alone can save".
                Assert.Equal(new[] { "Grace alone can save", "Mercy flows" }, grace.Items["Verse 1"]);
                Assert.Contains("songDisplay", grace.ChordsData);
                // light.chopro has no {c: ...} line, so its lines fall into a default section
                // named "Part 1".
                Assert.Equal(new[] { "We will walk", "In the light" }, form.g_songs["Walk In The Light"].Items["Part 1"]);
                // The second file names no writer: the first file's does not carry over.
                Assert.Equal("", form.g_songs["Walk In The Light"].Author);
                Assert.Contains("Grace Alone", form.g_SongsInDatabase);
            });

            // Home shows the page the panel holds; back and forward go to the panel's history.
            Ui.Run(() => { form.worshipTeam.Hide(); Ui.Call(form, "HomeButton_Click", null, EventArgs.Empty); });
            Assert.True(Ui.Run(() => form.worshipTeam.webView21.Visible));
            // Back and forward are only checked to run without throwing.
            Ui.Run(() => { Ui.Call(form, "backButton_Click", null, EventArgs.Empty); Ui.Call(form, "forwardButton_Click", null, EventArgs.Empty); });
        }

        [Fact]
        public void SongSelectLyricsPagesBecomeSongsAndChordSheetsGoToTheirSong()
        {
            Form1 form = Ui.StartProgram();
            string lyrics = "<div class=\"main-flex\"><h2 class=\"song-title\">{0}</h2><p class=\"author\">{1}</p>" +
                            "<h3>Verse 1</h3><p>{2}<br>second line</p><h3>Chorus</h3><p>chorus line</p>" +
                            "<p class=\"copyright\">&copy; {3}</p><p>CCLI Song # 1234</p></div>";
            Ui.Run(() =>
            {
                form.ProcessDocument(string.Format(lyrics, "Morning Has Broken", "Eleanor Farjeon", "Morning has broken", "1931 Someone"));
                form.ProcessDocument(string.Format(lyrics, "Be Still", "David Evans", "Be still for the presence", "1986 Someone"));
                // A page without the song-title markup adds no song, so only two titles reach the
                // meeting list.
                form.ProcessDocument("<html><body><h2>Just a page</h2></body></html>");
            });
            Assert.Equal(new[] { "Morning Has Broken", "Be Still" }, Ui.Run(() => form.songsCombo.Items.Cast<string>().ToArray()));
            Song morning = Ui.Run(() => form.g_songs["Morning Has Broken"]);
            Assert.Equal("Eleanor Farjeon", morning.Author);
            Assert.Equal("© 1931 Someone", morning.Copyright);
            Assert.Equal(new[] { "Morning has broken", "second line" }, morning.Items["Verse 1"]);
            Assert.Equal(new[] { "Verse 1", "Chorus" }, morning.ItemKeys);

            // The chord sheet is matched to an existing song by the cproTitle text, and the pre
            // block's content is stored as that song's chords; the stray closing span, the
            // stylesheet link and the script do not stop the match.
            string sheet = "<html><body><span class=\"cproTitle\">Be Still</span></span><div id=\"ChordSheetViewerContainer\"><link href=\"x.css\"><pre>[D]Be still</pre></div><script>x()</script></body></html>";
            Ui.Run(() => form.ProcessDocument(sheet));
            Assert.Contains("[D]Be still", Ui.Run(() => form.g_songs["Be Still"].ChordsData));
            // Only the matched song receives chords, so the other song's ChordsData stays null.
            Assert.Null(Ui.Run(() => form.g_songs["Morning Has Broken"].ChordsData));

            // Signing in keeps the account for the next visit, with the password not in plain text in the settings file.
            Ui.Run(() =>
            {
                form.songSelect.webView21.Source = new Uri("https://profile.ccli.com/account/signin");
                // The credentials arrive as a JSON web message while the source is the sign-in
                // address.
                form.songSelect.webView21.PostWebMessage("{\"Username\":\"team@example.org\",\"Password\":\"Secret-Pass-42\"}");
            });
            Assert.Equal("team@example.org", Ui.Run(() => Properties.Settings.Default.CcliUsername));
            string saved = Ui.Run(() => Properties.Settings.Default.CcliPassword);
            Assert.NotEqual("Secret-Pass-42", saved);
            // The saved value must be Base64 of UTF-8 bytes protected for the current user with no
            // extra entropy; decoding it any other way fails this check.
            Assert.Equal("Secret-Pass-42", System.Text.Encoding.UTF8.GetString(System.Security.Cryptography.ProtectedData.Unprotect(Convert.FromBase64String(saved), null, System.Security.Cryptography.DataProtectionScope.CurrentUser)));
            // Every user.config under the test home is searched, so the password may not appear in
            // plain text in any settings file.
            string[] settingsFiles = Directory.GetFiles(Ui.Home, "user.config", SearchOption.AllDirectories);
            Assert.NotEmpty(settingsFiles);
            Assert.All(settingsFiles, f => Assert.DoesNotContain("Secret-Pass-42", File.ReadAllText(f)));
        }

        /// <summary>Clicks the YouTube button and answers the link and title box.</summary>
        private static void AddYouTube(Form1 form, string link, string title)
        {
            // The click stays pending while the box is open, so it is posted and its completion is
            // checked later.
            Func<bool> added = Ui.Post(() => Ui.Call(form, "youtubeBrowseButton_click", null, EventArgs.Empty));
            InputBox2 box = null;
            // The box is captured inside the wait condition, so the visible InputBox2 found is the
            // one answered below.
            Ui.WaitFor(() => (box = Application.OpenForms.OfType<InputBox2>().FirstOrDefault(f => f.Visible)) != null, "the YouTube box");
            Ui.Run(() =>
            {
                var fields = box.Controls.OfType<TextBox>().ToArray();
                // The first text box takes the link and the second the title, in the order the
                // box's controls are listed.
                fields[0].Text = link;
                fields[1].Text = title;
                Ui.Find<Button>(box, "OK").PerformClick();
            });
            // The next box may only open once this one's click has returned and added its item.
            Ui.WaitFor(added, "the YouTube box to close and its item to be added");
        }

        [Fact]
        public void YouTubeLinksAndSearchesBecomeItemsWithAPlayerInThePreviewAndOnTheProjectionScreen()
        {
            Form1 form = Ui.StartProgram();
            AddYouTube(form, "https://www.youtube.com/watch?v=abc123", "Worship video");
            AddYouTube(form, "https://youtu.be/xyz789", "Short link");
            Ui.WaitFor(() => form.songsCombo.Items.Count == 2, "two YouTube items");
            // A youtu.be short link becomes an embed address too: youtu.be/xyz789 gives
            // embed/xyz789, and watch?v=abc123 gives embed/abc123.
            Assert.Equal("https://www.youtube.com/embed/xyz789", Ui.Run(() => form.g_songs["Short link"].Background));

            // Only a title: the search opens in the worship team panel and "+" adds the video reached.
            AddYouTube(form, "", "Amazing grace choir");
            Ui.Run(() =>
            {
                Assert.Contains("search_query=Amazing+grace+choir", form.worshipTeam.webView21.Source.ToString());
                // Reaching a watch page in the panel turns the grow button yellow; the handler
                // called next adds that video under the searched title, embed/choir42.
                form.worshipTeam.webView21.Source = new Uri("https://www.youtube.com/watch?v=choir42");
                Assert.Equal(Color.Yellow, form.growButton.BackColor);
                Ui.Call(form, "enlargeButton_Click", null, EventArgs.Empty);
            });
            Assert.Equal(new[] { "Worship video", "Short link", "Amazing grace choir" }, Ui.Run(() => form.songsCombo.Items.Cast<string>().ToArray()));
            Assert.Equal("https://www.youtube.com/embed/choir42", Ui.Run(() => form.g_songs["Amazing grace choir"].Background));

            // The player shows in the preview spot, then on the projection screen with its controls.
            Ui.Run(() => form.songsCombo.SelectedIndex = 0);
            // The player is found by its embed address, so the first item's player is checked even
            // with several players open.
            YouTubeForm player = Ui.Run(() => Application.OpenForms.OfType<YouTubeForm>().First(y => y.Url.ToString() == "https://www.youtube.com/embed/abc123"));
            Assert.True(Ui.Run(() => player.Visible && !player.OnProjectionScreen));
            // Sending to the main screen moves the player to the top-left of the projection
            // screen's working area.
            Ui.Run(() => Ui.Call(form, "SendToMainScreen_click", null, EventArgs.Empty));
            Assert.True(Ui.Run(() => player.OnProjectionScreen && player.Location == Helper.ProjectionScreen.WorkingArea.Location));
            // Each player control and mouse-leave handler is called once, only checked to run
            // without throwing.
            foreach (string control in new[] { "playButtonY_click", "rewindButtonY_click", "RewindButtonY_MouseLeave", "fastFwdButtonY_click", "FastFwdButtonY_MouseLeave",
                                               "rewindToStartButtonY_click", "muteButtonY_click", "volUpButtonY_click", "volUpButtonY_MouseLeave", "volDownButtonY_click", "volDownButtonY_MouseLeave" })
                Ui.Run(() => Ui.Call(form, control, null, EventArgs.Empty));
            // Fading to blank hides the player's own web view.
            Ui.Run(() => Ui.Field<Button>(form, "button_FadeToBlank").PerformClick());
            Assert.False(Ui.Run(() => Ui.Field<Microsoft.Web.WebView2.WinForms.WebView2>(player, "webView21").Visible));
        }

        [Fact]
        public void FindSongAsksForATitleAndOpensTheSongSelectSearch()
        {
            Form1 form = Ui.StartProgram();
            // The click is posted rather than run, so the Find Song box can be answered while the
            // click is still pending.
            Ui.Post(() => Ui.Call(form, "FindSongButton_click", null, EventArgs.Empty));
            Form box = null;
            Ui.WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == "Find Song")) != null, "the Find Song box");
            Ui.Run(() => { box.Controls.OfType<TextBox>().First().Text = "Blessed assurance"; Ui.Find<Button>(box, "OK").PerformClick(); });
            // The typed title reaches the song-select search with its space turned into +, so the
            // address ends in SearchText=Blessed+assurance.
            Ui.WaitFor(() => form.songSelect.webView21.Source != null && form.songSelect.webView21.Source.ToString().EndsWith("SearchText=Blessed+assurance"), "the search");
            Assert.True(Ui.Run(() => form.songSelect.webView21.Visible));
        }
    }
}
