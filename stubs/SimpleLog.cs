// Replacement for the SimpleLogger library (not served anywhere): writes timestamped log lines to
// a daily file in the folder given to SetLogFile. Only the members WorshipTime calls.
using System;
using System.IO;

namespace SimpleLogger
{
    public static class SimpleLog
    {
        private static readonly object fileLock = new object();
        private static string logDir = Path.Combine(Path.GetTempPath(), "WorshipTime", "Log");
        private static string prefix = "Log_";

        /// <summary>Sets the folder and file name prefix; the other arguments are not used here.</summary>
        public static void SetLogFile(string logDir, string prefix, string writeText, string dateFormat, string extension,
            object logLevel, object startExplicitly, bool check, bool writeEnvironment, object background)
        {
            // A Windows folder such as C:\Users\Public\... becomes C:/Users/Public/... under the
            // working folder elsewhere.
            SimpleLog.logDir = logDir.Replace('\\', Path.DirectorySeparatorChar);
            SimpleLog.prefix = prefix;
            Directory.CreateDirectory(logDir);
        }

        public static string FileName => Path.Combine(logDir, prefix + DateTime.Now.ToString("yyyy_MM_dd") + ".log");

        public static void Info(string message, bool useBackgroundTask = false) => Write("Info", message);
        public static void Error(string message, bool useBackgroundTask = false) => Write("Error", message);
        public static void InfoFormat(string format, params object[] args) => Write("Info", string.Format(format, args));
        public static void ErrorFormat(string format, params object[] args) => Write("Error", string.Format(format, args));

        private static void Write(string level, string message)
        {
            try
            {
                lock (fileLock)
                {
                    Directory.CreateDirectory(logDir);
                    File.AppendAllText(FileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + ": " + message + Environment.NewLine);
                }
            }
            catch (IOException) { }
        }
    }
}
