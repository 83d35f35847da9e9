/*
 * Tests the performance view that shows chord sheets of the meeting's songs, once with its
 * controls on top (PerformForm) and once at the bottom (PerformForm2), chosen by the
 * PerformanceControls setting. ChordSong builds a one-part song whose chord sheet contains its
 * title followed by "chords", so each check can tell which sheet is shown. The test adds three
 * chord songs and one plain song, opens the view, then steps through the song list, toggles the
 * menu, waits for the list to shrink, drives the scroll countdown, changes the scroll delay,
 * removes a song and reopens the view.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Xunit;

namespace WorshipTime.Tests
{
    public class PerformTests
    {
        /// <summary>
        /// Only ChordsData differs from a plain song; its [G] chord sits inside a pre block with a
        /// 200% font size.
        /// </summary>
        private static Song ChordSong(string title) => new Song
        {
            Title = title, AugmentedTitle = title, Author = "", Copyright = "", Background = "",
            Items = { { "Verse 1", new System.Collections.Generic.List<string> { title + " words" } } }, ItemKeys = { "Verse 1" },
            ChordsData = "<html><body><div id=\"songDisplay\" style=\"font-size: 200%;\"><pre>[G]" + title + " chords</pre></div></body></html>",
        };

        [Theory]
        [InlineData("Top")]
        [InlineData("Bottom")]
        public void PracticeViewShowsTheChordSheetsAndItsControlsActOnThem(string controls)
        {
            Form1 form = Ui.StartProgram();
            Ui.Run(() =>
            {
                Properties.Settings.Default.PerformanceControls = controls;
                Properties.Settings.Default.ChordsheetFontSize = "150%";
                Properties.Settings.Default.ScrollDelayChordsheet = 5;
            });
            // Handed to Ui.Post because with no song in the meeting the button shows a message
            // box, answered next.
            Ui.Post(() => Ui.Call(form, "DyslexiaButton_click", null, EventArgs.Empty));
            Ui.Answer("No chords info available.", "OK");

            // The plain song from MakeSong has no chord sheet, so the view's list holds only
            // Alpha, Beta and Gamma.
            SongTests.AddToMeeting(form, ChordSong("Alpha"), SongTests.MakeSong("Plain", "no chords"), ChordSong("Beta"), ChordSong("Gamma"));
            Ui.Run(() => Ui.Call(form, "DyslexiaButton_click", null, EventArgs.Empty));
            // Single also checks that exactly one view of either type is open.
            Form view = Ui.Run(() => Application.OpenForms.Cast<Form>().Single(f => f is PerformForm || f is PerformForm2));
            Assert.Equal(controls == "Top" ? typeof(PerformForm) : typeof(PerformForm2), view.GetType());
            WebView2 sheet = Ui.Field<WebView2>(view, "webView21");
            // Maximised is asked for; without a window manager Xvfb keeps the size.
            Ui.WaitFor(() => view.Visible, "the view");
            Ui.Run(() =>
            {
                Assert.Contains("Alpha chords", sheet.DocumentHtml);
                // The sheet takes its font size from the ChordsheetFontSize setting set above, not
                // from the song's own 200%.
                Assert.Contains("font-size: 150%", sheet.DocumentHtml);
                Assert.Contains("id=\"down\"", sheet.DocumentHtml);
            });
            Panel list = Ui.Field<Panel>(view, "panSongsList");
            Button next = Ui.Field<Button>(view, "btNextSong"), previous = Ui.Field<Button>(view, "btPreviousSong");
            Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, Ui.Run(() => list.Controls.Cast<Button>().Select(b => b.Text).ToArray()));

            // The second button in the list shows the second chord song, Beta.
            Ui.Run(() => ((Button)list.Controls[1]).PerformClick());
            Assert.Contains("Beta chords", Ui.Run(() => sheet.DocumentHtml));
            // A resize keeps the song shown current, so next goes on from it.
            Ui.Run(() => view.Width -= 10);
            // After the resize the current song's button is still marked in blue.
            Assert.Equal(System.Drawing.Color.Blue, Ui.Run(() => list.Controls[1].BackColor));
            Ui.Run(() => next.PerformClick());
            // On the last song the next button hides and the previous button shows.
            Ui.Run(() => { Assert.Contains("Gamma chords", sheet.DocumentHtml); Assert.False(next.Visible); Assert.True(previous.Visible); });
            // Two steps back from Gamma reach Alpha, the first song, where previous hides.
            Ui.Run(() => { previous.PerformClick(); previous.PerformClick(); });
            Ui.Run(() => { Assert.Contains("Alpha chords", sheet.DocumentHtml); Assert.False(previous.Visible); Assert.True(next.Visible); });

            Button menu = Ui.Field<Button>(view, "btMenu");
            bool shown = Ui.Run(() => list.Visible);
            // The menu button switches the list's visibility; the second click restores it.
            Ui.Run(() => menu.PerformClick());
            Assert.NotEqual(shown, Ui.Run(() => list.Visible));
            Ui.Run(() => menu.PerformClick());

            // The list shrinks after 5 s without a song change.
            int width = Ui.Run(() => list.Controls[0].Width);
            // Polls until the first button narrows, about 5 seconds after the last song change.
            Ui.WaitFor(() => list.Controls[0].Width < width, "the song list to shrink");

            // Scroll down counts the delay down in its box; a second press stops it.
            ComboBox delay = Ui.Field<ComboBox>(view, "cbScrollDelay");
            Button down = Ui.Field<Button>(view, "btScrollDown");
            // The delay box starts at 5 from the ScrollDelayChordsheet setting, counts down, then
            // shows 5 again and is enabled once the scrolling starts.
            Ui.Run(() => down.PerformClick());
            Ui.WaitFor(() => delay.Text == "4", "the countdown");
            Ui.WaitFor(() => delay.Text == "5" && delay.Enabled, "the scrolling to start");
            // The first press stops the scrolling and the second starts a new countdown.
            Ui.Run(() => { down.PerformClick(); down.PerformClick(); });
            Ui.WaitFor(() => delay.Text == "4", "the countdown");
            Ui.Run(() => Ui.Field<Button>(view, "btScrollTop").PerformClick());
            // Longer than one second, so after scroll to top the box must already be back at 5 and
            // enabled.
            System.Threading.Thread.Sleep(1200);
            Assert.True(Ui.Run(() => delay.Text == "5" && delay.Enabled));

            // Picking 15 and closing the drop-down stores it in the setting.
            Ui.Run(() => { delay.SelectedItem = "15"; Ui.Call(view, "cbScrollDelay_DropDownClosed", null, EventArgs.Empty); });
            Assert.Equal(15, Ui.Run(() => Properties.Settings.Default.ScrollDelayChordsheet));
            // Polled so that a minute change between reading and checking does not fail the test.
            Ui.WaitFor(() => Ui.Field<Label>(view, "lbRTC").Text == DateTime.Now.ToShortTimeString(), "the clock");

            // Handed to Ui.Post because removing asks a question first; "Yes" leaves two buttons.
            Ui.Post(() => Ui.Field<Button>(view, "btDelete").PerformClick());
            Ui.Answer("Remove current song from list?", "Yes");
            Ui.WaitFor(() => list.Controls.Count == 2, "the song to leave the list");

            // While it is open the button brings it forward; once closed the button opens a new one.
            Ui.Run(() => Ui.Call(form, "DyslexiaButton_click", null, EventArgs.Empty));
            // A second click with the view open must not open another one.
            Assert.Single(Ui.Run(() => Application.OpenForms.Cast<Form>().Where(f => f is PerformForm || f is PerformForm2).ToList()));
            Ui.Run(() => Ui.Field<Button>(view, "btClose").PerformClick());
            Ui.Run(() => Ui.Call(form, "DyslexiaButton_click", null, EventArgs.Empty));
            // After closing, the button opens a new view, which the last line closes again.
            Ui.WaitFor(() => Application.OpenForms.Cast<Form>().Any(f => (f is PerformForm || f is PerformForm2) && f != view && f.Visible), "a new view");
            Ui.Run(() => Ui.Field<Button>(Application.OpenForms.Cast<Form>().First(f => (f is PerformForm || f is PerformForm2) && f != view), "btClose").PerformClick());
        }
    }
}
