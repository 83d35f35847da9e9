/*
 * Starts the application. It quits if another process with the same name is running, marks the
 * process DPI-aware on Windows Vista or later, and carries user settings forward once when
 * UpgradeRequired is set. It then runs Form1 as the main window.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using SimpleLogger;
namespace WorshipTime
{
    static class Program
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetProcessDPIAware")]
        static extern bool SetProcessDPIAware();

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            string processName = Process.GetCurrentProcess().ProcessName;

            // The count includes this process, so more than one means another instance already
            // exists.
            if(Process.GetProcessesByName(processName).Length > 1)
            {
                SimpleLog.Info("WorshipTime already running. Only one instance of this application is allowed");
                return;
            }
            Int32 os = Environment.OSVersion.Version.Major;
            if (os >= 6) SetProcessDPIAware();  // only available on WinVista and up

            if (Properties.Settings.Default.UpgradeRequired)
            {
                Properties.Settings.Default.Upgrade();
                // Clearing the flag and saving keeps Upgrade from running on every start.
                Properties.Settings.Default.UpgradeRequired = false;
                Properties.Settings.Default.Save();
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // An exception escaping the message loop is logged and shown together with its inner
            // exception's message, if any.
            try
            {
                Application.Run(new Form1());
            }
            catch(Exception e)
            {
                SimpleLog.Error(e.Message + ", " + e.InnerException?.Message);
                MessageBox.Show(e.Message + ", " + e.InnerException?.Message);
            }

        }
    }
}
