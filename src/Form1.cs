/*
 * Builds the main operator window of a worship projection program. The constructor creates the
 * song, Bible and web preview windows, lays out the controls, loads the song database and the
 * saved meeting, and wires the timers that drive PowerPoint and slideshow playback. After that it
 * starts a background worker that waits, runs the online licence check and applies the licence
 * options. When the worker finishes, the UI thread may point the worship team web view at a
 * registration page. Dispose frees the designer component container before the base form cleans
 * up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.Office.Interop.PowerPoint;
using LibVLCSharp;
using System.Runtime.CompilerServices;

using Directory = System.IO.Directory;
using LiteDB;
using LibVLCSharp.Shared;
using RadioButton = System.Windows.Forms.RadioButton;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
using Newtonsoft.Json;
using System.Diagnostics.Eventing.Reader;
using Newtonsoft.Json.Linq;

namespace WorshipTime
{
	// Operations for form1
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region variables
		/// <summary>
		/// Win32 call that moves, resizes or re-orders a window; the SWP_ constants further down
		/// are flag values for its last argument and can be combined with bitwise OR.
		/// </summary>
		[DllImport("user32")]
		public static extern long SetWindowPos(IntPtr hwnd, int hWndInsertAfter, int X, int y, int cx, int cy, int wFlagslong);
		/// <summary>
		/// Container for designer-created components; Dispose frees it only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Windows Forms timers raise Tick on the UI thread and are created disabled, so none of
		/// these fires until it is started; only four of them get a Tick handler in the
		/// constructor.
		/// </summary>
		private System.Windows.Forms.Timer RefreshSongsTimer = new System.Windows.Forms.Timer();
		private System.Windows.Forms.Timer RefreshBibleVersionsTimer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer CheckUpdateTimer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer ShowProjectionScreenTimer = new System.Windows.Forms.Timer();
		private System.Windows.Forms.Timer VersesComboFocusTimer = new System.Windows.Forms.Timer();    // timer to check the focus of the verses combo
        private System.Windows.Forms.Timer PptTimer = new System.Windows.Forms.Timer();    // timer to progress presentation
		private System.Windows.Forms.Timer SlideshowTimer = new System.Windows.Forms.Timer();    // timer to progress slideshow
		private string g_creationTime;
		private string g_newSetupFile = "";
        /// <summary>
        /// Song projection window, created before InitializeComponent with this form passed in as
        /// its owner.
        /// </summary>
        internal SongScreen ProgectionScreen;
		/// <summary>
		/// PowerPoint automation objects, all null until a presentation is opened.
		/// </summary>
		private Microsoft.Office.Interop.PowerPoint.Application oPPT = null;
		private Microsoft.Office.Interop.PowerPoint.Presentations objPresSet = null;
		private Microsoft.Office.Interop.PowerPoint.Presentation objPres = null;
		private Microsoft.Office.Interop.PowerPoint.SlideShowView oSlideShowView = null;
        /// <summary>
        /// Static, yet assigned in every Form1 constructor, so a second Form1 instance would
        /// replace the Bible window of the first.
        /// </summary>
        internal static BibleForm BibleProjectionScreen;
        private static List<YouTubeForm> YouTubeScreens;
		internal PreviewBrowser previewBrowser;
        internal SongSelect songSelect;
        internal WorshipTeam worshipTeam;
        internal WorshipTeam songFullPreview;
        private System.Windows.Forms.Form tipOfTheDay = null;
        private RecorderForm recForm;
        private bool songSelectWasShowing = false;
        private bool g_landscapeMode = true;
        private PerformForm pf;
        private PerformForm2 pf2;

        /// <summary>
        /// Both media players are created as field initialisers, before the constructor body runs;
        /// the preview player is later added to controlsPanel.
        /// </summary>
        internal MediaPlayerPreview mediaPreviewDisplay = new MediaPlayerPreview();
        internal MediaPlayer3 mediaDisplay = new MediaPlayer3();

        // The song database and the meeting file (the running order kept between restarts).
        internal static string songDb = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WorshipTime", "Songs.db");
        /// <summary>
        /// Sits in the same per-user ApplicationData WorshipTime folder as songDb; Path.Combine
        /// builds the full file path.
        /// </summary>
        private string tempDb = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WorshipTime", "Meeting.db");

        internal Song g_song = null;    // the current meeting item
        internal Dictionary<string, Song> g_songs = new Dictionary<string, Song>();    // the meeting, in running order
        /// <summary>
        /// Replaced in the constructor by a fresh list from ListSongsInDatabase, which is then
        /// bound to databaseSongsCombo.
        /// </summary>
        internal List<string> g_SongsInDatabase = new List<string>();
        private Dictionary<string, Song> g_dyslexiaSongs = new Dictionary<string, Song>();    // meeting songs with a chord sheet
        private bool g_dbThreadRunning = false;
        private bool m_refreshMeetingSongs = false;
        /// <summary>
        /// Parameterless void delegate type.
        /// </summary>
        private delegate void valueDelegate();
			
		// Song and Verse Processing
		private int currentDisplayItem = 0;     // song offset or bible verse number
		private bool g_processingSong = false;  // moving to the next line
		private bool g_showingBible = false;    // showing a bible reference
		internal bool fadedToBackground = false;
		internal bool fadedToBlank = false;
		internal bool noBackground = false;
		private bool g_dyslexiaMode = false;

		/// <summary>
		/// Preview and projection sizes are kept as separate pairs for songs and for Bible text; in
		/// both pairs the projection value is larger than the preview value.
		/// </summary>
		private double m_previewfontSize = 2.3;
		private double m_projectionfontSize = 3.7;

		private double m_fontSizeBiblePreview = 1.7;
		private double m_fontSizeBibleProjection = 2.7;

		/// <summary>
		/// Applied in the constructor to the buttons and control group boxes.
		/// </summary>
		private Color m_backgroundColour = Color.AliceBlue;

        internal RandomMessage mesgForm = new RandomMessage();

        private bool g_FirstRun = true;

        /// <summary>
        /// Starts at -1, which lies outside any list index.
        /// </summary>
        private int clickedSong = -1;
        [DllImport("user32.dll")]
        private static extern int SetForegroundWindow(IntPtr hWnd);
        private bool movingSong = false;
        private bool g_bibleBookChanged = false;
        private System.Diagnostics.Process powerPoint;

        private bool soffice = false;

        /// <summary>
        /// Standard SetWindowPos flag values: keep size, keep position, keep Z order, show window
        /// (0x40).
        /// </summary>
        private const short SWP_NOSIZE = 1;
        private const short SWP_NOMOVE = 2;
        private const int SWP_NOZORDER = 0x4;
        private const int SWP_SHOWWINDOW = 64;

        // Controls
        internal System.Windows.Forms.SplitContainer splitContainer1;
        internal System.Windows.Forms.SplitContainer splitContainer2;
        internal System.Windows.Forms.Button growButton;
        private System.Windows.Forms.Button shrinkButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button fwdsButton;
        private System.Windows.Forms.Button scrollButton;
        private System.Windows.Forms.Button gotoTopButton;
        private System.Windows.Forms.Button homeButton;
        private System.Windows.Forms.Button songSelectButton;
        private AboutBox1 aboutBox;
        private System.Windows.Forms.Button aboutButton;
        private System.Windows.Forms.Button ProjectionButton;
        private System.Windows.Forms.ComboBox bibleSearchCombo;
        private System.Windows.Forms.ComboBox bibleVersionCombo;
        private System.Windows.Forms.Button button_addSongToMeeting;
        private System.Windows.Forms.Button button_removeSongFromMeeting;
        private System.Windows.Forms.Panel controlsPanel;
        private System.Windows.Forms.Button button_FadeToBackground;
        private System.Windows.Forms.Button button_FadeToBlank;
        private System.Windows.Forms.Button button_SendToMainScreen;
        private System.Windows.Forms.Button DyslexiaButton;
        private System.Windows.Forms.Button findSongButton;
        private System.Windows.Forms.Button createSongButton;
        private System.Windows.Forms.Button editSongButton;
        private System.Windows.Forms.Button fontShrinkButton;
        private System.Windows.Forms.Button fontGrowButton;
        private System.Windows.Forms.Label dbSongsLabel;
        private System.Windows.Forms.Label mtgSongsLabel;
        private System.Windows.Forms.GroupBox gbSongParts;
        private System.Windows.Forms.Label bibleSearchLabel;
        private System.Windows.Forms.CheckBox noBackgroundCheckBox;
        private System.Windows.Forms.Button powerpointBrowseButton;
        private System.Windows.Forms.Button powerpointBrowseButton2;
        private System.Windows.Forms.Button videoBrowseButton;
        private System.Windows.Forms.Button videoBrowseButton2;
        private System.Windows.Forms.Button slideshowBrowseButton;
        private System.Windows.Forms.Button slideshowBrowseButton2;
        private System.Windows.Forms.Button youtubeBrowseButton;
        private System.Windows.Forms.Button youtubeBrowseButton2;
        private System.Windows.Forms.GroupBox bibleControls;
        private System.Windows.Forms.GroupBox mediaControls;
        private System.Windows.Forms.GroupBox youTubeControls;
        private System.Windows.Forms.TrackBar mediaTrackbar;
        private System.Windows.Forms.Label lbElapsedTime;
        private System.Windows.Forms.Label lbTotalTime;
        private System.Windows.Forms.Button playButtonY;
        private System.Windows.Forms.Button muteButtonY;
        private System.Windows.Forms.Button volUpButtonY;
        private System.Windows.Forms.Button volDownButtonY;
        private System.Windows.Forms.Button rewindToStartButtonY;
        private System.Windows.Forms.Button rewindButtonY;
        private System.Windows.Forms.Button fastFwdButtonY;
        private System.Windows.Forms.Button scrollUpButton;
        private System.Windows.Forms.Button scrollDownButton;
        private System.Windows.Forms.Button scrollStopButton;
        private System.Windows.Forms.Button scrollTopButton;
        private System.Windows.Forms.Button recordButton;
        private System.Windows.Forms.Button playButton;
        private System.Windows.Forms.Button pauseButton;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.Button rewindToStartButton;
        private System.Windows.Forms.Button rewindButton;
        private System.Windows.Forms.Button fastFwdButton;
        private System.Windows.Forms.GroupBox slideshowControls;
        private System.Windows.Forms.Button nextSlideButton;
        private System.Windows.Forms.Button autoSlideButton;
        private System.Windows.Forms.Button previousSlideButton;
        private System.Windows.Forms.Button stopSlideButton;
        private System.Windows.Forms.NumericUpDown slideshowInterval;
        private System.Windows.Forms.Label slideshowTransitionCounter;
        private System.Windows.Forms.GroupBox songControls;
        private System.Windows.Forms.Button showSongPartButton;
        private System.Windows.Forms.GroupBox powerPointControls;
        private System.Windows.Forms.Button nextPptSlide;
        private System.Windows.Forms.Button previousPptSlide;
        private System.Windows.Forms.Button restartPpt;
        private System.Windows.Forms.Button autoAdvancePpt;
        private System.Windows.Forms.Button stopPpt;
        private System.Windows.Forms.NumericUpDown pptInterval;
        private System.Windows.Forms.Label pptTransitionCounter;
        private System.Windows.Forms.Button removeSongButton;
        private System.Windows.Forms.Label randomMessageLabel;
        private System.Windows.Forms.TextBox randomMessage;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolTip toolTipLong;
        private System.Windows.Forms.Button helpButton;
        internal System.Windows.Forms.ListBox versesCombo;
        internal System.Windows.Forms.ListBox songsCombo;
        internal System.Windows.Forms.ComboBox databaseSongsCombo;
        private System.Windows.Forms.CheckBox cbPptFullControls;

        #endregion variables
        private void MediaPlayer1_ErrorEvent(object sender, EventArgs e)
        {
        }
        #region Constructor
        /// <summary>
        /// The log file is set up first, so the rest of construction can write to it. The Bible,
        /// preview and song windows are built before InitializeComponent, so at that point this
        /// form's designer controls do not exist yet.
        /// </summary>
        public Form1()
        {
            // Log files are written to the public users folder with the given file name prefix.
            SimpleLogger.SimpleLog.SetLogFile(@"C:\Users\Public\WorshipTime\Log", "WorshipTime_", null, null, null, null, null, true, false, null);

            BibleProjectionScreen = new BibleForm(this);
            previewBrowser = new PreviewBrowser(this);
            this.ProgectionScreen = new SongScreen(this);

            InitializeComponent();

            // The window title shows the program name followed by the current version.
            this.Text = "WorshipTime " + WebInterface.CurrentVersion;

            // In restricted mode these five buttons are disabled: find, create and edit song,
            // dyslexia mode and projection.
            findSongButton.Enabled = !WebInterface.Restricted;
            createSongButton.Enabled = !WebInterface.Restricted;
            editSongButton.Enabled = !WebInterface.Restricted;
            DyslexiaButton.Enabled = !WebInterface.Restricted;
            ProjectionButton.Enabled = !WebInterface.Restricted;


            // Only direct children of Panel1 whose type is exactly Button are recoloured; the
            // GetType comparison skips Button subclasses, and controls nested inside other
            // containers are not visited.
            foreach (var o in splitContainer1.Panel1.Controls)
			{
				if (o.GetType() == typeof(System.Windows.Forms.Button))
				{
					System.Windows.Forms.Button bt = (System.Windows.Forms.Button)o;
					bt.BackColor = m_backgroundColour;
				}
			}

			foreach (var o in controlsPanel.Controls)
			{
				if (o.GetType() == typeof(System.Windows.Forms.Button))
				{
					System.Windows.Forms.Button bt = (System.Windows.Forms.Button)o;
					bt.BackColor = m_backgroundColour;
				}
			}

			// Group boxes are coloured one by one, because the loops above only touch buttons.
			youTubeControls.BackColor = m_backgroundColour;
			songControls.BackColor = m_backgroundColour;
			mediaControls.BackColor = m_backgroundColour;
			slideshowControls.BackColor = m_backgroundColour;
			powerPointControls.BackColor = m_backgroundColour;

			// Surely there's a better method of displaying this in windows, but I can't seem to find it.
			if (Screen.PrimaryScreen.WorkingArea.Width < 1600)
			{
				songsCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, FontStyle.Regular);
			}

			// 2020/04/01 To allow song selection from the web
			songSelect = new SongSelect(this);
            // The song select, worship team and full preview web views are all placed in the same
            // panel, splitContainer2.Panel1.
            splitContainer2.Panel1.Controls.Add(songSelect.webView21);

            // To allow worship team to be displayed
            worshipTeam = new WorshipTeam(this);
            splitContainer2.Panel1.Controls.Add(worshipTeam.webView21);

            // A second WorshipTeam instance, kept separately as the full song preview.
            songFullPreview = new WorshipTeam(this);
            splitContainer2.Panel1.Controls.Add(songFullPreview.webView21);

            // Only the handlers are attached here; the timers still need to be started before they
            // tick.
            PptTimer.Tick += new EventHandler(PptTimer_Tick);
			SlideshowTimer.Tick += new EventHandler(SlideshowTimer_Tick);

			ShowProjectionScreenTimer.Tick += new EventHandler(ShowProjectionScreenTimer_tick);

			// A 2000 ms interval, so the verses list has time to update before its focus is
			// checked.
			VersesComboFocusTimer.Interval = 2000; // give it time to update
			VersesComboFocusTimer.Tick += VersesComboFocusTimer_Tick;

			// The database song list is copied into a new list and bound through a BindingSource,
			// so the combo box shows g_SongsInDatabase.
			g_SongsInDatabase = new List<string>(ListSongsInDatabase());
			databaseSongsCombo.DataSource = new System.Windows.Forms.BindingSource(g_SongsInDatabase, null);
			databaseSongsCombo.Enabled = true;

			// moved here 2020/06/12 to give the web server time to start

			controlsPanel.Controls.Add(previewBrowser.webView21);
			// Added after the button recolouring loop, so the preview browser and media preview
			// keep their own colours.
			controlsPanel.Controls.Add(this.mediaPreviewDisplay);
            // Loads the saved meeting and the YouTube items, then calls the preview handler
            // directly with null sender and event arguments to switch the preview on.
            LoadCurrentSongList();
			InitialiseYouTubeVideos();
			enablePreviewScreen_Click(null, null);

            // Fills the Bible version combo box.
            BibleSearch.updateBibleList(bibleVersionCombo);

			// The tip window is created only when the startup setting is on; otherwise tipOfTheDay
			// stays null.
			if (WorshipTime.Properties.Settings.Default.ShowStartupTips) tipOfTheDay = new TipOfTheDay();

            // DoWork runs on a thread pool thread. Because the worker is started from the UI
            // thread, RunWorkerCompleted comes back on the UI thread.
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.RunWorkerAsync();

            // Runs the handler when the display configuration changes, for example when a monitor
            // is added or its resolution changes.
            SystemEvents.DisplaySettingsChanged += new EventHandler(this.SystemEvents_DisplaySettingsChanged);
        }

        #endregion

        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Runs off the UI thread. It waits three seconds, runs the licence check and then calls
        /// ApplyLicenceOptions, which therefore also runs on this worker thread.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // time to all the web clients to start up. Ideally this should be a sempahore, but other impheratives are more important
            Thread.Sleep(3000);
            WebInterface.checkLicence(); // online process.
            ApplyLicenceOptions();
        }

        /// <summary>
        /// Runs on the UI thread after the licence work. It clears the flag before navigating, so
        /// the registration page opens at most once per flag set.
        /// </summary>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (WebInterface.OpenRegistrationPage)
            {
                WebInterface.OpenRegistrationPage = false;
                string hp = "https://software-vendor.example/register.php";
                // The registration page is shown inside the worship team web view, not in an
                // external browser.
                worshipTeam.webView21.Source = new Uri(hp, UriKind.Absolute);
            }
        }

        #region deconstructors
        /// <summary>
        /// Standard dispose pattern: disposing is true when called through Dispose and false from a
        /// finalizer, where managed objects must not be touched; base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
