// Plain stand-in for the WebView2 browser engine (needs Windows' Edge runtime, which cannot run
// here). It holds the current document and paints its visible text, so a screenshot shows what was
// sent; it runs no script and fetches no page. Only the members WorshipTime calls.
using System;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2HostResourceAccessKind { Deny, Allow, DenyCors }

    public class CoreWebView2Environment
    {
        /// <summary>
        /// The arguments are ignored here; the real method uses the given browser and user data
        /// folders.
        /// </summary>
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null, object options = null)
            => Task.FromResult(new CoreWebView2Environment());
    }

    public class CoreWebView2
    {
        internal Uri source;
        public string Source => source?.ToString() ?? "about:blank";
        public bool IsMuted { get; set; }
        public event EventHandler<CoreWebView2FrameCreatedEventArgs> FrameCreated;

        /// <summary>
        /// Empty here: the real method serves the folder's files under the host name, so pages that
        /// use that host load nothing in this stub.
        /// </summary>
        public void SetVirtualHostNameToFolderMapping(string hostName, string folderPath, CoreWebView2HostResourceAccessKind accessKind) { }

        /// <summary>
        /// Always gives the string "null" without running the script, where WebView2 runs it and
        /// returns its result as JSON.
        /// </summary>
        public Task<string> ExecuteScriptAsync(string javaScript) => Task.FromResult("null");
    }

    public class CoreWebView2Frame
    {
        public string Name => "";
        public event EventHandler<CoreWebView2DOMContentLoadedEventArgs> DOMContentLoaded;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;
        public event EventHandler<object> Destroyed;
        public int IsDestroyed() => 0;
        public Task<string> ExecuteScriptAsync(string javaScript) => Task.FromResult("null");
    }

    public class CoreWebView2InitializationCompletedEventArgs : EventArgs { }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs { }

    public class CoreWebView2SourceChangedEventArgs : EventArgs { }

    public class CoreWebView2DOMContentLoadedEventArgs : EventArgs { }

    public class CoreWebView2FrameCreatedEventArgs : EventArgs
    {
        public CoreWebView2Frame Frame { get; set; }
    }

    public class CoreWebView2WebMessageReceivedEventArgs : EventArgs
    {
        public CoreWebView2WebMessageReceivedEventArgs(string source, string json) { Source = source; WebMessageAsJson = json; }
        public string Source { get; }
        public string WebMessageAsJson { get; }
        public string TryGetWebMessageAsString() => Newtonsoft.Json.JsonConvert.DeserializeObject<string>(WebMessageAsJson);
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    using Microsoft.Web.WebView2.Core;

    public class CoreWebView2CreationProperties { }

    public class WebView2 : Control, System.ComponentModel.ISupportInitialize
    {
        private string text = "";

        public WebView2() { SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true); }

        public bool AllowExternalDrop { get; set; }
        public CoreWebView2CreationProperties CreationProperties { get; set; }
        public Color DefaultBackgroundColor { get => BackColor; set => BackColor = value; }
        public double ZoomFactor { get; set; } = 1;
        public CoreWebView2 CoreWebView2 { get; private set; }
        /// <summary>The document last handed to NavigateToString.</summary>
        public string DocumentHtml { get; private set; } = "";

        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;
        public event EventHandler<CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived;
        public event EventHandler<CoreWebView2SourceChangedEventArgs> SourceChanged;

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Creates the core and raises the completion event at once, before returning an already
        /// finished task; with WebView2 the initialisation finishes later.
        /// </summary>
        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (CoreWebView2 == null)
            {
                CoreWebView2 = new CoreWebView2();
                CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs());
            }
            return Task.CompletedTask;
        }

        public Uri Source
        {
            get => CoreWebView2?.source;
            set
            {
                // Only stores the address and raises SourceChanged; the real setter navigates to
                // the address and later raises NavigationCompleted.
                EnsureCoreWebView2Async();
                CoreWebView2.source = value;
                SourceChanged?.Invoke(this, new CoreWebView2SourceChangedEventArgs());
            }
        }

        public void NavigateToString(string htmlContent)
        {
            DocumentHtml = htmlContent ?? "";
            Match bg = Regex.Match(DocumentHtml, @"background-color:\s*([a-zA-Z]+)");
            BackColor = bg.Success ? Color.FromName(bg.Groups[1].Value) : DefaultBackgroundColor;
            ForeColor = BackColor.GetBrightness() < 0.5 ? Color.White : Color.Black;
            string visible = Regex.Replace(DocumentHtml, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            visible = Regex.Replace(visible, @"<br\s*/?>|</p>|</div>|</h\d>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(visible, "<[^>]*>", ""), @"[ \t]*\r?\n\s*", "\n")).Trim();
            Invalidate();
            // Posted to the UI thread's queue, as a page loads after the call returns.
            SynchronizationContext context = SynchronizationContext.Current;
            if (context != null)
                context.Post(_ => NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs()), null);
            else
                NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs());
        }

        public Task<string> ExecuteScriptAsync(string javaScript) => Task.FromResult("null");

        /// <summary>Hands a message to the page's host as the page's own postMessage would.</summary>
        public void PostWebMessage(string json)
            => WebMessageReceived?.Invoke(this, new CoreWebView2WebMessageReceivedEventArgs(Source?.ToString() ?? "", json));

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
