using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// Application-wide values and helpers. The static part (names, folders, helpers) is shared by
    /// every library; an instance, created by AvilysManager once AppName and AppDataFolder are set,
    /// carries the settings file and the global variables handed to modules.
    /// </summary>
    public class AvilysGlobal
    {
        /// <summary>
        /// Windows message that asks a window to close (used to close the launcher).
        /// </summary>
        public const int WM_CLOSE = 0x0010;

        private const string LibraryFolderName = "Library";
        private const string ModuleFolderName = "Modules";

        private static string appName = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName);
        private static string appDataFolder = null;
        private static readonly object logLock = new object();

        /// <summary>
        /// Default place of the update server; a key entry's own UpdateUrl replaces it.
        /// </summary>
        public static string UpdateURL = "https://www.jalvorio.example/products/avilys/general/";

        private AvilysSettings avilysSettings;
        private Dictionary<string, object> globalVarList;

        public AvilysGlobal()
        {
            avilysSettings = new AvilysSettings(Path.Combine(AppDataFolder, AvilysSettings.SettingsFileName));
            globalVarList = new Dictionary<string, object>();
        }

        #region names and folders

        /// <summary>
        /// Name of the application; it also names the folder under the user's application data.
        /// </summary>
        public static string AppName
        {
            get { return appName; }
            set { appName = value; }
        }

        /// <summary>
        /// %APPDATA%\&lt;AppName&gt; unless set otherwise.
        /// </summary>
        public static string AppDataFolder
        {
            get
            {
                if (string.IsNullOrEmpty(appDataFolder))
                {
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppName);
                }
                return appDataFolder;
            }
            set { appDataFolder = value; }
        }

        /// <summary>
        /// The same folder as AppDataFolder.
        /// </summary>
        public static string AppDataPath
        {
            get { return AppDataFolder; }
        }

        /// <summary>
        /// Folder of the shared libraries beside the program.
        /// </summary>
        public static string LibraryFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LibraryFolderName); }
        }

        /// <summary>
        /// Folder of the modules beside the program.
        /// </summary>
        public static string ModuleFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ModuleFolderName); }
        }

        /// <summary>
        /// Folder of the assembly that holds the given type, with a trailing separator.
        /// </summary>
        public static string RelativeAssemblyFolder(Type type)
        {
            string folder = Path.GetDirectoryName(type.Assembly.Location);
            if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                folder += Path.DirectorySeparatorChar;
            }
            return folder;
        }

        #endregion

        #region instance members

        /// <summary>
        /// The INI settings file Avilys.settings in AppDataFolder.
        /// </summary>
        public AvilysSettings AvilysSettings
        {
            get { return avilysSettings; }
        }

        /// <summary>
        /// Values handed to every module through its data parameters.
        /// </summary>
        public Dictionary<string, object> GlobalVarList
        {
            get { return globalVarList; }
        }

        /// <summary>
        /// Adds the variable, or replaces its value when the name is already there.
        /// </summary>
        public void SaveGlobalVar(string name, object value)
        {
            globalVarList[name] = value;
        }

        #endregion

        #region helpers

        /// <summary>
        /// Appends one line to &lt;AppDataFolder&gt;\&lt;AppName&gt;.log. The log name is written as the
        /// category of the line. Logging never throws.
        /// </summary>
        public static void WriteLog(string message, string logName)
        {
            try
            {
                lock (logLock)
                {
                    string folder = AppDataFolder;
                    if (!Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                    string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " [" + logName + "] " + message + Environment.NewLine;
                    File.AppendAllText(Path.Combine(folder, AppName + ".log"), line, Encoding.UTF8);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Turns a hex string (two digits per byte, e.g. "0AFF") into its bytes. Throws on a
        /// string that is not hex.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            if (hex.Length % 2 != 0)
            {
                throw new FormatException("Hex string of odd length");
            }
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        /// <summary>
        /// Image from its Base64 text; an empty text gives null.
        /// </summary>
        public static Image StringToImage(string imageString)
        {
            if (string.IsNullOrWhiteSpace(imageString))
            {
                return null;
            }
            byte[] bytes = Convert.FromBase64String(imageString.Trim());
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                // The bitmap is copied so it does not depend on the stream after this call.
                using (Image image = Image.FromStream(ms))
                {
                    return new Bitmap(image);
                }
            }
        }

        /// <summary>
        /// Colour of a theme; the AvilysThemeColor member of the same name holds it as a Win32
        /// colour value.
        /// </summary>
        public static Color GetThemeColor(AvilysTheme theme)
        {
            string name = Enum.GetName(typeof(AvilysTheme), theme);
            if (name != null && Enum.IsDefined(typeof(AvilysThemeColor), name))
            {
                AvilysThemeColor themeColor = (AvilysThemeColor)Enum.Parse(typeof(AvilysThemeColor), name);
                return ColorTranslator.FromWin32((int)themeColor);
            }
            return SystemColors.Control;
        }

        /// <summary>
        /// Module and group titles from the update server may still carry the older product name
        /// Oblenex; it is shown as Avilys.
        /// </summary>
        public static string CorrectModuleNames(string moduleName)
        {
            if (moduleName == null)
            {
                return moduleName;
            }
            return moduleName.Replace("Oblenex", "Avilys");
        }

        public static bool IsValidEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }
            return Regex.IsMatch(email, @"^[^@\s;,]+@[^@\s;,]+\.[^@\s;,]+$");
        }

        /// <summary>
        /// Removes accents: "Ştefan Ţăran" becomes "Stefan Taran".
        /// </summary>
        public static string RemoveDiacritics(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            string normalized = text.Normalize(NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder(normalized.Length);
            foreach (char c in normalized)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(c);
                }
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        #endregion
    }
}
