using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WorshipTime.Tests
{
    public class SongTests
    {
        internal static Song MakeSong(string title, params string[] parts)
        {
            var song = new Song { Title = title, AugmentedTitle = title, Author = "A. Writer", Copyright = "2020 Someone", Background = "" };
            for (int i = 0; i < parts.Length; i++)
            {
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
            Ui.Run(() => { form.StoreSong(MakeSong("Amazing Grace", "Amazing grace"), false); form.StoreSong(MakeSong("Be Thou My Vision", "Be thou my vision"), false); form.Close(); });
            form = Ui.Run(() => { var f = new Form1(); f.Show(); return f; });
            Assert.Equal(new[] { "Amazing Grace", "Be Thou My Vision" }, Ui.Run(() => form.g_SongsInDatabase.ToArray()));

            Ui.Run(() => form.databaseSongsCombo.Text = "vision");
            Key(form, form.databaseSongsCombo, "DatabaseSongsCombo_KeyUp", Keys.N);
            Assert.Equal(new[] { "vision", "Be Thou My Vision" }, Ui.Run(() => form.databaseSongsCombo.Items.Cast<string>().ToArray()));
            Ui.Run(() => form.databaseSongsCombo.Text = "xyz");
            Key(form, form.databaseSongsCombo, "DatabaseSongsCombo_KeyUp", Keys.Z);
            Assert.Equal(new[] { "xyz" }, Ui.Run(() => form.databaseSongsCombo.Items.Cast<string>().ToArray()));

            Ui.Run(() => form.databaseSongsCombo.DataSource = new BindingSource(form.g_SongsInDatabase, null));
            Ui.Run(() => form.databaseSongsCombo.SelectedItem = "Be Thou My Vision");
            Key(form, form.databaseSongsCombo, "DatabaseSongsCombo_KeyUp", Keys.Return);
            Assert.Equal(new[] { "Be Thou My Vision" }, Ui.Run(() => form.songsCombo.Items.Cast<string>().ToArray()));

            Ui.Run(() => form.databaseSongsCombo.SelectedItem = "Amazing Grace");
            Ui.Post(() => Ui.Call(form, "DatabaseSongsCombo_KeyUp", form.databaseSongsCombo, new KeyEventArgs(Keys.Control | Keys.D)));
            Ui.Answer("Delete 'Amazing Grace' from the database?", "Yes");
            Ui.WaitFor(() => form.g_SongsInDatabase.SequenceEqual(new[] { "Be Thou My Vision" }), "the song to leave the database");
        }

        [Fact]
        public void EditorCreatesAndEditsSongsOneAtATimeAndChecksTitleAndParts()
        {
            Form1 form = Ui.StartProgram();
            Ui.Run(() => Ui.Call(form, "createSongButton_click", null, EventArgs.Empty));
            Ui.Run(() => Ui.Call(form, "createSongButton_click", null, EventArgs.Empty));
            SongEditForm editor = Ui.Run(() => Application.OpenForms.OfType<SongEditForm>().Single());

            Ui.Run(() => editor.partsBox.Text = "[Verse 1]\r\nCome thou fount");
            Ui.Post(() => editor.saveButton.PerformClick());
            Ui.Answer("Please give the song a title.", "OK");
            Ui.Run(() => { editor.titleBox.Text = "Come Thou Fount"; editor.partsBox.Text = "[Verse 1]\r\n"; });
            Ui.Post(() => editor.saveButton.PerformClick());
            Ui.Answer("Please give the song at least one part with its lines.", "OK");
            Ui.Run(() =>
            {
                editor.authorBox.Text = "Robert Robinson";
                editor.backgroundBox.Text = "darkblue";
                editor.partsBox.Text = "[Verse 1]\r\nCome thou fount of every blessing\r\nTune my heart to sing thy grace\r\n\r\n[Chorus]\r\nProne to wander";
                editor.saveButton.PerformClick();
            });
            Ui.WaitFor(() => !SongEditForm.m_songEditFormShowing, "the editor to close");
            Assert.Contains("Come Thou Fount", Ui.Run(() => form.g_SongsInDatabase.ToList()));

            // Edit it as a meeting song: the database and the meeting's copy both change.
            Ui.Run(() => { form.databaseSongsCombo.SelectedItem = "Come Thou Fount"; Ui.Call(form, "addSongToMeeting_click", null, EventArgs.Empty); form.songsCombo.SelectedIndex = 0; });
            Ui.Run(() => Ui.Call(form, "editSongButton_click", null, EventArgs.Empty));
            editor = Ui.Run(() => Application.OpenForms.OfType<SongEditForm>().Single());
            Assert.Equal("Robert Robinson", Ui.Run(() => editor.authorBox.Text));
            Ui.Run(() => { editor.partsBox.Text += "\r\n\r\n[Verse 2]\r\nHere I raise my Ebenezer"; editor.saveButton.PerformClick(); });
            Song meetingCopy = Ui.Run(() => form.g_songs["Come Thou Fount"]);
            Assert.Equal(new[] { "Verse 1", "Chorus", "Verse 2" }, meetingCopy.ItemKeys);
            Assert.Equal(new[] { "Verse 1", "Chorus", "Verse 2" }, Ui.Run(() => form.versesCombo.Items.Cast<string>().ToArray()));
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
            Key(form, form.versesCombo, "versesCombo_KeyDown", Keys.D3);
            Assert.Equal(2, Ui.Run(() => form.versesCombo.SelectedIndex));
            Key(form, form.versesCombo, "versesCombo_KeyDown", Keys.D7);   // only three parts
            Assert.Equal(2, Ui.Run(() => form.versesCombo.SelectedIndex));
            Key(form, form.versesCombo, "versesCombo_KeyDown", Keys.Decimal);
            Assert.Equal("Second", Ui.Run(() => form.g_song.Title));
            Key(form, form.versesCombo, "versesCombo_KeyDown", Keys.NumPad0);
            Key(form, form.versesCombo, "versesCombo_KeyDown", Keys.NumPad0);
            Assert.Equal("Third", Ui.Run(() => form.g_song.Title));

            // Drag the third item onto the first.
            Ui.Run(() =>
            {
                Ui.Call(form, "songsCombo_MouseDown", form.songsCombo, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                var target = form.songsCombo.GetItemRectangle(0);
                Ui.Call(form, "songsCombo_MouseUp", form.songsCombo, new MouseEventArgs(MouseButtons.Left, 1, target.X + 5, target.Y + 3, 0));
            });
            Assert.Equal(new[] { "Third", "First", "Second" }, Ui.Run(() => form.songsCombo.Items.Cast<string>().ToArray()));
            Assert.Equal(new[] { "Third", "First", "Second" }, Ui.Run(() => form.g_songs.Keys.ToArray()));

            Ui.Run(() => form.songsCombo.SelectedIndex = 1);
            Key(form, form.versesCombo, "versesCombo_KeyDown", Keys.Delete);
            Assert.Equal(new[] { "Third", "Second" }, Ui.Run(() => form.songsCombo.Items.Cast<string>().ToArray()));
            Ui.Run(() => Ui.Call(form, "removeSongButton_click", null, EventArgs.Empty));
            Assert.Equal(new[] { "Third" }, Ui.Run(() => form.songsCombo.Items.Cast<string>().ToArray()));

            Ui.Run(() => form.Close());
            form = Ui.Run(() => { var f = new Form1(); f.Show(); return f; });
            Ui.WaitFor(() => form.songsCombo.Items.Count == 1 && (string)form.songsCombo.Items[0] == "Third", "the meeting to come back");
        }
    }
}
