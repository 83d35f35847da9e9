/*
 * A borderless window hosts a WebView2 browser that shows HTML either in a preview rectangle or
 * maximized on the projection screen, and drives the loaded page through injected JavaScript for
 * scrolling, slides and fades. The constructor starts browser setup without waiting for it; the
 * initialization event later sets browserInitialised and loads a black blank page. The show
 * methods only record where the window should go and navigate, and NavigationCompleted does the
 * actual placement from ProjectionScreenRequired, targetLocation and targetSize. The script
 * helpers expect the page to define elements such as up, down, stop, top, background and mySlides,
 * plus plusDivs, gotoDiv, nextDiv and myIndex.
 */
using LibVLCSharp.WinForms;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WorshipTime
	{
	/// <summary>
	/// Displays HTML content in a browser window on the preview or projection screen.
	/// </summary>
	class BibleForm : Form
	{
		/// <summary>
		/// Set by the HTML overload for the projection screen and cleared by the point/size preview
		/// overload; NavigationCompleted reads it to choose full screen or the preview rectangle.
		/// </summary>
		bool ProjectionScreenRequired = false;
		Form1 m_parent;
		/// <summary>
		/// The HTML content to be displayed in the WebView2 control.
		/// </summary>
		private string html {  get; set; }
		/// <summary>
		/// Starts as the constructor's image path, but FadeToBlack(true) overwrites it with the
		/// page's computed body colour as returned by ExecuteScriptAsync.
		/// </summary>
		private string background {  get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether to hide the buttons in the form.
		/// </summary>
		internal bool hideButtons { get; set; } = false;
		/// <summary>
		/// Becomes true only in the CoreWebView2 initialization handler.
		/// </summary>
		internal bool browserInitialised { get; private set; } = false;
		public bool OnProjectionScreen { get; set; } = false;
		/// <summary>
		/// Together with targetSize, this is reapplied by NavigationCompleted whenever a page
		/// finishes loading in preview mode.
		/// </summary>
		internal System.Drawing.Point targetLocation { get; set; }
		internal System.Drawing.Size targetSize { get; set; }
		internal int currentSlide { get; set; }
		async void  InitializeBrowser()
		{
			// WebView2 profile data goes in a temp-directory folder named after the running
			// assembly.
			string userDataFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Reflection.Assembly.GetExecutingAssembly().GetName().Name);
			try
			{
				// A null browser folder makes WebView2 use the installed runtime.
				var cwv2Environment = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(null, userDataFolder);
				await webView21.EnsureCoreWebView2Async(cwv2Environment);
			}
			catch (Exception ex)
			{
				// The method is async void, so failures after the first await cannot reach the
				// constructor's try/catch and must be logged here.
				SimpleLogger.SimpleLog.Error(ex.Message, true);
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BibleForm"/> class.
		/// </summary>
		/// <param name="parent">The parent form.</param>
		public BibleForm(Form1 parent)
		{
			m_parent = parent;
			try
			{
				InitializeComponent();
				// Returns at the first await, so the form exists before the browser is ready;
				// callers must wait for browserInitialised.
				InitializeBrowser();
			}
			catch (Exception ex)
			{
				SimpleLogger.SimpleLog.Error(ex.Message,true);
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BibleForm"/> class.
		/// </summary>
		/// <param name="parent">The reference to the parent form.</param>
		/// <param name="htmlText">The HTML to be displayed.</param>
		/// <param name="backgroundImage">Path to image file to use as a background if any.</param>
		public BibleForm(Form1 parent, string htmlText, string backgroundImage)
		{
			m_parent = parent;
			html = htmlText;
			background = backgroundImage;
			try
			{
				InitializeComponent();
				InitializeBrowser();
			}
			catch (Exception ex)
			{
				SimpleLogger.SimpleLog.Error(ex.Message,true);
			}
		}

		internal async void ShowOnProjectionScreen(string html,string img)
		{
			// Calls made before initialization are dropped, not queued.
			if (!browserInitialised) return;
			ProjectionScreenRequired = true;
			// The null test comes first so Contains cannot throw; an image path such as
			// C:\Pics\bg.jpg maps C:\Pics under the host name appassets.example so the page can
			// load files from that folder.
			if (img != null && !img.Contains("#") && img.Length>0 )
			{
				string folder = System.IO.Path.GetDirectoryName(img);
				webView21.CoreWebView2.SetVirtualHostNameToFolderMapping("appassets.example", folder,
													Microsoft.Web.WebView2.Core.CoreWebView2HostResourceAccessKind.DenyCors);
			}
			// The window is positioned later, in NavigationCompleted, after this page loads.
			webView21.NavigateToString(html); 
			
		}

		/// <summary>
		/// Leaves ProjectionScreenRequired as it was, so placement follows whichever mode was last
		/// set.
		/// </summary>
		internal async void ShowOnPreviewScreen(string html,string img)
		{
			if (!browserInitialised) return;
			if (img != null && !img.Contains("#") && img.Length > 0)
			{
				string folder = System.IO.Path.GetDirectoryName(img);
				webView21.CoreWebView2.SetVirtualHostNameToFolderMapping("appassets.example", folder,
													Microsoft.Web.WebView2.Core.CoreWebView2HostResourceAccessKind.DenyCors);
			}
			webView21.NavigateToString(html); 

		}

		private void Form1_Shown(object sender, EventArgs e)
		{
		}

		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		[DllImport("user32.dll")]
		static extern IntPtr SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int Y, int cx, int cy, int wFlags);

		/// <summary>
		/// Shows the form on the preview screen.
		/// </summary>
		/// <param name="location">The location of the form.</param>
		/// <param name="size">The size of the form.</param>
		internal void ShowOnPreviewScreen(System.Drawing.Point location, System.Drawing.Size size)
		{
			// Storing the rectangle lets every later navigation put the window back in the same
			// place.
			targetLocation = location;
			targetSize = size;
			ProjectionScreenRequired = false;
			if (FormBorderStyle != FormBorderStyle.None) FormBorderStyle = FormBorderStyle.None;
			Show();
			WindowState = FormWindowState.Normal;
			Location = location;
			Size = size;
			if (!TopMost) TopMost = true;
			this.webView21.Dock = System.Windows.Forms.DockStyle.Fill;
			webView21.BringToFront();
			OnProjectionScreen = false;
		}

		private void FullScreenButton_Click(object sender, EventArgs e)
		{
			// Without a projection screen the click does nothing.
			if (Helper.ProjectionScreen == null) return;
			Show();
			this.webView21.Dock = System.Windows.Forms.DockStyle.Fill;
			// NavigationCompleted sets hideButtons before calling here, so after any navigation
			// the browser covers the button.
			if (hideButtons) webView21.BringToFront(); else webView21.SendToBack();
			// Moving onto the projection screen before maximizing makes the window maximize on
			// that monitor.
			Location = Helper.ProjectionScreen.WorkingArea.Location;
			FormBorderStyle = FormBorderStyle.None;
			WindowState = FormWindowState.Maximized;
			FullScreenButton.Text = "Normal Size";
			if (TopMost) TopMost = false;
			OnProjectionScreen = true;
		}
		internal void Hyde()
		{
			// This also sets targetLocation and targetSize to a 10×10 rectangle at the origin, so
			// a later preview navigation shows the window at that size until the point/size
			// overload runs again.
			ShowOnPreviewScreen(new System.Drawing.Point(0, 0), new System.Drawing.Size(10, 10));
			Hide();
		}
		internal void ScrollUp()
		{
			// Each of these scroll helpers clicks a page element by id and does not wait for the
			// script's result.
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
		internal void ScrollSome(int n)
		{
			// Only the sign of n counts: zero or positive scrolls down a tenth of the screen
			// height, for example 108 pixels on a 1080-pixel screen.
			string script = "window.scrollBy({ top: screen.height/10, left: 0, behavior: 'smooth'})";
			if (n < 0) script = "window.scrollBy({ top: -screen.height/10, left: 0, behavior: 'smooth'})";
			webView21.ExecuteScriptAsync(script);
		}
		internal void ScrollTo(double n)
		{
			// n is a percentage of the scrollable range; with scrollHeight 3000 and clientHeight
			// 1000, n=50 gives top 1000. Invariant culture keeps 12.5 from becoming 12,5, which
			// JavaScript would misread.
			string script = "window.scrollTo({ top: (document.body.scrollHeight - document.documentElement.clientHeight) *"+n.ToString(System.Globalization.CultureInfo.InvariantCulture)+"/100, left: 0, behavior: 'instant'})";
			webView21.ExecuteScriptAsync(script);
		}
		internal void NextSlide()
		{
            webView21.ExecuteScriptAsync("plusDivs(1)");
        }
		internal void PrevSlide()
		{
            webView21.ExecuteScriptAsync("plusDivs(-1)");
        }
		internal void GotoSlide(int n)
		{
			// NextSlide and PrevSlide do not update currentSlide.
			currentSlide = n;
			string script = string.Format("gotoDiv({0})", n);
			webView21.ExecuteScriptAsync(script);
		}
		internal void AutoAdvance(int interval)
		{
			// Because var is hoisted, dTimer is undefined on the first call and clearInterval
			// ignores it; interval is in milliseconds.
			string script = string.Format("clearInterval(dTimer); var dTimer=setInterval(nextDiv, {0})",interval);
			webView21.ExecuteScriptAsync(script);
		}
		internal void StopSlideshow()
		{
			webView21.ExecuteScriptAsync("clearInterval(dTimer);");
		}
		internal void FadeToBackground(bool fadeOut)
		{
			if (fadeOut)
			{
				// Only the current slide (myIndex) is faded, leaving the background element
				// visible; the height is set to 95vh in both branches.
				string script = "var x = document.getElementsByClassName('mySlides'); x[myIndex].style.opacity='0'; x[myIndex].style.height='95vh'; ";
				webView21.ExecuteScriptAsync(script);
			}
			else
			{
				string script = "var x = document.getElementsByClassName('mySlides'); x[myIndex].style.opacity='1'; x[myIndex].style.height='95vh'; ";
				webView21.ExecuteScriptAsync(script);
			}
		}
		internal async void FadeToBlack(bool fadeOut)
		{
			if(fadeOut)
			{
				string script = "var x = document.getElementsByClassName('mySlides'); x[myIndex].style.opacity='0'; ";
				webView21.ExecuteScriptAsync(script);
				webView21.ExecuteScriptAsync("var el=document.getElementById('background'); el.style.opacity='0';");
				// The await makes sure the colour is read before the next line paints the body
				// black. The result comes back JSON-encoded, quotes included.
				background = await webView21.ExecuteScriptAsync("window.getComputedStyle(document.getElementById('body')).getPropertyValue('background-color');");
				webView21.ExecuteScriptAsync("document.body.style.backgroundColor = 'black';");

			}
			else
			{
				string script = "var x = document.getElementsByClassName('mySlides'); x[myIndex].style.opacity='1';  ";
				webView21.ExecuteScriptAsync(script);
				webView21.ExecuteScriptAsync("var el=document.getElementById('background'); el.style.opacity='1';");
				// Relies on the quoted colour saved by a prior FadeToBlack(true) to form a valid
				// JavaScript string.
				webView21.ExecuteScriptAsync("document.body.style.backgroundColor="+background+";");

            }
        }

		private void webView21_CoreWebView2InitializationCompleted(object sender, Microsoft.Web.WebView2.Core.CoreWebView2InitializationCompletedEventArgs e)
		{
            SimpleLogger.SimpleLog.Info("BibleForm initialised", true);
			// Loading the blank page below also fires NavigationCompleted, which shows the window
			// at whatever target values are set.
			browserInitialised = true;
			string empty = "<!DOCTYPE html><html>\r\n<head>\r\n<style type = \"text/css\"> \r\n ";
			empty += " body { background-color: black; } \r\n";
			empty += "</style>\r\n </head>\r\n <body>\r\n";
			empty += "</body></html>\r\n";
			try { webView21.NavigateToString(empty); } catch(Exception ex ) { SimpleLogger.SimpleLog.Info(ex.Message, true); }
        }

		private void webView21_NavigationCompleted(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs e)
		{
            SimpleLogger.SimpleLog.Info("BibleForm navigation completed.",true);
			// Set on every navigation, so FullScreenButton_Click then places the browser over the
			// button.
			hideButtons = true;
			if (ProjectionScreenRequired)
			{
                FullScreenButton_Click(null, null);
            }
			else
			{
				if (FormBorderStyle != FormBorderStyle.None) FormBorderStyle = FormBorderStyle.None;
				Show();
				WindowState = FormWindowState.Normal;
				Location = targetLocation;
				Size = targetSize;
				if (!TopMost) TopMost = true;
				this.webView21.Dock = System.Windows.Forms.DockStyle.Fill;
				webView21.BringToFront();
			}
			// Focus goes back to the parent's verse list so the keyboard stays with the main
			// window.
			m_parent.versesCombo.Focus();
		}

        [DllImport("User32.dll")]
        internal static extern int ShowWindow(IntPtr hwnd, int nCmdShow);
		[DllImport("user32.dll")]
		static extern int SetForegroundWindow(IntPtr hWnd);
		

		/// <summary>
		/// Standard Win32 nCmdShow values for ShowWindow.
		/// </summary>
		internal const int SW_HIDE = 0;
        internal const int SW_SHOW = 5;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// components owns timer1, so disposing the form disposes the timer too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The browser's initial location and size are replaced by Dock Fill in the show methods;
        /// the event handlers that drive initialization and placement are wired here.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
			this.FullScreenButton = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.webView21)).BeginInit();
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
			// BibleForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 450);
			this.ShowInTaskbar = false;
			this.Controls.Add(this.FullScreenButton);
			this.Controls.Add(this.webView21);
			this.Name = "BibleForm";
			this.Text = "BibleForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.Shown += new System.EventHandler(this.Form1_Shown);
			((System.ComponentModel.ISupportInitialize)(this.webView21)).EndInit();
			this.ResumeLayout(false);

        }

		private Microsoft.Web.WebView2.WinForms.WebView2 webView21;
		private System.Windows.Forms.Button FullScreenButton;
		private System.Windows.Forms.Timer timer1;
    }
}
