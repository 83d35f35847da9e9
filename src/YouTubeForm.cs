/*
 * A window that hosts a WebView2 browser for a video link, with playback controls that work by
 * sending keystrokes. Every control method first checks the static process field: if that process
 * has a main window, it is brought to the foreground and gets the key; otherwise the embedded
 * browser is focused and gets the same key. The browser starts up asynchronously, and its
 * completion handler sets browserInitialised and loads Url; Reload relies on that flag. Two 250 ms
 * timers repeat actions: one repeats seeking until the mouse leaves the Forward or Rewind button,
 * and the other steps the volume to fade it. The window is shown either as a small topmost preview
 * or maximized and borderless on Helper.ProjectionScreen.
 */
using Microsoft.Web.WebView2.Core;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace WorshipTime {
	internal class YouTubeForm : Form {
		#region Public properties
		/// <summary>
		/// With this constructor m_parent stays null, so any method that touches
		/// m_parent.versesCombo needs the other constructor.
		/// </summary>
		public YouTubeForm() {
			InitializeComponent();
			InitializeBrowser();
		}

		public YouTubeForm(Form1 parent, string ytLink) {
			m_parent = parent;
			Url = ytLink;
			try {
				InitializeComponent();
				InitializeBrowser();
			} catch (Exception ex) {
				// Only exceptions thrown synchronously while the form is built are logged here.
				SimpleLogger.SimpleLog.Error(ex.Message, true);
			}
		}

		/// <summary>
		/// Stays false until PlayPause has clicked inside the external process's window, so that
		/// first call clicks rather than sends a key.
		/// </summary>
		internal bool firstPlay { get; set; }
		internal string Url { get; set; }
		private bool rewinding { get; set; }
		private bool increasingVolume { get; set; }
		/// <summary>
		/// Counts the keystrokes sent during a fade, from 0 to 20; it does not read the browser's
		/// real volume.
		/// </summary>
		private int volumeLevel { get; set; } = 0;

		internal bool hideButtons { get; set; } = false;
		internal bool OnProjectionScreen { get; set; }

		internal bool browserInitialised { get; private set; }

		#endregion

		#region Private members
		#region Private constants
		private const int SWP_SHOWWINDOW = 0x0040;
		#endregion

		#region Private variables
		private System.ComponentModel.IContainer components = null;
		private Form1 m_parent;
		/// <summary>
		/// Static, so all instances share it. Whenever it has a main window, every control method
		/// targets that window instead of the embedded browser.
		/// </summary>
		internal static Process process;
		private System.Windows.Forms.Button Play;
		private System.Windows.Forms.Button Forward;
		private System.Windows.Forms.Button Rewind;
		private Microsoft.Web.WebView2.WinForms.WebView2 webView21;
		private System.Windows.Forms.Button HomeButton;
		private System.Windows.Forms.Button FullScreenButton;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Timer volumeTimer;
		private System.Windows.Forms.Button MuteButton;
		private System.Windows.Forms.Button StatusButton;
		private System.Windows.Forms.Panel ButtonPanel;
		private System.Windows.Forms.Button VolUp;
		private System.Windows.Forms.Button VolDn;
		#endregion

		#region Private methods
		private const int SW_HIDE = 0;
		private const int SW_SHOW = 5;

		[DllImport("user32.dll", EntryPoint = "SetWindowPos")]
		private static extern IntPtr SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int Y, int cx, int cy, int wFlags);
		[DllImport("user32.dll")]
		private static extern int SetForegroundWindow(IntPtr hWnd);

		[DllImport("User32.dll")]
		private static extern int ShowWindow(int hwnd, int nCmdShow);

		private async void InitializeBrowser() {
			// The user data folder sits under the temp path and is named after the assembly, so
			// all instances share it. This method keeps running after the constructor returns, so
			// it logs its own failures; the constructor's try block does not see them.
			string userDataFolder = Path.Combine(Path.GetTempPath(), Assembly.GetExecutingAssembly().GetName().Name);
			try {
				// When EnsureCoreWebView2Async completes, the CoreWebView2InitializationCompleted
				// handler runs; that handler sets browserInitialised and navigates to Url.
				CoreWebView2Environment cwv2Environment = await CoreWebView2Environment.CreateAsync(userDataFolder: userDataFolder);
				await webView21.EnsureCoreWebView2Async(cwv2Environment);
			} catch(Exception ex) {
				SimpleLogger.SimpleLog.Error(ex.Message, true);
			}
		}

		internal void PlayPause() {
			if(process != null && process.MainWindowHandle != IntPtr.Zero) {
				IntPtr processPtr = process.MainWindowHandle;
				if(!firstPlay) {
					// The first play on the external window clicks a fixed point in it. Every
					// later call sends K to the foreground window instead.
					ClickOnPointTool.ClickOnPoint(processPtr, new Point(375, 340));
					firstPlay = true;
				} else {
					SetForegroundWindow(processPtr);
					SendKeys.SendWait("K");
				}
			} else {
				// With no external window, this clicks at the browser control's location in this
				// form's coordinates, whatever firstPlay holds.
				ClickOnPointTool.ClickOnPoint(Handle, webView21.Location);
			}
		}
		/// <summary>
		/// FF sends L once and then starts timer1, whose tick calls FF again every 250 ms. Seeking
		/// therefore repeats until Forward_MouseLeave stops the timer.
		/// </summary>
		internal void FF() {
			if(process != null && process.MainWindowHandle != IntPtr.Zero) {
				IntPtr processPtr = process.MainWindowHandle;
				SetForegroundWindow(processPtr);
				SendKeys.SendWait("L");
			} else {
				webView21.Focus();
				SendKeys.SendWait("L");
			}
			// timer1_Tick reads this flag to decide whether to repeat FF or Rew.
			rewinding = false;
			timer1.Start();
		}
		internal void Rew() {
			if(process != null && process.MainWindowHandle != IntPtr.Zero) {
				IntPtr processPtr = process.MainWindowHandle;
				SetForegroundWindow(processPtr);
				SendKeys.SendWait("J");
			} else {
				webView21.Focus();
				SendKeys.SendWait("J");
			}
			rewinding = true;
			timer1.Start();
		}

		internal void Mute() {
			if(process != null && process.MainWindowHandle != IntPtr.Zero) {
				IntPtr processPtr = process.MainWindowHandle;
				SetForegroundWindow(processPtr);
				SendKeys.SendWait("M");
			} else {
				webView21.Focus();
				SendKeys.SendWait("M");
			}
		}

		internal void VolumeUp() {
			if(process != null && process.MainWindowHandle != IntPtr.Zero) {
				IntPtr processPtr = process.MainWindowHandle;
				SetForegroundWindow(processPtr);
				SendKeys.SendWait("{UP}");
			} else {
				webView21.Focus();
				SendKeys.SendWait("{UP}");
			}
		}

		internal void VolumeDown() {
			if(process != null && process.MainWindowHandle != IntPtr.Zero) {
				IntPtr processPtr = process.MainWindowHandle;
				SetForegroundWindow(processPtr);
				SendKeys.SendWait("{DOWN}");
			} else {
				webView21.Focus();
				SendKeys.SendWait("{DOWN}");
			}
		}

		/// <summary>
		/// Starts from zero, and each volumeTimer tick sends one volume-up key until 20 have been
		/// sent. That is 20 × 250 ms, about 5 seconds.
		/// </summary>
		internal void FadeVolumeUp() {
			volumeLevel = 0;
			increasingVolume = true;
			volumeTimer.Start();
		}
		internal void FadeVolumeDown() {
			// Mirrors FadeVolumeUp: the fade sends 20 volume-down keys, one per tick, whatever the
			// volume is at the start.
			volumeLevel = 20;
			increasingVolume = false;
			volumeTimer.Start();
		}

		/// <summary>
		/// Reads CoreWebView2 directly, so browser initialisation must have completed before this
		/// is called.
		/// </summary>
		internal void ToggleFade(bool fadeToBlank) {
			webView21.CoreWebView2.IsMuted = fadeToBlank;
			webView21.Visible = !fadeToBlank;
		}

		internal void ShowStatus() {
			if(process != null && process.MainWindowHandle != IntPtr.Zero) {
				IntPtr processPtr = process.MainWindowHandle;
				SetForegroundWindow(processPtr);
				SendKeys.SendWait(",");
			} else {
				webView21.Focus();
				SendKeys.SendWait(",");
			}
		}

		internal void Home() {
			if(process != null && process.MainWindowHandle != IntPtr.Zero) {
				IntPtr processPtr = process.MainWindowHandle;
				SetForegroundWindow(processPtr);
				SendKeys.SendWait("{HOME}");
			} else {
				webView21.Focus();
				SendKeys.SendWait("{HOME}");
			}
		}

		private void Form1_Shown(object sender, EventArgs e) {
		}

		/// <summary>
		/// process is static, so closing any instance kills the external process for all instances.
		/// </summary>
		private void Form1_FormClosing(object sender, FormClosingEventArgs e) {
			if(process != null)
				process.Kill();
		}

		private void button1_Click(object sender, EventArgs e) {
			PlayPause();
		}

		private void button2_Click(object sender, EventArgs e) {
			FF();
		}

		private void button3_Click(object sender, EventArgs e) {
			Rew();
		}

		private void HomeButton_Click(object sender, EventArgs e) {
			Home();
		}

		/// <summary>
		/// Makes the form a borderless, topmost window at the given bounds, with the browser
		/// filling it in front of the buttons. It then gives keyboard focus back to the parent's
		/// versesCombo.
		/// </summary>
		internal void ShowOnPreviewScreen(Point location, Size size) {
			if(FormBorderStyle != FormBorderStyle.None)
				FormBorderStyle = FormBorderStyle.None;
			Show();
			WindowState = FormWindowState.Normal;
			Location = location;
			Size = size;
			if(!TopMost)
				TopMost = true;
			webView21.Dock = DockStyle.Fill;
			webView21.BringToFront();
			OnProjectionScreen = false;
			m_parent.versesCombo.Focus();
		}

		internal void ShowOnProjectionScreen() {
			// hideButtons must be set before the click handler runs so that the browser is brought
			// in front of the button panel.
			hideButtons = true;
			FullScreenButton_Click(null, null);
			webView21.CoreWebView2.IsMuted = false;
		}

		private void FullScreenButton_Click(object sender, EventArgs e) {
			// With no projection screen configured, nothing is shown or changed.
			if(Helper.ProjectionScreen == null)
				return;
			Show();
			webView21.Dock = DockStyle.Fill;
			// With hideButtons false, the browser goes behind the buttons so they stay clickable
			// over the full-screen video.
			if(hideButtons)
				webView21.BringToFront();
			else
				webView21.SendToBack();
			if(Helper.ProjectionScreen != null) {
				Location = Helper.ProjectionScreen.WorkingArea.Location;
				FormBorderStyle = FormBorderStyle.None;
				WindowState = FormWindowState.Maximized;
				FullScreenButton.Text = "Normal Size";
			} else {
				WindowState = FormWindowState.Normal;
				FormBorderStyle = FormBorderStyle.FixedSingle;
				Location = Screen.PrimaryScreen.WorkingArea.Location;
				FullScreenButton.Text = "Full Screen";
			}
			OnProjectionScreen = true;
		}

		internal void Hyde() {
			try {
				webView21.CoreWebView2.IsMuted = true;
				// Shrinks the form to a 10×10 preview at the origin before hiding it. Failures
				// here, such as a browser that is not yet initialised, are logged rather than
				// thrown.
				ShowOnPreviewScreen(new Point(0, 0), new Size(10, 10));
				Hide();
			} catch(Exception ex) {
				SimpleLogger.SimpleLog.Error(ex.Message, true);
			}
		}

		internal void Reload() {
			// Before initialisation completes this does nothing; the completion handler loads Url
			// itself at that point.
			if(browserInitialised)
				webView21.Source = new Uri(Url);
		}

		private void webView21_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e) {
			browserInitialised = true;
			// A Url assigned before startup finished is loaded here.
			if(Url != null) {
				webView21.Source = new System.Uri(Url);
			}
			SimpleLogger.SimpleLog.InfoFormat("YouTubeForm initialisation completed. Url: {0}", Url);
		}

		private void webView21_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e) {
			SimpleLogger.SimpleLog.Info("YouTubeForm navigation completed", true);
			// Runs after every navigation, so Play is re-enabled and focus returns to the parent
			// each time a page loads.
			Play.Enabled = true;
			m_parent.versesCombo.Focus();
		}

		private void timer1_Tick(object sender, EventArgs e) {
			if(rewinding)
				Rew();
			else
				FF();
		}

		private void volumeTimer_Tick(object sender, EventArgs e) {
			// Example: FadeVolumeUp sets the level to 0, so ticks 1 to 20 each send one key, and
			// tick 21 finds 20 and stops the timer.
			if(increasingVolume) {
				if(volumeLevel < 20) {
					volumeLevel++;
					VolumeUp();
				} else {
					volumeTimer.Stop();
				}
			} else {
				if(volumeLevel > 0) {
					volumeLevel--;
					VolumeDown();
				} else {
					volumeTimer.Stop();
				}
			}
		}

		/// <summary>
		/// Stopping timer1 here is the only thing that ends the repeated seeking started by FF or
		/// Rew.
		/// </summary>
		internal void Forward_MouseLeave(object sender, EventArgs e) {
			timer1.Stop();
		}

		internal void Rewind_MouseLeave(object sender, EventArgs e) {
			timer1.Stop();
		}
		#endregion
		#endregion

		private void MuteButton_Click(object sender, EventArgs e) {
			Mute();
		}

		private void StatusButton_Click(object sender, EventArgs e) {
			ShowStatus();
		}

		private void VolUp_Click(object sender, EventArgs e) {
			VolumeUp();
		}

		private void VolDn_Click(object sender, EventArgs e) {
			VolumeDown();
		}

		/// <summary>
		/// Stops a fade partway through. The next FadeVolumeUp or FadeVolumeDown resets
		/// volumeLevel, so the leftover count does not matter.
		/// </summary>
		internal void VolumeFadeStop() {
			volumeTimer.Stop();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
			this.FullScreenButton = new System.Windows.Forms.Button();
			timer1 = new System.Windows.Forms.Timer(components);
			volumeTimer = new System.Windows.Forms.Timer(components);
			StatusButton = new System.Windows.Forms.Button();
			ButtonPanel = new System.Windows.Forms.Panel();
			VolDn = new System.Windows.Forms.Button();
			VolUp = new System.Windows.Forms.Button();
			Play = new System.Windows.Forms.Button();
			Forward = new System.Windows.Forms.Button();
			MuteButton = new System.Windows.Forms.Button();
			Rewind = new System.Windows.Forms.Button();
			HomeButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
			ButtonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// webView21
			// 
			this.webView21.AllowExternalDrop = true;
			this.webView21.CreationProperties = null;
			this.webView21.DefaultBackgroundColor = System.Drawing.Color.White;
			this.webView21.Location = new System.Drawing.Point(224, 127);
			this.webView21.Name = "webView21";
			this.webView21.Size = new System.Drawing.Size(576, 323);
			this.webView21.TabIndex = 3;
			this.webView21.ZoomFactor = 1D;
			this.webView21.CoreWebView2InitializationCompleted += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2InitializationCompletedEventArgs>(this.webView21_CoreWebView2InitializationCompleted);
			this.webView21.NavigationCompleted += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs>(this.webView21_NavigationCompleted);
			// 
			// FullScreenButton
			// 
			this.FullScreenButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.FullScreenButton.Location = new System.Drawing.Point(638, 29);
			this.FullScreenButton.Name = "FullScreenButton";
			this.FullScreenButton.Size = new System.Drawing.Size(115, 44);
			this.FullScreenButton.TabIndex = 5;
			this.FullScreenButton.Text = "Full Screen";
			this.FullScreenButton.UseVisualStyleBackColor = true;
			this.FullScreenButton.Click += new System.EventHandler(this.FullScreenButton_Click);
			// 
			// timer1
			// 
			timer1.Interval = 250;
			timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// volumeTimer
			// 
			volumeTimer.Interval = 250;
			volumeTimer.Tick += new System.EventHandler(this.volumeTimer_Tick);
			// 
			// StatusButton
			// 
			StatusButton.Enabled = false;
			StatusButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			StatusButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			StatusButton.Location = new System.Drawing.Point(396, 8);
			StatusButton.Name = "StatusButton";
			StatusButton.Size = new System.Drawing.Size(45, 44);
			StatusButton.TabIndex = 7;
			StatusButton.Text = "?";
			StatusButton.UseVisualStyleBackColor = true;
			StatusButton.Click += new System.EventHandler(this.StatusButton_Click);
			// 
			// ButtonPanel
			// 
			ButtonPanel.Controls.Add(VolDn);
			ButtonPanel.Controls.Add(StatusButton);
			ButtonPanel.Controls.Add(VolUp);
			ButtonPanel.Controls.Add(Play);
			ButtonPanel.Controls.Add(Forward);
			ButtonPanel.Controls.Add(MuteButton);
			ButtonPanel.Controls.Add(Rewind);
			ButtonPanel.Controls.Add(HomeButton);
			ButtonPanel.Location = new System.Drawing.Point(12, 12);
			ButtonPanel.Name = "ButtonPanel";
			ButtonPanel.Size = new System.Drawing.Size(453, 61);
			ButtonPanel.TabIndex = 8;
			// 
			// VolDn
			// 
			this.VolDn.BackgroundImage = global::WorshipTime.Properties.Resources.VolDec;
			this.VolDn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.VolDn.Enabled = false;
			this.VolDn.Visible = false;
			this.VolDn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.VolDn.Location = new System.Drawing.Point(328, 8);
			this.VolDn.Name = "VolDn";
			this.VolDn.Size = new System.Drawing.Size(45, 45);
			this.VolDn.TabIndex = 8;
			this.VolDn.UseVisualStyleBackColor = true;
			this.VolDn.Click += new System.EventHandler(this.VolDn_Click);
			// 
			// VolUp
			// 
			this.VolUp.BackgroundImage = global::WorshipTime.Properties.Resources.VolInc;
			this.VolUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.VolUp.Enabled = false;
			this.VolUp.Visible = false;
			this.VolUp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.VolUp.Location = new System.Drawing.Point(275, 8);
			this.VolUp.Name = "VolUp";
			this.VolUp.Size = new System.Drawing.Size(45, 45);
			this.VolUp.TabIndex = 7;
			this.VolUp.UseVisualStyleBackColor = true;
			this.VolUp.Click += new System.EventHandler(this.VolUp_Click);
			// 
			// Play
			// 
			this.Play.BackColor = System.Drawing.Color.Transparent;
			this.Play.BackgroundImage = global::WorshipTime.Properties.Resources.PlayPause;
			this.Play.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.Play.Enabled = false;
			this.Play.Visible = false;
			this.Play.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.Play.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Play.Location = new System.Drawing.Point(8, 8);
			this.Play.Name = "Play";
			this.Play.Size = new System.Drawing.Size(45, 45);
			this.Play.TabIndex = 0;
			this.Play.UseVisualStyleBackColor = false;
			this.Play.Click += new System.EventHandler(this.button1_Click);
			// 
			// Forward
			// 
			this.Forward.BackColor = System.Drawing.Color.Transparent;
			this.Forward.BackgroundImage = global::WorshipTime.Properties.Resources.Forward;
			this.Forward.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.Forward.Enabled = false;
			this.Forward.Visible = false;
			this.Forward.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Forward.Location = new System.Drawing.Point(61, 8);
			this.Forward.Name = "Forward";
			this.Forward.Size = new System.Drawing.Size(45, 45);
			this.Forward.TabIndex = 1;
			this.Forward.UseVisualStyleBackColor = false;
			this.Forward.Click += new System.EventHandler(this.button2_Click);
			this.Forward.MouseLeave += new System.EventHandler(this.Forward_MouseLeave);
			// 
			// MuteButton
			// 
			this.MuteButton.BackgroundImage = global::WorshipTime.Properties.Resources.Mute;
			this.MuteButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.MuteButton.Enabled = false;
			this.MuteButton.Visible = false;
			this.MuteButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.MuteButton.Location = new System.Drawing.Point(218, 8);
			this.MuteButton.Name = "MuteButton";
			this.MuteButton.Size = new System.Drawing.Size(45, 45);
			this.MuteButton.TabIndex = 6;
			this.MuteButton.UseVisualStyleBackColor = true;
			this.MuteButton.Click += new System.EventHandler(this.MuteButton_Click);
			// 
			// Rewind
			// 
			this.Rewind.BackgroundImage = global::WorshipTime.Properties.Resources.Rewind;
			this.Rewind.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.Rewind.Enabled = false;
			this.Rewind.Visible = false;
			this.Rewind.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Rewind.Location = new System.Drawing.Point(114, 8);
			this.Rewind.Name = "Rewind";
			this.Rewind.Size = new System.Drawing.Size(45, 45);
			this.Rewind.TabIndex = 2;
			this.Rewind.UseVisualStyleBackColor = true;
			this.Rewind.Click += new System.EventHandler(this.button3_Click);
			this.Rewind.MouseLeave += new System.EventHandler(this.Rewind_MouseLeave);
			// 
			// HomeButton
			// 
			this.HomeButton.BackgroundImage = global::WorshipTime.Properties.Resources.Home;
			this.HomeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.HomeButton.Enabled = false;
			this.HomeButton.Visible = false;
			this.HomeButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.HomeButton.Location = new System.Drawing.Point(167, 8);
			this.HomeButton.Name = "HomeButton";
			this.HomeButton.Size = new System.Drawing.Size(45, 45);
			this.HomeButton.TabIndex = 4;
			this.HomeButton.UseVisualStyleBackColor = true;
			this.HomeButton.Click += new System.EventHandler(this.HomeButton_Click);
			// 
			// YouTubeForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 450);
			this.ShowInTaskbar = false;
			Controls.Add(ButtonPanel);
			Controls.Add(FullScreenButton);
			Controls.Add(webView21);
			Name = "YouTubeForm";
			Text = "YouTubeForm";
			BackColor = Color.Black;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.Shown += new System.EventHandler(this.Form1_Shown);
			((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
			ButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
