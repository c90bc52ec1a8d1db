using Jalvorio.IniFiles;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// The per-user settings file Avilys.settings (INI) in the application data folder. The
    /// launcher reads and writes the same file: [Global] WasLastStartupOK and SkipUpdatesUntil,
    /// and the pending copies in [ModuleUpdate], [LibraryUpdate] and [AvilysUpdate]. Per-user
    /// values are kept in a section named after the user.
    /// </summary>
    public class AvilysSettings
    {
        public const string SettingsFileName = "Avilys.settings";
        private const string GlobalSection = "Global";
        private const string LastLanguageKey = "LastLanguage";

        private IniFile iniFile;

        public AvilysSettings(string fileName)
        {
            iniFile = new IniFile(fileName);
        }

        public string ReadValue(string section, string key, string defaultValue)
        {
            return iniFile.GetString(section, key, defaultValue);
        }

        public void WriteValue(string section, string key, string value)
        {
            iniFile.WriteValue(section, key, value);
        }

        public void DeleteValue(string section, string key)
        {
            iniFile.DeleteKeyValue(section, key);
        }

        /// <summary>
        /// Language chosen last, whoever was logged in; empty when none was saved.
        /// </summary>
        public string LastLanguage
        {
            get { return ReadValue(GlobalSection, LastLanguageKey, ""); }
            set { WriteValue(GlobalSection, LastLanguageKey, value); }
        }
    }
}
