using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WorshipTime.Tests
{
    public class BibleTests : IDisposable
    {
        private readonly Process service;

        /// <summary>Starts the Bible service stand-in on a port of its own and points the setting at it.</summary>
        public BibleTests()
        {
            // Four levels up from the test build folder, into the stubs folder.
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/bible_service.py"));
            // Port 0 makes the system pick a free port; the listener is stopped at once so the
            // Python service can bind that port.
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // The script path is quoted so that a folder name with spaces stays one argument.
            service = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + port) { UseShellExecute = false });
            Ui.Run(() => Properties.Settings.Default.BibleServiceAddress = "http://127.0.0.1:" + port + "/");
            // Emptied so that the count checked below can only grow from the new service.
            Ui.Run(() => BibleSearch.bibleVersions = new System.Collections.Generic.List<string>());
            // Asked again on each poll, because the Python process needs time before it listens;
            // passing null updates only the list and no combo box.
            Ui.WaitFor(() => { BibleSearch.updateBibleList(null); return BibleSearch.bibleVersions.Count > 0; }, "the Bible service");
        }

        public void Dispose()
        {
            // The first test kills the service itself, and Kill on a process that has already
            // exited throws, hence the check.
            if (!service.HasExited) service.Kill();
        }

        private static void Lookup(Form1 form, string reference)
        {
            ComboBox search = Ui.Field<ComboBox>(form, "bibleSearchCombo");
            Ui.Run(() => { search.Text = reference; Ui.Call(form, "bibleSearchCombo_KeyDown", search, new KeyEventArgs(Keys.Return)); });
            // While the book list's choice is fresh, the first Return only adds the space for the chapter.
            if (Ui.Run(() => search.Text != reference))
                Ui.Run(() => Ui.Call(form, "bibleSearchCombo_KeyDown", search, new KeyEventArgs(Keys.Return)));
        }

        [Fact]
        public void PassagesAreLookedUpIntoTheMeetingAndUnknownOnesAddNothing()
        {
            Form1 form = Ui.StartProgram();
            Ui.WaitFor(() => Ui.Field<ComboBox>(form, "bibleVersionCombo").Items.Cast<string>().SequenceEqual(new[] { "KJV" }), "the translations");

            ComboBox search = Ui.Field<ComboBox>(form, "bibleSearchCombo");
            // A book picked from the list plus Return gives the book name with a trailing space,
            // ready for the chapter.
            Ui.Run(() => { search.SelectedItem = "Galatians"; Ui.Call(form, "bibleSearchCombo_KeyDown", search, new KeyEventArgs(Keys.Return)); });
            Assert.Equal("Galatians ", Ui.Run(() => search.Text));

            // Semicolon and dot forms are read as chapter:verse; the expected titles below show
            // "Gal 3;2-8" becoming Galatians 3:2-8 and "john 3.16" becoming John 3:16.
            Lookup(form, "Gal 3;2-8");
            Lookup(form, "john 3.16");
            Lookup(form, "Ex 15");
            Lookup(form, "Gen 1");
            Lookup(form, "Gal 3:40");
            // Only three items are expected, so the "Gen 1" and "Gal 3:40" lookups must have added
            // nothing.
            Assert.Equal(new[] { "Galatians 3:2-8 KJV (Bible)", "John 3:16 KJV (Bible)", "Exodus 15 KJV (Bible)" }, Ui.Run(() => form.songsCombo.Items.Cast<string>().ToArray()));
            Song galatians = Ui.Run(() => form.g_songs["Galatians 3:2-8 KJV (Bible)"]);
            Assert.Equal("God", galatians.Author);
            // A range gives one part per verse, keyed chapter:verse: 3:2 through 3:8 makes seven
            // keys.
            Assert.Equal(new[] { "3:2", "3:3", "3:4", "3:5", "3:6", "3:7", "3:8" }, galatians.ItemKeys);
            Assert.StartsWith("This only would I learn of you", galatians.Items["3:2"][0]);
            Assert.Equal(27, Ui.Run(() => form.g_songs["Exodus 15 KJV (Bible)"].ItemKeys.Count));

            // Without the service the translation box keeps what it had and a lookup adds nothing.
            service.Kill();
            // Waits for the exit so that the next requests surely find nothing listening on the
            // port.
            service.WaitForExit();
            Ui.Run(() => BibleSearch.updateBibleList(Ui.Field<ComboBox>(form, "bibleVersionCombo")));
            Assert.Equal(new[] { "KJV" }, Ui.Run(() => Ui.Field<ComboBox>(form, "bibleVersionCombo").Items.Cast<string>().ToArray()));
            // The ?? "" lets one assertion cover a failed lookup whose Author is either null or
            // empty.
            Assert.Equal("", Ui.Run(() => BibleSearch.BibleLookupWeb("Ps 23", "KJV").Author ?? ""));
        }

        [Fact]
        public void PassageShowsInThePreviewAndOnTheProjectionScreenWithItsControlsAndFontSizes()
        {
            Form1 form = Ui.StartProgram();
            Lookup(form, "Ps 23");
            // Index 3 is the fourth part, Psalm 23:4, which holds the words checked next.
            Ui.Run(() => { form.songsCombo.SelectedIndex = 0; form.versesCombo.SelectedIndex = 3; });
            string preview = Ui.Run(() => form.previewBrowser.webView21.DocumentHtml);
            Assert.Contains("though I walk through the valley", preview);
            // The preview page carries a script that posts its wheel events to the host.
            Assert.Contains("postMessage({ Key: 'wheel'", preview);
            // The preview's wheel message moves the projection: handled without fault.
            Ui.Run(() => form.previewBrowser.webView21.PostWebMessage("{\"Key\":\"wheel\",\"Value\":\"40\"}"));

            Ui.Run(() => Ui.Call(form, "SendToMainScreen_click", null, EventArgs.Empty));
            Ui.WaitFor(() => Form1.BibleProjectionScreen.OnProjectionScreen, "the passage on the projection screen");
            string page = Ui.Run(() => Ui.Field<Microsoft.Web.WebView2.WinForms.WebView2>(Form1.BibleProjectionScreen, "webView21").DocumentHtml);
            Assert.Contains("though I walk through the valley", page);
            foreach (string control in new[] { "up", "down", "stop", "top" })
                Assert.Contains("id=\"" + control + "\"", page);
            // Passes either when the Bible controls show or when the whole controls panel is
            // hidden.
            Assert.True(Ui.Run(() => Ui.Field<GroupBox>(form, "bibleControls").Visible || !Ui.Field<Panel>(form, "controlsPanel").Visible));

            string before = Ui.Run(() => Properties.Settings.Default.ProjectionScreenBibleFontSize);
            Ui.Run(() => Ui.Call(form, "fontGrowButton_click", null, EventArgs.Empty));
            string after = Ui.Run(() => Properties.Settings.Default.ProjectionScreenBibleFontSize);
            // One grow step adds 0.1 to the stored size, compared to three decimal places so that
            // rounding in the double sum does not fail it.
            Assert.Equal(Convert.ToDouble(before) + 0.1, Convert.ToDouble(after), 3);
            // The projection page is rebuilt with the new size written in em.
            Assert.Contains("font-size: " + after + "em", Ui.Run(() => Ui.Field<Microsoft.Web.WebView2.WinForms.WebView2>(Form1.BibleProjectionScreen, "webView21").DocumentHtml));
        }
    }
}
