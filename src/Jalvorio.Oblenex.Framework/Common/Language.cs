/*
 * Loads per-assembly translation INI files from one folder into memory and lets callers add
 * strings that are missing. Language scans the folder and maps each lowercased assembly file name
 * to an OwnerAssembly. Each OwnerAssembly reads its file's sections through IniFile into Section
 * objects that hold key/value dictionaries. Save routes a value to the matching OwnerAssembly,
 * creating one for a new file path when needed. AddValue then stores the value in memory and can
 * also write it to the file. The constructor calls Load, so a new instance is already populated.
 */
namespace Jalvorio.Oblenex.Common
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Jalvorio.IniFiles;

    public class Language
    {
        #region Privates
        string languageFolder;
        string languageName;
        string languageFileExt;
        bool loaded;

        /// <summary>
        /// Keys are lowercased assembly file names such as "app.dll", so lookups ignore case but
        /// must pass the name with its extension.
        /// </summary>
        Dictionary<string, OwnerAssembly> ownerAssemblies;
        #endregion

        #region Constructors
        public Language(string languageFolder, string languageName, string languageFileExt)
        {
            this.loaded = false;
            this.languageFolder = languageFolder;
            this.languageName = languageName;
            this.languageFileExt = languageFileExt;
            this.ownerAssemblies = new Dictionary<string, OwnerAssembly>();
            Load();
        }
        #endregion

        #region Public functions
        public bool Load()
        {
            try
            {
                // Directory.GetFiles throws when the folder is missing, which lands in the catch
                // and makes Load report false.
                string[] fileNames = Directory.GetFiles(this.languageFolder, "*." + this.languageName + this.languageFileExt);

                foreach (var fileName in fileNames)
                {
                    // Stripping the extension twice removes the language and file extension. For
                    // example, "C:\lang\App.dll.en.ini" becomes "App.dll.en.ini", then
                    // "App.dll.en", then "App.dll".
                    var ownerAssemblyName = Path.GetFileNameWithoutExtension(
                        Path.GetFileNameWithoutExtension(Path.GetFileName(fileName)));

                    // Add throws on a key already present, for instance when Load runs again. That
                    // throw reaches the catch, so Load returns false while the entries added
                    // before it stay in the dictionary.
                    this.ownerAssemblies.Add(ownerAssemblyName.ToLower(), new OwnerAssembly(fileName));
                }

                this.loaded = true;

                return true;
            }
            catch
            {
                this.loaded = false;
                return false;
            }
        }

        public bool ContainsOwnerAssembly(string assemblyName)
        {
            // Only the file name part of assemblyName is compared, so a full path and a bare name
            // match the same entry.
            return this.ownerAssemblies.ContainsKey(Path.GetFileName(assemblyName).ToLower());
        }

        public void Save(string ownerAssembly, string ownerClassName, string key, string val, bool toFile)
        {
            if (this.ownerAssemblies.ContainsKey(Path.GetFileName(ownerAssembly).ToLower()))
            {
                this.ownerAssemblies[Path.GetFileName(ownerAssembly).ToLower()].AddValue(ownerClassName, key, val, toFile);
            }
            else
            {
                // The folder is joined by plain concatenation, so languageFolder must end with a
                // directory separator for the file to land inside it.
                var file = this.languageFolder + Path.GetFileName(ownerAssembly) + "." + this.languageName + this.languageFileExt;
                this.ownerAssemblies.Add(Path.GetFileName(ownerAssembly).ToLower(), new OwnerAssembly(file));
                // The second call finds the entry just added and takes the first branch, so the
                // recursion goes only one level deep.
                Save(ownerAssembly, ownerClassName, key, val, toFile);
            }
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Reflects the outcome of the most recent Load call.
        /// </summary>
        public bool Loaded
        {
            get { return this.loaded; }
        }

        public string LanguageName
        {
            get { return this.languageName; }
        }

        public Dictionary<string, OwnerAssembly> OwnerAssemblies
        {
            get { return this.ownerAssemblies; }
        }
        #endregion

        #region Nested structures
        /// <summary>
        /// Items starts out null because the constructor does not create it, so it must be assigned
        /// before AddItem or RemoveItem is used.
        /// </summary>
        public class Section
        {
            #region Privates
            private string sectionName;
            private Dictionary<string, string> items;
            #endregion

            #region Constructors
            public Section(string sectionName)
            {
                this.sectionName = sectionName;
            }
            #endregion

            #region Public functions
            public void AddItem(string key, string val)
            {
                items.Add(key, val);
            }

            public void RemoveItem(string key)
            {
                items.Remove(key);
            }
            #endregion

            #region Accessors
            public Dictionary<string, string> Items
            {
                get { return this.items; }
                set { this.items = value; }
            }
            #endregion
        }

        public class OwnerAssembly
        {
            #region Privates
            private string filePath;
            private Dictionary<string, Section> sections;
            #endregion

            #region Constructors
            /// <summary>
            /// When the file does not exist, sections stays empty and is filled only through
            /// AddValue.
            /// </summary>
            public OwnerAssembly(string filePath)
            {
                this.filePath = filePath;
                this.sections = new Dictionary<string, Section>();

                if (File.Exists(filePath))
                {
                    Load();
                }
            }
            #endregion

            #region Public functions
            public bool Load()
            {
                try
                {
                    var iniFile = new IniFile(this.filePath);

                    var sectionNames = iniFile.GetSectionNames();

                    foreach (var sectionName in sectionNames)
                    {
                        // A section whose values cannot be read, or whose name is already present,
                        // is skipped without stopping the rest of the load.
                        try
                        {
                            var section = new Section(sectionName);
                            section.Items = iniFile.GetSectionValues(sectionName);
                            this.sections.Add(sectionName, section);
                        }
                        catch
                        {
                        }
                    }

                    return true;
                }
                catch
                {
                    return false;
                }
            }

            public void AddValue(string section, string key, string val, bool toFile)
            {
                bool flag = false;

                // Section names are matched by exact, case-sensitive comparison against every
                // entry.
                foreach (var sc in this.sections)
                {
                    if (sc.Key == section)
                    {
                        flag = true;

                        // An existing key keeps its in-memory value; the new value is not written
                        // over it.
                        if (!sc.Value.Items.ContainsKey(key))
                        {
                            sc.Value.Items.Add(key, val);
                        }

                        if (toFile)
                        {
                            try
                            {
                                var writer = new IniFile(this.filePath);
                                // The value is written only when the file returns an empty string
                                // for the key, so translations already in the file are kept.
                                if (writer.GetString(section, key, "") == "") // Value is empty
                                {
                                    writer.WriteValue(section, key, val);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                // No section matched, so a new section is created with this single item and then
                // written the same way.
                if (!flag)
                {
                    Section s = new Section(section);
                    s.Items = new Dictionary<string, string>();
                    s.Items.Add(key, val);

                    this.sections.Add(section, s);

                    if (toFile)
                    {
                        try
                        {
                            var writer = new IniFile(this.filePath);
                            if (writer.GetString(section, key, "") == "") // Value is empty
                            {
                                writer.WriteValue(section, key, val);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            #endregion

            #region Accessors
            public string FilePath
            {
                get { return this.filePath; }
            }

            public Dictionary<string, Section> Sections
            {
                get { return this.sections; }
            }
            #endregion
        }

        #endregion
    }
}
