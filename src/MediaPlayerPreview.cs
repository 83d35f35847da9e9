/*
 * A Windows Forms control that previews a media file with LibVLCSharp, showing the video in a
 * panel with pause and mute buttons laid over it. Show opens the file through Create only when it
 * differs from the opened file or the player is not active, then brings the panels to the front.
 * Create builds the layout once, replaces the MediaPlayer and starts muted playback through Play,
 * which also starts a one-second timer that keeps the video and controls panels on top. Stop and
 * Hyde halt playback and the timer, and Hyde also sends the video panel to the back.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using LibVLCSharp.WinForms;
using LibVLCSharp.Shared;
using System.Runtime.Remoting.Activation;
using System.Windows;
using System.Timers;
using WorshipTime.Properties;

namespace WorshipTime
{
    class MediaPlayerPreview : UserControl
    {
        internal string mediaFile;

        /// <summary>
        /// Started by Play and stopped by Stop and Hyde; each one-second tick raises the video and
        /// controls panels again.
        /// </summary>
        System.Windows.Forms.Timer showTimer = new System.Windows.Forms.Timer();

        VideoView VideoView = new VideoView();
        private TrackBar trackbar;
        private Label elapsedTime;
        private Label totalTime;
        private MediaPlayer mediaPlayer;

        /// <summary>
        /// Lets InitializeComponent add the child controls and click handlers only once, however
        /// often Create runs.
        /// </summary>
        bool initialized { get; set; } = false;
        internal Panel VideoPanel = new Panel();
        Panel controlsPanel = new Panel();
        Button muteButton = new Button();
        Button pauseButton = new Button();
        /// <summary>
        /// The file given to the last Create call; Show compares mediaFile with it to decide
        /// whether to reopen.
        /// </summary>
        string openedFile;

        internal MediaPlayerPreview()
        {
            VideoPanel.Dock = DockStyle.Fill;
            Controls.Add(VideoPanel);
        }

        /// <summary>
        /// The controls panel is placed 40 pixels above the bottom of VideoPanel, using
        /// VideoPanel's height at the first Create call.
        /// </summary>
        void InitializeComponent()
        {
            if (initialized) return;
            initialized = true;

            VideoPanel.SuspendLayout();

            this.VideoPanel.Controls.Add(this.VideoView);
            VideoPanel.Controls.Add(this.controlsPanel);

            this.controlsPanel.Controls.Add(this.pauseButton);
            this.controlsPanel.Controls.Add(this.muteButton);


            controlsPanel.Location = new Point(0, VideoPanel.Height - 40);
            controlsPanel.AutoSize = true;
            controlsPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            controlsPanel.BackColor = Color.FromArgb(0, 40, 40, 0);

            // videoView
            this.VideoView.Dock = DockStyle.Fill;

            // muteButton
            muteButton.BackgroundImage = Resources.vlc_volume;
            muteButton.BackgroundImageLayout = ImageLayout.Zoom;
            muteButton.Location = new Point(50, 0);
            muteButton.Size = new System.Drawing.Size(40, 40);
            muteButton.Click += muteButton_click;


            // pauseButton
            pauseButton.BackgroundImage = Resources.vlc_pause;
            pauseButton.BackgroundImageLayout = ImageLayout.Zoom;
            pauseButton.Location = new System.Drawing.Point(0, 0);
            pauseButton.Size = new System.Drawing.Size(40, 40);
            pauseButton.Click += pauseButton_click;

            // showTimer
            this.showTimer.Interval = 1000;
            this.showTimer.Tick += new System.EventHandler(ShowTimer_Tick);

            VideoPanel.ResumeLayout();
        }
        void pauseButton_click(object sender, EventArgs e)
        {
            // Relies on Create having assigned mediaPlayer.
            if (mediaPlayer.IsPlaying)
            {
                mediaPlayer.Pause();
                pauseButton.BackgroundImage = Resources.vlc_play;
            }
            else
            {
                mediaPlayer.Play();
                pauseButton.BackgroundImage = Resources.vlc_pause;
            }
        }
        void muteButton_click(object sender, EventArgs e)
        {
            if (mediaPlayer.Mute == true)
            {
                mediaPlayer.Mute = false;
                muteButton.BackgroundImage = Resources.vlc_mute;
            }
            else
            {
                mediaPlayer.Mute = true;
                muteButton.BackgroundImage = Resources.vlc_volume;
            }
        }
        internal void Create(string nmediaFile)
        {
            mediaFile = nmediaFile;
            openedFile = nmediaFile;
            InitializeComponent();

            // The previous player is stopped before a new one replaces it in the VideoView, and
            // released once it has.
            if (mediaPlayer != null)
                mediaPlayer.Stop();

            try
            {
                // The file path is turned into a Uri, so it must be absolute; a bad path throws
                // here and lands in the catch.
                var media = new Media(MediaPlayer3.libvlc, new Uri(mediaFile));
                MediaPlayer previous = mediaPlayer;
                mediaPlayer = new MediaPlayer(media);
                media.Dispose();

                VideoView.MediaPlayer = mediaPlayer;
                previous?.Dispose();
                VideoView.Disposed += VideoView_Disposed;
                mediaPlayer.EncounteredError += MediaPlayer_EncounteredError;
                mediaPlayer.ESDeleted += MediaPlayer_ESDeleted;

                // Every successful Create starts playback muted, because Play forces Mute on.
                Play();
            }
            catch
            {
                // Any exception in the block above, from the Uri, the player or Play, is only
                // reported with this message box.
                MessageBox.Show("Could not open media file\r\n" + mediaFile);
            }

        }

        private void ShowTimer_Tick(object sender, EventArgs e)
        {
            VideoPanel.BringToFront();
            controlsPanel.BringToFront();
        }

        private void VideoView_Disposed(object sender, EventArgs e)
        {
        }

        private void MediaPlayer_ESDeleted(object sender, MediaPlayerESDeletedEventArgs e)
        {
        }

        private void MediaPlayer_EncounteredError(object sender, EventArgs e)
        {
        }

        void ShowTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            VideoView.BringToFront();
            VideoView.Size = new System.Drawing.Size(300, 220);
        }

        internal void Play()
        {
            showTimer.Start();
            mediaPlayer.Play();
            mediaPlayer.Mute = true;
            pauseButton.BackgroundImage = Resources.vlc_pause;
            muteButton.BackgroundImage = Resources.vlc_volume;
        }

        /// <summary>
        /// Opens mediaFile when it is not the file already playing, then brings the preview to
        /// the front.
        /// </summary>
        internal new void Show()
        {
            // For example, calling Show twice with the same file while it plays skips Create the
            // second time; once playback is Stopped or Ended, the file is opened again from the
            // start.
            if (mediaFile != null && (mediaFile != openedFile || mediaPlayer == null || mediaPlayer.State == VLCState.Stopped || mediaPlayer.State == VLCState.Ended))
                Create(mediaFile);
            base.Show();
            BringToFront();
            VideoPanel.BringToFront();
        }

        internal void Mute()
        {
            if (mediaPlayer == null) return;
            mediaPlayer.Mute = true;
            muteButton.BackgroundImage = Resources.vlc_volume;
        }

        /// <summary>The play position in milliseconds.</summary>
        internal long PlayPosition
        {
            // Reads 0 and ignores writes while no player exists.
            get { return mediaPlayer == null ? 0 : mediaPlayer.Time; }
            set { if (mediaPlayer != null) mediaPlayer.Time = value; }
        }

        internal void Stop()
        {
            if (mediaPlayer != null)
            {
                mediaPlayer.Stop();
                showTimer.Stop();
            }
        }

        /// <summary>
        /// Hides the preview by sending VideoPanel behind its sibling controls instead of calling
        /// Hide, after stopping playback and the timer.
        /// </summary>
        internal void Hyde()
        {
            if (mediaPlayer != null)
            {
                mediaPlayer.Stop();
                showTimer.Stop();
            }
            if (VideoPanel != null)
            {
                VideoPanel.SendToBack();
            }
        }

    }
}
