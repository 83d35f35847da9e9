/*
 * Checks and releases the program's licence through an external licence module, passing the
 * running assembly's version with the check; each call makes a fresh module instance.
 */
using LicenceModule;
using System;
using System.Reflection;

namespace WorshipTime
{
    public class LicenceHandler
    {
        public static LicenceModule.LicenceModule.LicenceStruct CurrentLicenceData => LicenceModule.LicenceModule.CurrentLicenceData;

        //Check if the licence is valid
        internal static bool CheckLicence()
        {
            try
            {
                ILicenceModule LicenceDLL = new LicenceModule.LicenceModule();
                string ProductVersionString = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                bool LicenceOK = LicenceDLL.ICheckLicenceInitial(ProductVersionString, "WorshipTime", "WorshipTime Song Projection");
                return (LicenceOK);
            }
            catch (Exception ex)
            {
                // Any exception is logged and counts as an invalid licence instead of propagating.
                SimpleLogger.SimpleLog.Error("Licence checking failed. " + ex.Message, true);
                return (false);
            }
        }

        //Release the licence
        internal static void ReleaseLicence()
        {
            ILicenceModule LicenceDLL = new LicenceModule.LicenceModule();
            // Unlike CheckLicence, exceptions here reach the caller.
            LicenceDLL.IReleaseLicence();
        }

    }
}
