using System.Configuration;

namespace InternetOrder.Properties
{
    /// <summary>
    /// User settings of the program (the archive page binds its splitter to them).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("250")]
        public int ArchiveSplitterDistance
        {
            get { return (int)this["ArchiveSplitterDistance"]; }
            set { this["ArchiveSplitterDistance"] = value; }
        }
    }
}
