/*
 * Holds the user-scoped options that the program reads and writes through the single
 * Settings.Default instance. Each option is stored in ApplicationSettingsBase's indexer under the
 * property's own name. Every property declares its default as text, which the settings system
 * converts to the property's type when no stored value exists. Callers change properties and then
 * call Save, which first touches every setting so that all of them are written, and then persists
 * them.
 */
using System.Configuration;

namespace WorshipTime.Properties
{
    /// <summary>
    /// The user's settings, kept between runs in the user's configuration file.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once at type initialisation and wrapped by Synchronized, so every part of the
        /// program shares one instance and its indexer access is synchronised.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Because Save is overridden, every caller gets this behaviour with no extra step,
        /// including the tip window's checkbox handler.
        /// </summary>
        public override void Save()
        {
            // Mono's settings provider writes a setting that was not read or changed as an empty
            // value, so each one is set to itself first.
            foreach (SettingsProperty property in Properties)
                this[property.Name] = this[property.Name];
            // Runs only after the loop, so the provider sees every property as assigned when it
            // writes the file.
            base.Save();
        }

        /// <summary>
        /// Each getter casts the indexer's object straight to the declared type. The settings
        /// system converts the text default into that same type, so the cast matches.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UpgradeRequired { get => (bool)this[nameof(UpgradeRequired)]; set => this[nameof(UpgradeRequired)] = value; }

        /// <summary>
        /// The screen font sizes are kept as text such as "2.3". Code that needs a number must
        /// parse them, and the setting itself never checks the format.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("2.3")]
        public string PreviewScreenFontSize { get => (string)this[nameof(PreviewScreenFontSize)]; set => this[nameof(PreviewScreenFontSize)] = value; }

        [UserScopedSetting, DefaultSettingValue("3.7")]
        public string ProjectionScreenFontSize { get => (string)this[nameof(ProjectionScreenFontSize)]; set => this[nameof(ProjectionScreenFontSize)] = value; }

        [UserScopedSetting, DefaultSettingValue("1.7")]
        public string PreviewScreenBibleFontSize { get => (string)this[nameof(PreviewScreenBibleFontSize)]; set => this[nameof(PreviewScreenBibleFontSize)] = value; }

        [UserScopedSetting, DefaultSettingValue("2.7")]
        public string ProjectionScreenBibleFontSize { get => (string)this[nameof(ProjectionScreenBibleFontSize)]; set => this[nameof(ProjectionScreenBibleFontSize)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowStartupTips { get => (bool)this[nameof(ShowStartupTips)]; set => this[nameof(ShowStartupTips)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string VideoFilesPath { get => (string)this[nameof(VideoFilesPath)]; set => this[nameof(VideoFilesPath)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SlideshowFilesPath { get => (string)this[nameof(SlideshowFilesPath)]; set => this[nameof(SlideshowFilesPath)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string PowerPointFilesPath { get => (string)this[nameof(PowerPointFilesPath)]; set => this[nameof(PowerPointFilesPath)] = value; }

        /// <summary>
        /// Stored as a whole number of hours; the default of 12 comes from parsing the attribute
        /// text.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("12")]
        public int RetainMeetingHours { get => (int)this[nameof(RetainMeetingHours)]; set => this[nameof(RetainMeetingHours)] = value; }

        /// <summary>A colour name, or the path of a picture or video.</summary>
        [UserScopedSetting, DefaultSettingValue("black")]
        public string DefaultSlideBackground { get => (string)this[nameof(DefaultSlideBackground)]; set => this[nameof(DefaultSlideBackground)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool PptPopout { get => (bool)this[nameof(PptPopout)]; set => this[nameof(PptPopout)] = value; }

        /// <summary>"Top" opens PerformForm, anything else PerformForm2.</summary>
        [UserScopedSetting, DefaultSettingValue("Top")]
        public string PerformanceControls { get => (string)this[nameof(PerformanceControls)]; set => this[nameof(PerformanceControls)] = value; }

        [UserScopedSetting, DefaultSettingValue("white")]
        public string PerformanceBackground { get => (string)this[nameof(PerformanceBackground)]; set => this[nameof(PerformanceBackground)] = value; }

        /// <summary>
        /// Unlike the other font sizes, this one keeps a percent sign in its text, as in the
        /// default "200%".
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("200%")]
        public string ChordsheetFontSize { get => (string)this[nameof(ChordsheetFontSize)]; set => this[nameof(ChordsheetFontSize)] = value; }

        [UserScopedSetting, DefaultSettingValue("0")]
        public string InitialScrollChordsheet { get => (string)this[nameof(InitialScrollChordsheet)]; set => this[nameof(InitialScrollChordsheet)] = value; }

        [UserScopedSetting, DefaultSettingValue("0")]
        public string InitialScrollBible { get => (string)this[nameof(InitialScrollBible)]; set => this[nameof(InitialScrollBible)] = value; }

        /// <summary>
        /// Stored as an int, unlike the two initial scroll values above it, which are kept as text.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("10")]
        public int ScrollDelayChordsheet { get => (int)this[nameof(ScrollDelayChordsheet)]; set => this[nameof(ScrollDelayChordsheet)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string CcliUsername { get => (string)this[nameof(CcliUsername)]; set => this[nameof(CcliUsername)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string CcliPassword { get => (string)this[nameof(CcliPassword)]; set => this[nameof(CcliPassword)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Password { get => (string)this[nameof(Password)]; set => this[nameof(Password)] = value; }

        /// <summary>Address of the Bible passage service.</summary>
        [UserScopedSetting, DefaultSettingValue("http://127.0.0.1:8090/")]
        public string BibleServiceAddress { get => (string)this[nameof(BibleServiceAddress)]; set => this[nameof(BibleServiceAddress)] = value; }
    }
}
