/*
 * Tests the song database box, the song editor, the meeting list, the preview and the projection
 * screen, plus the help and about windows. MakeSong builds a song whose parts are named Verse 1,
 * Verse 2 and so on, and AddToMeeting stores songs as the editor does and then adds each one from
 * the database box, so later steps work on meeting items. Key calls a named key handler with one
 * key. Several tests close Form1 and make a new one to check that songs and the meeting are read
 * back. The preview test runs under a German culture to check that saved sizes and page numbers
 * keep a dot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WorshipTime.Tests
{
    public class SongTests
    {
        /// <summary>
        /// Each argument is one part, and '|' splits it into lines: MakeSong("First", "one a|one
        /// b", "one c") gives Verse 1 with two lines and Verse 2 with one.
        /// </summary>
        internal static Song MakeSong(string title, params string[] parts)
        {
            var song = new Song { Title = title, AugmentedTitle = title, Author = "A. Writer", Copyright = "2020 Someone", Background = "" };
            for (int i = 0; i < parts.Length; i++)
            {
                // ItemKeys keeps the parts' order next to the Items dictionary, so both are filled
                // together.
                song.ItemKeys.Add("Verse " + (i + 1));
                song.Items.Add("Verse " + (i + 1), parts[i].Split('|').ToList());
            }
            return song;
        }

        /// <summary>Stores songs through the editor's path and puts them in the meeting from the database box.</summary>
        internal static void AddToMeeting(Form1 form, params Song[] songs)
        {
            Ui.Run(() =>
            {
                foreach (Song song in songs)
                {
                    // The song must be stored first, because it can only be selected in the
                    // database box once it is listed there.
                    form.StoreSong(song, false);
                    form.databaseSongsCombo.SelectedItem = song.AugmentedTitle;
                    Ui.Call(form, "addSongToMeeting_click", null, EventArgs.Empty);
                }
            });
        }

        private static void Key(Form1 form, Control target, string handler, Keys key) =>
            Ui.Run(() => Ui.Call(form, handler, target, new KeyEventArgs(key)));

        [Fact]
        public void DatabaseBoxListsFiltersAddsAndDeletesSongs()
        {
            Form1 form = Ui.StartProgram();
            // Closing and opening a new Form1 shows the two songs are read back from the database.
            Ui.Run(() => { form.StoreSong(MakeSong("Amazing Grace", "Amazing grace"), false); form.StoreSong(MakeSong("Be Thou My Vision", "Be thou my vision"), false); form.Close(); });
            form = Ui.Run(() => { var f = new Form1(); f.Show(); return f; });
            Assert.Equal(new[] { "Amazing Grace", "Be Thou My Vision" }, Ui.Run(() => form.g_SongsInDatabase.ToArray()));

            Ui.Run(() => form.databaseSongsCombo.Text = "vision");
            // The handler filters on the typed text: the list becomes the text itself followed by
            // the matching titles, found without regard to case ("vision" finds "Be Thou My
            // Vision").
            Key(form, form.databaseSongsCombo, "DatabaseSongsCombo_KeyUp", Keys.N);
            Assert.Equal(new[] { "vision", "Be Thou My Vision" }, Ui.Run(() => form.databaseSongsCombo.Items.Cast<string>().ToArray()));
            Ui.Run(() => form.databaseSongsCombo.Text = "xyz");
            Key(form, form.databaseSongsCombo, "DatabaseSongsCombo_KeyUp", Keys.Z);
            // With no match only the typed text stays in the list.
            Assert.Equal(new[] { "xyz" }, Ui.Run(() => form.databaseSongsCombo.Items.Cast<string>().ToArray()));

            // The filtering replaced the items, so the full list is bound again before selecting
            // from it.
            Ui.Run(() => form.databaseSongsCombo.DataSource = new BindingSource(form.g_SongsInDatabase, null));
            Ui.Run(() => form.databaseSongsCombo.SelectedItem = "Be Thou My Vision");
            // Return in the database box adds the selected song to the meeting.
            Key(form, form.databaseSongsCombo, "DatabaseSongsCombo_KeyUp", Keys.Return);
            Assert.Equal(new[] { "Be Thou My Vision" }, Ui.Run(() => form.songsCombo.Items.Cast<string>().ToArray()));

            Ui.Run(() => form.databaseSongsCombo.SelectedItem = "Amazing Grace");
            // Handed to Ui.Post because Control+D asks before deleting; "Yes" removes the song
            // from the database.
            Ui.Post(() => Ui.Call(form, "DatabaseSongsCombo_KeyUp", form.databaseSongsCombo, new KeyEventArgs(Keys.Control | Keys.D)));
            Ui.Answer("Delete 'Amazing Grace' from the database?", "Yes");
            Ui.WaitFor(() => form.g_SongsInDatabase.SequenceEqual(new[] { "Be Thou My Vision" }), "the song to leave the database");
        }

        [Fact]
        public void EditorCreatesAndEditsSongsOneAtATimeAndChecksTitleAndParts()
        {
            Form1 form = Ui.StartProgram();
            Ui.Run(() => Ui.Call(form, "createSongButton_click", null, EventArgs.Empty));
            // The second click must not open another editor: exactly one is expected.
            Ui.Run(() => Ui.Call(form, "createSongButton_click", null, EventArgs.Empty));
            SongEditForm editor = Ui.Run(() => Application.OpenForms.OfType<SongEditForm>().Single());

            // A part is a "[name]" line followed by its lines; saving without a title shows a
            // message.
            Ui.Run(() => editor.partsBox.Text = "[Verse 1]\r\nCome thou fount");
            Ui.Post(() => editor.saveButton.PerformClick());
            Ui.Answer("Please give the song a title.", "OK");
            // A part header with no lines counts as no part and is refused.
            Ui.Run(() => { editor.titleBox.Text = "Come Thou Fount"; editor.partsBox.Text = "[Verse 1]\r\n"; });
            Ui.Post(() => editor.saveButton.PerformClick());
            Ui.Answer("Please give the song at least one part with its lines.", "OK");
            Ui.Run(() =>
            {
                editor.authorBox.Text = "Robert Robinson";
                editor.backgroundBox.Text = "darkblue";
                // Parts are separated by a blank line, so this gives Verse 1 with two lines and
                // Chorus with one.
                editor.partsBox.Text = "[Verse 1]\r\nCome thou fount of every blessing\r\nTune my heart to sing thy grace\r\n\r\n[Chorus]\r\nProne to wander";
                editor.saveButton.PerformClick();
            });
            // The static flag is cleared when the editor closes after a valid save.
            Ui.WaitFor(() => !SongEditForm.m_songEditFormShowing, "the editor to close");
            Assert.Contains("Come Thou Fount", Ui.Run(() => form.g_SongsInDatabase.ToList()));

            // Edit it as a meeting song: the database and the meeting's copy both change.
            Ui.Run(() => { form.databaseSongsCombo.SelectedItem = "Come Thou Fount"; Ui.Call(form, "addSongToMeeting_click", null, EventArgs.Empty); form.songsCombo.SelectedIndex = 0; });
            Ui.Run(() => Ui.Call(form, "editSongButton_click", null, EventArgs.Empty));
            editor = Ui.Run(() => Application.OpenForms.OfType<SongEditForm>().Single());
            Assert.Equal("Robert Robinson", Ui.Run(() => editor.authorBox.Text));
            // Adds a third part; the meeting copy, the parts box and the stored song must all show
            // three parts.
            Ui.Run(() => { editor.partsBox.Text += "\r\n\r\n[Verse 2]\r\nHere I raise my Ebenezer"; editor.saveButton.PerformClick(); });
            Song meetingCopy = Ui.Run(() => form.g_songs["Come Thou Fount"]);
            Assert.Equal(new[] { "Verse 1", "Chorus", "Verse 2" }, meetingCopy.ItemKeys);
            Assert.Equal(new[] { "Verse 1", "Chorus", "Verse 2" }, Ui.Run(() => form.versesCombo.Items.Cast<string>().ToArray()));
            // Opens the database file itself with LiteDB to read the stored song.
            using (var db = new LiteDB.LiteDatabase(Form1.songDb))
                Assert.Equal(3, db.GetCollection<Song>("songs").FindOne(x => x.Title == "Come Thou Fount").ItemKeys.Count);
        }

        [Fact]
        public void MeetingListSelectsStepsRemovesMovesAndComesBackAfterARestart()
        {
            Form1 form = Ui.StartProgram();
            AddToMeeting(form, MakeSong("First", "one a|one b", "one c", "one d"), MakeSong("Second", "two a"), MakeSong("Third", "three a"));
            Ui.Run(() => form.songsCombo.SelectedIndex = 0);
            Assert.Equal(new[] { "Verse 1", "Verse 2", "Verse 3" }, Ui.Run(() => form.versesCombo.Items.Cast<string>().ToArray()));
            // The number key selects that part: 3 selects the third part, index 2.
            Key(form, form.versesCombo, "versesCombo_KeyDown", Keys.D3);
            Assert.Equal(2, Ui.Run(() => form.versesCombo.SelectedIndex));
            // A number past the last part leaves the selection where it was.
            Key(form, form.versesCombo, "versesCombo_KeyDown", Keys.D7);   // only three parts
            Assert.Equal(2, Ui.Run(() => form.versesCombo.SelectedIndex));
            // The decimal key moves on to the next meeting song.
            Key(form, form.versesCombo, "versesCombo_KeyDown", Keys.Decimal);
            Assert.Equal("Second", Ui.Run(() => form.g_song.Title));
            Key(form, form.versesCombo, "versesCombo_KeyDown", Keys.NumPad0);
            // After two NumPad0 presses the third song is current.
            Key(form, form.versesCombo, "versesCombo_KeyDown", Keys.NumPad0);
            Assert.Equal("Third", Ui.Run(() => form.g_song.Title));

            // Drag the third item onto the first.
            Ui.Run(() =>
            {
                // Mouse down starts the drag and mouse up inside the first item's rectangle drops
                // there.
                Ui.Call(form, "songsCombo_MouseDown", form.songsCombo, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                var target = form.songsCombo.GetItemRectangle(0);
                Ui.Call(form, "songsCombo_MouseUp", form.songsCombo, new MouseEventArgs(MouseButtons.Left, 1, target.X + 5, target.Y + 3, 0));
            });
            Assert.Equal(new[] { "Third", "First", "Second" }, Ui.Run(() => form.songsCombo.Items.Cast<string>().ToArray()));
            // The g_songs keys follow the new order of the list box.
            Assert.Equal(new[] { "Third", "First", "Second" }, Ui.Run(() => form.g_songs.Keys.ToArray()));

            Ui.Run(() => form.songsCombo.SelectedIndex = 1);
            // Delete in the parts box removes the selected meeting song, First at index 1.
            Key(form, form.versesCombo, "versesCombo_KeyDown", Keys.Delete);
            Assert.Equal(new[] { "Third", "Second" }, Ui.Run(() => form.songsCombo.Items.Cast<string>().ToArray()));
            // The remove button removes the song still selected, Second, leaving only Third.
            Ui.Run(() => Ui.Call(form, "removeSongButton_click", null, EventArgs.Empty));
            Assert.Equal(new[] { "Third" }, Ui.Run(() => form.songsCombo.Items.Cast<string>().ToArray()));

            Ui.Run(() => form.Close());
            form = Ui.Run(() => { var f = new Form1(); f.Show(); return f; });
            // Polled because the meeting is reloaded by the new form rather than at once.
            Ui.WaitFor(() => form.songsCombo.Items.Count == 1 && (string)form.songsCombo.Items[0] == "Third", "the meeting to come back");
        }

        [Fact]
        public void PreviewShowsThePartAndTheWholeSongAndIsBlackWithoutAnItem()
        {
            // Under a culture that writes 2,3 the saved sizes still read as 2.3 and the page keeps CSS numbers.
            // The UI thread's work runs in the culture of the thread that hands it over.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // German writes 2,3 where invariant culture writes 2.3, so a number formatted with the
            // current culture would show here.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            Form1 form;
            try
            {
                form = Ui.StartProgram();
                AddToMeeting(form, MakeSong("Holy Holy", "Holy holy holy|Lord God almighty", "Early in the morning"), MakeSong("Rock of Ages", "Rock of ages cleft for me"));
                Ui.Run(() => { form.songsCombo.SelectedIndex = 0; form.versesCombo.SelectedIndex = 1; });
                // 2.3 is written with a dot in the preview page's CSS.
                Assert.Contains("font-size: 2.3em", Ui.Run(() => form.previewBrowser.webView21.DocumentHtml));
            }
            finally
            {
                // Restored in finally so that a failed assertion does not leave the thread in
                // German.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            Ui.Run(() =>
            {
                Assert.Contains("Early in the morning", form.previewBrowser.webView21.DocumentHtml);
                // The part preview shows only Verse 2, so the second line of Verse 1 is absent.
                Assert.DoesNotContain("Lord God almighty", form.previewBrowser.webView21.DocumentHtml);
                Assert.True(form.songFullPreview.webView21.Visible);
                Assert.Contains("Lord God almighty", form.songFullPreview.webView21.DocumentHtml);
                // The full preview shows the whole song and marks the current part with the class
                // current.
                Assert.Contains("<div class=\"current\"><h3>Verse 2</h3>", form.songFullPreview.webView21.DocumentHtml);
            });
            // Two removals empty the meeting, so no song is current.
            Ui.Run(() => { Ui.Call(form, "removeSongButton_click", null, EventArgs.Empty); Ui.Call(form, "removeSongButton_click", null, EventArgs.Empty); });
            Ui.Run(() =>
            {
                Assert.Null(form.g_song);
                Assert.False(form.songFullPreview.webView21.Visible);
                // With no item the preview is black and holds no words of the removed songs.
                Assert.Contains("background-color: black", form.previewBrowser.webView21.DocumentHtml);
                Assert.DoesNotContain("Rock of ages", form.previewBrowser.webView21.DocumentHtml);
                // With no item the next-part button has no part to show.
                Ui.Call(form, "showSongPartButton_click", null, EventArgs.Empty);
            });
        }

        [Fact]
        public void ProjectionShowsTheSongOnTheSecondScreenAndItsControlsActOnIt()
        {
            Form1 form = Ui.StartProgram();
            AddToMeeting(form, MakeSong("Great Is Thy Faithfulness", "Great is thy faithfulness", "Summer and winter"));
            // Focus goes to the parts box before Return, as a user would press it there.
            Ui.Run(() => { form.songsCombo.SelectedIndex = 0; form.versesCombo.Focus(); });
            Key(form, form.versesCombo, "versesCombo_KeyDown", Keys.Return);
            Ui.WaitFor(() => Form1.BibleProjectionScreen.OnProjectionScreen, "the song on the projection screen");
            Ui.Run(() =>
            {
                // The projection window sits at the top left of the projection screen's working
                // area.
                Assert.Equal(Helper.ProjectionScreen.WorkingArea.Location, Form1.BibleProjectionScreen.Location);
                Assert.Contains("Summer and winter", Ui.Field<Microsoft.Web.WebView2.WinForms.WebView2>(Form1.BibleProjectionScreen, "webView21").DocumentHtml);
            });

            // The second screen goes (what DisplaySettingsChanged does then), and comes back.
            Ui.Run(() => Ui.Call(form, "DestroyProjectionScreen"));
            Assert.False(Ui.Run(() => Form1.BibleProjectionScreen.Visible));
            // The display change handler is expected to rebuild the projection window with the
            // same song.
            Ui.Run(() => Ui.Call(form, "SystemEvents_DisplaySettingsChanged", null, EventArgs.Empty));
            Ui.WaitFor(() => Form1.BibleProjectionScreen.Visible && Form1.BibleProjectionScreen.OnProjectionScreen &&
                             Ui.Field<Microsoft.Web.WebView2.WinForms.WebView2>(Form1.BibleProjectionScreen, "webView21").DocumentHtml.Contains("Summer and winter"), "the projection to come back");

            Button fadeWords = Ui.Field<Button>(form, "button_FadeToBackground"), fadeBlank = Ui.Field<Button>(form, "button_FadeToBlank");
            Ui.Run(() => fadeWords.PerformClick());
            // Fading the words changes the button to offer the undo.
            Assert.Equal("Unfade words", Ui.Run(() => fadeWords.Text));
            Ui.Run(() => fadeBlank.PerformClick());
            Assert.Equal("Unfade item", Ui.Run(() => fadeBlank.Text));
            // While the whole item is faded, the words button is disabled.
            Assert.False(Ui.Run(() => fadeWords.Enabled));
            Ui.Run(() => fadeBlank.PerformClick());
            Assert.Equal("Fade to blank", Ui.Run(() => fadeBlank.Text));

            Ui.Run(() => Ui.Field<CheckBox>(form, "noBackgroundCheckBox").Checked = true);
            // The check box sets the form's noBackground field.
            Assert.True(Ui.Run(() => form.noBackground));

            string before = Ui.Run(() => Properties.Settings.Default.ProjectionScreenFontSize);
            Ui.Run(() => Ui.Call(form, "fontGrowButton_click", null, EventArgs.Empty));
            Assert.Equal(Convert.ToDouble(before) + 0.1, Convert.ToDouble(Ui.Run(() => Properties.Settings.Default.ProjectionScreenFontSize)), 3);
            Ui.Run(() => Ui.Call(form, "fontShrinkButton_click", null, EventArgs.Empty));
            // Grow then shrink returns to the starting size, compared to three decimal places.
            Assert.Equal(Convert.ToDouble(before), Convert.ToDouble(Ui.Run(() => Properties.Settings.Default.ProjectionScreenFontSize)), 3);

            TextBox message = Ui.Field<TextBox>(form, "randomMessage");
            // Return in the message box shows the text on the message form; an empty text hides it
            // again.
            Ui.Run(() => { message.Text = "Welcome"; Ui.Call(form, "RandomMessage_KeyUp", message, new KeyEventArgs(Keys.Return)); });
            Assert.True(Ui.Run(() => form.mesgForm.Visible && form.mesgForm.Message == "Welcome"));
            Ui.Run(() => { message.Text = ""; Ui.Call(form, "RandomMessage_KeyUp", message, new KeyEventArgs(Keys.Return)); });
            Assert.False(Ui.Run(() => form.mesgForm.Visible));
        }

        [Fact]
        public void HelpShowsTheTipsAndSettingsShowsTheVersionAndSavesSettings()
        {
            Form1 form = Ui.StartProgram();
            Ui.Run(() => Ui.Call(form, "helpButton_Click", null, EventArgs.Empty));
            Assert.True(Ui.Run(() => Application.OpenForms.OfType<TipOfTheDay>().Any(t => t.Visible)));
            Ui.Run(() => Ui.Call(form, "aboutButton_Click", null, EventArgs.Empty));
            AboutBox1 about = Ui.Run(() => Application.OpenForms.OfType<AboutBox1>().Single());
            // The first control of the about box holds the program name and version.
            Assert.Contains("WorshipTime v", Ui.Run(() => about.Controls[0].Text));
            Ui.Run(() => about.Controls.Find("RetainMeetingHours", true)[0].Text = "many");
            Ui.Post(() => Ui.Find<Button>(about, "Save").PerformClick());
            // "many" is no number, so saving shows the FormatException message, answered with OK.
            Ui.Answer("Input string was not in a correct format.", "OK");
            Ui.Run(() => { about.Controls.Find("RetainMeetingHours", true)[0].Text = "48"; Ui.Find<Button>(about, "Save").PerformClick(); });
            // A valid number is saved into the RetainMeetingHours setting.
            Assert.Equal(48, Ui.Run(() => Properties.Settings.Default.RetainMeetingHours));
            // The static flag must be clear once the about box has saved.
            Assert.False(AboutBox1.alreadyShowing);
        }
    }
}
