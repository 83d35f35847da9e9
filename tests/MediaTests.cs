/*
 * Checks that pictures, videos, slideshows and PowerPoint files picked in the file dialog become
 * meeting items and show in the preview and on the projection screen. Picture writes a plain
 * coloured PNG into the media folder, and Browse clicks a browse handler, then lets Pick type the
 * file names into the open dialog and press its button. The video part also drives the pause,
 * seek, play, rewind and stop buttons, and the slideshow part drives the slide buttons, the
 * automatic countdown and the Delete question. Message boxes are answered with Ui.Answer while the
 * click that raised them was handed to Ui.Post.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WorshipTime.Tests
{
    public class MediaTests
    {
        /// <summary>
        /// All pictures and test files of this class go into one media folder under Ui.Home.
        /// </summary>
        internal static readonly string Folder = Path.Combine(Ui.Home, "media");
        /// <summary>
        /// A short video kept with the test data, three levels up from the test build folder.
        /// </summary>
        internal static readonly string Clip = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../data/clip.mp4"));

        /// <summary>
        /// Writes a 320 by 180 PNG of one colour under the given name, replacing a file of that
        /// name, and returns its full path.
        /// </summary>
        internal static string Picture(string name, Color colour)
        {
            Directory.CreateDirectory(Folder);
            string path = Path.Combine(Folder, name);
            using (var bitmap = new Bitmap(320, 180))
            {
                // Clear fills the whole bitmap with the colour.
                using (var g = Graphics.FromImage(bitmap)) g.Clear(colour);
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        /// <summary>Clicks the browse button and picks the files in the file dialog it opens; the answer tells whether the click has returned.</summary>
        internal static Func<bool> Browse(Form1 form, string handler, params string[] files)
        {
            // The handler opens the file dialog and its click cannot return until Pick closes that
            // dialog, so the click is handed to Ui.Post and its answer is passed on for callers
            // that must wait for the return.
            Func<bool> returned = Ui.Post(() => Ui.Call(form, handler, null, EventArgs.Empty));
            Pick("Open", files);
            return returned;
        }

        /// <summary>Types the files into the open file dialog and clicks its button.</summary>
        internal static void Pick(string button, params string[] files)
        {
            Form dialog = null;
            // The dialog is the first visible open form in which Ui.Find finds the button; the
            // form is kept in dialog for the step below.
            Ui.WaitFor(() => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && Ui.Find<Button>(f, button) != null)) != null, "the file dialog");
            // Mono's dialog draws picture thumbnails in the background; clicking Open before they
            // are done can deadlock it.
            System.Threading.Thread.Sleep(1500);
            Ui.Run(() =>
            {
                // Looks through the dialog's controls and their direct children for the box named
                // fileNameComboBox, or else for the first drop-down combo box.
                var name = dialog.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<ComboBox>().First(c => c.Name == "fileNameComboBox" || c.DropDownStyle == ComboBoxStyle.DropDown);
                // One file is typed as it is; several are each quoted and joined by spaces, e.g.
                // "a.png" and "b.png" become "a.png" "b.png" with their quotes.
                name.Text = files.Length == 1 ? files[0] : string.Join(" ", files.Select(f => "\"" + f + "\""));
                Ui.Find<Button>(dialog, button).PerformClick();
            });
        }

        [Fact]
        public void PicturesAndVideosBecomeItemsThatShowInThePreviewAndOnTheProjectionScreen()
        {
            Form1 form = Ui.StartProgram();
            string red = Picture("red.png", Color.Red);
            // Both files are picked in one dialog, so one click adds two items, in the order
            // given.
            Browse(form, "videoBrowseButton_click", red, Clip);
            Ui.WaitFor(() => form.songsCombo.Items.Count == 2, "two media items");
            // Items are named by their file names alone.
            Assert.Equal(new[] { "red.png", "clip.mp4" }, Ui.Run(() => form.songsCombo.Items.Cast<string>().ToArray()));
            // A picture: in the preview, then full screen on the projection screen until another item.
            Ui.Run(() => form.songsCombo.SelectedIndex = 0);
            // The preview points at the picture through the appassets.example host name rather
            // than the file path.
            Assert.Contains("appassets.example/red.png", Ui.Run(() => form.previewBrowser.webView21.DocumentHtml));
            Ui.Run(() => Ui.Call(form, "SendToMainScreen_click", null, EventArgs.Empty));
            Ui.Run(() =>
            {
                Assert.True(form.mediaDisplay.Visible && form.mediaDisplay.IsPicture);
                // The media display is expected to cover exactly the projection screen's bounds.
                Assert.Equal(Helper.ProjectionScreen.Bounds, form.mediaDisplay.Bounds);
            });
            // The same button hides the media display and, pressed again, shows it again.
            Ui.Run(() => Ui.Field<Button>(form, "button_FadeToBlank").PerformClick());
            Assert.False(Ui.Run(() => form.mediaDisplay.Visible));
            Ui.Run(() => Ui.Field<Button>(form, "button_FadeToBlank").PerformClick());
            Assert.True(Ui.Run(() => form.mediaDisplay.Visible));

            // A video plays muted in the preview, then on the projection screen with the Video Controls.
            Ui.Run(() => form.songsCombo.SelectedIndex = 1);
            // Reads the preview's private mediaPlayer field to check its state.
            var preview = Ui.Run(() => Ui.Field<LibVLCSharp.Shared.MediaPlayer>(form.mediaPreviewDisplay, "mediaPlayer"));
            Ui.WaitFor(() => preview.IsPlaying && preview.Mute, "the muted preview");
            Ui.Run(() => Ui.Call(form, "SendToMainScreen_click", null, EventArgs.Empty));
            Ui.WaitFor(() => form.mediaDisplay.IsPlaying, "the video on the projection screen");
            Assert.True(Ui.Run(() => form.mediaDisplay.Visible && !form.mediaDisplay.IsPicture && Ui.Field<GroupBox>(form, "mediaControls").Controls.Count > 0));
            // The total time label shows minutes and seconds; the clip is expected to last three
            // seconds.
            Ui.WaitFor(() => Ui.Field<Label>(form, "lbTotalTime").Text == "0:03", "the total time");
            Ui.Run(() => Ui.Field<Button>(form, "pauseButton").PerformClick());
            Ui.WaitFor(() => !form.mediaDisplay.IsPlaying, "the pause");
            // Setting the track bar does not run the handler on its own, so the scroll handler is
            // called as a drag would.
            Ui.Run(() => { Ui.Field<TrackBar>(form, "mediaTrackbar").Value = 50; Ui.Call(form, "MediaTrackbar_Scroll", null, EventArgs.Empty); });
            Ui.Run(() => Ui.Field<Button>(form, "playButton").PerformClick());
            // Play goes on from the position set on the track bar, so its value stays at 50 or
            // more.
            Ui.WaitFor(() => form.mediaDisplay.IsPlaying && Ui.Field<TrackBar>(form, "mediaTrackbar").Value >= 50, "playing from the middle");
            Ui.Run(() => Ui.Field<Button>(form, "rewindToStartButton").PerformClick());
            Ui.WaitFor(() => Ui.Field<TrackBar>(form, "mediaTrackbar").Value < 50, "the rewind to the start");
            Ui.Run(() => Ui.Field<Button>(form, "stopButton").PerformClick());
            Ui.WaitFor(() => !form.mediaDisplay.IsPlaying, "the stop");

            // A picture that cannot be opened says so.
            string broken = Path.Combine(Folder, "broken.png");
            File.WriteAllText(broken, "not a picture");
            // Passing Browse's answer waits until the click has returned and the broken picture
            // has been added.
            Ui.WaitFor(Browse(form, "videoBrowseButton_click", broken), "the broken picture to be added");
            Ui.Run(() => form.songsCombo.SelectedItem = "broken.png");
            // Handed to Ui.Post because the click waits on the error message box answered next.
            Ui.Post(() => Ui.Call(form, "SendToMainScreen_click", null, EventArgs.Empty));
            Ui.Answer("Could not open media file", "OK");
            Ui.WaitFor(() => !form.mediaDisplay.Visible, "nothing on the projection screen");
        }

        [Fact]
        public void SlideshowIsOneItemWithAPartForEachPictureAndItsControlsAct()
        {
            Form1 form = Ui.StartProgram();
            string[] slides = { Picture("slide1.png", Color.Blue), Picture("slide2.png", Color.Green), Picture("slide3.png", Color.Yellow) };
            // All three pictures are picked in one dialog and become a single slideshow item.
            Browse(form, "slideshowBrowseButton_click", slides);
            Ui.WaitFor(() => form.songsCombo.Items.Count == 1, "the slideshow item");
            Ui.Run(() => form.songsCombo.SelectedIndex = 0);
            Assert.EndsWith("(Slideshow)", Ui.Run(() => form.g_song.AugmentedTitle));
            // Each picture becomes a part, named Picture followed by its index from 0.
            Assert.Equal(new[] { "Picture0", "Picture1", "Picture2" }, Ui.Run(() => form.versesCombo.Items.Cast<string>().ToArray()));
            Ui.Run(() => form.versesCombo.SelectedIndex = 1);
            Assert.Contains("slide2.png", Ui.Run(() => form.previewBrowser.webView21.DocumentHtml));
            // The full preview of the item includes the third slide while the second is selected.
            Assert.Contains("slide3.png", Ui.Run(() => form.songFullPreview.webView21.DocumentHtml));

            Ui.Run(() => Ui.Call(form, "SendToMainScreen_click", null, EventArgs.Empty));
            Ui.WaitFor(() => Form1.BibleProjectionScreen.OnProjectionScreen, "the slideshow on the projection screen");
            // The projection page holds one mySlides element per picture: three here.
            Assert.Equal(3, Ui.Run(() => System.Text.RegularExpressions.Regex.Matches(Ui.Field<Microsoft.Web.WebView2.WinForms.WebView2>(Form1.BibleProjectionScreen, "webView21").DocumentHtml, "class=\"mySlides\"").Count));
            // Next then previous; the test only needs both handlers to run without fault.
            Ui.Run(() => { Ui.Call(form, "nextSlideButton_click", null, EventArgs.Empty); Ui.Call(form, "previousSlideButton_click", null, EventArgs.Empty); });

            Label counter = Ui.Field<Label>(form, "slideshowTransitionCounter");
            // With a 5 second interval the countdown label starts at 5 and then counts down once a
            // second.
            Ui.Run(() => { Ui.Field<NumericUpDown>(form, "slideshowInterval").Value = 5; Ui.Call(form, "autoSlideButton_click", null, EventArgs.Empty); });
            Assert.Equal("5", Ui.Run(() => counter.Text));
            Ui.WaitFor(() => counter.Text == "4", "the countdown");
            Ui.Run(() => Ui.Call(form, "stopSlideButton_click", null, EventArgs.Empty));
            // Longer than one second, so a countdown still running would have moved past 4.
            System.Threading.Thread.Sleep(1500);
            Assert.Equal("4", Ui.Run(() => counter.Text));

            // Delete on a slide: "No" drops that slide only.
            Ui.Post(() => Ui.Call(form, "versesCombo_KeyDown", form.versesCombo, new KeyEventArgs(Keys.Delete)));
            Ui.Answer("Delete entire slideshow?", "No");
            Ui.WaitFor(() => form.versesCombo.Items.Count == 2, "the slide to go");
            Assert.Equal(1, Ui.Run(() => form.songsCombo.Items.Count));
            Ui.Post(() => Ui.Call(form, "versesCombo_KeyDown", form.versesCombo, new KeyEventArgs(Keys.Delete)));
            // "Yes" drops the whole slideshow item.
            Ui.Answer("Delete entire slideshow?", "Yes");
            Ui.WaitFor(() => form.songsCombo.Items.Count == 0, "the slideshow to go");
        }

        [Fact]
        public void PowerPointFilesBecomeItemsFromATempCopyAndShowingOneTakesTheFallback()
        {
            Form1 form = Ui.StartProgram();
            Directory.CreateDirectory(Folder);
            string[] talks = { Path.Combine(Folder, "notices.pptx"), Path.Combine(Folder, "sermon.pptx") };
            // The files only hold a line of text; adding them needs no real presentation.
            foreach (string talk in talks) File.WriteAllText(talk, "slides");
            Browse(form, "powerpointBrowseButton_click", talks);
            Ui.WaitFor(() => form.songsCombo.Items.Count == 2, "two PowerPoint items");
            Song sermon = Ui.Run(() => form.g_songs["sermon.pptx"]);
            Assert.Equal("sermon.pptx (PowerPoint)", sermon.AugmentedTitle);
            // The item's Background holds a copy of the file in the temp folder under the same
            // name.
            Assert.Equal(Path.Combine(Path.GetTempPath(), "sermon.pptx"), sermon.Background);
            Assert.True(File.Exists(sermon.Background));

            Ui.Run(() => form.songsCombo.SelectedItem = "sermon.pptx");
            Assert.Contains("sermon.pptx", Ui.Run(() => form.previewBrowser.webView21.DocumentHtml));
            // PowerPoint cannot be started under Mono, and LibreOffice's Windows path is not here.
            Ui.Post(() => Ui.Call(form, "SendToMainScreen_click", null, EventArgs.Empty));
            // The message that offers an install is answered with OK, after which the PowerPoint
            // controls are expected.
            Ui.Answer("install", "OK");
            // Passes either when the PowerPoint controls show or when the controls panel is
            // hidden.
            Assert.True(Ui.Run(() => Ui.Field<GroupBox>(form, "powerPointControls").Visible || !Ui.Field<Panel>(form, "controlsPanel").Visible));
        }
    }
}
