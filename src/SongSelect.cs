/*
 * Hosts a hidden WebView2 browser on the CCLI SongSelect site, signs the user in and hands lyric
 * and chord-sheet pages to the parent form. The constructor starts browser setup, and
 * initialization completion triggers the first navigation. NavigationCompleted and SourceChanged
 * then read page HTML through scripts and pass it to the parent's ProcessDocument. Scripts
 * injected into the page post messages back, and WebMessageReceived either saves the credentials
 * typed into the form or reacts to a key change by calling doDyslexiaMode. All handlers write to
 * the shared html field, so its value only holds until the next handler runs.
 */
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace WorshipTime
{
    internal class SongSelect
    {
        /// <summary>
        /// The form that receives processed page content through ProcessDocument and
        /// doDyslexiaMode.
        /// </summary>
        private Form1 m_parent;

        /// <summary>
        /// This matches the object posted by the sign-in script, whose property names Username and
        /// Password map onto these fields when Newtonsoft deserializes the message.
        /// </summary>
        public struct JsonObject
        {
            public string Username;
            public string Password;
        }
        /// <summary>
        /// The most recently created frame with a non-empty name; each new named frame replaces it.
        /// </summary>
        private CoreWebView2Frame sampleFrame;


        /// <summary>
        /// Scratch text holding the last script result, overwritten by every handler that reads the
        /// page.
        /// </summary>
        private string html { get; set; }
        /// <summary>
        /// This is async void and is called from the constructor, so construction returns at the
        /// first await while setup continues on the UI thread. The control it creates replaces the
        /// one from the field initializer, and callers see the new one.
        /// </summary>
        private async void InitializeBrowser()
        {

            webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.webView21.AllowExternalDrop = true;
            this.webView21.CreationProperties = null;
            this.webView21.DefaultBackgroundColor = System.Drawing.Color.LightCyan;
            this.webView21.Name = "webView21";
            this.webView21.ZoomFactor = 1D;
            webView21.Hide();
            // These handlers are attached before EnsureCoreWebView2Async so that the
            // initialization-completed handler, which starts navigation, is in place when the core
            // is ready.
            webView21.CoreWebView2InitializationCompleted += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2InitializationCompletedEventArgs>(webView21_CoreWebView2InitializationCompleted);
            webView21.NavigationCompleted += new System.EventHandler<Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs>(webView21_NavigationCompleted);
            webView21.WebMessageReceived += WebView21_WebMessageReceived;
            webView21.SourceChanged += WebView21_SourceChanged;
            webView21.TextChanged += WebView21_TextChanged;
            webView21.Dock = DockStyle.Fill;

            // Create and ensure the CoreWebView2 before we attempt to navigate or access it.

            // Set custom user data folder
            string userDataFolder = Path.Combine(Path.GetTempPath(), Assembly.GetExecutingAssembly().GetName().Name);
            // A failure here is only logged, and CoreWebView2 stays unset.
            try
            {
                var cwv2Environment = await CoreWebView2Environment.CreateAsync(null, userDataFolder);

                await webView21.EnsureCoreWebView2Async(cwv2Environment);
                // This can only be subscribed after the await, because CoreWebView2 is null until
                // initialization finishes.
                webView21.CoreWebView2.FrameCreated += CoreWebView2_FrameCreated;
            }
            catch (Exception ex)
            {
                SimpleLogger.SimpleLog.Error(ex.Message, true);
            }

            // This is a one-shot delay: it stays stopped until a chord-sheet URL starts it, and
            // its tick stops it again before running.
            waitForChordsTimer.Interval = 3000;
            waitForChordsTimer.Tick += WaitForChordsTimer_Tick;
            waitForChordsTimer.Stop();
        }

        private async void WaitForChordsTimer_Tick(object sender, EventArgs e)
        {
            waitForChordsTimer.Stop();
            // ExecuteScriptAsync returns the result as JSON, so a string comes back quoted and
            // escaped. Unescape and the Substring that drops the first and last characters turn
            // "<p>A\nB</p>", with its quotes, into <p>A, a newline, then B</p>.
            html = await webView21.ExecuteScriptAsync("document.getElementById('ChordSheetViewerContainer').innerHTML;");
            html = Regex.Unescape(html);
            html = html.Substring(1, html.Length - 2);
        }

        /// <summary>
        /// Every frame gets the DOMContentLoaded and Destroyed handlers, but only named frames are
        /// stored and watched for navigation.
        /// </summary>
        private async void CoreWebView2_FrameCreated(object sender, CoreWebView2FrameCreatedEventArgs e)
        {
            e.Frame.DOMContentLoaded += Frame_DOMContentLoaded;
            e.Frame.Destroyed += SampleFrame_Destroyed;
            
            // Get the name of the frame element.
            if(e.Frame.Name != "")
            {
                sampleFrame = e.Frame;
                sampleFrame.NavigationCompleted += SampleFrame_NavigationCompleted;
            }
            if(sampleFrame != null && sampleFrame.IsDestroyed() == 0)
            {
            }
        }

        private async void Frame_DOMContentLoaded(object sender, CoreWebView2DOMContentLoadedEventArgs e)
        {
            CoreWebView2Frame frame = sender as CoreWebView2Frame;
            // Unlike the other reads, this result is stored still in its JSON-quoted form.
            html = await frame.ExecuteScriptAsync("document.getElementById('ChordSheetViewerContainer').innerHTML;");
        }

        private async void SampleFrame_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
        }

        private void SampleFrame_Destroyed(object sender, object e)
        {
        }

        private void WebView21_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lyric pages may fill in after the URL changes, so the page is polled until the "CCLI
        /// Song #" marker appears.
        /// </summary>
        private async void WebView21_SourceChanged(object sender, CoreWebView2SourceChangedEventArgs e)
        {
            if (webView21.CoreWebView2.Source.Contains("viewlyrics"))
            {
                int loop = 0;

                do
                {
                    // The loop waits 500 ms before each read and makes at most 10 reads. If the
                    // marker never shows, nothing is processed.
                    Thread.Sleep(500);
                    html = await webView21.ExecuteScriptAsync("document.documentElement.innerHTML;");
                    loop++;
                } while (!html.Contains("CCLI Song #") && loop < 10);


                html = Regex.Unescape(html);
                html = html.Substring(1, html.Length - 2);
                if (html.Contains("CCLI Song #"))
                {
                    // Only the first element with class main-flex is passed on; it is unescaped
                    // but keeps its surrounding quotes.
                    string songSheet = await webView21.ExecuteScriptAsync("document.getElementsByClassName('main-flex')[0].innerHTML;");
                    songSheet = Regex.Unescape(songSheet);
                    m_parent.ProcessDocument(songSheet);
                }
            }
            else if (webView21.CoreWebView2.Source.Contains("viewchordsheet"))
            {
                // The chord container is read by the timer tick 3 seconds later.
                waitForChordsTimer.Start();
                webView21.CoreWebView2.ExecuteScriptAsync(@"document.getElementById('chordSheetDownloadButton').innerHtml='4';");
            }
        }

        private string currentUrl = "https://songselect.ccli.com";
        internal Microsoft.Web.WebView2.WinForms.WebView2 webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
        private System.Windows.Forms.Timer waitForChordsTimer = new System.Windows.Forms.Timer();

        public SongSelect(Form1 parent)
        {
            m_parent = parent;
            InitializeBrowser();
        }

        /// <summary>
        /// Navigation can only start once the core exists, so the first page load is triggered
        /// here.
        /// </summary>
        private void webView21_CoreWebView2InitializationCompleted(object sender, Microsoft.Web.WebView2.Core.CoreWebView2InitializationCompletedEventArgs e)
        {
            webView21.Source = new Uri(currentUrl);
        }

        /// <summary>
        /// The branches are checked in order: a page with the login form is filled in; any other
        /// page without the signed-in marker profile-name redirects to sign-in, with SongSelect as
        /// the return address; only signed-in pages reach the lyrics and chord-sheet cases.
        /// </summary>
        private async void webView21_NavigationCompleted(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs e)
        {
            html = await webView21.ExecuteScriptAsync("document.documentElement.outerHTML;");
            html = Regex.Unescape(html);
            html = html.Substring(1, html.Length - 2);                    // manage login page

            if (html.Contains("id=\"EmailAddress\""))
            {
                if (Properties.Settings.Default.CcliUsername.Length > 0)
                {
                    // SerializeObject produces a quoted, escaped JavaScript string literal, so
                    // quotes or backslashes in the value stay inside the assigned string.
                    await webView21.ExecuteScriptAsync("document.getElementById('EmailAddress').value = " + JsonConvert.SerializeObject(Properties.Settings.Default.CcliUsername) + ";");
                    await webView21.ExecuteScriptAsync("document.getElementById('Password').value = " + JsonConvert.SerializeObject(StoredPassword()) + ";");
                    // The form is submitted automatically only when "persists" is absent from the
                    // page. In both branches the click handler is registered, so a manual sign-in
                    // is still captured.
                    if (!html.Contains("persists"))
                        webView21.CoreWebView2.ExecuteScriptAsync("document.getElementById('sign-in').click()");
                    // Register the event handler for the login button
                    webView21.CoreWebView2.ExecuteScriptAsync(getLoginDetals());
                }
                else
                {
                    // Register the event handler for the login button
                    webView21.CoreWebView2.ExecuteScriptAsync(getLoginDetals());
                }
            }
            else if (!html.Contains("profile-name"))
            {
                //Navigate to songselect login
                webView21.Source = new Uri("https://profile.ccli.com/account/signin?appContext=SongSelect&returnUrl=https%3a%2f%2fsongselect.ccli.com%2f");
            }
            else if (webView21.CoreWebView2.Source.Contains("viewlyrics"))
            {
                m_parent.ProcessDocument(html);
            }
            // Register for chord change
            else if (webView21.CoreWebView2.Source.Contains("viewchordsheet"))
            {
                // The key watcher is injected again on every completed navigation of a chord-sheet
                // page.
                webView21.CoreWebView2.ExecuteScriptAsync(getKeyChange());
                m_parent.ProcessDocument(html);
            }
        }

        /// <summary>
        /// Builds JavaScript that replaces the sign-in button's onclick with a handler that posts
        /// the typed email and password as an object; WebMessageReceived receives it as JSON.
        /// </summary>
        private string getLoginDetals()
        {
            string str = @"document.getElementById('sign-in').onclick=function() 
                { 
                    var elem = document.getElementById('EmailAddress');
                    var elem2 = document.getElementById('Password');

                    let jsonObject =
                    {
                        Username: elem.value,
                        Password: elem2.value
                    };
                    window.chrome.webview.postMessage(jsonObject);
                };";
            return str;
        }
        /// <summary>
        /// Builds JavaScript that checks the SelectedKeyIndex dropdown every 250 ms and posts the
        /// selected key's text as a plain string, only when it differs from the last key seen.
        /// </summary>
        private string getKeyChange()
        {
            string str = @"const element = document.getElementById('SelectedKeyIndex'); 
                var oldKey=element.options[element.selectedIndex].text;
                setInterval(function() { 
                    var newKey=element.options[element.selectedIndex].text;
                    if (newKey !== oldKey) 
                    { 
                        oldKey=newKey; 
                        window.chrome.webview.postMessage(newKey); 
                    }
                }, 250); ";
            return str;
        }


        /// <summary>
        /// The two message kinds are told apart by deserialization. A credentials object fills
        /// JsonObject. A key string such as "G" arrives as the JSON "\"G\"", cannot become a
        /// struct, throws, and is handled in the catch.
        /// </summary>
        private async void WebView21_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            try
            {
                JsonObject jsonObject = JsonConvert.DeserializeObject<JsonObject>(e.WebMessageAsJson);
                // Credentials are saved only when the message came from an https page on
                // profile.ccli.com. Objects from other pages are ignored.
                if (IsSignInSource(e.Source))
                {
                    Properties.Settings.Default.CcliUsername = jsonObject.Username;
                    // Saved protected for the current Windows user, not as plain text.
                    Properties.Settings.Default.CcliPassword = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(jsonObject.Password), null, DataProtectionScope.CurrentUser));
                    Properties.Settings.Default.Save();
                }
            }
            catch
            {
                var newKey = e.TryGetWebMessageAsString();
                // Waits 500 ms so the page can redraw in the new key before its whole text content
                // is read, decoded and sent to doDyslexiaMode.
                Thread.Sleep(500);
                html = await webView21.ExecuteScriptAsync("document.documentElement.textContent;");
                html = Regex.Unescape(html);
                html = html.Substring(1, html.Length - 2);
                m_parent.doDyslexiaMode(html);
            }
        }

        /// <summary>
        /// The saved password, unprotected for the current user. A password saved as plain text
        /// before it was protected is used as it is.
        /// </summary>
        private static string StoredPassword()
        {
            try
            {
                // A value that is not Base64, or that the current user cannot unprotect, throws
                // and ends up in the catch below.
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(Properties.Settings.Default.CcliPassword), null, DataProtectionScope.CurrentUser));
            }
            catch
            {
                return Properties.Settings.Default.CcliPassword;
            }
        }

        private static bool IsSignInSource(string source)
        {
            Uri uri;
            return Uri.TryCreate(source, UriKind.Absolute, out uri)
                && uri.Scheme == Uri.UriSchemeHttps
                && string.Equals(uri.Host, "profile.ccli.com", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Show and Hide only toggle the control's visibility; the page and its state stay loaded.
        /// </summary>
        internal void Show()
        {
            webView21.Show();
        }

        internal void Hide()
        {
            webView21.Hide();
        }
        
        internal void GoBack()
        {
            // History moves run as page script and are not awaited. The resulting navigation goes
            // through the same SourceChanged and NavigationCompleted handling as any other.
            webView21.ExecuteScriptAsync("window.history.back()");

        }

        internal void GoForward()
        {
            webView21.ExecuteScriptAsync("window.history.go(1)");
        }

        /// <summary>
        /// Returns HTML markup containing a script element, with each line ending in a newline.
        /// Because of the script tags, it fits page markup rather than ExecuteScriptAsync.
        /// </summary>
        internal static string DivChange()
        {
            string str = "<script>\n";
            str += "alert('Chordsheet loaded'); // horizontal and vertical scroll increments\n";
            str += "var chordsEl = document.getElementById(\"ChordSheetViewerContainer\");\n";
            str += "chordsEl.addEventListener(\"change\", handleChords);\n";
            str += "function handleChords()\n";
            str += "{\n";
            str += "alert('Chordsheet loaded'); // horizontal and vertical scroll increments\n";
            str += "}\n";
            str += "</script>\n";
            return str;

        }
    }

}
