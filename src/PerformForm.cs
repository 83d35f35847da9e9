/*
 * Displays a set of song chord sheets in a WebView2 browser, with a clickable song list,
 * previous/next buttons, a delete button and a delayed auto-scroll. The constructor starts browser
 * setup without waiting; when setup completes, the first song's HTML is built and loaded, and each
 * finished navigation shows the form maximized. Every song switch shares the same state:
 * augmentedTitle marks the current song, htmlText holds its page, and the i-th button in
 * panSongsList matches the i-th value of performanceSongs. Each switch also cancels any scroll
 * countdown and restarts panelFadeTimer, which narrows the list buttons after five quiet seconds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Policy;
using System.Timers;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace WorshipTime
{
    public partial class PerformForm : Form
    {
        /// <summary>
        /// Set as soon as the initialization-completed event arrives; it can only be written from
        /// inside this class.
        /// </summary>
        internal bool browserInitialised { get; private set; }
        /// <summary>
        /// Static, so one flag is shared by all instances: the constructor sets it true and the
        /// close button sets it false.
        /// </summary>
        internal static bool formCreated { get; set; }


        /// <summary>
        /// The page last built for the browser: the song's chords data after the size replacement
        /// and BibleSearch.AddScrolling.
        /// </summary>
        string htmlText;
        /// <summary>
        /// Seconds left in the scroll countdown; reloaded from the saved setting on each reset and
        /// lowered by one per tmScrollDelay tick.
        /// </summary>
        int scrollDelay = 0;
        /// <summary>
        /// Identifies the current song by Song.AugmentedTitle and is the key used when deleting. It
        /// starts null, so the first PopulateSongsPanel makes the first song current.
        /// </summary>
        string augmentedTitle;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, which is why its handler
        /// marshals to the UI thread.
        /// </summary>
        System.Timers.Timer panelFadeTimer;
        /// <summary>
        /// The order of Values sets both the button order and what previous/next mean. The
        /// constructor replaces this empty instance with the caller's dictionary.
        /// </summary>
        Dictionary<string, Song> performanceSongs = new Dictionary<string, Song>();

        /// <summary>
        /// True from a Scroll Down press that starts the countdown until the next press, a song
        /// change or Scroll Top. The tick handler leaves it true after scrolling starts, so the
        /// next press stops the scroll.
        /// </summary>
        bool isScrolling = false;

        private async void InitializeBrowser()
        {
            // Browser profile data goes in a temp subfolder named after the running assembly.
            string userDataFolder = Path.Combine(Path.GetTempPath(),
                  Assembly.GetExecutingAssembly().GetName().Name);
            try
            {
                CoreWebView2Environment cwv2Environment = await CoreWebView2Environment.CreateAsync(null, userDataFolder, null);
                // Completion of this call raises CoreWebView2InitializationCompleted, which loads
                // the first song.
                await webView21.EnsureCoreWebView2Async(cwv2Environment);
            }
            catch (Exception ex)
            {
                // Setup failures end here and are only logged, so no page is ever loaded.
                SimpleLogger.SimpleLog.Error(ex.Message, true);
            }
        }


        internal PerformForm(Dictionary<string, Song> songs)
        {
            // Only the reference is stored, so songs removed by the delete button also disappear
            // from the caller's dictionary.
            performanceSongs = songs;
            
            try
            {
                // Must run before InitializeBrowser, because webView21 is created here.
                InitializeComponent();
                formCreated = true;
                // An async void call: the constructor carries on while the browser starts.
                InitializeBrowser();
                panelFadeTimer = new System.Timers.Timer(5000);
                panelFadeTimer.Elapsed += PanelFadeTimer_Elapsed;
                // The combo box and the countdown both start from the saved delay setting.
                cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
                scrollDelay = Properties.Settings.Default.ScrollDelayChordsheet;
            }
            catch (Exception ex)
            {
                // An exception from any step above leaves the later steps undone and is only
                // logged.
                SimpleLogger.SimpleLog.Error(ex.Message);
            }
            
        }

        /// <summary>
        /// Fires five seconds after the last song switch and shrinks each list button to 15% of the
        /// form width at 9 pt; a 1200 px wide form gives 180 px buttons. BtnSong_Click restores 30%
        /// and 12 pt.
        /// </summary>
        private void PanelFadeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first makes the timer fire once per Start.
            panelFadeTimer.Stop();
            this.InvokeOnUiThreadIfRequired(() =>
            {
                foreach (var item in panSongsList.Controls)
                {
                    if (item.GetType() == typeof(Button))
                    {
                        Button bt = (Button)item;
                        bt.Width = 15 * this.Width / 100;
                        bt.Font = new Font(bt.Font.FontFamily, 9);
                    }
                }

            });
        }

        /// <summary>
        /// This rebuilds one button per song. Tag holds the position in performanceSongs.Values,
        /// and the prev/next handlers index panSongsList.Controls by that same position. The song
        /// shown stays current; once it has left the set, the first song is marked current.
        /// </summary>
        private void PopulateSongsPanel()
        {
            // Controls.Clear removes controls without disposing them, so the old buttons are
            // disposed here first.
            foreach (Control old in panSongsList.Controls.Cast<Control>().ToList())
                old.Dispose();
            panSongsList.Controls.Clear();
            bool shown = performanceSongs.Values.Any(s => s.AugmentedTitle == augmentedTitle);
            Button bt;
            // Buttons are 5% of the form height and stacked from y = 6; at a height of 1000, each
            // is 50 px and the third (i = 2) sits at y = 106.
            int h = 5 * this.Height / 100;
            for (int i = 0; i < performanceSongs.Count(); i++)
            {
                Song song = performanceSongs.Values.ElementAt(i);
                if (i == 0 && !shown)
                    augmentedTitle = song.AugmentedTitle;
                bt = new Button();
                bt.Text = song.Title;
                bt.Tag = i;
                if (song.AugmentedTitle == augmentedTitle)
                {
                    bt.ForeColor = Color.White;
                    bt.BackColor = Color.Blue;
                }
                bt.Size = new Size(30 * this.Width / 100, h);
                bt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                bt.Location = new Point(3, 6 + i * h);
                bt.Click += BtnSong_Click;
                panSongsList.Controls.Add(bt);
            }

            // With a single song both navigation buttons are hidden; otherwise their visibility is
            // left as the last switch set it.
            if (performanceSongs.Count() == 1)
            {
                btPreviousSong.Visible = false;
                btNextSong.Visible = false;
            }
        }

        /// <summary>
        /// Handles clicks on list buttons and is also called by btDelete_Click with the first
        /// button. It undoes the fade on every button, highlights the clicked one, loads its song,
        /// and resets scroll and fade state.
        /// </summary>
        private void BtnSong_Click(object sender, EventArgs e)
        {
            Button clicked_button = sender as Button;
            string songTitle = clicked_button.Text;
            int index = (int)clicked_button.Tag;
            if (clicked_button.Tag != null && clicked_button.Tag.ToString() == "Hide")
            {
                panSongsList.Hide();
            }
            else
            {
                foreach (var item in panSongsList.Controls)
                {
                    if (item.GetType() == typeof(Button))
                    {
                        Button bt = (Button)item;
                        bt.Width = 30 * this.Width / 100;
                        bt.Font = new Font(bt.Font.FontFamily, 12);
                        bt.ForeColor = Color.Black;
                        bt.BackColor = Color.AliceBlue;
                    }
                }
                clicked_button.ForeColor = Color.White;
                clicked_button.BackColor = Color.Blue;
                
                // The Tag index picks the song; the title check guards against a button that no
                // longer matches, in which case nothing loads but the scroll state below is still
                // reset.
                Song song =  performanceSongs.Values.ElementAt(index);
                if (song.Title.Equals(songTitle))
                {
                    augmentedTitle = song.AugmentedTitle;
                    htmlText = song.ChordsData;
                    // Every occurrence of the text 200% in the page is replaced with the
                    // ChordsheetFontSize setting.
                    htmlText = htmlText.Replace("200%", Properties.Settings.Default.ChordsheetFontSize);
                    htmlText = BibleSearch.AddScrolling(htmlText, Properties.Settings.Default.InitialScrollChordsheet);
                    webView21.NavigateToString(htmlText);
                    btPreviousSong.Visible = true;
                    btNextSong.Visible = true;
                    // The first song has no previous and the last has no next, so those buttons
                    // are hidden.
                    if (index == 0)
                        btPreviousSong.Visible = false;
                    if (index == performanceSongs.Count - 1)
                        btNextSong.Visible = false;
                }
                // Cancels any countdown and restores the idle combo box, the same reset done by
                // Scroll Top and by previous/next.
                btScrollDown.BackColor = Color.White;
                tmScrollDelay.Stop();
                isScrolling = false;
                cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
                cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDownList;
                cbScrollDelay.Enabled = true;
                scrollDelay = Properties.Settings.Default.ScrollDelayChordsheet;
                // Stop then Start restarts the full five seconds before the buttons narrow.
                panelFadeTimer.Stop();
                panelFadeTimer.Start();
            }
        }

        private void webView21_CoreWebView2InitializationCompleted(object sender, Microsoft.Web.WebView2.Core.CoreWebView2InitializationCompletedEventArgs e)
        {
            SimpleLogger.SimpleLog.Info("PerformForm initialised");
            browserInitialised = true;

            try
            {
                string currentDir = Directory.GetCurrentDirectory();
                // Maps the virtual host name to the current working directory, so the page can
                // load local files through that host.
                webView21.CoreWebView2.SetVirtualHostNameToFolderMapping("appassets.example", currentDir, CoreWebView2HostResourceAccessKind.DenyCors);

                // With an empty song dictionary, ElementAt(0) throws and the exception is logged
                // by the catch below.
                CreateHtml();
                webView21.NavigateToString(htmlText);
            }
            catch(Exception ex)
            {
                SimpleLogger.SimpleLog.Info(ex.Message);
            }
        }

        /// <summary>
        /// Runs after every NavigateToString, so each song switch shows and maximizes the form
        /// again.
        /// </summary>
        private void webView21_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            SimpleLogger.SimpleLog.Info("PerformForm navigation completed.");
            this.Show();
            this.WindowState = FormWindowState.Maximized; // Set to fullscreen mode
        }

        /// <summary>
        /// Builds the first song's page with the same size replacement and AddScrolling used for
        /// later switches; does nothing if there are no songs.
        /// </summary>
        private void CreateHtml()
        {
            if (performanceSongs == null)
                return;

            htmlText = performanceSongs.Values.ElementAt(0).ChordsData;
            htmlText = htmlText.Replace("200%", Properties.Settings.Default.ChordsheetFontSize);
            htmlText = BibleSearch.AddScrolling(htmlText, Properties.Settings.Default.InitialScrollChordsheet);
            
        }
        /// <summary>
        /// These four methods click page elements with the ids up, down, stop and top, so the
        /// loaded page must contain them; the scripts run without awaiting any result.
        /// </summary>
        internal void ScrollUp()
        {
            webView21.ExecuteScriptAsync("document.getElementById('up').click()");
        }

        internal void ScrollDown()
        {
            webView21.ExecuteScriptAsync("document.getElementById('down').click()");
        }

        internal void ScrollStop()
        {
            webView21.ExecuteScriptAsync("document.getElementById('stop').click()");
        }

        internal void ScrollTop()
        {
            webView21.ExecuteScriptAsync("document.getElementById('top').click()");
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            formCreated = false;
            this.Close();
        }

        private void PerformForm_Shown(object sender, EventArgs e)
        {
            panSongsList.Location = new Point(this.Right - panSongsList.Width - 50, this.Bottom - panSongsList.Height - 40);
            btClose.Left = this.Right - btClose.Width - 5;
        }

        /// <summary>
        /// Keeps the button caption in step with the list's visibility.
        /// </summary>
        private void btMenu_Click(object sender, EventArgs e)
        {
            panSongsList.Visible = !panSongsList.Visible;
            if (panSongsList.Visible)
                btMenu.Text = "Hide song list";
            else
                btMenu.Text = "Show song list";
        }

        /// <summary>
        /// Resets the countdown state and jumps the page to the top.
        /// </summary>
        private void btScrollTop_Click(object sender, EventArgs e)
        {
            btScrollDown.BackColor = Color.White;
            tmScrollDelay.Stop();
            isScrolling = false;
            cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
            cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDownList;
            cbScrollDelay.Enabled = true;
            scrollDelay = Properties.Settings.Default.ScrollDelayChordsheet;
            ScrollTop();
        }

        private void btScrollDown_Click(object sender, EventArgs e)
        {
            // A press while counting down or scrolling cancels the countdown and stops the page
            // scroll.
            if (isScrolling)
            {
                tmScrollDelay.Stop();
                ScrollStop();
                isScrolling = false;
                btScrollDown.BackColor = Color.White;
                cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
                cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDownList;
                cbScrollDelay.Enabled = true;
            }
            else
            {
                isScrolling = true;
                btScrollDown.BackColor = Color.LightBlue;
                tmScrollDelay.Stop();
                // Any scroll already running is stopped before the new countdown starts.
                ScrollStop();
                cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
                scrollDelay = Properties.Settings.Default.ScrollDelayChordsheet;
                // The style is DropDown while counting, so the combo box can show countdown
                // numbers that are not among its items; it returns to DropDownList when the
                // countdown ends.
                cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDown;
                cbScrollDelay.Enabled = false;
                tmScrollDelay.Start();
                // Hides the song list so it does not cover the scrolling page.
                panSongsList.Visible = false;
                btMenu.Text = "Show song list";
            }
            
        }

        private void btPreviousSong_Click(object sender, EventArgs e)
        {
            // Clears every highlight by index, relying on button i in panSongsList matching song
            // i.
            for (int i = 0; i < performanceSongs.Count(); i++)
            {
                panSongsList.Controls[i].BackColor = Color.AliceBlue;
                panSongsList.Controls[i].ForeColor = Color.Black;
            }
            // Starts at 1 because the first song has no previous one; if the current song is not
            // found, nothing is loaded.
            for (int i = 1; i < performanceSongs.Count(); i++)
            {
                
                Song song = performanceSongs.Values.ElementAt(i);
                if (augmentedTitle == song.AugmentedTitle)
                {
                    song = performanceSongs.Values.ElementAt(i - 1);
                    augmentedTitle = song.AugmentedTitle;
                    htmlText = song.ChordsData;
                    htmlText = htmlText.Replace("200%", Properties.Settings.Default.ChordsheetFontSize);
                    htmlText = BibleSearch.AddScrolling(htmlText, Properties.Settings.Default.InitialScrollChordsheet);
                    webView21.NavigateToString(htmlText);
                    // Moving to index 0 hides the previous button.
                    if (i == 1)
                        btPreviousSong.Visible = false;
                    btNextSong.Visible = true;
                    panSongsList.Controls[i - 1].BackColor = Color.Blue;
                    panSongsList.Controls[i - 1].ForeColor = Color.White;
                    break;
                }
            }
            btScrollDown.BackColor = Color.White;
            tmScrollDelay.Stop();
            isScrolling = false;
            cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
            cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDownList;
            cbScrollDelay.Enabled = true;
            scrollDelay = Properties.Settings.Default.ScrollDelayChordsheet;
            panelFadeTimer.Stop();
            panelFadeTimer.Start();
        }

        private void btNextSong_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < performanceSongs.Count(); i++)
            {
                panSongsList.Controls[i].BackColor = Color.AliceBlue;
                panSongsList.Controls[i].ForeColor = Color.Black;
            }
            // Stops before the last song, which has no next one. With 5 songs, moving from i = 3
            // to 4 makes i equal Count - 2 and hides the next button.
            for (int i = 0; i < performanceSongs.Count() - 1; i++)
            {
                Song song = performanceSongs.Values.ElementAt(i);
                if (augmentedTitle == song.AugmentedTitle)
                {
                    song = performanceSongs.Values.ElementAt(i + 1);
                    augmentedTitle = song.AugmentedTitle;
                    htmlText = song.ChordsData;
                    htmlText = htmlText.Replace("200%", Properties.Settings.Default.ChordsheetFontSize);
                    htmlText = BibleSearch.AddScrolling(htmlText, Properties.Settings.Default.InitialScrollChordsheet);
                    webView21.NavigateToString(htmlText);
                    if (i == performanceSongs.Count - 2)
                        btNextSong.Visible = false;
                    btPreviousSong.Visible = true;
                    panSongsList.Controls[i + 1].BackColor = Color.Blue;
                    panSongsList.Controls[i + 1].ForeColor = Color.White;
                    break;
                }
            }
            btScrollDown.BackColor = Color.White;
            tmScrollDelay.Stop();
            isScrolling = false;
            cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
            cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDownList;
            cbScrollDelay.Enabled = true;
            scrollDelay = Properties.Settings.Default.ScrollDelayChordsheet;
            panelFadeTimer.Stop();
            panelFadeTimer.Start();
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            DialogResult res = MessageBox.Show("Remove current song from list?", "", MessageBoxButtons.YesNo);
            if (res == DialogResult.Yes)
            {
                // The dictionary is keyed by augmented title. The rebuilt panel marks the first
                // song as current, and it is shown.
                performanceSongs.Remove(augmentedTitle);
                PopulateSongsPanel();
                // If the deleted song was the only one, the list is empty and the browser keeps
                // showing the old page.
                if (panSongsList.Controls.Count > 0)
                    BtnSong_Click(panSongsList.Controls[0], EventArgs.Empty);
            }
        }

        /// <summary>
        /// Wired to both Shown and Resize, so the song list is rebuilt and the toolbar laid out
        /// each time the form is shown or resized.
        /// </summary>
        private void PerformForm_Resize(object sender, EventArgs e)
        {
            // The top strip is sized from the close button's height plus 10 px; the close button's
            // height is then set from that strip.
            splitContainer1.SplitterDistance = btClose.Height + 10;
            PopulateSongsPanel();
            // Placed after the rebuild, so the auto-sized panel's new size is used to pin it near
            // the bottom-right of the browser area.
            panSongsList.Location = new Point(splitContainer1.Panel2.Right - panSongsList.Width-20, splitContainer1.Panel2.Bottom - panSongsList.Height - 80);

            btClose.Left = this.Right - btClose.Width - 5;
            btClose.Top = 5;
            btClose.Height = splitContainer1.Panel1.Height - 10;

            // The left-side controls are chained left to right, each placed from the right edge of
            // the one before it.
            btScrollTop.Left = 15;
            btScrollTop.Top = btClose.Top;
            btScrollTop.Height = btClose.Height;

            btScrollDown.Left = btScrollTop.Right + 15;
            btScrollDown.Top = btClose.Top;
            btScrollDown.Height = btClose.Height;

            textBox1.Left = btScrollDown.Right + 20;
            textBox1.Top = btScrollDown.Top;
            textBox1.Height = btScrollDown.Height;

            cbScrollDelay.Left = textBox1.Right + 5;
            cbScrollDelay.Top = btClose.Top;
            cbScrollDelay.Height = btClose.Height;

            btMenu.Left = cbScrollDelay.Right + 10;
            btMenu.Top = btClose.Top;
            btMenu.Height = btClose.Height;

            btPreviousSong.Left = btMenu.Right + 15;
            btPreviousSong.Top = btClose.Top;
            btPreviousSong.Height = btClose.Height;

            btNextSong.Left = btPreviousSong.Right + 10;
            btNextSong.Top = btClose.Top;
            btNextSong.Height = btClose.Height;

            // The delete button and the clock are placed leftwards from the close button.
            btDelete.Left = btClose.Left - btDelete.Width-15;
            btDelete.Top = btClose.Top;
            btDelete.Height = btClose.Height;

            lbRTC.Left = btDelete.Left - lbRTC.Width - 15;
            lbRTC.Top = btClose.Top + 10;
            lbRTC.Height = btClose.Height - 10;
        }

        private void cbScrollDelay_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// With a 10 second delay, the tenth one-second tick brings the count to 0 and starts the
        /// scroll; a delay of 0 becomes -1 on the first tick, so scrolling starts after one second.
        /// </summary>
        private void tmScrollDelay_Tick(object sender, EventArgs e)
        {
            scrollDelay--;
            cbScrollDelay.Text = scrollDelay.ToString();
            if (scrollDelay <= 0)
            {
                btScrollDown.BackColor = Color.White;
                tmScrollDelay.Stop();
                cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
                cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDownList;
                cbScrollDelay.Enabled = true;
                ScrollDown();
            }
        }

        private void cbScrollDelay_DropDownClosed(object sender, EventArgs e)
        {
            // Saves the chosen delay as the new default; Convert.ToInt32 turns a null selection
            // into 0.
            Properties.Settings.Default.ScrollDelayChordsheet = Convert.ToInt32(cbScrollDelay.SelectedItem);
            Properties.Settings.Default.Save();
        }

        private void timerRTC_Tick(object sender, EventArgs e)
        {
            // Shows the current time in the culture's short time format, refreshed once a second.
            lbRTC.Text = DateTime.Now.ToShortTimeString();
        }
    }
}
