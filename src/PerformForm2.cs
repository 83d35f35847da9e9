/*
 * Shows a set of songs' chord sheets in a WebView2 browser, with a song-list panel over the page
 * and a toolbar along the bottom. The constructor stores the song dictionary and starts the
 * browser without waiting for it. When initialisation completes, the first song's page is built
 * and loaded, and each finished navigation shows and maximises the form. The field augmentedTitle
 * marks the current song. Song buttons, previous/next and delete all read or change it, and they
 * map button positions to dictionary order. Auto-scroll counts down scrollDelay once per second
 * with tmScrollDelay, then clicks elements in the page through script.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;

namespace WorshipTime {
  public partial class PerformForm2 : Form {
    /// <summary>
    /// Set true once the WebView2 initialisation handler runs; nothing here sets it back to false.
    /// </summary>
    internal bool browserInitialised { get; private set; }
    /// <summary>
    /// Static, so it is shared by every instance: set in the constructor and cleared by the close
    /// button.
    /// </summary>
    internal static bool formCreated { get; set; }

    /// <summary>
    /// An async void method, so the constructor returns before the browser is ready. Failures are
    /// logged here, and work that needs the browser continues in
    /// webView21_CoreWebView2InitializationCompleted.
    /// </summary>
    private async void InitializeBrowser() {
      string userDataFolder = Path.Combine(Path.GetTempPath(), Assembly.GetExecutingAssembly().GetName().Name);
      try {
        // The user data folder sits in the temp directory, named after the executing assembly. A
        // null first argument makes WebView2 use the installed runtime.
        var env = await CoreWebView2Environment.CreateAsync(null, userDataFolder);
        await webView21.EnsureCoreWebView2Async(env);
      } catch(Exception ex) {
        SimpleLogger.SimpleLog.Error(ex.Message, true);
      }
    }

    /// <summary>
    /// htmlText is the last page built, and augmentedTitle is compared against Song.AugmentedTitle
    /// to find the current song.
    /// </summary>
    string htmlText;
    string augmentedTitle;
    /// <summary>
    /// Shrinks the song buttons 5 seconds after the last song change. Every song change restarts
    /// it.
    /// </summary>
    System.Timers.Timer panelFadeTimer;
    /// <summary>
    /// The seconds left before auto-scroll begins, reloaded from the saved setting whenever
    /// scrolling is reset.
    /// </summary>
    int scrollDelay = 0;
    private Dictionary<string, Song> performanceSongs = new Dictionary<string, Song>();
    private bool isScrolling = false;

    /// <summary>
    /// Keeps a reference to the caller's dictionary, so songs removed by btDelete_Click are removed
    /// from the caller's dictionary as well.
    /// </summary>
    public PerformForm2(Dictionary<string, Song> songs) {
      this.performanceSongs = songs;
      try {
        InitializeComponent();
        formCreated = true;
        InitializeBrowser();
        panelFadeTimer = new System.Timers.Timer(5000);
        panelFadeTimer.Elapsed += PanelFadeTimer_Elapsed;

        // The saved delay, for example 10, is both shown in the combo box and loaded as the
        // countdown.
        cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
        scrollDelay = Properties.Settings.Default.ScrollDelayChordsheet;
      } catch (Exception ex) {
        SimpleLogger.SimpleLog.Error(ex.Message, true);
      }
    }

    /// <summary>
    /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the timer is stopped at once
    /// and control changes run through InvokeOnUiThreadIfRequired. On a 1069-pixel-wide form, each
    /// button narrows to 160 pixels with a size-9 font.
    /// </summary>
    private void PanelFadeTimer_Elapsed(object sender, ElapsedEventArgs e) {
      panelFadeTimer.Stop();
      this.InvokeOnUiThreadIfRequired(() => {
        foreach (Control ctl in panSongsList.Controls) {
          if (ctl.GetType() == typeof(Button)) {
            Button b = (Button)ctl;
            b.Width = (15 * this.Width) / 100;
            b.Font = new Font(b.Font.FontFamily, 9);
          }
        }
      });
    }

    /// <summary>
    /// Rebuilds one button per song. Tag holds the position in Values, which BtnSong_Click reads
    /// back with ElementAt. The prev/next handlers index Controls the same way, so the panel must
    /// hold only these buttons, in this order. Each rebuild keeps the song shown highlighted; once
    /// it has left the set, the first song is highlighted and augmentedTitle set to it. An empty
    /// set adds nothing and leaves augmentedTitle as it was.
    /// </summary>
    private void PopulateSongsPanel() {
      // Loops over a copy, because disposing a child control removes it from the panel's
      // collection.
      foreach (Control old in panSongsList.Controls.Cast<Control>().ToList())
        old.Dispose();
      panSongsList.Controls.Clear();
      bool shown = performanceSongs.Values.Any(song => song.AugmentedTitle == augmentedTitle);
      Button btn;
      // Each button is 5% of the form height, for example 22 pixels on a 450-pixel form, stacked
      // at y = 6, 28, 50 and so on.
      int height = (5 * this.Height) / 100;
      for (int i = 0; i < performanceSongs.Count(); i++) {
        Song s = performanceSongs.Values.ElementAt(i);
        if (i == 0 && !shown)
          augmentedTitle = s.AugmentedTitle;
        btn = new Button();
        btn.Text = s.Title;
        btn.Tag = i;
        if (s.AugmentedTitle == augmentedTitle) {
          btn.ForeColor = Color.White;
          btn.BackColor = Color.Blue;
        }
        btn.Size = new Size((30 * this.Width) / 100, height);
        btn.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Point, 0);
        btn.Location = new Point(3, 5 + 1 + i * height);
        btn.Click += BtnSong_Click;
        panSongsList.Controls.Add(btn);
      }

      // With a single song there is nowhere to move, so both navigation buttons are hidden.
      if (performanceSongs.Count() == 1) {
        btPreviousSong.Visible = false;
        btNextSong.Visible = false;
      }
    }

    /// <summary>
    /// The index in Tag selects the song, and the page is loaded only if the song at that index
    /// still has the button's title.
    /// </summary>
    private void BtnSong_Click(object sender, EventArgs e) {
      Button b = sender as Button;
      string title = b.Text;
      int i = (int)b.Tag;
      if (b.Tag != null && b.Tag.ToString() == "Hide") {
        panSongsList.Hide();
      } else {
        // reset all contained buttons
        foreach (Control ctl in panSongsList.Controls) {
          if (ctl.GetType() == typeof(Button)) {
            Button t = (Button)ctl;
            // Restores the full width and size-12 font, undoing the shrink applied by
            // PanelFadeTimer_Elapsed.
            t.Width = (30 * this.Width) / 100;
            t.Font = new Font(t.Font.FontFamily, 12);
            t.ForeColor = Color.Black;
            t.BackColor = Color.AliceBlue;
          }
        }
        b.ForeColor = Color.White;
        b.BackColor = Color.Blue;

        var s = performanceSongs.Values.ElementAt(i);

        if (s.Title.Equals(title)) {
          augmentedTitle = s.AugmentedTitle;
          htmlText = s.ChordsData;
          // Puts the configured chord sheet font size in place of "200%", then passes the page
          // through BibleSearch.AddScrolling with the initial scroll setting.
          htmlText = htmlText.Replace("200%", Properties.Settings.Default.ChordsheetFontSize);
          htmlText = BibleSearch.AddScrolling(htmlText, Properties.Settings.Default.InitialScrollChordsheet);
          webView21.NavigateToString(htmlText);

          // For example, with 3 songs, index 0 hides Previous and index 2 hides Next, while index
          // 1 keeps both.
          btPreviousSong.Visible = true;
          btNextSong.Visible = true;
          if (i == 0)
            btPreviousSong.Visible = false;
          if (i == performanceSongs.Count - 1)
            btNextSong.Visible = false;
        }

        // Any song change cancels a pending countdown and unlocks the delay combo box.
        btScrollDown.BackColor = Color.White;
        tmScrollDelay.Stop();
        isScrolling = false;
        cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
        cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDownList;
        cbScrollDelay.Enabled = true;
        scrollDelay = Properties.Settings.Default.ScrollDelayChordsheet;

        // Stopping before starting restarts the full 5-second interval.
        panelFadeTimer.Stop();
        panelFadeTimer.Start();
      }
    }

    private void btMenu_Click(object sender, EventArgs e) {
      panSongsList.Visible = !panSongsList.Visible;
      if (panSongsList.Visible)
        btMenu.Text = "Hide song list"; else
        btMenu.Text = "Show song list";
    }

    private void btScrollTop_Click(object sender, EventArgs e) {
      btScrollDown.BackColor = Color.White;
      tmScrollDelay.Stop();
      isScrolling = false;
      cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
      cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDownList;
      cbScrollDelay.Enabled = true;
      scrollDelay = Properties.Settings.Default.ScrollDelayChordsheet;

      ScrollTop();
    }

    /// <summary>
    /// Toggles auto-scroll. Starting first stops any running countdown and page scroll. It then
    /// switches the combo box to DropDown, because the countdown values it will show, such as 9,
    /// are not among the list items that DropDownList accepts.
    /// </summary>
    private void btScrollDown_Click(object sender, EventArgs e) {
      if (isScrolling) {
        tmScrollDelay.Stop();
        ScrollStop();
        isScrolling = false;
        btScrollDown.BackColor = Color.White;
        cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
        cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDownList;
        cbScrollDelay.Enabled = true;
      } else {
        isScrolling = true;
        btScrollDown.BackColor = Color.LightBlue;
        tmScrollDelay.Stop();
        ScrollStop();
        cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
        scrollDelay = Properties.Settings.Default.ScrollDelayChordsheet;
        cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDown;
        cbScrollDelay.Enabled = false;
        tmScrollDelay.Start();
        panSongsList.Visible = false;
        btMenu.Text = "Show song list";
      }
    }

    /// <summary>
    /// Uses the same index for the panel's Controls and for dictionary order, so the panel must
    /// hold only the song buttons.
    /// </summary>
    private void btPreviousSong_Click(object sender, EventArgs e) {
      // reset all
      for (int i = 0; i < performanceSongs.Count(); i++) {
        panSongsList.Controls[i].BackColor = Color.AliceBlue;
        panSongsList.Controls[i].ForeColor = Color.Black;
      }
      // Starts at 1 because the first song has no predecessor.
      for (int i = 1; i < performanceSongs.Count(); i++) {
        var s = performanceSongs.Values.ElementAt(i);
        if (augmentedTitle == s.AugmentedTitle) {
          s = performanceSongs.Values.ElementAt(i - 1);
          augmentedTitle = s.AugmentedTitle;
          htmlText = s.ChordsData;
          htmlText = htmlText.Replace("200%", Properties.Settings.Default.ChordsheetFontSize);
          htmlText = BibleSearch.AddScrolling(htmlText, Properties.Settings.Default.InitialScrollChordsheet);
          webView21.NavigateToString(htmlText);

          // When i is 1, the new song is at index 0, so Previous is hidden.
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

    private void btNextSong_Click(object sender, EventArgs e) {
      // reset all
      for (int i = 0; i < performanceSongs.Count(); i++) {
        panSongsList.Controls[i].BackColor = Color.AliceBlue;
        panSongsList.Controls[i].ForeColor = Color.Black;
      }

      // Stops before the last index because the last song has no successor. For example, with 4
      // songs, moving from index 2 to index 3 meets i == Count - 2 and hides Next.
      for (int i = 0; i < (performanceSongs.Count() - 1); i++) {
        var s = performanceSongs.Values.ElementAt(i);
        if (augmentedTitle == s.AugmentedTitle) {
          s = performanceSongs.Values.ElementAt(i + 1);
          augmentedTitle = s.AugmentedTitle;
          htmlText = s.ChordsData;
          htmlText = htmlText.Replace("200%", Properties.Settings.Default.ChordsheetFontSize);
          htmlText = BibleSearch.AddScrolling(htmlText, Properties.Settings.Default.InitialScrollChordsheet);
          webView21.NavigateToString(htmlText);

          if (i == (performanceSongs.Count - 2))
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

    /// <summary>
    /// Removes the entry whose key equals augmentedTitle. PopulateSongsPanel then moves
    /// augmentedTitle to the first song, and clicking the first button loads its page. If no songs
    /// remain, nothing is loaded.
    /// </summary>
    private void btDelete_Click(object sender, EventArgs e) {
      DialogResult result = MessageBox.Show("Remove current song from list?", "", MessageBoxButtons.YesNo);
      if (result == DialogResult.Yes) {
        performanceSongs.Remove(augmentedTitle);

        PopulateSongsPanel();
        if (panSongsList.Controls.Count > 0)
          BtnSong_Click(panSongsList.Controls[0], EventArgs.Empty);
      }
    }

    private void btClose_Click(object sender, EventArgs e) {
      formCreated = false;
      Close();
      Close();
    }

    private void cbScrollDelay_DropDownClosed(object sender, EventArgs e) {
      // Converts the chosen item, one of "0" to "30", and saves it as the new default delay.
      Properties.Settings.Default.ScrollDelayChordsheet = Convert.ToInt32(cbScrollDelay.SelectedItem);
      Properties.Settings.Default.Save();
    }

    private void cbScrollDelay_SelectedIndexChanged(object sender, EventArgs e) {

    }

    /// <summary>
    /// Runs on both Shown and Resize. The bottom panel keeps only the close button's height plus 10
    /// pixels.
    /// </summary>
    private void PerformForm2_Resize(object sender, EventArgs e) {
      splitContainer1.SplitterDistance = this.Height - btClose.Height - 10;

      // resize all the contained song buttons
      PopulateSongsPanel();

      // Places the song list in the bottom-right corner of the upper panel, 20 pixels in from each
      // edge.
      panSongsList.Location = new Point(splitContainer1.Panel1.Right - panSongsList.Width - 20,
                                        splitContainer1.Panel1.Bottom - panSongsList.Height - 20);

      // The close, delete and clock controls are laid out leftward from the right edge. The other
      // controls chain rightward from btScrollTop, each placed after the right edge of the one
      // before.
      btClose.Left = this.Right - btClose.Width - 5;
      btClose.Top = 0;
      btClose.Height = splitContainer1.Panel2.Height - 10;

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

      btDelete.Left = btClose.Left - btDelete.Width - 15;
      btDelete.Top = btClose.Top;
      btDelete.Height = btClose.Height;

      lbRTC.Left = btDelete.Left - lbRTC.Width - 15;
      lbRTC.Top = btClose.Top + 10;
      lbRTC.Height = btClose.Height - 10;
    }

    /// <summary>
    /// Ticks every 1000 ms. With a delay of 10, the box shows 9 down to 0, and ScrollDown runs at
    /// 0. A delay of 0 becomes -1 on the first tick, so scrolling starts after one second.
    /// </summary>
    private void tmScrollDelay_Tick(object sender, EventArgs e) {
      scrollDelay = scrollDelay - 1;
      cbScrollDelay.Text = scrollDelay.ToString();
      if (scrollDelay <= 0) {
        btScrollDown.BackColor = Color.White;
        tmScrollDelay.Stop();
        cbScrollDelay.Text = Properties.Settings.Default.ScrollDelayChordsheet.ToString();
        cbScrollDelay.DropDownStyle = ComboBoxStyle.DropDownList;
        cbScrollDelay.Enabled = true;
        ScrollDown();
      }
    }

    private void timerRTC_Tick(object sender, EventArgs e) {
      // Formats the time with the current culture's short time pattern.
      lbRTC.Text = DateTime.Now.ToShortTimeString();
    }

    private void webView21_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e) {
      SimpleLogger.SimpleLog.Info("PerformForm initialised", true);
      browserInitialised = true;

      try {
        string htmlDir = Directory.GetCurrentDirectory();
        // Maps the virtual host to the working directory, so pages loaded from strings can
        // reference local files through that host name.
        webView21.CoreWebView2.SetVirtualHostNameToFolderMapping(
          "appassets.example", htmlDir, CoreWebView2HostResourceAccessKind.DenyCors);

        // Builds the first song's page. Errors here are logged rather than thrown.
        CreateHtml();
        webView21.NavigateToString(htmlText);
      } catch (Exception ex) {
        SimpleLogger.SimpleLog.Info(ex.Message, true);
      }
    }

    /// <summary>
    /// Fires after every navigation, including each song change, so the form is shown and maximised
    /// again each time.
    /// </summary>
    private void webView21_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e) {
      SimpleLogger.SimpleLog.Info("PerformForm navigation completed.", true);

      this.Show();
      this.WindowState = FormWindowState.Maximized;
    }

    private void CreateHtml() {
      if (performanceSongs == null)
        return;

      // An empty dictionary makes ElementAt(0) throw, and the catch in the initialisation handler
      // logs the exception.
      htmlText = performanceSongs.Values.ElementAt(0).ChordsData;
      htmlText = htmlText.Replace("200%", Properties.Settings.Default.ChordsheetFontSize);
      htmlText = BibleSearch.AddScrolling(htmlText, Properties.Settings.Default.InitialScrollChordsheet);
    }

    internal void ScrollUp() {
      // Runs without waiting for a result, so it only works once the page has loaded an element
      // with id 'up'. The other three scroll methods work the same way.
      webView21.ExecuteScriptAsync("document.getElementById('up').click()");
    }

    internal void ScrollDown() {
      webView21.ExecuteScriptAsync("document.getElementById('down').click()");
    }

    internal void ScrollStop() {
      webView21.ExecuteScriptAsync("document.getElementById('stop').click()");
    }

    internal void ScrollTop() {
      webView21.ExecuteScriptAsync("document.getElementById('top').click()");
    }
  }
}
