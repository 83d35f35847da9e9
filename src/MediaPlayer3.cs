/*
 * Shows a picture or plays a video borderless over the whole second screen, using one LibVLC
 * instance created lazily on first use. Create closes any previous media, finds the trackbar and
 * time labels in the control group it is given, and then shows the new file. A half-second timer
 * copies the video's time and length into those controls. SetPosition sends the trackbar back to
 * the player. ToggleFade, Pauze and UnPauze hide and restore what is open, and mediaFile being
 * empty means nothing is open.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LibVLCSharp.Shared;
using LibVLCSharp.WinForms;

namespace WorshipTime
{
    /// <summary>
    /// Plays a video or shows a picture full screen on the projection screen. A video drives the
    /// Video Controls group it is given: the trackbar (0 to 100) and the elapsed and total time.
    /// </summary>
    internal class MediaPlayer3 : Form
    {
        private static LibVLC m_libvlc;

        /// <summary>The one LibVLC instance, shared with the preview player.</summary>
        internal static LibVLC libvlc
        {
            get
            {
                if (m_libvlc == null)
                {
                    // Core.Initialize loads the native LibVLC libraries, so it runs once before
                    // the first LibVLC is constructed.
                    Core.Initialize();
                    m_libvlc = new LibVLC("--no-video-title-show");
                }
                return m_libvlc;
            }
        }

        /// <summary>
        /// Show, ToggleFade and Pauze check this length; Hyde and a failed Create set it back to
        /// "".
        /// </summary>
        internal string mediaFile = "";

        private VideoView videoView = new VideoView();
        private PictureBox picture = new PictureBox();
        private MediaPlayer mediaPlayer;
        /// <summary>
        /// Set by Create from the controls it is given; any of these three may be null, and each
        /// use checks for that first.
        /// </summary>
        private TrackBar trackbar;
        private Label elapsedTime;
        private Label totalTime;
        private Timer positionTimer = new Timer { Interval = 500 };
        /// <summary>
        /// Only Pauze sets this, so UnPauze restores only what Pauze hid; Create and Hyde clear it.
        /// </summary>
        private bool pauzed = false;

        internal MediaPlayer3()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.Black;
            videoView.Dock = DockStyle.Fill;
            picture.Dock = DockStyle.Fill;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            // Both controls fill the form, so whichever was last brought to the front is the one
            // that shows.
            Controls.Add(videoView);
            Controls.Add(picture);
            positionTimer.Tick += PositionTimer_Tick;
        }

        internal bool IsPicture => picture.Image != null;
        internal bool IsPlaying => mediaPlayer != null && mediaPlayer.IsPlaying;

        /// <summary>
        /// Opens the file: a picture is shown at once, a video starts playing. controls is the
        /// Video Controls group, or null for a picture.
        /// </summary>
        internal void Create(string file, Control controls)
        {
            // Stopping first also stops the timer, so it cannot write the old video's position
            // into the controls about to be replaced.
            Stop();
            pauzed = false;
            mediaFile = file;
            trackbar = controls?.Controls.OfType<TrackBar>().FirstOrDefault();
            elapsedTime = controls?.Controls.OfType<Label>().FirstOrDefault(l => l.Name == "lbElapsedTime");
            totalTime = controls?.Controls.OfType<Label>().FirstOrDefault(l => l.Name == "lbTotalTime");
            // Image.FromFile keeps its file open until the image is disposed, so the previous
            // picture is released here.
            picture.Image?.Dispose();
            picture.Image = null;
            try
            {
                if (Form1.IsImage(file))
                {
                    picture.Image = Image.FromFile(file);
                    picture.BringToFront();
                    Show();
                }
                else
                {
                    mediaPlayer?.Dispose();
                    mediaPlayer = new MediaPlayer(new Media(libvlc, new Uri(file)));
                    videoView.MediaPlayer = mediaPlayer;
                    videoView.BringToFront();
                    Show();
                    Play();
                }
            }
            catch (Exception ex)
            {
                SimpleLogger.SimpleLog.Error(ex.Message, true);
                // With mediaFile cleared, Show, ToggleFade and Pauze treat the window as empty.
                mediaFile = "";
                MessageBox.Show("Could not open media file\r\n" + file);
            }
        }

        internal new void Show()
        {
            Screen screen = Helper.ProjectionScreen;
            // With one screen, or with no file open, nothing is shown, but an open video keeps
            // playing unseen.
            if (screen == null || mediaFile.Length == 0) return;
            Bounds = screen.Bounds;
            base.Show();
            BringToFront();
        }

        /// <summary>Stops the media and hides the window; the file is closed.</summary>
        internal void Hyde()
        {
            Stop();
            picture.Image?.Dispose();
            picture.Image = null;
            mediaFile = "";
            pauzed = false;
            Hide();
        }

        internal void Play()
        {
            if (mediaPlayer == null) return;
            mediaPlayer.Play();
            positionTimer.Start();
        }

        internal void Pause()
        {
            // LibVLC's pause toggles, so a player that is already paused is left alone rather than
            // resumed.
            if (mediaPlayer != null && mediaPlayer.IsPlaying) mediaPlayer.Pause();
        }

        internal void Stop()
        {
            positionTimer.Stop();
            mediaPlayer?.Stop();
        }

        internal void FastForward() => Seek(10000);

        internal void Rewind() => Seek(-10000);

        internal void RewindToStart()
        {
            if (mediaPlayer == null) return;
            // A stopped or ended player is started again before it is rewound, while a paused one
            // stays paused at zero.
            if (!mediaPlayer.IsPlaying && mediaPlayer.State != VLCState.Paused) Play();
            mediaPlayer.Time = 0;
        }

        private void Seek(long milliseconds)
        {
            if (mediaPlayer == null || mediaPlayer.Length <= 0) return;
            // The result is clamped between 0 and half a second before the end; with a length of
            // 60000 and a time of 55000, a jump forward gives min(59500, 65000) = 59500.
            mediaPlayer.Time = Math.Max(0, Math.Min(mediaPlayer.Length - 500, mediaPlayer.Time + milliseconds));
        }

        /// <summary>Moves the video to the trackbar's position.</summary>
        internal void SetPosition()
        {
            if (mediaPlayer == null || trackbar == null) return;
            // The float cast avoids integer division: a value of 25 with a maximum of 100 gives
            // 0.25, not 0.
            mediaPlayer.Position = (float)trackbar.Value / trackbar.Maximum;
        }

        /// <summary>Blanks (true) or restores (false) the picture or video; answers whether it did.</summary>
        internal bool ToggleFade(bool fadeToBlank)
        {
            if (mediaFile.Length == 0) return false;
            if (fadeToBlank)
            {
                Pause();
                Hide();
            }
            else
            {
                Show();
                if (!IsPicture) Play();
            }
            return true;
        }

        /// <summary>Pauses media that is showing, when the projection screen goes; answers whether it did.</summary>
        internal bool Pauze()
        {
            if (mediaFile.Length == 0 || !Visible) return false;
            Pause();
            Hide();
            pauzed = true;
            return true;
        }

        /// <summary>Brings back media paused by Pauze; answers whether there was any.</summary>
        internal bool UnPauze()
        {
            if (!pauzed || Helper.ProjectionScreen == null) return false;
            pauzed = false;
            Show();
            if (!IsPicture) Play();
            return true;
        }

        private void PositionTimer_Tick(object sender, EventArgs e)
        {
            if (mediaPlayer == null) return;
            // LibVLC reports -1 while the media is still unknown, so both values are clamped to 0.
            long length = Math.Max(mediaPlayer.Length, 0);
            long time = Math.Max(mediaPlayer.Time, 0);
            if (elapsedTime != null) elapsedTime.Text = TimeSpan.FromMilliseconds(time).ToString(@"m\:ss");
            if (totalTime != null) totalTime.Text = TimeSpan.FromMilliseconds(length).ToString(@"m\:ss");
            // With a time of 30000, a length of 120000 and a maximum of 100, the value is 25; Min
            // keeps rounding from going past the end, and a zero length skips the update.
            if (trackbar != null && length > 0) trackbar.Value = (int)Math.Min(trackbar.Maximum, time * trackbar.Maximum / length);
        }
    }
}
