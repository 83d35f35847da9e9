/*
 * Downloads a file from a URL to a local path while a modal progress window is shown. If the
 * download ends without error or cancellation, it starts the downloaded file and ends the running
 * program. All state is held in static fields, which is how the event handlers reach the window,
 * the WebClient and the target path. ShowDialog starts the download before opening the window, and
 * the completion handler closes the window.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.ComponentModel;

namespace WorshipTime
{
    static class DownloadForm
    {
        private static ProgressBar progressBar;
        private static Button cancelButton;
        private static Form prompt;
        private static string installerFile;
        private static WebClient wc;

        //Display the download progress bar
        public static void ShowDialog(string serverURL, string localFilename)
        {
            installerFile = localFilename;

            prompt = new Form()
            {
                AutoSize = true, //stops some minor lag with DPI changes when changing between screens
                AutoSizeMode = AutoSizeMode.GrowAndShrink, //stops some minor lag with DPI changes when changing between screens
                FormBorderStyle = FormBorderStyle.FixedDialog,
                ControlBox = false,
                Text = "Downloading update",
                StartPosition = FormStartPosition.CenterScreen
            };

            progressBar = new ProgressBar()
            {
                Width = 450,
                Height = 35,
                Left = 5,
                Top = 5,
                Style = ProgressBarStyle.Continuous
            };
            prompt.Controls.Add(progressBar);

            cancelButton = new Button() { Text = "Cancel", Left = 5, Top = 45 };
            cancelButton.Click += CancelButton_Click;
            prompt.Controls.Add(cancelButton);

            using (wc = new WebClient())
            {
                wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);
                wc.DownloadFileCompleted += new AsyncCompletedEventHandler(wc_DownloadFileCompleted);

                try
                {
                    // DownloadFileAsync returns at once, and the progress and completion events
                    // are raised later, while the window below runs its message loop.
                    wc.DownloadFileAsync(new Uri(serverURL), localFilename);
                }
                catch (Exception ex)
                {
                    // A failure to start, such as a malformed URL rejected by the Uri constructor,
                    // is logged, and no window is shown.
                    SimpleLogger.SimpleLog.Error(ex.Message, true);
                    return;
                }
            }

            // ShowDialog blocks here until the completion handler closes the window.
            prompt.ShowDialog();
            prompt.BringToFront();
        }

        //Cancel download clicked
        private static void CancelButton_Click(object sender, EventArgs e)
        {
            wc.CancelAsync();
        }

        //Download finished - if not cancelled or failed, run it automatically and close the exe
        private static void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            prompt.Close();

            // On a cancel or a failure, the partly written file is deleted; only errors are
            // logged, and a cancel is silent.
            if (e.Cancelled || e.Error != null)
            {
                if (e.Error != null)
                {
                    SimpleLogger.SimpleLog.Error(e.Error.Message, true);
                }
                System.IO.File.Delete(installerFile);
            }
            else
            {
                System.Diagnostics.Process[] myProcess = System.Diagnostics.Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName));
                if (myProcess.Length > 0)
                {
                    // Starts the downloaded file and then kills the current process at once; the
                    // Sleep is reached only if Kill has not yet ended it.
                    System.Diagnostics.Process.Start(installerFile);
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        //Update the download progress bar
        private static void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // ProgressPercentage runs from 0 to 100, which matches the progress bar's default
            // Minimum and Maximum.
            progressBar.Value = e.ProgressPercentage;
        }

    }
}
