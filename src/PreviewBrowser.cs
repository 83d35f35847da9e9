/*
 * Wraps a WebView2 control that shows HTML previews inside the parent form and passes its
 * position, size and visibility straight through to that control. The constructor starts
 * asynchronous initialisation with a browser profile folder under the temp directory. When the
 * core is ready, the completion handler sets browserInitialised and loads a blank black page.
 * ShowOnPreviewScreen does nothing until that flag is set. Messages posted from the page are read
 * as key/value JSON and either shown in a message box or passed on as a scroll amount.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using SimpleLogger;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace WorshipTime
{
    class PreviewBrowser
    {
        Form1 m_parent = null;
        /// <summary>
        /// Created by InitializeBrowser during construction; every pass-through property below
        /// reads or writes this control directly.
        /// </summary>
        internal WebView2 webView21 = null;
        



        private string html { get; set; }
        private string background { get; set; }

        /// <summary>
        /// Set only by the initialisation-completed handler; ShowOnPreviewScreen returns early
        /// while it is false, because CoreWebView2 is not usable before then.
        /// </summary>
        internal bool browserInitialised { get; private set; } = false;

        internal int Top
        {
            get { return webView21.Top; }
            set
            {
                webView21.Top = value;
            }
        }

        internal int Left
        {
            get { return webView21.Left; }
            set
            {
                webView21.Left = value;
            }
        }

        internal int Bottom
        {
            get { return webView21.Bottom; }
        }

        internal int Height
        {
            get { return webView21.Height; }
            set { webView21.Height = value; }
        }

        internal int Width
        {
            get { return webView21.Width; }
            set { webView21.Width = value; }
        }

        internal Point Location
        {
            get { return webView21.Location; }
            set { webView21.Location = value; }
        }

        internal Size Size
        {
            get { return webView21.Size; }
            set { webView21.Size = value; }
        }

        internal bool Visible
        {
            get
            {
                return webView21.Visible;
            }
            set { webView21.Visible = value; }
        }

        
        internal PreviewBrowser(Form1 parent)
        {
            m_parent = parent;
            try
            {
                InitializeBrowser();
            }
            catch (Exception e)
            {
                SimpleLog.Error(e.Message);
            }
        }
        /// <summary>
        /// Because this is async void, the constructor's call returns at the first await;
        /// completion is signalled later through the CoreWebView2InitializationCompleted event.
        /// </summary>
        private async void InitializeBrowser()
        {
            webView21 = new WebView2();
            webView21.AllowExternalDrop = true;
            webView21.CreationProperties = null;
            webView21.DefaultBackgroundColor = Color.White;
            webView21.Location = new Point(224, 127);
            webView21.Name = "webView21";
            webView21.Size = new Size(576, 323);
            webView21.TabIndex = 3;
            webView21.ZoomFactor = 1D;
            // The handlers are attached before EnsureCoreWebView2Async runs, so the completion
            // event cannot fire unobserved.
            webView21.CoreWebView2InitializationCompleted += webView21_CoreWebView2InitializationCompleted;
            webView21.NavigationCompleted += this.webView21_NavigationCompleted;
            webView21.WebMessageReceived += new EventHandler<CoreWebView2WebMessageReceivedEventArgs>(WebView21_WebMessageReceived);

            // The profile folder is the temp path joined with the executing assembly's name, so
            // browser data lives in a per-assembly temp folder.
            string userDataFolder = Path.Combine(Path.GetTempPath(), System.Reflection.Assembly.GetExecutingAssembly().GetName().Name);
            try
            {
                CoreWebView2Environment cwv2Environment = await CoreWebView2Environment.CreateAsync(null, userDataFolder);
                await webView21.EnsureCoreWebView2Async(cwv2Environment);
            }
            catch (Exception ex)
            {
                SimpleLogger.SimpleLog.Error(ex.Message, true);
            }
        }

        private void webView21_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            SimpleLog.Info("BibleForm initialised");
            browserInitialised = true;
            // A minimal page with a black body replaces the white default background until the
            // first real preview arrives.
            string html = "<!DOCTYPE html><html>\r\n<head>\r\n<style type = \"text/css\"> \r\n ";
            html += " body { background-color: black; } \r\n";
            html += "</style>\r\n </head>\r\n <body>\r\n";
            html += "</body></html>\r\n";
            try
            {
                webView21.NavigateToString(html);
            }
            catch(Exception ex)
            {
                SimpleLog.Info(ex.Message);
            }
        }

        

        private void webView21_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            SimpleLog.Info("PreviewBrowser navigation completed.");
            // After every navigation, keyboard focus goes back to the parent's verses combo box
            // instead of staying in the browser.
            m_parent.versesCombo.Focus();
        }

        internal void ShowOnPreviewScreen(string html, string img)
        {
            if (!browserInitialised) return;

            // Only local paths are mapped; null, empty, '#'-containing and scheme-qualified values
            // are skipped. For C:\Images\bg.jpg, the folder C:\Images is served under the
            // appassets.example host, so the HTML can reference the image there.
            if (img != null && !img.Contains("#") && !img.Contains("://") && img.Length > 0)
            {
                string dir = Path.GetDirectoryName(img);
                webView21.CoreWebView2.SetVirtualHostNameToFolderMapping("appassets.example", dir, CoreWebView2HostResourceAccessKind.DenyCors);
            }

            webView21.Show();
            webView21.NavigateToString(html);
            
        }

        internal void Show()
        {
            webView21.Show();
        }

        internal void Hide()
        {
            webView21.Hide();
        }

        private void WebView21_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            // The page posts an object with Key and Value strings; keys other than click and wheel
            // are ignored.
            JsonObject message = JsonConvert.DeserializeObject<JsonObject>(e.WebMessageAsJson);
            switch (message.Key)
            {
                case "click":
                    {
                        MessageBox.Show(message.Value);
                    }
                    break;
                case "wheel":
                    // A wheel message's Value is parsed as a number of lines and handed to the
                    // projection screen's ScrollTo.
                    double scrollLines = Convert.ToDouble(message.Value);
                    Form1.BibleProjectionScreen.ScrollTo(scrollLines);
                    break;
            }
        }

        struct JsonObject
        {
            public string Key ;
            public string Value;

        }
    }
}
