/*
 * Downloads a file from a URL to a local path while a modal dialog shows its progress, then either
 * cleans up or runs the downloaded file. ShowDialog fills the static fields, starts the
 * asynchronous download and then shows the dialog. The WebClient event handlers and the Cancel
 * button read those fields, so ShowDialog must run before any of them fire.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using System.Net;

using SimpleLogger;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;

static class DownloadForm
{
    static ProgressBar progressBar;
    static Button cancelButton;
    static Form prompt;
    static string installerFile;
    static string productFullName;

    static WebClient wc;
    public static void ShowDialog(string serverURL, string localFilename)
    {
        installerFile = localFilename;
        prompt = new Form()
        {
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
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

        cancelButton = new Button { Text = "Cancel", Left = 5, Top = 45 };
        cancelButton.Click += CancelButton_Click;
        prompt.Controls.Add(cancelButton);

        using (wc = new WebClient())
        {
            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);
            wc.DownloadFileCompleted += new AsyncCompletedEventHandler(wc_DownloadFileCompleted);
            try
            {
                wc.DownloadFileAsync(new System.Uri(@serverURL), localFilename);
            }
            catch (Exception e)
            {
                // If starting the download throws, for example on a malformed URL, the error is
                // logged and no dialog is shown.
                SimpleLog.Error(e.Message, true);
                return;
            }
                    
        }

        prompt.ShowDialog();
        prompt.BringToFront();
    }

    private static void CancelButton_Click(object sender, EventArgs e)
    {
        wc.CancelAsync();
    }

    private static void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
    {
        prompt.Close();
        // A cancelled download and a failed download are handled the same way: the partly written
        // file is deleted.
        if (e.Cancelled || e.Error != null)
        {
            if (e.Error != null)
                SimpleLog.Error(e.Error.Message, true);
            File.Delete(installerFile);
        }
        else
        {
            // The process name is the app domain's friendly name without its extension, so
            // "App.exe" is looked up as "App".
            var localByName = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName));

            if (localByName.Count() > 0)
            {
                // The installer is started only when a process with that name is found, and this
                // process is killed right after.
                Process.Start(@installerFile);

                Process.GetCurrentProcess().Kill();

                Thread.Sleep(1000);
            }
        }

    }

    private static void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
        // ProgressPercentage runs from 0 to 100, which matches the bar's default range.
        progressBar.Value = e.ProgressPercentage;
    }
}
