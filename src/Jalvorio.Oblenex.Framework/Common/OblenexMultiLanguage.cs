/*
 * Keeps every loaded language as a Language object keyed by name and uses it both to look up
 * captions and to record them. Translation walks a WinForms control tree, an ASP.NET control tree
 * or an object's public fields marked Translatable. For each control name or field it looks up
 * assembly file name, owner class and key, falling back to the default language and then to the
 * current text. Export walks the same trees the other way and stores each current caption through
 * Language.Save under the same key scheme. Registered forms are exported with their default texts,
 * then translated, when the selection moves away from the default language, and the shared
 * TO_FILE_FLAG field is changed as a side effect by the web and object-field export methods.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Common.Interfaces;
using System.IO;
using System.Reflection;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// Holds all state in instance fields and takes no locks; WinForms work reaches the UI thread
    /// only through the Invoke branches below.
    /// </summary>
    public class OblenexMultiLanguage : IAvilysMultiLanguage
    {
        /// <summary>
        /// Name of the fallback language: LoadLanguages adds it unless the language folder cannot
        /// be created, and Translate looks it up whenever the requested language lacks a key.
        /// </summary>
        public const string DEFAULT_LANGUAGE = "English";
        /// <summary>
        /// Middle part of a default-language file name; for a client module with FileName Main.dll,
        /// InitDefaultLanguageFile builds Main.dll.English.lng.
        /// </summary>
        public const string _defaultLangFileExt = ".English";
        /// <summary>
        /// Extension of every language file: LoadLanguages lists files with it and
        /// GetLanguageFromFileName strips it.
        /// </summary>
        private const string _langFileExt = ".lng";
        /// <summary>
        /// Suffix added after a tool strip button's name to form the key of its tooltip, as in
        /// btnSave.ToolTipText.
        /// </summary>
        private const string _toolTipText = "ToolTipText";
        public const string _Tooltip = ".Tooltip";

        /// <summary>
        /// Suffix added after a validator's ID to form the key of its error message, as in
        /// valName.ErrorMessage.
        /// </summary>
        private const string _validatorErrorMessage = ".ErrorMessage";

        //WebControl
        private const string _Attributes = "attributes";
        /// <summary>
        /// The attributes name above and these three are lower case because they are compared with
        /// PropertyInfo.Name after ToLower, so Attributes, Text, ToolTip and InnerText all match.
        /// </summary>
        private const string _text = "text";
        private const string _tooltip = "tooltip";
        private const string _innertext = "innertext";

        /// <summary>
        /// Attribute keys that Mark and Unmark set on web controls and IsWebControlExportable
        /// reads; every comparison with them is case-sensitive.
        /// </summary>
        private const string _Exportable = "Exportable";
        private const string _NotExportable = "NotExportable";

        /// <summary>
        /// Passed as the last argument of every Language.Save call made by Export.
        /// ExportObjectFields sets it to the inverse of its buffered argument and the web export
        /// methods set it to true; the value then stays for every later export until one of them
        /// sets it again.
        /// </summary>
        bool TO_FILE_FLAG = false;

        /// <summary>
        /// Ends with the directory separator once the constructor has run, so file names are
        /// appended by plain concatenation.
        /// </summary>
        private string languageFolder;
        /// <summary>
        /// Uses the default, case-sensitive comparer; FindLanguage compares names
        /// case-insensitively before anything is added, so files differing only in case do not
        /// create two entries.
        /// </summary>
        private Dictionary<String, Language> languages;
        private string selectedLanguage;
        /// <summary>
        /// Modules whose FileName InitDefaultLanguageFile uses to build default-language file
        /// names.
        /// </summary>
        private List<AvilysClientModule> clientModuleList;
        /// <summary>
        /// Backing delegates of the two events, kept as fields so the class can test them for null
        /// and raise them directly.
        /// </summary>
        private LanguageChangedEventHandler languageChangedEventHandler;
        private LanguageExportingEventHandler languageExportingEventHandler;
        /// <summary>
        /// Forms exported and translated when the selected language changes; RegisterForm adds a
        /// form once and its FormClosed handler removes it.
        /// </summary>
        private List<Form> registeredForms;

        //
        // Language Properties -
        //        
        public event LanguageChangedEventHandler LanguageChanged
        {
            add { languageChangedEventHandler += value; }
            remove { languageChangedEventHandler -= value; }
        }
        public event LanguageExportingEventHandler LanguageExporting
        {
            add { languageExportingEventHandler += value; }
            remove { languageExportingEventHandler -= value; }
        }

        /// <summary>
        /// Same value as GetDefaultLanguage and the DEFAULT_LANGUAGE constant.
        /// </summary>
        public string DefaultLanguage
        {
            get
            {
                return DEFAULT_LANGUAGE;
            }
        }
        /// <summary>
        /// Returns the live dictionary, so changes made by a caller affect every later translation
        /// and export.
        /// </summary>
        public Dictionary<string, Language> Languages
        {
            get { return languages; }
        }
        /// <summary>
        /// Builds a new list from the keys on each call, so the caller may change it without
        /// touching the loaded languages.
        /// </summary>
        public List<string> AvailableLanguages
        {
            get
            {
                List<string> availableLanguages = new List<string>();
                foreach (string str in languages.Keys)
                {
                    availableLanguages.Add(str);
                }
                return availableLanguages;
            }
        }
        public string SelectedLanguage
        {
            get
            {
                return selectedLanguage;
            }
            // Exports before the field changes, because ExportControls(form) reads
            // selectedLanguage: while it still holds the default language, the current
            // untranslated form texts are stored as default-language entries. For example, going
            // from English to German exports every form under English, then translates to German
            // and raises LanguageChanged with German. Going from German to French skips the
            // export, and setting the same value only assigns it.
            set
            {
                // True only when leaving the default language for another one, the moment the
                // forms still show their default texts.
                bool exportControls = selectedLanguage == DEFAULT_LANGUAGE && value != DEFAULT_LANGUAGE;
                // Assigning the language already selected neither translates nor raises
                // LanguageChanged.
                bool translateControls = value != selectedLanguage;
                if (exportControls)
                {
                    foreach (Form form in registeredForms)
                    {
                        if (form != null)
                        {
                            ExportControls(form);
                        }
                    }
                    // Raised once after all registered forms are exported, and only on the switch
                    // away from the default language.
                    if (languageExportingEventHandler != null)
                        languageExportingEventHandler();
                }

                // Assigned before translating because TranslateControls(form) reads
                // selectedLanguage.
                selectedLanguage = value;

                foreach (Form form in registeredForms)
                {
                    if (form != null)
                    {
                        if (translateControls)
                            TranslateControls(form);
                    }
                }
                // Fires after every registered form is translated and passes the new language
                // name.
                if (translateControls && (languageChangedEventHandler != null))
                    languageChangedEventHandler(value);
            }
        }

        /// <summary>
        /// Returns the owner-assembly keys loaded for a language, or an empty list, never null,
        /// when the language is unknown.
        /// </summary>
        public List<string> GetLanguageAssemblyList(string language)
        {
            List<string> asmbList = new List<string>();
            if (!languages.ContainsKey(language)) return asmbList;
            foreach (string asmb in languages[language].OwnerAssemblies.Keys)
            {
                asmbList.Add(asmb);
            }
            return asmbList;
        }
        /// <summary>
        /// Stores the selected language as given, without checking it against the loaded languages
        /// and without translating anything; languageFolder must not be null because EndsWith is
        /// called on it.
        /// </summary>
        public OblenexMultiLanguage(string languageFolder, string selectedLanguage, List<AvilysClientModule> clientModuleList)
        {
            this.languageFolder = languageFolder;
            this.selectedLanguage = selectedLanguage;
            this.clientModuleList = clientModuleList;
            this.registeredForms = new List<Form>();            

            // For example C:\Lang becomes C:\Lang\, so a file name can be concatenated directly.
            if (!this.languageFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                this.languageFolder = this.languageFolder + Path.DirectorySeparatorChar;
            }

            this.languages = new Dictionary<string, Language>();

            // Runs last because it needs the normalized folder and the empty dictionary.
            LoadLanguages();
        }

        /// <summary>
        /// Same value as the DefaultLanguage property.
        /// </summary>
        public string GetDefaultLanguage()
        {
            return DEFAULT_LANGUAGE;
        }

        /// <summary>
        /// Ignores null; registering a form twice subscribes FormClosed only once.
        /// </summary>
        public void RegisterForm(Form form)
        {
            if (form == null)
                return;
            bool newForm = false;
            if (!registeredForms.Contains(form))
            {
                // Unregisters the form when it closes, so later language switches do not touch
                // closed forms.
                form.FormClosed += new FormClosedEventHandler(registeredForm_FormClosed);
                registeredForms.Add(form);
                newForm = true;
            }
            // While the default language is selected nothing more happens, because the form
            // already shows its default texts.
            if (selectedLanguage != DEFAULT_LANGUAGE)
            {
                // Only a newly registered form is exported, and always under the default language,
                // so its design-time captions become the fallback texts before translation
                // replaces them; a form registered again is only translated.
                if (newForm)
                {
                    ExportControls(form, DEFAULT_LANGUAGE);
                    if (languageExportingEventHandler != null)
                        languageExportingEventHandler();
                }
                TranslateControls(form);
            }
        }

        /// <summary>
        /// Removes by reference; sender is the form whose FormClosed fired.
        /// </summary>
        void registeredForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            registeredForms.Remove(sender as Form);
        }

        /// <summary>
        /// Creates an empty default-language file in the language folder for each client module
        /// lacking one; any file system exception is swallowed, so a read-only folder simply leaves
        /// files missing.
        /// </summary>
        private void InitDefaultLanguageFile()
        {
            try
            {
                foreach (AvilysClientModule clientModule in this.clientModuleList)
                {
                    if (!File.Exists(languageFolder + clientModule.FileName + _defaultLangFileExt + _langFileExt))
                        File.Create(languageFolder + clientModule.FileName + _defaultLangFileExt + _langFileExt);
                }
            }
            catch { }
        }

        /// <summary>
        /// Fills languages from the folder: the default language first, then one entry per distinct
        /// language found in the names of the .lng files.
        /// </summary>
        private void LoadLanguages()
        {

            // If the folder cannot be created the method returns before anything is added, so not
            // even the default language exists; Translate then catches the KeyNotFoundException
            // and returns empty string, and the overloads with defaultValue return their default.
            if (!Directory.Exists(languageFolder))
            {
                try
                {
                    Directory.CreateDirectory(languageFolder);
                }
                catch
                {
                    return;
                }
            }

            // Added whether or not any English file exists, so the fallback lookup in Translate
            // finds a Language object whenever the folder is usable.
            if (!FindLanguage(DEFAULT_LANGUAGE))
            {
                AddLanguage(DEFAULT_LANGUAGE);
            }

            // Catches an empty folder argument: the constructor turned it into a lone separator,
            // and scanning that drive root for language files is skipped.
            if (String.IsNullOrEmpty(languageFolder) || languageFolder == Path.DirectorySeparatorChar.ToString())
                return;

            // On Windows a three-letter pattern such as *.lng also matches longer extensions
            // beginning with .lng; GetLanguageFromFileName maps such files to the default
            // language, which is already present.
            string[] languageFileList = Directory.GetFiles(this.languageFolder, "*" + _langFileExt);

            foreach (string languageFilePath in languageFileList)
            {
                try
                {
                    // A file whose name yields no language also maps to the default language and
                    // is skipped here, and a language already seen in an earlier file is skipped
                    // regardless of case.
                    if (!FindLanguage(GetLanguageFromFileName(languageFilePath)))
                    {
                        AddLanguage(GetLanguageFromFileName(languageFilePath));
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the exact name is already a key, so callers
        /// check FindLanguage first.
        /// </summary>
        private void AddLanguage(string newLanguage)
        {
            languages.Add(newLanguage, new Language(this.languageFolder, newLanguage, _langFileExt));
        }

        /// <summary>
        /// Case-insensitive linear scan of the keys; a match here does not mean languages[language]
        /// succeeds with the same spelling, because the dictionary itself is case-sensitive.
        /// </summary>
        private bool FindLanguage(string language)
        {
            foreach (KeyValuePair<string, Language> entry in languages)
            {
                if (entry.Key.ToLower() == language.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Takes the part between the last two dots of the file name. For
        /// C:\Lang\Main.dll.English.lng, GetFileNameWithoutExtension gives Main.dll.English,
        /// GetExtension gives .English and Substring(1) gives English. For English.lng the inner
        /// extension is empty, Substring(1) throws and the catch returns the default language.
        /// </summary>
        private string GetLanguageFromFileName(string fileName)
        {
            if (!fileName.EndsWith(_langFileExt, StringComparison.OrdinalIgnoreCase))
            {
                //In case the file isn't a language file, then the default language must be returned
                return DEFAULT_LANGUAGE;
            }
            try
            {
                //Remove _langFileExt(which is assumed to be 4 chars) then the remaining string contains file extension with format: .60.English
                return (Path.GetExtension(Path.GetFileNameWithoutExtension(fileName)).Substring(1));
            }
            catch
            {
                return DEFAULT_LANGUAGE;
            }
        }

        /// <summary>
        /// Looks up key in the selected language with default-language fallback and returns empty
        /// string when neither has it.
        /// </summary>
        public string Translate(string assemblyName, string ownerClassName, string key)
        {
            string language = this.selectedLanguage;

            return Translate(assemblyName, ownerClassName, key, language);
        }

        /// <summary>
        /// Returns defaultValue instead of empty string when both the selected and the default
        /// language lack the key or hold only whitespace.
        /// </summary>
        public string Translate(string assemblyName, string ownerClassName, string key, string defaultValue, bool notUsed)
        {
            string language = this.selectedLanguage;

            return Translate(assemblyName, ownerClassName, key, language, defaultValue);
        }

        public string Translate(string assemblyName, string ownerClassName, string key, string language)
        {
            try
            {
                if (languages.ContainsKey(language)
                    && languages[language].ContainsOwnerAssembly(Path.GetFileName(assemblyName).ToLower())
                    && languages[language].OwnerAssemblies[Path.GetFileName(assemblyName).ToLower()].Sections.ContainsKey(ownerClassName)
                    && languages[language].OwnerAssemblies[Path.GetFileName(assemblyName).ToLower()].Sections[ownerClassName].Items.ContainsKey(key))
                {
                    // Each step of the condition guards the next indexer, so a missing language,
                    // assembly, section or key leads to the fallback rather than an exception.
                    return languages[language].OwnerAssemblies[Path.GetFileName(assemblyName).ToLower()].Sections[ownerClassName].Items[key];
                }
                else if (languages[DEFAULT_LANGUAGE].ContainsOwnerAssembly(Path.GetFileName(assemblyName).ToLower())
                    && languages[DEFAULT_LANGUAGE].OwnerAssemblies[Path.GetFileName(assemblyName).ToLower()].Sections.ContainsKey(ownerClassName)
                    && languages[DEFAULT_LANGUAGE].OwnerAssemblies[Path.GetFileName(assemblyName).ToLower()].Sections[ownerClassName].Items.ContainsKey(key))
                {
                    return languages[DEFAULT_LANGUAGE].OwnerAssemblies[Path.GetFileName(assemblyName).ToLower()].Sections[ownerClassName].Items[key];
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Trims the looked-up text and falls back to defaultValue when nothing is left. A stored
        /// value of two spaces becomes empty and defaultValue is returned, while a stored value
        /// with padding around OK comes back as OK.
        /// </summary>
        public string Translate(string assemblyName, string ownerClassName, string key, string language, string defaultValue)
        {
            string tempVal = Translate(assemblyName, ownerClassName, key, language).Trim();

            if (!string.IsNullOrEmpty(tempVal))
            {
                return tempVal;
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Keys by the type's assembly code base and full name, the same pair the WinForms and
        /// object-field export methods use.
        /// </summary>
        public string Translate(Type owner, string key)
        {
            return Translate(owner.Assembly.CodeBase, owner.FullName, key);
        }

        public string Translate(Type owner, string key, string language)
        {
            return Translate(owner.Assembly.CodeBase, owner.FullName, key, language);
        }

        /// <summary>
        /// Returns defaultValue directly for a null owner; the overloads without defaultValue do
        /// not test for null.
        /// </summary>
        public string Translate(Type owner, string key, string defaultValue, bool notUsed)
        {
            if (owner == null) return defaultValue;
            return Translate(owner.Assembly.CodeBase, owner.FullName, key, defaultValue, notUsed);
        }

        public string Translate(Type owner, string key, string language, string defaultValue)
        {
            if (owner == null) return defaultValue;
            return Translate(owner.Assembly.CodeBase, owner.FullName, key, language, defaultValue);
        }

        //
        // Controls - WinForms
        //
        public void TranslateControls(Control owner)
        {
            // Uses the selected language; the form-level code in this class calls this overload.
            TranslateControls(owner, selectedLanguage);
        }

        /// <summary>
        /// Does nothing for a control without a window handle, so a form that has not been shown
        /// yet keeps its texts. From another thread the work is marshalled with Invoke, which
        /// blocks until the UI thread finishes.
        /// </summary>
        public void TranslateControls(Control owner, string language)
        {
            if (!owner.IsHandleCreated) return;
            if (owner.InvokeRequired)
            {
                owner.Invoke(new MethodInvoker(delegate
                {
                    TranslateFields(owner, language);
                    
                    // In this branch the owner's own text is translated with no exception for the
                    // entry assembly's MainForm.
                    owner.Text = Translate(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, owner.Name, language, owner.Text);

                    TranslateChildControls(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, owner, language);
                }));
            }
            else
            {
                // Fields first, then the owner's own caption, then the whole child tree.
                TranslateFields(owner, language);

                // Skips the caption of a control named MainForm only when its type comes from the
                // entry assembly, so the main window keeps its title; a MainForm from another
                // assembly is translated.
                if (owner.Name != "MainForm" || (owner.GetType().Assembly.CodeBase != System.Reflection.Assembly.GetEntryAssembly().CodeBase))
                {
                    owner.Text = Translate(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, owner.Name, language, owner.Text);                
                }

                // Children are keyed under the owner's class name, not their own, so every control
                // in a form, nested user controls included, shares one section.
                TranslateChildControls(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, owner, language);
            }
        }

        /// <summary>
        /// Recursive walk: each child's own text, grid column headers, tool strip buttons and
        /// context menu items are translated, then its children in turn. Every lookup falls back to
        /// the current text, so controls with no entry keep what they show.
        /// </summary>
        private void TranslateChildControls(string assemblyName, string ownerClassName, Control parent, string language)
        {
            foreach (Control ctrl in parent.Controls)
            {
                // Reading Handle creates the child's window handle if it does not exist yet; the
                // value itself is not used.
                IntPtr temp = ctrl.Handle;

                // Blank text or blank name is skipped, as are the input controls that IsExportable
                // rejects.
                if (!string.IsNullOrWhiteSpace(ctrl.Text) && !string.IsNullOrWhiteSpace(ctrl.Name) && IsExportable(ctrl)) 
                {
                    ctrl.Text = Translate(assemblyName, ownerClassName, ctrl.Name, language, ctrl.Text);
                }

                if (ctrl is DataGridView)
                {
                    foreach (DataGridViewColumn col in (ctrl as DataGridView).Columns)
                    {
                        if (col.Visible)
                        {
                            // The header key is the grid name, a dot and the column name, as in
                            // gridOrders.colDate; hidden columns keep their header.
                            col.HeaderText = Translate(assemblyName, ownerClassName, ctrl.Name + "." + col.Name, language, col.HeaderText);
                        }
                    }
                }
                if (ctrl is ToolStrip)
                {
                    foreach (Object item in (ctrl as ToolStrip).Items)
                    {
                        // ToolStripItemCollection holds only ToolStripItem instances, so the cast
                        // holds for each entry.
                        ToolStripItem _item = (ToolStripItem)item;

                        // Only ToolStripButton items are translated; labels, drop-down buttons and
                        // other item kinds on the strip keep their text.
                        if (_item is System.Windows.Forms.ToolStripButton)
                        {
                            _item.Text = Translate(assemblyName, ownerClassName, _item.Name, language, _item.Text);
                            // The tooltip key is the item name plus .ToolTipText, the same key
                            // ExportChildControls stores.
                            _item.ToolTipText = Translate(assemblyName, ownerClassName, _item.Name + "." + _toolTipText, language, _item.ToolTipText);
                        }
                    }
                }

                // Context menu items are keyed by their own name under the owner class; their
                // submenus follow through TranslateMenuSubItems.
                if (ctrl.ContextMenuStrip != null)
                {
                    foreach (Object item in ctrl.ContextMenuStrip.Items)
                    {
                        ToolStripItem _item = (ToolStripItem)item;

                        if (_item is System.Windows.Forms.ToolStripMenuItem)
                        {
                            _item.Text = Translate(assemblyName, ownerClassName, _item.Name, language, _item.Text);

                            TranslateMenuSubItems(assemblyName, ownerClassName, (_item as System.Windows.Forms.ToolStripMenuItem), language);
                        }
                    }
                }

                // Recurses into every child, grids and tool strips included, since their Controls
                // collections can hold further controls.
                TranslateChildControls(assemblyName, ownerClassName, ctrl, language);
            }
        }

        /// <summary>
        /// Depth-first walk of a menu item's drop-down: separators and other non-menu items are
        /// skipped, and a disposed parent ends the walk at that level.
        /// </summary>
        private void TranslateMenuSubItems(string assemblyName, string ownerClassName, System.Windows.Forms.ToolStripMenuItem parent, string language)
        {
            if (parent.IsDisposed) return;
            foreach (ToolStripItem subItem in parent.DropDownItems)
            {
                System.Windows.Forms.ToolStripMenuItem parentSubItem = subItem as System.Windows.Forms.ToolStripMenuItem;
                if (parentSubItem == null) continue;
                parentSubItem.Text = Translate(assemblyName, ownerClassName, parentSubItem.Name, language, parentSubItem.Text);
                TranslateMenuSubItems(assemblyName, ownerClassName, parentSubItem, language);
            }
        }
        /// <summary>
        /// Handles public fields whose Translatable attribute is found with inheritance. A
        /// Dictionary&lt;string, string&gt; field is translated entry by entry; any other field
        /// must hold a non-null value and accept a string, since its ToString result is translated
        /// and written back.
        /// </summary>
        private void TranslateFields(Control owner, string language)
        {
            Type ownerType = owner.GetType();

            System.Reflection.FieldInfo[] t = ownerType.GetFields();

            foreach (System.Reflection.FieldInfo fi in t)
            {
                object[] customAttributes = fi.GetCustomAttributes(typeof(Translatable), true);
                if (customAttributes.Length > 0)
                {
                    if (fi.FieldType == typeof(Dictionary<string, string>))
                    {
                        TranslateDictionaryField(owner, fi, language);
                    }
                    else
                    {
                        // The key is the field name under the owner's class, so a field named
                        // SaveMessage on a form class is looked up as SaveMessage in that class's
                        // section.
                        fi.SetValue(owner, this.Translate(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, fi.Name, language, fi.GetValue(owner).ToString()));
                    }
                }
            }
        }

        //
        // Web Controls
        //
        public void TranslateWebControls(System.Web.UI.Control owner)
        {

            // GetCallingAssembly gives the assembly of the code that called this method, so page
            // code passes its own file name as the assembly key.
            string str = Assembly.GetCallingAssembly().CodeBase;
            TranslateWebControls(Path.GetFileName(str), owner, selectedLanguage);
        }

        public void TranslateWebControls(string assemblyName, System.Web.UI.Control owner)
        {
            TranslateWebControls(assemblyName, owner, selectedLanguage);
        }

        /// <summary>
        /// Unlike the WinForms path, the assembly name is used as given for fields and children,
        /// and the owner's own text is not translated.
        /// </summary>
        public void TranslateWebControls(string assemblyName, System.Web.UI.Control owner, string language)
        {
            TranslateWebFields(assemblyName, owner, language);

            TranslateWebChildControls(assemblyName, owner.GetType().FullName, owner, language);
        }

        /// <summary>
        /// Translates Text, ToolTip and InnerText properties found by reflection, each only when a
        /// non-empty translation exists, so with no entry the control keeps its value. Text and
        /// InnerText share the key ctrl.ID; the tooltip key is the ID, a dot and the property's
        /// actual name, for example btnSave.ToolTip.
        /// </summary>
        private void TranslateWebChildControls(string assemblyName, string ownerClassName, System.Web.UI.Control parent, string language)
        {            
            foreach (System.Web.UI.Control ctrl in parent.Controls)
            {
                // Controls without a non-blank ID are skipped, as are the list and input controls
                // IsExportable rejects.
                if (ctrl.ID != null && ctrl.ID.Trim() != "" && IsExportable(ctrl))
                {
                    PropertyInfo[] webControlProperties = ctrl.GetType().GetProperties();
                    foreach (PropertyInfo web in webControlProperties)
                    {
                        if (web.Name.ToLower() == _text)
                        {
                            // Passing empty string as the default makes an untranslated key come
                            // back empty, which the check below treats as nothing to set.
                            string result = Translate(assemblyName, ownerClassName, ctrl.ID, language, "");
                            if (result != "")
                            {
                                web.SetValue(ctrl, result, null);                            
                            }
                        }
                        else if (web.Name.ToLower() == _tooltip)
                        {
                            string result = Translate(assemblyName, ownerClassName, ctrl.ID + "." + web.Name, language, "");
                            if (result != "")
                            {
                                web.SetValue(ctrl, result, null);                                
                            }
                        }
                        else if (web.Name.ToLower() == _innertext)
                        {
                            string result = Translate(assemblyName, ownerClassName, ctrl.ID, language, "");
                            if (result != "")
                            {
                                web.SetValue(ctrl, result, null);                                
                            }
                        }
                    }

                }

                // Validators get their ErrorMessage translated under the ID plus .ErrorMessage
                // whether or not they passed the ID and IsExportable checks above; the current
                // message is the fallback.
                if (ctrl is System.Web.UI.WebControls.BaseValidator)
                {
                    (ctrl as System.Web.UI.WebControls.BaseValidator).ErrorMessage = Translate(assemblyName, ownerClassName, ctrl.ID + _validatorErrorMessage, language, (ctrl as System.Web.UI.WebControls.BaseValidator).ErrorMessage);
                }

                // Every descendant uses the ownerClassName passed in from the top of the walk.
                TranslateWebChildControls(assemblyName, ownerClassName, ctrl, language);
            }
        }

        /// <summary>
        /// Same rules as TranslateFields, but keyed by the assembly name passed in rather than by
        /// the owner type's code base.
        /// </summary>
        private void TranslateWebFields(string assemblyName, System.Web.UI.Control owner, string language)
        {
            Type ownerType = owner.GetType();

            System.Reflection.FieldInfo[] t = ownerType.GetFields();

            foreach (System.Reflection.FieldInfo fi in t)
            {
                object[] customAttributes = fi.GetCustomAttributes(typeof(Translatable), true);
                if (customAttributes.Length > 0)
                {
                    if (fi.FieldType == typeof(Dictionary<string, string>))
                    {
                        TranslateDictionaryField(assemblyName, owner, fi, language);
                    }
                    else
                    {
                        fi.SetValue(owner, this.Translate(assemblyName, owner.GetType().FullName, fi.Name, language, fi.GetValue(owner).ToString()));
                    }
                }
            }
        }

        //
        // Object Fields
        // 
        public void TranslateObjectFields(object owner)
        {
            // Uses the selected language.
            TranslateObjectFields(owner, selectedLanguage);
        }

        /// <summary>
        /// Translates Translatable public fields of any object with the same key scheme as
        /// TranslateFields, keyed by the object's type; owner must not be null.
        /// </summary>
        public void TranslateObjectFields(object owner, string language)
        {
            Type ownerType = owner.GetType();
            System.Reflection.FieldInfo[] t = ownerType.GetFields();

            foreach (System.Reflection.FieldInfo fi in t)
            {
                object[] customAttributes = fi.GetCustomAttributes(typeof(Translatable), true);
                if (customAttributes.Length > 0)
                {
                    if (fi.FieldType == typeof(Dictionary<string, string>))
                    {
                        TranslateDictionaryField(owner, fi, language);
                    }
                    else
                    {
                        fi.SetValue(owner, this.Translate(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, fi.Name, language, fi.GetValue(owner).ToString()));
                    }
                }
            }
        }
        #region Export to Buffer

        /// <summary>
        /// Stores val under key for the selected language.
        /// </summary>
        public void Export(string assemblyName, string ownerClassName, string key, string val)
        {
            Export(assemblyName, ownerClassName, key, val, selectedLanguage);
        }

        /// <summary>
        /// Hands storage to Language.Save. If the save throws and the language is not loaded yet,
        /// the language is added and the save retried once; if the language already existed, or the
        /// retry throws, the exception is swallowed and the caller sees no error.
        /// </summary>
        public void Export(string assemblyName, string ownerClassName, string key, string val, string language)
        {
            try
            {
                // TO_FILE_FLAG is read at this moment, so whatever the last web or object-field
                // export left in it applies here too.
                languages[language].Save(assemblyName, ownerClassName, key, val, TO_FILE_FLAG);
            }
            catch
            {
                if (!FindLanguage(language))
                {
                    AddLanguage(language);
                    try
                    {
                        languages[language].Save(assemblyName, ownerClassName, key, val, TO_FILE_FLAG);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Uses the selected language and the type's code base as the assembly key.
        /// </summary>
        public void Export(Type owner, string key, string val)
        {
            Export(owner.Assembly.CodeBase, owner.ToString(), key, val, selectedLanguage);
        }

        public void Export(Type owner, string key, string val, string language)
        {
            Export(owner.Assembly.CodeBase, owner.ToString(), key, val, language);
        }

        /// <summary>
        /// Goes through the four-argument overload, so the selected language is used.
        /// </summary>
        public void Export(Control owner, string key, string val)
        {
            Export(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, key, val);
        }

        public void Export(Control owner, string key, string val, string language)
        {
            Export(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, key, val, language);
        }

        /// <summary>
        /// Exports under the selected language; the SelectedLanguage setter depends on this reading
        /// the value it holds before assignment.
        /// </summary>
        public void ExportControls(Control owner)
        {
            ExportControls(owner, selectedLanguage);
        }

        /// <summary>
        /// Makes sure the language folder exists first, even when the control has no handle and
        /// nothing gets exported. Then fields, the owner's own Name and Text, and the child tree
        /// are stored under the owner's class, marshalled with Invoke when called off the UI
        /// thread.
        /// </summary>
        public void ExportControls(Control owner, string language)
        {
            if (!Directory.Exists(this.languageFolder))
            {
                try
                {
                    Directory.CreateDirectory(this.languageFolder);
                }
                catch
                {
                    // The new IOException replaces the exception from CreateDirectory, whose
                    // details are not kept.
                    throw new IOException("The language folder could not be created. Please remove the write protection and try again.");
                }
            }

            if (!owner.IsHandleCreated) return;
            if (owner.InvokeRequired)
            {
                owner.Invoke(new MethodInvoker(delegate
                {
                    ExportFields(owner, language);

                    Export(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, owner.Name, owner.Text, language);

                    ExportChildControls(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, owner, language);
                }));
            }
            else
            {
                ExportFields(owner, language);

                // Unlike its children, the owner's text is exported with no blank or
                // name-equals-text check.
                Export(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, owner.Name, owner.Text, language);

                ExportChildControls(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, owner, language);
            }
        }

        /// <summary>
        /// Mirror of TranslateChildControls using the same keys: control names, grid name plus
        /// column name, button name plus .ToolTipText, and context menu item names, all under the
        /// owner's class.
        /// </summary>
        private void ExportChildControls(string assemblyName, string ownerClassName, Control parent, string language)
        {
            foreach (Control ctrl in parent.Controls)
            {
                // A control is skipped only when both conditions hold.
                if (ctrl.InvokeRequired && !ctrl.IsHandleCreated)
                {
                    continue;
                }
                // A caption equal to the control name after trimming is not exported; a label
                // named label1 that still shows label1 is skipped.
                if (!string.IsNullOrWhiteSpace(ctrl.Name) && !string.IsNullOrWhiteSpace(ctrl.Text) && ctrl.Text.Trim() != ctrl.Name && IsExportable(ctrl))
                {
                    this.Export(assemblyName, ownerClassName, ctrl.Name, ctrl.Text, language);
                }

                if (ctrl is DataGridView)
                {
                    foreach (DataGridViewColumn col in (ctrl as DataGridView).Columns)
                    {
                        // Hidden columns and empty headers are not exported.
                        if (col.Visible && !string.IsNullOrEmpty(col.HeaderText))
                        {
                            this.Export(assemblyName, ownerClassName, ctrl.Name + "." + col.Name, col.HeaderText, language);
                        }
                    }
                }

                if (ctrl is ToolStrip)
                {
                    foreach (Object item in (ctrl as ToolStrip).Items)
                    {
                        ToolStripItem _item = (ToolStripItem)item;

                        if (_item is System.Windows.Forms.ToolStripButton)
                        {
                            this.Export(assemblyName, ownerClassName, _item.Name, _item.Text, language);
                            // The tooltip is stored under the button name plus .ToolTipText with
                            // no blank check.
                            this.Export(assemblyName, ownerClassName, _item.Name + "." + _toolTipText, _item.ToolTipText, language);
                        }
                    }
                }

                if (ctrl.ContextMenuStrip != null)
                {
                    foreach (Object item in ctrl.ContextMenuStrip.Items)
                    {
                        ToolStripItem _item = (ToolStripItem)item;

                        if (_item is System.Windows.Forms.ToolStripMenuItem)
                        {
                            // Top-level context menu items are exported without the name and
                            // caption checks that ExportChildMenu applies to their submenus.
                            this.Export(assemblyName, ownerClassName, _item.Name, _item.Text, language);
                        }

                        if (_item is System.Windows.Forms.ToolStripMenuItem)
                        {
                            ExportChildMenu(assemblyName, ownerClassName, (_item as System.Windows.Forms.ToolStripMenuItem), language);
                        }
                    }
                }

                ExportChildControls(assemblyName, ownerClassName, ctrl, language);
            }
        }

        /// <summary>
        /// Skips non-menu items, disposed items, items without a name, blank captions and captions
        /// that are a single dash, then recurses into each remaining submenu whether or not the
        /// item itself was exported.
        /// </summary>
        private void ExportChildMenu(string assemblyName, string ownerClassName, System.Windows.Forms.ToolStripMenuItem parent, string language)
        {
            foreach (ToolStripItem subItem in parent.DropDownItems)
            {
                System.Windows.Forms.ToolStripMenuItem parentSubItem = subItem as System.Windows.Forms.ToolStripMenuItem;
                if (parentSubItem == null || parentSubItem.IsDisposed)
                {
                    continue;
                }
                if (parentSubItem.Name != string.Empty && parentSubItem.Text.Trim() != string.Empty && parentSubItem.Text.Trim() != "-")
                {
                    this.Export(assemblyName, ownerClassName, parentSubItem.Name, parentSubItem.Text, language);
                }
                ExportChildMenu(assemblyName, ownerClassName, parentSubItem, language);
            }
        }

        /// <summary>
        /// Returns false for controls whose Text holds user input or data rather than a caption, so
        /// neither export nor translation touches it. Standard input controls are matched by type,
        /// subclasses included; the further names are matched only as exact simple type names, so a
        /// subclass of those types is not matched.
        /// </summary>
        private bool IsExportable(Control ctrl)
        {
            bool a = true;

            string name = ctrl.GetType().Name;            

            //Windows control not need
            if (ctrl is TextBox
                || ctrl is ComboBox
                || ctrl is ListBox
                || ctrl is CheckedListBox
                || ctrl is DateTimePicker
                || ctrl is MaskedTextBox
                || ctrl is NumericUpDown
                || ctrl is RichTextBox
                || ctrl is MonthCalendar
                || ctrl is ListView
                || ctrl is TreeView
                //devcomponent used in project
                || name.CompareTo("TextBoxX") == 0
                || name.CompareTo("ComboBoxEx") == 0
                || name.CompareTo("ListViewEx") == 0
                || name.CompareTo("DateTimeInput") == 0
                || name.CompareTo("MaskedTextBoxAdv") == 0
                || name.CompareTo("IntegerInput") == 0
                || name.CompareTo("IpAddressInput") == 0
                || name.CompareTo("AdvPropertyGrid") == 0
                || name.CompareTo("AdvTree") == 0
                || name.CompareTo("Calculator") == 0
                || name.CompareTo("CalendarView") == 0
                || name.CompareTo("ComboTree") == 0
                || name.CompareTo("DoubleInput") == 0
                || name.CompareTo("TextBoxDropDown") == 0)
            {
                a = false;
            }

            if (a)
            {
                // Catches any type whose simple name starts with Grid and ends with EditControl,
                // such as a name like GridXEditControl.
                if (name.StartsWith("Grid") && name.EndsWith("EditControl"))
                {
                    a = false;
                }
            }

            return a;
        }

        /// <summary>
        /// Rejects input and list controls; ListControl also covers RadioButtonList and
        /// BulletedList, which derive from it, and any other control is exportable.
        /// </summary>
        private bool IsExportable(System.Web.UI.Control ctrl)
        {
            bool a = true;

            //Web control not need
            if (ctrl is System.Web.UI.WebControls.TextBox
            || ctrl is System.Web.UI.WebControls.DropDownList
            || ctrl is System.Web.UI.WebControls.ListBox
            || ctrl is System.Web.UI.WebControls.CheckBoxList
            || ctrl is System.Web.UI.WebControls.Calendar
            || ctrl is System.Web.UI.WebControls.ListControl
            || ctrl is System.Web.UI.WebControls.TreeView)
            {
                a = false;
            }

            return a;
        }


        /// <summary>
        /// Export counterpart of TranslateFields: a Dictionary field exports each entry under its
        /// own key, any other field exports the ToString of its value, which must not be null.
        /// </summary>
        private void ExportFields(Control owner, string language)
        {
            Type ownerType = owner.GetType();

            System.Reflection.FieldInfo[] t = ownerType.GetFields();

            foreach (System.Reflection.FieldInfo fi in t)
            {
                object[] customAttributes = fi.GetCustomAttributes(typeof(Translatable), true);
                if (customAttributes.Length > 0)
                {
                    if (fi.FieldType == typeof(Dictionary<string, string>))
                    {
                        ExportDictionaryField(owner, fi, language);
                    }
                    else
                    {
                        Export(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, fi.Name, fi.GetValue(owner).ToString(), language);
                    }
                }
            }
        }

        /// <summary>
        /// Sets TO_FILE_FLAG to true, where it stays for later Export calls, and keys by the
        /// calling assembly's file name.
        /// </summary>
        public void ExportWebControls(System.Web.UI.Control owner, MultiLangExportFlag flag)
        {
            TO_FILE_FLAG = true;

            string str = Assembly.GetCallingAssembly().CodeBase;
            ExportWebControls(Path.GetFileName(str), owner, selectedLanguage, flag);
        }

        /// <summary>
        /// Exports fields, then the owner control itself keyed by its own class, then its
        /// descendants keyed by that same class; throws IOException when the language folder cannot
        /// be created.
        /// </summary>
        public void ExportWebControls(string assemblyName, System.Web.UI.Control owner, string language, MultiLangExportFlag flag)
        {
            TO_FILE_FLAG = true;

            if (!Directory.Exists(this.languageFolder))
            {
                try
                {
                    Directory.CreateDirectory(this.languageFolder);
                }
                catch
                {
                    throw new IOException("The language folder could not be created. Please remove the write protection and try again.");
                }
            }

            ExportWebFields(assemblyName, owner, language);


            if (owner.ID != null && owner.ID.Trim() != "")
            {
                PropertyInfo[] webControlProperties = owner.GetType().GetProperties();
                // The flag and the control's marker attributes together decide whether the owner's
                // own value is exported.
                if (IsWebControlExportable(owner, webControlProperties, flag))
                {
                    // Stops after the first of Text, ToolTip or InnerText met in the order
                    // GetProperties returns them, so at most one of these values is exported per
                    // control, and that value must not be null.
                    foreach (PropertyInfo web in webControlProperties)
                    {
                        if (web.Name.ToLower() == _text)
                        {
                            this.Export(assemblyName, owner.GetType().FullName, owner.ID, web.GetValue(owner, null).ToString(), language);
                            break;
                        }
                        else if (web.Name.ToLower() == _tooltip)
                        {
                            this.Export(assemblyName, owner.GetType().FullName, owner.ID + "." + web.Name, web.GetValue(owner, null).ToString(), language);
                            break;
                        }
                        else if (web.Name.ToLower() == _innertext)
                        {
                            this.Export(assemblyName, owner.GetType().FullName, owner.ID, web.GetValue(owner, null).ToString(), language);
                            break;
                        }
                    }
                }
            }

            ExportWebChildControls(assemblyName, owner.GetType().FullName, owner, language, flag);
        }

        /// <summary>
        /// Descendant walk for web export: a control needs a non-blank ID, must pass IsExportable
        /// and the flag test, and validators are tested separately for their ErrorMessage.
        /// </summary>
        private void ExportWebChildControls(string assemblyName, string ownerClassName, System.Web.UI.Control parent, string language, MultiLangExportFlag flag)
        {
            TO_FILE_FLAG = true;

            foreach (System.Web.UI.Control ctrl in parent.Controls)
            {
                if (ctrl.ID != null && ctrl.ID.Trim() != "" && IsExportable(ctrl))
                {
                    PropertyInfo[] webControlProperties = ctrl.GetType().GetProperties();
                    if (IsWebControlExportable(ctrl, webControlProperties, flag))
                    {
                        foreach (PropertyInfo web in webControlProperties)
                        {
                            if (web.Name.ToLower() == _text)
                            {
                                this.Export(assemblyName, ownerClassName, ctrl.ID, web.GetValue(ctrl, null).ToString(), language);
                                break;
                            }
                            else if (web.Name.ToLower() == _tooltip)
                            {
                                this.Export(assemblyName, ownerClassName, ctrl.ID + "." + web.Name, web.GetValue(ctrl, null).ToString(), language);
                                break;
                            }
                            else if (web.Name.ToLower() == _innertext)
                            {
                                this.Export(assemblyName, ownerClassName, ctrl.ID, web.GetValue(ctrl, null).ToString(), language);
                                break;
                            }
                        }
                    }
                }

                // Validators export ErrorMessage under the ID plus .ErrorMessage, subject only to
                // the flag test.
                if (ctrl is System.Web.UI.WebControls.BaseValidator)
                {
                    PropertyInfo[] webControlProperties = ctrl.GetType().GetProperties();
                    if (IsWebControlExportable(ctrl, webControlProperties, flag))
                    {
                        this.Export(assemblyName, ownerClassName, ctrl.ID + _validatorErrorMessage, (ctrl as System.Web.UI.WebControls.BaseValidator).ErrorMessage, language);
                    }
                }

                ExportWebChildControls(assemblyName, ownerClassName, ctrl, language, flag);
            }
        }

        /// <summary>
        /// Web counterpart of ExportFields, keyed by the given assembly name; it also sets
        /// TO_FILE_FLAG to true.
        /// </summary>
        private void ExportWebFields(string assemblyName, System.Web.UI.Control owner, string language)
        {
            TO_FILE_FLAG = true;

            Type ownerType = owner.GetType();

            System.Reflection.FieldInfo[] t = ownerType.GetFields();

            foreach (System.Reflection.FieldInfo fi in t)
            {
                object[] customAttributes = fi.GetCustomAttributes(typeof(Translatable), true);
                if (customAttributes.Length > 0)
                {
                    if (fi.FieldType == typeof(Dictionary<string, string>))
                    {
                        ExportDictionaryField(assemblyName, owner, fi, language);
                    }
                    else
                    {
                        Export(assemblyName, owner.GetType().FullName, fi.Name, fi.GetValue(owner).ToString(), language);
                    }
                }
            }
        }

        /// <summary>
        /// buffered true sets TO_FILE_FLAG to false and buffered false sets it to true; the flag
        /// keeps that value after the call.
        /// </summary>
        public void ExportObjectFields(object owner, bool buffered)
        {
            TO_FILE_FLAG = !buffered;
            ExportObjectFields(owner, buffered, selectedLanguage);
        }

        /// <summary>
        /// Exports Translatable public fields of any object keyed by its type's code base and full
        /// name, the keys TranslateObjectFields reads back.
        /// </summary>
        public void ExportObjectFields(object owner, bool buffered, string language)
        {
            TO_FILE_FLAG = !buffered;
            Type ownerType = owner.GetType();

            System.Reflection.FieldInfo[] t = ownerType.GetFields();

            foreach (System.Reflection.FieldInfo fi in t)
            {
                object[] customAttributes = fi.GetCustomAttributes(typeof(Translatable), true);
                if (customAttributes.Length > 0)
                {
                    if (fi.FieldType == typeof(Dictionary<string, string>))
                    {
                        ExportDictionaryField(owner, fi, language);
                    }
                    else
                    {
                        Export(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, fi.Name, fi.GetValue(owner).ToString(), language);
                    }
                }
            }
        }
        #endregion Export

        #region reset and set external exportable

        /// <summary>
        /// With flag None every control is exportable. Otherwise the control's Attributes
        /// collection decides: the first Exportable or NotExportable key met in key order wins, so
        /// a marked control follows its marker whatever the flag. An unmarked control, or one with
        /// no Attributes property, is exported only when flag is Exportable.
        /// </summary>
        private bool IsWebControlExportable(Object control, PropertyInfo[] propertyInfoList, MultiLangExportFlag flag)
        {
            if (flag == MultiLangExportFlag.None)
                return true;

            PropertyInfo[] webControlProperties = control.GetType().GetProperties();

            foreach (PropertyInfo proInfo in propertyInfoList)
            {
                if (proInfo.Name.ToLower() == _Attributes)
                {
                    System.Web.UI.AttributeCollection attribList = (System.Web.UI.AttributeCollection)proInfo.GetValue(control, null);
                    foreach (string key in attribList.Keys)
                    {
                        if (key == _Exportable || key == _NotExportable)
                        {
                            return key == _Exportable;
                        }
                    }
                    return flag == MultiLangExportFlag.Exportable;
                }
            }
            return flag == MultiLangExportFlag.Exportable;
        }

        /// <summary>
        /// Marks only this control, not its children; IsWebControlExportable lets the marker take
        /// precedence over the export flag.
        /// </summary>
        public void MarkExportable(System.Web.UI.Control control)
        {
            Mark(control, _Exportable);
        }

        public void MarkNotExportable(System.Web.UI.Control control)
        {
            Mark(control, _NotExportable);
        }

        public void UnmarkExportable(System.Web.UI.Control owner)
        {
            Unmark(owner, _Exportable);
        }

        public void UnmarkNotExportable(System.Web.UI.Control owner)
        {
            Unmark(owner, _NotExportable);
        }

        /// <summary>
        /// Adds flag as an attribute key with empty value through the first property named
        /// attributes in any case; an existing key of that name is left alone, so marking twice
        /// adds nothing.
        /// </summary>
        private void Mark(System.Web.UI.Control control, string flag)
        {
            PropertyInfo[] webControlProperties = control.GetType().GetProperties();

            foreach (PropertyInfo proInfo in webControlProperties)
            {
                if (proInfo.Name.ToLower() == _Attributes)
                {
                    System.Web.UI.AttributeCollection attribList = (System.Web.UI.AttributeCollection)proInfo.GetValue(control, null);
                    foreach (string key in attribList.Keys)
                    {
                        if (key == flag)
                        {
                            return;
                        }
                    }
                    attribList.Add(flag, "");
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the marker from owner and, unlike Mark, from all its descendants.
        /// </summary>
        private void Unmark(System.Web.UI.Control owner, string flag)
        {
            PropertyInfo[] webControlProperties = owner.GetType().GetProperties();

            foreach (PropertyInfo proInfo in webControlProperties)
            {
                if (proInfo.Name.ToLower() == _Attributes)
                {
                    System.Web.UI.AttributeCollection attribList = (System.Web.UI.AttributeCollection)proInfo.GetValue(owner, null);
                    foreach (string key in attribList.Keys)
                    {
                        if (key == flag)
                        {
                            attribList.Remove(flag);
                            // Leaving the loop right after Remove keeps the enumeration from going
                            // on over a changed collection.
                            break;
                        }
                    }
                    break;
                }
            }

            foreach (System.Web.UI.Control child in owner.Controls)
            {
                Unmark(child, flag);
            }
        }

        #endregion reset and set external exportable

        /// <summary>
        /// A null module list copies every module of the source language.
        /// </summary>
        public void SaveLanguageToFile(string sourceLanguage, string destinationLanguage)
        {
            List<string> selectedModuleList = null;
            SaveLanguageToFile(sourceLanguage, destinationLanguage, selectedModuleList);
        }

        /// <summary>
        /// First exports all registered forms under the selected language and raises
        /// LanguageExporting, so the source holds the forms' current texts when it is the selected
        /// language. Then each item of each chosen module of sourceLanguage is saved into
        /// destinationLanguage. sourceLanguage must be loaded, or the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public void SaveLanguageToFile(string sourceLanguage, string destinationLanguage, List<string> selectedModules)
        {
            if (!FindLanguage(destinationLanguage))
            {
                AddLanguage(destinationLanguage);
            }
            foreach (Form form in registeredForms)
            {
                if (form != null)
                {
                    ExportControls(form);
                }
            }

            if (languageExportingEventHandler != null)
                languageExportingEventHandler();

            bool containsModule;
            string assemblyFileName = string.Empty;
            foreach (KeyValuePair<string, Language.OwnerAssembly> ownerAssembly in languages[sourceLanguage].OwnerAssemblies)
			{
                containsModule = false;
                // A null list means every module; otherwise a module is copied only when CompareTo
                // finds a list entry equal to its key.
                if (selectedModules == null)
                {
                    containsModule = true;
                }
                else
                {
                    containsModule = selectedModules.Exists(delegate(string str)
                    {
                        return str.CompareTo(ownerAssembly.Key) == 0;
                    });
                }
                if (containsModule)
                {
                    foreach (KeyValuePair<string, Language.Section> section in ownerAssembly.Value.Sections)
                    {
                        foreach (KeyValuePair<string, string> item in section.Value.Items)
                        {
                            // Cuts the assembly name out of the module's FilePath by a
                            // case-insensitive search for its key, keeping the path's own casing:
                            // a key foo.dll in a path such as C:\Lang\Foo.DLL.English.lng gives
                            // Foo.DLL. The key must occur in FilePath, or IndexOf returns -1 and
                            // Substring throws.
                            assemblyFileName = ownerAssembly.Value.FilePath.Substring(ownerAssembly.Value.FilePath.ToLower().IndexOf(ownerAssembly.Key.ToLower()), ownerAssembly.Key.Length);
                            // Save receives true here regardless of TO_FILE_FLAG.
                            languages[destinationLanguage].Save(assemblyFileName, section.Key, item.Key, item.Value, true);
                        }
                    }
                }
			}
        }

        /// <summary>
        /// Builds a new dictionary with the same keys and translated values and assigns it to the
        /// field, so other holders of the old dictionary still see the old values. Each entry key
        /// is looked up as is under the owner's class with the entry value as fallback; a null or
        /// empty dictionary is left alone.
        /// </summary>
        private void TranslateDictionaryField(Control owner, System.Reflection.FieldInfo fieldInfo, string language)
        {
            Dictionary<string, string> currentField = (Dictionary<string, string>)fieldInfo.GetValue(owner);
            if (currentField == null || currentField.Count == 0)
            {
                return;
            }
            Dictionary<string, string> newField = new Dictionary<string,string>();
            foreach (KeyValuePair<string, string> entry in currentField)
            {
                newField.Add(entry.Key, Translate(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, entry.Key, language, entry.Value));
            }
            fieldInfo.SetValue(owner, newField);
        }

        /// <summary>
        /// Web variant with the same steps, keyed by the given assembly name.
        /// </summary>
        private void TranslateDictionaryField(string assemblyName, System.Web.UI.Control owner, System.Reflection.FieldInfo fieldInfo, string language)
        {
            Dictionary<string, string> currentField = (Dictionary<string, string>)fieldInfo.GetValue(owner);
            if (currentField == null || currentField.Count == 0)
            {
                return;
            }
            Dictionary<string, string> newField = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> entry in currentField)
            {
                newField.Add(entry.Key, Translate(assemblyName, owner.GetType().FullName, entry.Key, language, entry.Value));
            }
            fieldInfo.SetValue(owner, newField);
        }

        /// <summary>
        /// Object variant used by TranslateObjectFields, with the same steps keyed by the object's
        /// type.
        /// </summary>
        private void TranslateDictionaryField(object owner, System.Reflection.FieldInfo fieldInfo, string language)
        {
            Dictionary<string, string> currentField = (Dictionary<string, string>)fieldInfo.GetValue(owner);
            if (currentField == null || currentField.Count == 0)
            {
                return;
            }
            Dictionary<string, string> newField = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> entry in currentField)
            {
                newField.Add(entry.Key, Translate(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, entry.Key, language, entry.Value));
            }
            fieldInfo.SetValue(owner, newField);
        }

        /// <summary>
        /// Exports each entry's current value under its own key in the owner's class section; a
        /// null or empty dictionary exports nothing.
        /// </summary>
        private void ExportDictionaryField(Control owner, System.Reflection.FieldInfo fieldInfo, string language)
        {
            Dictionary<string, string> currentField = (Dictionary<string, string>)fieldInfo.GetValue(owner);
            if (currentField == null || currentField.Count == 0)
            {
                return;
            }
            foreach (KeyValuePair<string, string> entry in currentField)
            {
                Export(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, entry.Key, entry.Value, language);
            }
        }

        /// <summary>
        /// Web variant keyed by the given assembly name.
        /// </summary>
        private void ExportDictionaryField(string assemblyName, System.Web.UI.Control owner, System.Reflection.FieldInfo fieldInfo, string language)
        {
            Dictionary<string, string> currentField = (Dictionary<string, string>)fieldInfo.GetValue(owner);
            if (currentField == null || currentField.Count == 0)
            {
                return;
            }
            foreach (KeyValuePair<string, string> entry in currentField)
            {
                Export(assemblyName, owner.GetType().FullName, entry.Key, entry.Value, language);
            }
        }

        /// <summary>
        /// Object variant used by ExportObjectFields.
        /// </summary>
        private void ExportDictionaryField(object owner, System.Reflection.FieldInfo fieldInfo, string language)
        {
            Dictionary<string, string> currentField = (Dictionary<string, string>)fieldInfo.GetValue(owner);
            if (currentField == null || currentField.Count == 0)
            {
                return;
            }
            foreach (KeyValuePair<string, string> entry in currentField)
            {
                Export(owner.GetType().Assembly.CodeBase, owner.GetType().FullName, entry.Key, entry.Value, language);
            }
        }
    }
}
