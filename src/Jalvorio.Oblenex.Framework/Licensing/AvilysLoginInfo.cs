/*
 * Stores login preferences for one file as XmlSerializer XML encrypted with the AES helper. The
 * preferences are a key, whether to remember the username and password, the saved credentials and
 * the last login time. The data lives in a ".lif" file named after the given file name, inside the
 * given directory. Load and Save build that path the same way. Load returns null when the file is
 * absent or cannot be decrypted or deserialized. Save creates the directory if needed and writes
 * the file.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace Jalvorio.Oblenex.Licensing {
    public class AvilysLoginInfo {
        const string _keyFileExt = ".lif";
        const string _avilys = "Avilys";

        private string key;
        private bool storeUsername;
        private bool storePassword;
        private string savedUsername;
        private string savedPassword;
        /// <summary>
        /// Stays DateTime.MinValue until a caller sets it or Load reads a stored value.
        /// </summary>
        public DateTime LastLogin = DateTime.MinValue;

        /// <summary>
        /// Example: "C:\data" and "Company.erpx" give "C:\data\Company.lif", since
        /// GetFileNameWithoutExtension drops both the directory and the extension.
        /// </summary>
        private static string BuildLoginInfoFilePath(string erpxFileName, string lifPath) {
            string path;
            path = lifPath;
            // Adds a separator only when one is missing, so a path that already ends with one does
            // not get a doubled separator.
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                path += Path.DirectorySeparatorChar;
            path += Path.GetFileNameWithoutExtension(erpxFileName) + _keyFileExt;
            return path;
        }

        public static AvilysLoginInfo Load(string erpxFileName, string lifPath) {
            string strPath = BuildLoginInfoFilePath(erpxFileName, lifPath);
            if (!File.Exists(strPath))
                return null;

            try {
                byte[] arrData = File.ReadAllBytes(strPath);
                Jalvorio.Security.AES cAes = new Jalvorio.Security.AES(null);
                // The text returned by Decrypt must be the same XML that Save produced.
                XmlReader reader = XmlReader.Create(new StringReader(cAes.Decrypt(arrData, true)));
                XmlSerializer deserializer = new XmlSerializer(typeof(AvilysLoginInfo));

                return (AvilysLoginInfo)deserializer.Deserialize(reader);
            } catch {
                return null;
            }
        }

        public void Save(string erpxFileName, string AppDataPath) {
            string strPath = BuildLoginInfoFilePath(erpxFileName, AppDataPath);

            if (!Directory.Exists(AppDataPath)) {
                // A failure to create the directory is swallowed here and then shows up as an
                // exception from WriteAllBytes.
                try {
                    Directory.CreateDirectory(AppDataPath);
                } catch { }
            }

            // Serializes the public read/write properties and the public LastLogin field, so the
            // private fields reach the XML only through them.
            XmlSerializer serializer = new XmlSerializer(typeof(AvilysLoginInfo));
            
            var w = new StringWriter();
            serializer.Serialize(w, this);

            Jalvorio.Security.AES cAes = new Jalvorio.Security.AES(null);

            File.WriteAllBytes(strPath, cAes.Encrypt(w.ToString(), true));
        }

        public string Key {
            get { return this.key; }
            set { this.key = value; }
        }

        public bool StoreUsername {
            get { return this.storeUsername; }
            set { this.storeUsername = value; }
        }

        public bool StorePassword {
            get { return this.storePassword; }
            set { this.storePassword = value; }
        }

        public string SavedUsername {
            get { return this.savedUsername; }
            set { this.savedUsername = value; }
        }

        public string SavedPassword {
            get { return this.savedPassword; }
            set { this.savedPassword = value; }
        }
    }
}
