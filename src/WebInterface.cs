using System.Reflection;

namespace WorshipTime
{
    /// <summary>
    /// The program's licence state as the online check left it.
    /// </summary>
    internal static class WebInterface
    {
        internal static string CurrentVersion
        {
            get
            {
                var ver = Assembly.GetExecutingAssembly().GetName().Version;
                return "v" + ver.Major + "." + ver.Minor;
            }
        }

        /// <summary>False until a check has refused the licence.</summary>
        internal static bool Restricted { get; private set; } = false;

        internal static string ServerStatus { get; private set; } = "checking licence";

        /// <summary>Set when the user should be shown the registration page.</summary>
        internal static bool OpenRegistrationPage { get; set; } = false;

        internal static void checkLicence()
        {
            if (LicenceHandler.CheckLicence())
            {
                Restricted = false;
                ServerStatus = "licensed";
            }
            else
            {
                SimpleLogger.SimpleLog.Info("Licence refused, running restricted.");
                OpenRegistrationPage = true;
                Restricted = true;
                ServerStatus = "unlicensed";
            }
        }

        /// <summary>Only a licensed copy shares its song library.</summary>
        internal static void uploadLocalSongLibraryToWeb()
        {
            if (Restricted) return;
            SimpleLogger.SimpleLog.Info("No web song library is configured; nothing uploaded.");
        }
    }
}
