// Stand-in for the maker's licence module and its licence server, which cannot be had here. It
// always refuses: no licence is ever granted, so WorshipTime runs restricted.
namespace LicenceModule
{
    public interface ILicenceModule
    {
        bool ICheckLicenceInitial(string version, string product, string fullName);
        void IReleaseLicence();
    }

    public class LicenceModule : ILicenceModule
    {
        public struct LicenceStruct { }

        public static LicenceStruct CurrentLicenceData;

        public bool ICheckLicenceInitial(string version, string product, string fullName) => false;

        public void IReleaseLicence() { }
    }
}
