using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace WorshipTime
{
    internal static class Helper
    {
        /// <summary>The first screen that is not the primary one, or null with a single screen.</summary>
        internal static Screen ProjectionScreen => Screen.AllScreens.FirstOrDefault(s => !s.Primary);

        /// <summary>True when a network interface other than loopback is up; sends no traffic.</summary>
        internal static bool CheckForInternetConnection()
        {
            try
            {
                return NetworkInterface.GetIsNetworkAvailable() &&
                    NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up &&
                        n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.NetworkInterfaceType != NetworkInterfaceType.Tunnel);
            }
            catch (Exception ex)
            {
                SimpleLogger.SimpleLog.Error(ex.Message);
                return false;
            }
        }

        /// <summary>Copies the file to the temp folder and returns the copy's path.</summary>
        internal static string CopyFileToTemp(string path)
        {
            string copy = Path.Combine(Path.GetTempPath(), Path.GetFileName(path));
            if (!string.Equals(Path.GetFullPath(path), Path.GetFullPath(copy), StringComparison.OrdinalIgnoreCase))
                File.Copy(path, copy, true);
            return copy;
        }

        /// <summary>Tells the user the stick may be removed when the file was on a removable drive.</summary>
        internal static void MayRemoveUsbStick(string path)
        {
            string root = Path.GetPathRoot(Path.GetFullPath(path));
            DriveInfo drive = DriveInfo.GetDrives().FirstOrDefault(d => d.Name.Equals(root, StringComparison.OrdinalIgnoreCase));
            if (drive != null && drive.DriveType == DriveType.Removable)
                MessageBox.Show("The files have been copied.\r\nThe USB stick may be removed.");
        }
    }
}
