/*
 * Keeps a catalogue of downloadable modules, icon libraries, framework libraries and framework
 * files, and prepares updates for them. The catalogue comes from a modules XML and a module-groups
 * XML, read either from a web update URL or from a local update folder. The modules XML becomes
 * lists through XmlSerializer on this same class, while the groups XML is walked node by node;
 * both can be written back to a folder or uploaded. LoadInstalledModules then merges in the
 * versions of loaded modules and of files next to the entry executable, and BuildDownloadList uses
 * that to fill the shared downloadList. StartDowloadingUpdates fetches or copies the queued files
 * and reports through the progress and finished events, so the usual order is load catalogue, load
 * installed versions, build list, start.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Net;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Reflection;


using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.KeyMaker;
using Jalvorio.Extensions;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// The same class is also the XmlSerializer model for modules.xml. GetAvailableModulesFromXml
    /// deserializes the whole document into a temporary instance of this type. The root name here
    /// and the XmlArray and XmlArrayItem names on the four list properties must therefore match
    /// what SaveAvailableModulesToXML writes by hand, or a saved catalogue no longer reads back
    /// into the lists.
    /// </summary>
    [XmlRoot("updatecategories")]
    [Serializable]
    public class AvilysModuleManager
    {
        #region Fields

        /// <summary>
        /// (for messages)
        /// </summary>
        [NonSerialized]
        public static string Msg_Framework = "";
        /// <summary>
        /// These static texts are shared by every instance and are placed as they are into the HTML
        /// that GetAvailableDownloads builds. They start empty, so a caller has to assign them
        /// first or the summary shows bare bullets and colons.
        /// </summary>
        [NonSerialized]
        public static string Msg_Modules = "";
        [NonSerialized]
        public static string Msg_AdditionalFiles = "";
        /// <summary>
        /// Printed in bold as the summary heading, but only when the download list holds at least
        /// one item of any kind.
        /// </summary>
        [NonSerialized]
        public static string Msg_AvailableUpdate = "";
        /// <summary>
        /// Label of the closing total line, which GetAvailableDownloads appends even when the
        /// download list is empty, giving a total of "0 bytes".
        /// </summary>
        [NonSerialized]
        public static string Msg_AvailableTotal = "";

        /// <summary>
        /// This is the name of the xml folder
        /// </summary>
        private const string _xmlFolder = "_ModulesAndGroups";

        /// <summary>
        /// This is the xml file containing all modules
        /// </summary>
        private const string _modulesXML = "modules.xml";

        /// <summary>
        /// This is the xml file containing all module groups
        /// </summary>
        private const string _modulegroupsXML = "modulegroups.xml";

        /// <summary>
        /// Avilys application folder for data
        /// </summary>
        private string myAppFolder;

        /// <summary>
        /// This is the iso2 code string (short - two letter code) of our selected language
        /// </summary>
        private string localLangName;

        /// <summary>
        /// This is the URL where the updates are hosted from
        /// </summary>
        private string updateURL = "";

        /// <summary>
        /// Updates are either downloaded from server of local folder
        /// </summary>
        private UpdateSource updateSource = UpdateSource.Web;

        /// <summary>
        /// URL of Avilys update folder
        /// </summary>
        private string updateFolder = "";

        /// <summary>
        /// This is the URL where we can get the serial No. from the server
        /// </summary>
        private string keyMakerURL;

        /// <summary>
        /// This is the connection string to the keymaker db
        /// </summary>
        private string keyMakerConnStr;

        /// <summary>
        /// Object for managing multi language support
        /// </summary>
        private OblenexMultiLanguage multiLanguage;

        /// <summary>
        /// Available modules xml document
        /// </summary>
        private XmlDocument availableModulesXml = null;

        /// <summary>
        /// The available module groups xml
        /// </summary>
        private XmlDocument availableModuleGroupsXml = null;

        /// <summary>
        /// This is an indicator, if the Avilys xmls are set manually
        /// </summary>
        private bool manualXMLs = false;

        /// <summary>
        /// List with all module groups
        /// </summary>
        private List<AvilysModuleGroup> moduleGroups;

        /// <summary>
        /// List with all available modules
        /// </summary>
        private List<AvilysAvailableModule> availableModules;

        /// <summary>
        /// A list of all different icoLibraries
        /// </summary>
        private List<AvilysIcoLibrary> icoLibraries;

        /// <summary>
        /// A list of all library dlls, that avilys needs
        /// </summary>
        private List<AvilysLibrary> avilysLibraries;

        /// <summary>
        /// A list of all additional framework files, that avilys needs
        /// </summary>
        private List<AvilysLibrary> avilysFiles;

        /// <summary>
        /// A list of all urls with the download information
        /// </summary>
        private List<DownloadListItem> downloadList;

        #endregion

        #region Eventhandling

        /// <summary>
        /// Erstellt DownloadProgress-Event
        /// </summary>
        public event AvilysModuleManagerDownloadProgressEventHandler AvilysModuleManagerDownloadProgress;

        /// <summary>
        /// Erstellt DownloadFinished-Event
        /// </summary>
        public event AvilysModuleManagerDownloadFinishedEventHandler AvilysModuleManagerDownloadFinished;

        #endregion

        /// <summary>
        /// Gets/Sets the URL where the updates reside
        /// </summary>
        [XmlIgnore()]
        public string UpdateURL
        {
            set
            {
                updateURL = value.TrimEnd('/');
                updateURL += "/";
            }
            get
            {
                return updateURL;
            }
        }

        /// <summary>
        /// Gets/Sets the UpdateSource of Avilys Updates
        /// </summary>
        [XmlIgnore()]
        public UpdateSource UpdateSource
        {
            // Chooses the branch taken by every XML fetch, icon load, download-list build and
            // download start; a value other than Web or LocalFolder makes the XML fetch methods
            // return null.
            set
            {
                updateSource = value;
            }
            get
            {
                return updateSource;
            }
        }

        /// <summary>
        /// Gets/Sets the URL of Avilys update folder
        /// </summary>
        [XmlIgnore()]
        public string UpdateFolder
        {
            set
            {
                // Only forward slashes are trimmed before a backslash is appended, so "D:/upd/"
                // becomes "D:/upd\". The trailing backslash matters where BuildDownloadList joins
                // a relative language path directly onto this folder.
                updateFolder = value.TrimEnd('/');
                updateFolder += "\\";
            }
            get
            {
                return updateFolder;
            }
        }

        /// <summary>
        /// Gets/Sets the URL to the keymaker for serial No.s
        /// </summary>
        [XmlIgnore()]
        public string KeyMakerURL
        {
            set
            {
                keyMakerURL = value;
            }
            get
            {
                return keyMakerURL;
            }
        }

        /// <summary>
        /// Gets/Sets the db connections string to the keymaker database
        /// </summary>
        [XmlIgnore()]
        public string KeyMakerConnectionStr
        {
            set
            {
                keyMakerConnStr = value;
            }
            get
            {
                return keyMakerConnStr;
            }
        }

        /// <summary>
        /// Gets/Sets the multi language object
        /// </summary>
        [XmlIgnore()]
        public OblenexMultiLanguage MultiLanguage
        {
            // LoadInstalledModules calls Translate on this object without a null check.
            // GetAvailableModulesFromXml copies its SelectedLanguage into localLangName when it is
            // set.
            set
            {
                multiLanguage = value;
            }
            get
            {
                return multiLanguage;
            }
        }

        /// <summary>
        /// Gets/Sets the module group list
        /// </summary>
        [XmlIgnore()]
        public List<AvilysModuleGroup> ModuleGroups
        {
            // GetAvailableModuleGroupsFromXml and SaveAvailableModuleGroupsToXML both replace a
            // null list with an empty one, so those two methods tolerate null being assigned here.
            set
            {
                moduleGroups = value;
            }
            get
            {
                return moduleGroups;
            }
        }

        /// <summary>
        /// Gets/Sets the list with all available modules
        /// </summary>
        [XmlArray("modules"), XmlArrayItem("module")]
        public List<AvilysAvailableModule> AvailableModules
        {
            // Unlike ModuleGroups, most methods use this list without a null check. Only
            // GetAvailableModuleIcons, AddModuleLatestVersion and SaveAvailableModulesToXML test
            // it for null, and GetModuleIndexById swallows the exception a null list causes.
            set
            {
                availableModules = value;
            }
            get
            {
                return availableModules;
            }
        }

        /// <summary>
        /// Gets/sets the list with all icolibraries, that need to be downloaded to run avilys
        /// </summary>
        [XmlArray("icolibraries"), XmlArrayItem("icolibrary")]
        public List<AvilysIcoLibrary> IcoLibraries
        {
            set
            {
                icoLibraries = value;
            }
            get
            {
                return icoLibraries;
            }
        }

        /// <summary>
        /// Gets/sets the list with all avilys libraries, that need to be downloaded to run avilys
        /// </summary>
        [XmlArray("avilyslibraries"), XmlArrayItem("avilyslibrary")]
        public List<AvilysLibrary> AvilysLibraries
        {
            set
            {
                avilysLibraries = value;
            }
            get
            {
                return avilysLibraries;
            }
        }

        /// <summary>
        /// Gets/sets the list with all additional avilys framework files, that need to be downloaded to run avilys
        /// </summary>
        [XmlArray("avilysfiles"), XmlArrayItem("avilysfile")]
        public List<AvilysLibrary> AvilysFiles
        {
            set
            {
                avilysFiles = value;
            }
            get
            {
                return avilysFiles;
            }
        }

        /// <summary>
        /// Gets/Sets a list with all urls to download with the download information (progress, successfull download...)
        /// </summary>
        [XmlIgnore()]
        public List<DownloadListItem> DownloadList
        {
            // The build, start, progress and completion methods all share this list.
            // BuildDownloadList clears it, so a list assigned here lasts only until the next
            // successful build.
            set
            {
                downloadList = value;
            }
            get
            {
                return downloadList;
            }
        }

        /// <summary>
        /// XmlSerializer calls this parameterless constructor for the temporary instance built in
        /// GetAvailableModulesFromXml. Every list is therefore non-null before the serializer fills
        /// it and before the CopyTo calls read from it.
        /// </summary>
        public AvilysModuleManager()
        {
            // The application data folder is the parent of the Temp folder used for XML and icon
            // downloads. It is also the target folder of every item queued in BuildDownloadList.
            myAppFolder = AvilysGlobal.AppDataFolder;
            multiLanguage = null;
            availableModulesXml = null;
            moduleGroups = new List<AvilysModuleGroup>();
            availableModules = new List<AvilysAvailableModule>();
            icoLibraries = new List<AvilysIcoLibrary>();
            avilysLibraries = new List<AvilysLibrary>();
            avilysFiles = new List<AvilysLibrary>();
            downloadList = new List<DownloadListItem>();
            localLangName = "";
            updateSource = UpdateSource.Web;
            updateURL = "";
            updateFolder = "";
        }

        /// <summary>
        /// Runs on the finalizer thread when the manager is collected and asks every WebClient
        /// still held by a download item to cancel its transfer.
        /// </summary>
        ~AvilysModuleManager()
        {
            if (downloadList != null)
            {
                foreach (DownloadListItem myDLL in downloadList)
                {
                    if (myDLL.WC != null)
                    {
                        myDLL.WC.CancelAsync();
                    }
                }
            }
        }

        /// <summary>
        /// This is for downloading the available module xml from the update server
        /// and storing the data in the List
        /// </summary>
        public bool LoadAvailableModules()
        {
            // Once either Set...Xml method has been called, manualXMLs is true and nothing is
            // fetched. Setting only the group XML leaves availableModulesXml as it was (null on a
            // fresh instance), and this method then returns false.
            if (!manualXMLs)
            {
                availableModulesXml = GetAvailableModuleXml();
            }
            // No XML -> Exit
            if (availableModulesXml == null)
            {
                // A failed or missing fetch returns before the lists are cleared, so data from an
                // earlier load stays in place.
                return false;
            }
            // Read XML into list
            if (!GetAvailableModulesFromXml())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the XmlDocument containing all available modules
        /// </summary>
        /// <param name="modulesXml"></param>
        public void SetAvailableModulesXml(XmlDocument modulesXml)
        {
            // The document is used as given by the next LoadAvailableModules and must have the
            // updatecategories root that the serializer expects.
            availableModulesXml = modulesXml;
            // The flag is shared with the group XML and nothing here resets it, so from now on
            // neither loader fetches from the update source.
            manualXMLs = true;
        }

        /// <summary>
        /// Sets the XmlDocument containing all available module groups
        /// </summary>
        /// <param name="moduleGroupsXml"></param>
        public void SetAvailableModuleGroupsXml(XmlDocument moduleGroupsXml)
        {
            availableModuleGroupsXml = moduleGroupsXml;
            manualXMLs = true;
        }

        /// <summary>
        /// This is for getting the available module xml from the update server
        /// </summary>
        private XmlDocument GetAvailableModuleXml()
        {
            // Returns null when a download, IO or parse step inside the try fails, when the local
            // file does not exist, or when the source is neither Web nor LocalFolder.
            XmlDocument myDoc = null;

            if (updateSource == UpdateSource.Web)
            {
                Uri modUri = new Uri(updateURL + _xmlFolder + "/" + _modulesXML);

                try
                {
                    // WebClient.DownloadFile writes only to disk, so the XML passes through a
                    // temporary file under the app data folder before it is loaded.
                    WebClient modWebClient = new WebClient();

                    // Make sure that app folder exists
                    if (!Directory.Exists(myAppFolder))
                    {
                        Directory.CreateDirectory(myAppFolder);
                    }

                    // Create temp directory if necessary
                    string tempDir = System.IO.Path.Combine(myAppFolder, "Temp");
                    if (!Directory.Exists(tempDir))
                    {
                        Directory.CreateDirectory(tempDir);
                    }

                    tempDir = System.IO.Path.Combine(tempDir, _modulesXML);

                    // Reload skips cached copies, so a changed catalogue on the server is seen on
                    // the next call.
                    modWebClient.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.Reload);
                    modWebClient.DownloadFile(modUri, tempDir);

                    myDoc = new XmlDocument();
                    // With a null resolver, external DTDs or entities referenced by the file are
                    // not fetched while loading.
                    myDoc.XmlResolver = null;
                    // Load reads the whole file before the delete below. If Load throws, the temp
                    // file stays behind and null is returned.
                    myDoc.Load(tempDir);

                    // delete temporary file
                    System.IO.File.Delete(tempDir);
                }
                catch
                {
                    return null;
                }
            }
            else if (updateSource == UpdateSource.LocalFolder)
            {
                // The local catalogue sits at updateFolder\_ModulesAndGroups\modules.xml. A
                // missing file leaves myDoc null, which the caller treats as failure.
                string xmlPath = System.IO.Path.Combine(updateFolder, _xmlFolder + "\\" + _modulesXML);
                if (File.Exists(xmlPath))
                {
                    myDoc = new XmlDocument();
                    myDoc.XmlResolver = null;
                    try
                    {
                        myDoc.Load(xmlPath);
                    }
                    catch
                    {
                        return null;
                    }
                }
            }

            return myDoc;
        }

        /// <summary>
        /// This is for getting the available module group xml from the update server
        /// </summary>
        private XmlDocument GetAvailableModuleGroupsXml()
        {
            // Same flow as GetAvailableModuleXml but for modulegroups.xml. Both methods share the
            // Temp folder and differ only in the file name, so their temporary files do not
            // overwrite each other.
            XmlDocument myDoc = null;

            if (updateSource == UpdateSource.Web)
            {
                Uri modUri = new Uri(updateURL + _xmlFolder + "/" + _modulegroupsXML);

                try
                {
                    WebClient modWebClient = new WebClient();

                    // Make sure that app folder exists
                    if (!Directory.Exists(myAppFolder))
                    {
                        Directory.CreateDirectory(myAppFolder);
                    }

                    // Create temp directory if necessary
                    string tempDir = System.IO.Path.Combine(myAppFolder, "Temp");
                    if (!Directory.Exists(tempDir))
                    {
                        Directory.CreateDirectory(tempDir);
                    }

                    tempDir = System.IO.Path.Combine(tempDir, _modulegroupsXML);

                    modWebClient.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.Reload);
                    modWebClient.DownloadFile(modUri, tempDir);

                    myDoc = new XmlDocument();
                    myDoc.XmlResolver = null;
                    myDoc.Load(tempDir);

                    // delete temporary file
                    System.IO.File.Delete(tempDir);
                }
                catch
                {
                    return null;
                }
            }
            else if (updateSource == UpdateSource.LocalFolder)
            {
                string xmlPath = System.IO.Path.Combine(updateFolder, _xmlFolder + "\\" + _modulegroupsXML);
                if (File.Exists(xmlPath))
                {
                    myDoc = new XmlDocument();
                    myDoc.XmlResolver = null;
                    try
                    {
                        myDoc.Load(xmlPath);
                    }
                    catch
                    {
                        return null;
                    }
                }
            }

            return myDoc;
        }

        /// <summary>
        /// Fills the available modules list from the downloaded or provided
        /// xml
        /// </summary>
        private bool GetAvailableModulesFromXml()
        {
            // The lists are emptied before the null check, so a call without a document wipes the
            // catalogue. Afterwards the lists hold only what this call reads.
            availableModules.Clear();

            avilysFiles.Clear();
            avilysLibraries.Clear();
            icoLibraries.Clear();

            if (availableModulesXml == null)
            {
                return false;
            }

            // localLangName is read here and later copied into each group by
            // GetAvailableModuleGroupsFromXml. Modules therefore have to be loaded before groups
            // for the groups to carry the current language.
            if (multiLanguage != null)
            {
                localLangName = multiLanguage.SelectedLanguage;
            }
            else
            {
                localLangName = "";
            }

            // The serializer builds a separate AvilysModuleManager from the document text. A root
            // other than updatecategories, or malformed content, makes Deserialize throw
            // InvalidOperationException, which is not caught here.
            XmlSerializer mySerializer = new XmlSerializer(typeof(AvilysModuleManager));
            StringReader myFileReader = new StringReader(availableModulesXml.InnerXml);

            // The temporary instance runs the normal constructor, so its lists start empty and
            // hold only what the document contains.
            AvilysModuleManager myAvilysManager = (AvilysModuleManager)mySerializer.Deserialize(myFileReader);

            // Copy all modules and libraries into the existing lists
            myAvilysManager.availableModules.CopyTo(ref availableModules);
            // Each deserialized list is passed to the CopyTo extension together with this
            // instance's matching field by reference, so the field itself may be reassigned there.
            // The temporary instance is not kept after this method.
            myAvilysManager.avilysLibraries.CopyTo(ref avilysLibraries);
            myAvilysManager.avilysFiles.CopyTo(ref avilysFiles);
            myAvilysManager.icoLibraries.CopyTo(ref icoLibraries);

            return true;
        }

        /// <summary>
        /// This is for fetching group information from xml
        /// </summary>
        private

            bool GetAvailableModuleGroupsFromXml(XmlDocument myDoc)
        {
            // Walks the groups document by hand. The expected shape is groups/group with title,
            // titletranslations/translation/(translationlanguage, translationvalue) and guids/guid
            // children, and elements with other names are skipped at every level. The method
            // returns true whenever it returns normally. A malformed guid throws FormatException
            // out of it, leaving the groups read so far in the list.
            if (moduleGroups == null)
            {
                moduleGroups = new List<AvilysModuleGroup>();
            }

            // Clear, so renewed data is used, also when loading modules from xml failed
            moduleGroups.Clear();

            // myDoc must not be null; GetAvailableModuleGroups passes only a document it has
            // checked.
            if (myDoc.ChildNodes.Count > 0)
            {
                AvilysModuleGroup myModGroup = null;
                XMLValueTranslation myTrans;

                // Only top-level children are scanned, so an XML declaration or comment before the
                // groups element is passed over by the name test.
                foreach (XmlNode myNode in myDoc)
                {
                    if (myNode.Name == "groups")
                    {
                        foreach (XmlNode mygNode in myNode.ChildNodes) //groups
                        {
                            if (mygNode.Name == "group")
                            {
                                // The group is added before its children are read, so it stays in
                                // the list even if reading its guids throws later.
                                myModGroup = new AvilysModuleGroup();
                                // Stores the language chosen when modules were last loaded, or an
                                // empty string if no MultiLanguage object was set then.
                                myModGroup.LocalLangName = localLangName;
                                moduleGroups.Add(myModGroup);

                                foreach (XmlNode myChildNode in mygNode.ChildNodes) //title, titletranslations, guids
                                {
                                    if (myChildNode.Name == "title")
                                    {
                                        myModGroup.Title = myChildNode.InnerText;
                                    }
                                    else if (myChildNode.Name == "titletranslations")
                                    {
                                        foreach (XmlNode myTranslationNode in myChildNode.ChildNodes) //translations
                                        {
                                            if (myTranslationNode.Name == "translation")
                                            {
                                                // A fresh translation is created per translation
                                                // element. One that lacks its language or value
                                                // child is still added, with that property left as
                                                // the new object holds it.
                                                myTrans = new XMLValueTranslation();

                                                foreach (XmlNode myTransValueNode in myTranslationNode.ChildNodes) //language, translationvalue
                                                {
                                                    if (myTransValueNode.Name == "translationlanguage")
                                                    {
                                                        if (myTrans != null)
                                                        {
                                                            myTrans.Language = myTransValueNode.InnerText;
                                                        }
                                                    }
                                                    else if (myTransValueNode.Name == "translationvalue")
                                                    {
                                                        if (myTrans != null)
                                                        {
                                                            myTrans.TranslationValue = myTransValueNode.InnerText;
                                                        }
                                                    }
                                                }

                                                if (myTrans != null)
                                                {
                                                    if (myModGroup != null)
                                                    {
                                                        myModGroup.TitleTranslations.Add(myTrans);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (myChildNode.Name == "guids")
                                    {
                                        foreach (XmlNode guidNode in myChildNode.ChildNodes) //guids
                                        {
                                            if (guidNode.Name == "guid")
                                            {
                                                // Guid(string) accepts the hyphenated form that
                                                // SaveAvailableModuleGroupsToXML writes; other text
                                                // throws FormatException.
                                                Guid mGuid = new Guid(guidNode.InnerText);
                                                myModGroup.IdList.Add(mGuid);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Also returned for a document with no children, which leaves the group list empty.
            return true;
        }

        /// <summary>
        /// This is for downloading the available module group xml from the update server
        /// and storing the data in the Moduel Group List
        /// </summary>
        public bool GetAvailableModuleGroups()
        {
            // Like LoadAvailableModules, this fetches only when no document was set by hand. False
            // means there is no document; a successful parse replaces the whole group list.
            if (!manualXMLs)
            {
                availableModuleGroupsXml = GetAvailableModuleGroupsXml();
            }
            if (availableModuleGroupsXml != null)
            {
                if (GetAvailableModuleGroupsFromXml(availableModuleGroupsXml))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// This is for saving the loaded module groups to the xml page
        /// </summary>
        private XmlDocument SaveAvailableModuleGroupsToXML()
        {
            // Builds the structure that GetAvailableModuleGroupsFromXml reads back: one groups
            // root with one group per entry. No XML declaration is added and the method never
            // returns null; an empty list gives only an empty groups element.
            if (moduleGroups == null)
            {
                moduleGroups = new List<AvilysModuleGroup>();
            }

            XmlDocument myDoc = null;

            myDoc = new XmlDocument();

            XmlElement update1 = myDoc.CreateElement("groups");
            myDoc.AppendChild(update1);

            XmlElement update2 = null;
            XmlElement update3 = null;
            XmlElement update4 = null;
            XmlElement update5 = null;

            // Each group is written as title, titletranslations, guids. The reader matches
            // elements by name, so this order is not needed to read the file back.
            foreach (AvilysModuleGroup modGroup in moduleGroups)
            {
                //1. first node
                update2 = myDoc.CreateElement("group");
                update1.AppendChild(update2);

                update3 = myDoc.CreateElement("title");
                update3.InnerText = modGroup.Title;
                update2.AppendChild(update3);

                // Title Translations
                update3 = myDoc.CreateElement("titletranslations");
                update2.AppendChild(update3);

                foreach (XMLValueTranslation myTranslationNode in modGroup.TitleTranslations)
                {
                    update4 = myDoc.CreateElement("translation");
                    update3.AppendChild(update4);

                    update5 = myDoc.CreateElement("translationlanguage");
                    update5.InnerText = myTranslationNode.Language;
                    update4.AppendChild(update5);

                    update5 = myDoc.CreateElement("translationvalue");
                    update5.InnerText = myTranslationNode.TranslationValue;
                    update4.AppendChild(update5);
                }

                // Guids
                update3 = myDoc.CreateElement("guids");
                update2.AppendChild(update3);

                foreach (Guid myGuid in modGroup.IdList)
                {
                    update4 = myDoc.CreateElement("guid");
                    // Guid.ToString() gives the 36-character hyphenated form, which new
                    // Guid(string) on the reading side accepts.
                    update4.InnerText = myGuid.ToString();
                    update3.AppendChild(update4);
                }
            }

            return myDoc;
        }

        /// <summary>
        /// This is used to save the module groups to the given website uri
        /// </summary>
        public bool SaveAvailableModuleGroups(Uri myUri)
        {
            if (myUri == null)
            {
                return false;
            }

            XmlDocument myDoc = SaveAvailableModuleGroupsToXML();

            if (myDoc == null)
            {
                return false;
            }

            Uri uploadUri = new Uri(myUri.AbsoluteUri + _xmlFolder + "/" + _modulegroupsXML);

            // UploadXML returns false only for null arguments; network or file errors leave this
            // method as exceptions.
            if (!UploadXML(uploadUri, myDoc))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This is used to save the module groups to the given local folder
        /// </summary>
        public bool SaveAvailableModuleGroups(string myFolder)
        {
            // Writes to myFolder\_ModulesAndGroups\modulegroups.xml, the same relative place
            // GetAvailableModuleGroupsXml reads in LocalFolder mode, so a folder saved here can
            // serve as UpdateFolder.
            if (myFolder == null)
            {
                return false;
            }

            XmlDocument myDoc = SaveAvailableModuleGroupsToXML();

            if (myDoc == null)
            {
                return false;
            }

            // Directory creation sits outside the try, so an invalid path or missing rights
            // throws; only a failing Save turns into false.
            myFolder = System.IO.Path.Combine(myFolder, _xmlFolder);
            // Make sure that folder exists
            if (!Directory.Exists(myFolder))
            {
                Directory.CreateDirectory(myFolder);
            }

            myFolder = System.IO.Path.Combine(myFolder, _modulegroupsXML);

            try
            {
                myDoc.Save(myFolder);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This is for downloading the look icons for the modules
        /// </summary>
        public bool GetAvailableModuleIcons()
        {
            // Fills ModuleIcon for catalogue entries that lack one, using the icon of Versions[0].
            // Entries with no versions or an empty IconURL are skipped. Each icon error is
            // swallowed and leaves that icon null, so the method returns true whenever the list is
            // not null.
            if (availableModules == null)
            {
                return false;
            }

            // One WebClient serves all icons because the downloads run one after another with the
            // blocking DownloadFile.
            WebClient modWebClient = new WebClient();
            string tempFile = "";
            Image modImg = null;
            string modFolder = "";

            // An icon already present, such as one set by LoadInstalledModules from the module's
            // button image, is kept and not reloaded.
            foreach (AvilysAvailableModule myModule in availableModules)
            {
                // Check for icon already there: myModule.ModuleIcon != null
                if (myModule.ModuleIcon != null)
                {
                    // Do nothing: Module icon is already filled
                }
                else if (myModule.Versions == null)
                {
                    continue;
                }
                else if (myModule.Versions.Count == 0)
                {
                    continue;
                }
                else if (myModule.Versions[0].IconURL == "")
                {
                    continue;
                }
                else
                {
                    // The temp name is the file name of the icon URL, so two modules whose icons
                    // share a file name use the same temp file in turn. Deleting it before and
                    // after each use keeps their contents apart.
                    try
                    {
                        // We do not need to save the file to hd, but WebClient can only download to a file, so we save it temporarily, open it and then delete
                        tempFile = System.IO.Path.Combine(myAppFolder, "Temp", System.IO.Path.GetFileName(myModule.Versions[0].IconURL));
                        // Make sure that it is deleted before we try to create it
                        if (File.Exists(tempFile))
                        {
                            File.Delete(tempFile);
                        }

                        // Web mode downloads to the temp file and reads it from there. LocalFolder
                        // mode reads the icon in place from the update folder without copying it.
                        if (updateSource == UpdateSource.Web)
                        {
                            modWebClient.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.Reload);
                            modWebClient.DownloadFile(updateURL + myModule.Versions[0].IconURL.TrimStart('/'), tempFile);
                            modFolder = tempFile;
                        }
                        else if (updateSource == UpdateSource.LocalFolder)
                        {
                            // "/icons/a.png" becomes "icons\a.png" and is joined to the update
                            // folder.
                            modFolder = System.IO.Path.Combine(updateFolder, myModule.Versions[0].IconURL.TrimStart('/').Replace("/", "\\"));
                        }

                        FileStream fStream = new FileStream(modFolder, FileMode.Open);

                        // Create and clone Image
                        modImg = Image.FromStream(fStream);
                        fStream.Close();
                        // The stream is closed right after decoding. Only the clone is stored on
                        // the module; the image decoded from the stream is disposed just below.
                        myModule.ModuleIcon = (Image)modImg.Clone();
                        // Clean up
                        modImg.Dispose();
                        modImg = null;

                        // We do not need to save the file to hd, but WebClient can only download to a file and we copied it in memory, so we delete it
                        if (File.Exists(tempFile))
                            File.Delete(tempFile);
                    }
                    catch
                    {
                        // Image not avilable or other error
                    }
                }
            }

            // Reached once every module has been tried; failures show only as ModuleIcon left
            // null.
            return true;
        }

        /// <summary>
        /// This is used to load the version numbers of the installed modules and libraries
        /// </summary>
        public bool LoadInstalledModules(AvilysModuleHost moduleHost)
        {
            // Merges what the module host has loaded into the catalogue. It then reads the file
            // versions of icon libraries, framework libraries and framework files found beside the
            // entry executable. A loaded module unknown to the catalogue is added with a
            // LocalVersion and the metadata read from the module. The method returns true whenever
            // it returns normally. MultiLanguage must be set when the host has modules, because
            // Translate is called on it without a check.
            if (moduleHost != null)
            {
                if (moduleHost.Modules.Count > 0)
                {

                    // Null entries in the host list are skipped; Module and AssemblyInfo of the
                    // other entries are used without checks.
                    foreach (AvilysClientModule myClientModule in moduleHost.Modules)
                    {
                        // ignore if this module does not exist
                        if (myClientModule == null)
                        {
                            continue;
                        }

                        IAvilysModuleInfo myModuleInfo = myClientModule.Module.ModuleInfo;
                        IAvilysModule myModule = (IAvilysModule)(myClientModule.Module);

                        AvilysAvailableModule av = null;

                        // -1 means the catalogue has no entry with this Id.
                        int i = GetModuleIndexById(myModuleInfo.Id);

                        if (i == -1) // does not exist in this module list
                        {
                            av = new AvilysAvailableModule();

                            av.Id = myModuleInfo.Id;
                            // The title comes from the module's button placement and the group
                            // title from its tab placement. Each is passed through
                            // multiLanguage.Translate together with the module type, the resource
                            // name and the placement text.
                            av.Title = multiLanguage.Translate(myClientModule.Module.GetType(), myModule.Placement.ButtonPlacement.ButtonName, myModule.Placement.ButtonPlacement.ButtonText, false);
                            av.GroupTitle = multiLanguage.Translate(myClientModule.Module.GetType(), myModule.Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabName, myModule.Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabText, false);
                            av.DeveloperCompany = myModuleInfo.Company;

                            av.LocalVersion = new AvilysAvailableModuleVersion();

                            av.LocalVersion.FileVersionMajor = myClientModule.AssemblyInfo.Version.Major;
                            av.LocalVersion.FileVersionMinor = myClientModule.AssemblyInfo.Version.Minor;
                            av.LocalVersion.FileVersionBuild = myClientModule.AssemblyInfo.Version.Build;
                            av.LocalVersion.FileVersionRevision = myClientModule.AssemblyInfo.Version.Revision;
                            av.LocalVersion.FilePath = myClientModule.ModulePath;
                            // Any certification level other than None counts as certified.
                            av.LocalVersion.IsJalvorioCertified = (!(myClientModule.JalvorioCertified == JalvorioCertification.None));
                            // FileInfo.Length throws FileNotFoundException if ModulePath does not
                            // exist. Only this branch records Size, so a catalogue entry gets a
                            // LocalVersion without Size in the other branch.
                            FileInfo myInfo = new FileInfo(myClientModule.ModulePath);
                            av.LocalVersion.Size = myInfo.Length;
                            av.ModuleIcon = myModule.Placement.ButtonPlacement.ButtonImage;

                            availableModules.Add(av);
                        }
                        else
                        {
                            availableModules[i].Title = multiLanguage.Translate(myClientModule.Module.GetType(), myModule.Placement.ButtonPlacement.ButtonName, myModule.Placement.ButtonPlacement.ButtonText, false);
                            availableModules[i].GroupTitle = multiLanguage.Translate(myClientModule.Module.GetType(), myModule.Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabName, myModule.Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabText, false);
                            availableModules[i].DeveloperCompany = myModuleInfo.Company;

                            availableModules[i].ModuleIcon = myModule.Placement.ButtonPlacement.ButtonImage;

                            // A new version object replaces the previous LocalVersion, so values
                            // from an earlier call do not mix with those of the current assembly.
                            AvilysAvailableModuleVersion myVersion = new AvilysAvailableModuleVersion();
                            myVersion.FileVersionMajor = myClientModule.AssemblyInfo.Version.Major;
                            myVersion.FileVersionMinor = myClientModule.AssemblyInfo.Version.Minor;
                            myVersion.FileVersionBuild = myClientModule.AssemblyInfo.Version.Build;
                            myVersion.FileVersionRevision = myClientModule.AssemblyInfo.Version.Revision;
                            myVersion.FilePath = myClientModule.ModulePath;
                            myVersion.IsJalvorioCertified = (!(myClientModule.JalvorioCertified == JalvorioCertification.None));

                            availableModules[i].LocalVersion = myVersion;
                            av = availableModules[i];
                        }

                        // Get License information

                        try
                        {
                            // LicenseNeeded becomes true only when IsValidLicenseAvailable returns
                            // normally. Any exception, including NotImplementedException, marks
                            // the module as needing no license and leaves LicenseAvailable at its
                            // previous value.
                            av.LicenseAvailable = myClientModule.Module.IsValidLicenseAvailable();
                            av.LicenseNeeded = true;
                        }
                        catch (NotImplementedException)
                        {
                            av.LicenseNeeded = false;
                        }
                        catch (Exception)
                        {
                            av.LicenseNeeded = false;
                        }

                        // Limitations are read only for licensed modules. GetLicenseLimitations is
                        // outside the try, so an exception from it leaves this method. A null or
                        // empty set means no limits.
                        if (av.LicenseAvailable)
                        {
                            HashSet<AvilysModuleLicenseLimitation> licLimitation = myClientModule.Module.GetLicenseLimitations();

                            if (licLimitation != null && licLimitation.Count > 0)
                            {
                                av.LicenseLimited = true;
                            }
                            else
                            {
                                av.LicenseLimited = false;
                            }
                        }
                    }
                }
            }

            // Ico Libraries
            string libDir;
            // An icon library's local file is expected at <entry folder>\Modules\<Title>. Only
            // entries that have a LatestIcoLibrary from the catalogue are checked, and a missing
            // file leaves LocalIcoLibrary as it was.
            AvilysIcoLibraryVersion myIcoVersion;
            foreach (AvilysIcoLibrary myIcoLib in icoLibraries)
            {
                if (myIcoLib != null)
                {
                    if (myIcoLib.LatestIcoLibrary != null)
                    {
                        libDir = System.IO.Path.Combine(System.IO.Path.Combine(GetApplicationFolder(), "Modules"), myIcoLib.Title);

                        // File.Exists needs a file, so Title must be the full file name including
                        // its extension.
                        if (File.Exists(libDir))
                        {
                            try
                            {
                                myIcoVersion = new AvilysIcoLibraryVersion();

                                myIcoVersion.FilePath = libDir;
                                // FilePrivatePart is stored as the revision, giving the same
                                // four-part order as the assembly versions above. Each call reads
                                // the file's version resource again.
                                myIcoVersion.FileVersionMajor = FileVersionInfo.GetVersionInfo(libDir).FileMajorPart;
                                myIcoVersion.FileVersionMinor = FileVersionInfo.GetVersionInfo(libDir).FileMinorPart;
                                myIcoVersion.FileVersionBuild = FileVersionInfo.GetVersionInfo(libDir).FileBuildPart;
                                myIcoVersion.FileVersionRevision = FileVersionInfo.GetVersionInfo(libDir).FilePrivatePart;

                                myIcoLib.LocalIcoLibrary = myIcoVersion; // do this last so we dont write dirty values into the ico library when an exception occurs
                            }
                            catch
                            {
                                //do nothing
                            }
                        }
                    }
                }
            }

            // Avilys Libraries
            AvilysLibraryVersion myLibraryVersion;
            // Framework libraries are looked up in <entry folder>\Library\<Title> under the same
            // rules as icon libraries. The AvilysLibraries property returns the same list as the
            // field.
            foreach (AvilysLibrary myAvilysLib in AvilysLibraries)
            {
                if (myAvilysLib != null)
                {
                    if (myAvilysLib.LatestLibrary != null)
                    {
                        libDir = System.IO.Path.Combine(System.IO.Path.Combine(GetApplicationFolder(), "Library"), myAvilysLib.Title);

                        if (File.Exists(libDir))
                        {
                            try
                            {
                                myLibraryVersion = new AvilysLibraryVersion();

                                myLibraryVersion.FilePath = libDir;
                                myLibraryVersion.FileVersionMajor = FileVersionInfo.GetVersionInfo(libDir).FileMajorPart;
                                myLibraryVersion.FileVersionMinor = FileVersionInfo.GetVersionInfo(libDir).FileMinorPart;
                                myLibraryVersion.FileVersionBuild = FileVersionInfo.GetVersionInfo(libDir).FileBuildPart;
                                myLibraryVersion.FileVersionRevision = FileVersionInfo.GetVersionInfo(libDir).FilePrivatePart;

                                myAvilysLib.LocalLibrary = myLibraryVersion; // do this last so we dont write dirty values into the dll when an exception occurs
                            }
                            catch
                            {
                                //do nothing
                            }
                        }
                    }
                }
            }

            // Avilys Files
            foreach (AvilysLibrary myAvilysFile in AvilysFiles)
            {
                if (myAvilysFile != null)
                {
                    if (myAvilysFile.LatestLibrary != null)
                    {
                        // Framework files sit directly in the entry folder. One of them,
                        // AVILYS.EXE, decides in BuildDownloadList whether the framework libraries
                        // are queued as well.
                        libDir = System.IO.Path.Combine(GetApplicationFolder(), myAvilysFile.Title);

                        if (File.Exists(libDir))
                        {
                            try
                            {
                                myLibraryVersion = new AvilysLibraryVersion();

                                myLibraryVersion.FilePath = libDir;
                                myLibraryVersion.FileVersionMajor = FileVersionInfo.GetVersionInfo(libDir).FileMajorPart;
                                myLibraryVersion.FileVersionMinor = FileVersionInfo.GetVersionInfo(libDir).FileMinorPart;
                                myLibraryVersion.FileVersionBuild = FileVersionInfo.GetVersionInfo(libDir).FileBuildPart;
                                myLibraryVersion.FileVersionRevision = FileVersionInfo.GetVersionInfo(libDir).FilePrivatePart;

                                myAvilysFile.LocalLibrary = myLibraryVersion; // do this last so we dont write dirty values into the dll when an exception occurs
                            }
                            catch
                            {
                                //do nothing
                            }
                        }
                    }
                }
            }

            // Also returned when the host is null or has no modules; in that case only the file
            // versions are refreshed.
            return true;
        }

        /// <summary>
        /// Returns the folder of the process's entry executable, not of this library, so the
        /// Modules and Library paths above depend on which program hosts the manager.
        /// </summary>
        private

        string GetApplicationFolder()
        {
            Assembly currentAssembly = Assembly.GetEntryAssembly();
            return System.IO.Path.GetDirectoryName(currentAssembly.Location);
        }

        /// <summary>
        /// Builds a list of ModuleVersions, which should be downloaded
        /// </summary>
        private AvilysAvailableModuleVersion GetVersionToDownload(AvilysAvailableModule mymod, bool WantUpdate, bool WantDownload)
        {
            if (mymod == null)
            {
                return null;
            }
            // Versions must not be null; an empty list gives null for every combination of flags.
            if (mymod.Versions.Count == 0)
            {
                return null;
            }
            else
            {
                // WantDownload wins over WantUpdate when both are set.
                if (WantDownload)
                {
                    if (mymod.Versions.Count == 1)
                    {
                        return mymod.Versions[0];
                    }
                    else if (mymod.Versions.Count == 2)
                    {
                        // CompareToVersion below 0 means the left version is older; with equal
                        // versions Versions[0] is returned.
                        if (mymod.Versions[0].CompareToVersion(mymod.Versions[1]) < 0)
                        {
                            return mymod.Versions[1];
                        }
                        else
                        {
                            return mymod.Versions[0];
                        }
                    }
                }
                else
                {
                    // Without an installed copy nothing is returned here, so only WantDownload can
                    // queue a module that is not installed.
                    if (mymod.LocalVersion == null)
                    {
                        return null;
                    }
                    // searching for update
                    if (mymod.Versions.Count == 1)
                    {
                        // A single newer version is taken when updates are wanted or when it is
                        // marked critical; an equal or older one gives null.
                        if (mymod.Versions[0].CompareToVersion(mymod.LocalVersion) > 0)
                        {
                            if (WantUpdate || mymod.Versions[0].IsCriticalUpdate)
                            {
                                return mymod.Versions[0];
                            }
                            else { return null; }
                        }
                        else { return null; }
                    }
                    else if (mymod.Versions.Count == 2)
                    {
                        // With two versions and WantUpdate, only the newer of the pair is
                        // considered. If it is not newer than the local copy, the older one is not
                        // tried.
                        if (WantUpdate)
                        {
                            if (mymod.Versions[0].CompareToVersion(mymod.Versions[1]) < 0) // sortiert die neueste Version nach hinten
                            {
                                if (mymod.Versions[1].CompareToVersion(mymod.LocalVersion) > 0)
                                {
                                    return mymod.Versions[1];
                                }
                                else { return null; }
                            }
                            else
                            {
                                if (mymod.Versions[0].CompareToVersion(mymod.LocalVersion) > 0)
                                {
                                    return mymod.Versions[0];
                                }
                                else { return null; }
                            }
                        }
                        else // only critical updates
                        {
                            // Without WantUpdate only critical versions count, and Versions[0] is
                            // checked first. If it is critical but not newer than the local copy,
                            // Versions[1] is never checked.
                            if (mymod.Versions[0].IsCriticalUpdate)
                            {
                                if (mymod.Versions[0].CompareToVersion(mymod.LocalVersion) > 0)
                                {
                                    return mymod.Versions[0];
                                }
                                else { return null; }
                            }
                            else if (mymod.Versions[1].IsCriticalUpdate)
                            {
                                if (mymod.Versions[1].CompareToVersion(mymod.LocalVersion) > 0)
                                {
                                    return mymod.Versions[1];
                                }
                                else { return null; }
                            }
                            else { return null; }
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                // Reached only with WantDownload and three or more versions.
                return null;
            }
        }

        /// <summary>
        /// Gets a DownloadList Item for the FileURL in the List or adds a new DownloadList Item
        /// </summary>
        /// <param name="FileURL">URL or path of the file to download</param>
        /// <returns>DownloadList Item</returns>
        private DownloadListItem GetDownloadListItem(string FileURL)
        {
            if (downloadList == null)
            {
                downloadList = new List<DownloadListItem>();
            }

            foreach (DownloadListItem myDLL in downloadList)
            {
                if (Path.GetFileName(myDLL.FileURL).ToUpper().Equals(Path.GetFileName(FileURL).ToUpper()))
                {
                    return myDLL;
                }
            }

            // Only FileURL is set here. BuildDownloadList recognises such a fresh item by its
            // FileSize of 0 and fills in the rest.
            DownloadListItem newDDL = new DownloadListItem();
            newDDL.FileURL = FileURL;
            downloadList.Add(newDDL);
            return newDDL;
        }

        /// <summary>
        /// Checks whether the files of the previous download list have been processed
        /// </summary>
        public bool IsPreviousDownloadFinished()
        {
            // Returns false while some item downloaded successfully, still needs saving and was
            // not cancelled; failed and cancelled items do not block. Within this class
            // NeedsToBeSaved is written only as false, after a failed start.
            if (downloadList == null) return true;
            if (downloadList.Count == 0) return true;

            bool finished = true;

            foreach (DownloadListItem myDLL in downloadList)
            {
                // A single blocking item is enough to keep the result false.
                if (myDLL.Successful && (myDLL.NeedsToBeSaved == true && myDLL.Cancelled == false))
                {
                    finished = false;
                }
            }

            return finished;
        }

        /// <summary>
        /// This is downloading the new versions to
        /// </summary>
        public bool BuildDownloadList(ClientModuleMaintenance[] clientModuleMaintenanceList, DateTime serverDate)
        {
            // No new list is built while earlier downloads still wait to be saved; false here
            // means nothing was changed.
            if (IsPreviousDownloadFinished() == false)
            {
                return false;
            }

            // Clearing drops every item, finished ones included, so their progress no longer
            // counts in ShowAllDownloadsProgress.
            if (downloadList == null)
            {
                downloadList = new List<DownloadListItem>();
            }
            else
                downloadList.Clear();

            DownloadListItem d = null;

            // Items are queued in this order: module files with their language files and library
            // dependencies; then icon libraries, but only if something was queued so far; then
            // outdated framework files with their languages; then every framework library if
            // AVILYS.EXE is outdated.
            foreach (AvilysAvailableModule mymod in availableModules)
            {
                // Check Client Module maintenance; if the maintenance is missing or expired, skip this module
                bool maintenanceExpired = false;

                // clientModuleMaintenanceList must not be null. With an empty array no module has
                // a maintenance record, and modules without a record are not skipped.
                foreach (ClientModuleMaintenance clientModMaintenance in clientModuleMaintenanceList)
                {
                    // Check if maintenance record is for our module
                    if (clientModMaintenance.ModuleGuid.CompareTo(mymod.Id) == 0)
                    {
                        // A record without an end date, or one ending before serverDate, blocks
                        // the module. An end equal to serverDate still counts as valid, because
                        // CompareTo returns 0 there.
                        if (!clientModMaintenance.MaintenanceUntil.HasValue ||
                            clientModMaintenance.MaintenanceUntil.Value.CompareTo(serverDate) < 0)
                        {
                            maintenanceExpired = true;
                        }

                        // Only the first record found for a module is considered.
                        break;
                    }
                }

                if (maintenanceExpired)
                {
                    continue;
                }

                // WantUpdate and WantDownload come from the module entry; with both false,
                // critical updates can still pass through GetVersionToDownload.
                AvilysAvailableModuleVersion modversion = GetVersionToDownload(mymod, mymod.WantUpdate, mymod.WantDownload);

                if (modversion == null)
                {
                     continue;
                }
                {
                    if (updateSource == UpdateSource.Web)
                    {
                        d = GetDownloadListItem(updateURL + modversion.FileURL.TrimStart('/'));
                    }
                    else if (updateSource == UpdateSource.LocalFolder)
                    {
                        d = GetDownloadListItem(System.IO.Path.Combine(updateFolder, modversion.FileURL.TrimStart('/').Replace("/", "\\")));
                    }

                    // FileSize 0 marks an item that GetDownloadListItem has just created. The
                    // first module owning a file therefore sets size, version, type and paths,
                    // while a later module pointing at the same file name only appends its title.
                    // With modules A and B sharing "shared.dll", the description becomes "A; B"
                    // and the size is A's.
                    if (d.FileSize == 0)
                    {
                        d.FileSize = modversion.Size;
                        d.FileVersion = modversion.VersionString;

                        // With neither flag set, GetVersionToDownload returns a version only when
                        // it is critical, so the third case is always a critical update.
                        if (mymod.WantUpdate)
                        {
                            d.DownloadType = DownloadItemType.ModuleUpdate;
                        }
                        else if (mymod.WantDownload)
                        {
                            d.DownloadType = DownloadItemType.ModuleNew;
                        }
                        else
                        {
                            d.DownloadType = DownloadItemType.ModuleCriticalUpdate;
                        }

                        // For an installed module, CopyToPath keeps the install location and the
                        // download goes to the app data folder under the installed file name. An
                        // install path of "C:\App\Modules\Foo.dll" gives FilePath "<app
                        // data>\Foo.dll". New modules get no CopyToPath and use the file name from
                        // the catalogue URL.
                        if (mymod.LocalVersion != null)
                        {
                            d.CopyToPath = mymod.LocalVersion.FilePath;
                            d.FilePath = System.IO.Path.Combine(myAppFolder, Path.GetFileName(mymod.LocalVersion.FilePath));
                        }
                        else
                        {
                            d.FilePath = System.IO.Path.Combine(myAppFolder, Path.GetFileName(modversion.FileURL));
                        }

                        d.FileDescription = mymod.Title;
                    }
                    else
                    {
                        // multiple mods addd to one dll, we count the progress per mod, but still update the whole dll (check for file url in the beginning)
                        d.FileDescription = d.FileDescription + "; " + mymod.Title;
                    }

                    // Each language file becomes its own item, and d now points to it, so the
                    // module item is not changed after this point. If a language file shares its
                    // name with an earlier item, that item's type, description, path and size are
                    // overwritten.
                    if (modversion.AvailableLanguages != null)
                    {
                        foreach (AvilysAvailableModuleVersionLanguage myLang in modversion.AvailableLanguages)
                        {
                            if (updateSource == UpdateSource.Web)
                            {
                                d = GetDownloadListItem(updateURL + myLang.FileURL.TrimStart('/'));
                            }
                            else if (updateSource == UpdateSource.LocalFolder)
                            {
                                // Path.Combine with a single element returns that element, so this
                                // is plain concatenation that relies on the trailing backslash
                                // added by the UpdateFolder setter.
                                d = GetDownloadListItem(System.IO.Path.Combine(new string[] { updateFolder + myLang.FileURL.TrimStart('/').Replace("/", "\\") }));
                            }

                            d.DownloadType = DownloadItemType.LanguageFile;
                            d.FileDescription = Path.GetFileName(myLang.FileURL);
                            d.FilePath = System.IO.Path.Combine(myAppFolder, Path.GetFileName(myLang.FileURL));
                            d.FileSize = myLang.Size;
                        }
                    }

                    // Library dependencies are queued as Library items in the same way, one item
                    // per file name across all modules.
                    if (modversion.LibraryDependencies != null)
                    {
                        foreach (AvilysModuleLibrary myLib in modversion.LibraryDependencies)
                        {

                            if (updateSource == UpdateSource.Web)
                            {
                                d = GetDownloadListItem(updateURL + myLib.FileURL.TrimStart('/'));
                            }
                            else if (updateSource == UpdateSource.LocalFolder)
                            {
                                d = GetDownloadListItem(System.IO.Path.Combine(updateFolder, myLib.FileURL.TrimStart('/').Replace("/", "\\")));
                            }

                            d.DownloadType = DownloadItemType.Library;
                            d.FileDescription = Path.GetFileName(myLib.FileURL);
                            d.FilePath = System.IO.Path.Combine(myAppFolder, Path.GetFileName(myLib.FileURL));
                            d.FileSize = myLib.Size;
                        }
                    }
                }
            }

            // Icon libraries are queued only when at least one module, language or library file
            // was queued above.
            if (downloadList != null)
            {
                if (downloadList.Count > 0) // we have to download updates
                {
                    // Ico Libraries
                    foreach (AvilysIcoLibrary myIcoLib in icoLibraries)
                    {
                        if (myIcoLib.LatestIcoLibrary == null)
                        {
                            continue;
                        }
                        // An icon library not found locally is not queued; only installed ones are
                        // brought up to date.
                        if (myIcoLib.LocalIcoLibrary == null)
                        {
                            continue;
                        }
                        // A local version equal to or newer than the catalogue's means the library
                        // is skipped.
                        if (myIcoLib.LocalIcoLibrary.CompareToVersion(myIcoLib.LatestIcoLibrary) >= 0)
                        {
                            continue;
                        }

                        if (updateSource == UpdateSource.Web)
                        {
                            d = GetDownloadListItem(updateURL + myIcoLib.LatestIcoLibrary.FileURL.TrimStart('/'));
                        }
                        else if (updateSource == UpdateSource.LocalFolder)
                        {
                            d = GetDownloadListItem(System.IO.Path.Combine(updateFolder, myIcoLib.LatestIcoLibrary.FileURL.TrimStart('/').Replace("/", "\\")));
                        }

                        d.DownloadType = DownloadItemType.IcoLibrary;
                        d.FileDescription = Path.GetFileName(myIcoLib.LatestIcoLibrary.FileURL);
                        d.FilePath = System.IO.Path.Combine(myAppFolder, Path.GetFileName(myIcoLib.LatestIcoLibrary.FileURL));
                        d.FileSize = myIcoLib.LatestIcoLibrary.Size;
                    }
                }
            }

            // Avilys Library files
            if (downloadList != null)
            {
                // First pass: find the entry whose local file is AVILYS.EXE, compared without
                // regard to case, and note whether it is older than the catalogue version. The
                // loop stops at that entry whether or not it is outdated.
                bool updateAvilysFramework = false;
                foreach (AvilysLibrary myLib in avilysFiles)
                {
                    if (myLib.LatestLibrary == null)
                    {
                        continue;
                    }

                    if (myLib.LocalLibrary != null)
                    {
                        // Special handling for avilys.exe
                        if (Path.GetFileName(myLib.LocalLibrary.FilePath).ToUpper().Equals("AVILYS.EXE"))
                        {
                            if (myLib.LocalLibrary.CompareToVersion(myLib.LatestLibrary) < 0)
                            {
                                updateAvilysFramework = true;
                            }

                            break;
                        }
                    }
                }

                // Second pass: a framework file is queued when it is missing locally or older than
                // the catalogue version. Unlike icon libraries, missing files are queued too, and
                // this runs even when no module was queued.
                foreach (AvilysLibrary myLib in avilysFiles)
                {
                    if (myLib.LatestLibrary == null)
                    {
                        continue;
                    }

                    if (myLib.LocalLibrary != null)
                    {
                        if (myLib.LocalLibrary.CompareToVersion(myLib.LatestLibrary) >= 0)
                        {
                            continue;
                        }
                    }

                    if (updateSource == UpdateSource.Web)
                    {
                        d = GetDownloadListItem(updateURL + myLib.LatestLibrary.FileURL.TrimStart('/'));
                    }
                    else if (updateSource == UpdateSource.LocalFolder)
                    {
                        d = GetDownloadListItem(System.IO.Path.Combine(updateFolder, myLib.LatestLibrary.FileURL.TrimStart('/').Replace("/", "\\")));
                    }

                    d.DownloadType = DownloadItemType.AvilysFile;
                    d.FileDescription = Path.GetFileName(myLib.LatestLibrary.FileURL);
                    d.FilePath = System.IO.Path.Combine(myAppFolder, Path.GetFileName(myLib.LatestLibrary.FileURL));
                    d.FileSize = myLib.LatestLibrary.Size;

                    // languages?
                    foreach (AvilysAvailableModuleVersionLanguage myLang in myLib.LatestLibrary.AvailableLanguages)
                    {
                        // AvailableLanguages of the latest library is iterated without a null
                        // check, so it must not be null here.
                        if (updateSource == UpdateSource.Web)
                        {
                            // Path.Combine adds no separator because updateURL already ends in
                            // '/', which Windows accepts as a directory separator. The result is
                            // the same plain concatenation used elsewhere.
                            d = GetDownloadListItem(System.IO.Path.Combine(updateURL, myLang.FileURL.TrimStart('/')));
                        }
                        else if (updateSource == UpdateSource.LocalFolder)
                        {
                            d = GetDownloadListItem(System.IO.Path.Combine(updateFolder, myLang.FileURL.TrimStart('/').Replace("/", "\\")));
                        }

                        d.DownloadType = DownloadItemType.LanguageFile;
                        d.FileDescription = Path.GetFileName(myLang.FileURL);
                        d.FilePath = System.IO.Path.Combine(myAppFolder, Path.GetFileName(myLang.FileURL));
                        d.FileSize = myLang.Size;
                    }
                }

                // Avilys Framework Libraries
                if (updateAvilysFramework)
                {
                    // When AVILYS.EXE is outdated, every framework library with a catalogue
                    // version is queued, whatever its local version.
                    foreach (AvilysLibrary myLib in avilysLibraries)
                    {
                        if (myLib.LatestLibrary == null)
                        {
                            continue;
                        }

                        if (updateSource == UpdateSource.Web)
                        {
                            d = GetDownloadListItem(updateURL + myLib.LatestLibrary.FileURL.TrimStart('/'));
                        }
                        else if (updateSource == UpdateSource.LocalFolder)
                        {
                            d = GetDownloadListItem(System.IO.Path.Combine(updateFolder, myLib.LatestLibrary.FileURL.TrimStart('/').Replace("/", "\\")));
                        }

                        d.DownloadType = DownloadItemType.Library;
                        d.FileDescription = Path.GetFileName(myLib.LatestLibrary.FileURL);

                        d.FilePath = System.IO.Path.Combine(myAppFolder, Path.GetFileName(myLib.LatestLibrary.FileURL));
                        d.FileSize = myLib.LatestLibrary.Size;

                        // languages?
                        foreach (AvilysAvailableModuleVersionLanguage myLang in myLib.LatestLibrary.AvailableLanguages)
                        {
                            if (updateSource == UpdateSource.Web)
                            {
                                d = GetDownloadListItem(System.IO.Path.Combine(updateURL, myLang.FileURL.TrimStart('/')));
                            }
                            else if (updateSource == UpdateSource.LocalFolder)
                            {
                                d = GetDownloadListItem(System.IO.Path.Combine(updateFolder, myLang.FileURL.TrimStart('/').Replace("/", "\\")));
                            }

                            d.DownloadType = DownloadItemType.LanguageFile;
                            d.FileDescription = Path.GetFileName(myLang.FileURL);
                            d.FilePath = System.IO.Path.Combine(myAppFolder, Path.GetFileName(myLang.FileURL));
                            d.FileSize = myLang.Size;
                        }
                    }
                }
            }
            // true means the list was rebuilt, even if it ended up empty.
            return true;
        }

        /// <summary>
        /// This starts downloading the new DLLs to the temp folder, then closes the
        /// dlls and copies the files from temp folder to application folder
        /// Caller should close all dlls before this function is called!
        /// </summary>
        public void StartDowloadingUpdates()
        {
            // Web mode starts each item as a separate asynchronous download and returns at once;
            // DownloadFinished raises the completion event after the last item finishes.
            // LocalFolder mode copies the files synchronously and raises the completion event
            // before returning. Both events should therefore be subscribed before calling.
            if (downloadList == null)
            {
                return;
            }
            if (downloadList.Count == 0)
            {
                return;
            }

            DownloadListItem wDLLItem;
            if (updateSource == UpdateSource.Web)
            {
                WebClient wClient;
                foreach (DownloadListItem wDL in downloadList)
                {
                    wDLLItem = wDL;

                    // Each item gets its own WebClient, because one WebClient runs only one
                    // asynchronous operation at a time.
                    wClient = new WebClient();
                    try
                    {
                        // BaseAddress holds the item's URL, so the shared handlers can find the
                        // item behind the sending client by comparing it with FileURL.
                        wClient.BaseAddress = wDLLItem.FileURL;
                        // Handlers are attached before the transfer starts, so a download that
                        // ends quickly still reports.
                        wClient.DownloadFileCompleted += new AsyncCompletedEventHandler(DownloadFinished);
                        wClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(DownloadProgress);
                        wClient.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.Reload);
                        wClient.DownloadFileAsync(new Uri(wDLLItem.FileURL), wDLLItem.FilePath);
                        // Stored so that CancelAllDownloads and the finalizer can cancel the
                        // transfer; it is set only when the start did not throw.
                        wDLLItem.WC = wClient;
                    }

                    catch
                    {
                        wDLLItem.Successful = false; // keep this at the top!
                        wDLLItem.Finished = true;
                        wDLLItem.NeedsToBeSaved = false;
                    }
                }
            }
            else if (updateSource == UpdateSource.LocalFolder)
            {
                foreach (DownloadListItem wDL in downloadList)
                {
                    wDLLItem = wDL;

                    // A source file missing from the update folder is skipped without marking its
                    // item.
                    if (File.Exists(wDLLItem.FileURL))
                    {
                        // An existing file at the target path is overwritten.
                        File.Copy(wDLLItem.FileURL, wDLLItem.FilePath, true);
                        // Set all values to successful
                        wDLLItem.DownloadProgress = wDLLItem.FileSize;
                        wDLLItem.Successful = true;
                        wDLLItem.Finished = true;
                        // Progress is reported after each copy. Because FileSize is copied into
                        // DownloadProgress, the total reaches the full size once every file has
                        // been copied.
                        ShowAllDownloadsProgress();
                    }
                }
                // This must be finished immediately!
                AllDownloadsFinished();
            }
        }

        /// <summary>
        /// This cancels all downloads
        /// </summary>
        public void CancelAllDownloads()
        {
            // Each running client is asked to cancel; its DownloadFileCompleted then reports
            // Cancelled, and DownloadFinished records the item as finished and unsuccessful. The
            // Cancelled flag also stops IsPreviousDownloadFinished from waiting on the item.
            if (downloadList == null) return;
            if (downloadList.Count == 0) return;

            foreach (DownloadListItem myDLL in downloadList)
            {
                // avoids exceptions and out-of-memory issues when the update is cancelled
                if (myDLL.WC != null) myDLL.WC.CancelAsync();
                myDLL.Cancelled = true;
            }
        }

        /// <summary>
        /// This is the eventhandler, when download progress changes
        /// </summary>
        private void DownloadProgress(object sender, DownloadProgressChangedEventArgs e)
        {
            // The sending client is matched to items by its BaseAddress; a sender that is not a
            // WebClient is ignored.
            string sendersFileURL = "";

            if (sender is WebClient)
            {
                sendersFileURL = (sender as WebClient).BaseAddress;
            }
            else { return; }

            // Every item with that URL is updated; because of the file-name matching there is
            // normally one.
            foreach (DownloadListItem myDLL in downloadList)
            {
                if (myDLL.FileURL == sendersFileURL)
                {
                    myDLL.DownloadProgress = e.BytesReceived;
                }
            }
            // Totals are recomputed over the whole list on every progress tick.
            ShowAllDownloadsProgress();
        }

        /// <summary>
        /// This is used to display the progress of all downloads, this throws the event!
        /// </summary>
        private void ShowAllDownloadsProgress()
        {
            // Sums received bytes and expected sizes across all items and passes both totals to
            // the subscriber. Items at 100 of 400 bytes and 0 of 600 bytes give (100, 1000).
            // Nothing is computed when no one has subscribed.
            if (AvilysModuleManagerDownloadProgress == null)
            {
                return;
            }
            long myBytesReceivedTotal = 0;
            long myBytesTotal = 0;

            foreach (DownloadListItem myDLL in downloadList)
            {
                myBytesReceivedTotal += myDLL.DownloadProgress;
                myBytesTotal += myDLL.FileSize;
            }

            AvilysModuleManagerDownloadProgress(myBytesReceivedTotal, myBytesTotal);
        }

        /// <summary>
        /// This is the eventhandler, when download is completed
        /// </summary>
        private void DownloadFinished(object sender, AsyncCompletedEventArgs e)
        {
            // Marks the item finished, and successful only when the transfer was neither cancelled
            // nor failed. Once no item is left unfinished, it raises the completion event.
            string sendersFileURL = "";

            if (sender is WebClient)
            {
                sendersFileURL = (sender as WebClient).BaseAddress;
            }
            else { return; }

            foreach (DownloadListItem myDLL in downloadList)
            {
                if (myDLL.FileURL == sendersFileURL)
                {
                    myDLL.Finished = true;

                    // e.Error holds the exception of a failed transfer; a cancel from
                    // CancelAllDownloads sets e.Cancelled.
                    if ((e.Cancelled == false) && (e.Error == null))
                    {
                        myDLL.Successful = true;
                    }
                    else
                    {
                        myDLL.Successful = false;
                    }
                }
            }

            // Check for all finished downloads
            bool allFinished = true;

            if (downloadList == null)
            {
                return;
            }

            // Items that failed to start were already marked finished, so they do not hold back
            // the completion event.
            foreach (DownloadListItem myDLL in downloadList)
            {
                allFinished = allFinished && myDLL.Finished;
            }

            if (allFinished)
            {
                AllDownloadsFinished();
            }
        }

        /// <summary>
        /// This is used to throw the event when all downloads are finished
        /// </summary>
        private void AllDownloadsFinished()
        {
            // Counts all items and joins the file names of unsuccessful ones with "; ". Three
            // items of which "b.dll" failed give (2, 3, "b.dll"). Nothing is computed without a
            // subscriber.
            if (AvilysModuleManagerDownloadFinished != null)
            {
                string unsuccessfullFileNames = "";
                int downloadListCounter = 0;
                int successfullDownloadCounter = 0;

                foreach (DownloadListItem myDLL in downloadList)
                {
                    downloadListCounter++;
                    // Only the Successful flag decides; an item that was never marked counts by
                    // whatever value that flag holds.
                    if (myDLL.Successful == false)
                    {
                        if (unsuccessfullFileNames != "")
                        {
                            unsuccessfullFileNames += "; ";
                        }

                        unsuccessfullFileNames += Path.GetFileName(myDLL.FileURL);
                    }
                    else
                    {
                        successfullDownloadCounter++;
                    }
                }
                AvilysModuleManagerDownloadFinished(successfullDownloadCounter, downloadListCounter, unsuccessfullFileNames);
            }
        }

        /// <summary>
        /// Builds an HTML fragment for display. Library, AvilysFile and IcoLibrary items are summed
        /// as framework, module items are listed one by one with their descriptions, and all other
        /// types, such as language files, count as additional files. The total line is always
        /// added, and DownloadList must not be null.
        /// </summary>
        public string GetAvailableDownloads()
        {
            StringBuilder sb = new StringBuilder();

            bool frameworkAvailable = false;
            long frameworkSize = 0;

            bool moduleAvailable = false;
            long moduleSize = 0;

            bool fileAvailable = false;
            long fileSize = 0;

            foreach (DownloadListItem myDLL in DownloadList)
            {
                if (myDLL.DownloadType == DownloadItemType.Library ||
                    myDLL.DownloadType == DownloadItemType.AvilysFile ||
                    myDLL.DownloadType == DownloadItemType.IcoLibrary)
                {
                    frameworkAvailable = true;
                    frameworkSize = frameworkSize + myDLL.FileSize;
                }
                else if (myDLL.DownloadType == DownloadItemType.ModuleCriticalUpdate ||
                    myDLL.DownloadType == DownloadItemType.ModuleUpdate ||
                    myDLL.DownloadType == DownloadItemType.ModuleNew)
                {
                    moduleAvailable = true;
                    moduleSize += myDLL.FileSize;
                }
                else
                {
                    fileAvailable = true;
                    fileSize += myDLL.FileSize;
                }
            }

            // The heading is added only when there is something to list.
            if (frameworkAvailable || moduleAvailable || fileAvailable)
            {
                sb.AppendLine("<br/>");
                sb.AppendLine("<br/>");
                sb.AppendLine("<b>" + AvilysModuleManager.Msg_AvailableUpdate + "</b><br/>");
            }

            if (frameworkAvailable)
            {
                sb.AppendLine("•" + AvilysModuleManager.Msg_Framework + " (" + ConvertBytesToString(frameworkSize) + ")<br/>");
            }

            if (moduleAvailable)
            {
                sb.AppendLine("•" + AvilysModuleManager.Msg_Modules + ": <br/>");

                // Module items appear in download-list order, each with its description, which may
                // join several module titles for a shared file.
                foreach (DownloadListItem myDLL in downloadList)
                {
                    if (myDLL.DownloadType == DownloadItemType.ModuleCriticalUpdate ||
                        myDLL.DownloadType == DownloadItemType.ModuleUpdate ||
                        myDLL.DownloadType == DownloadItemType.ModuleNew)
                    {
                        sb.AppendLine("  -" + myDLL.FileDescription
                            + " (" + ConvertBytesToString(myDLL.FileSize) + ")<br/>");
                    }
                }
            }

            if (fileAvailable)
            {
                sb.AppendLine("•" + AvilysModuleManager.Msg_AdditionalFiles + " (" + ConvertBytesToString(fileSize) + ")<br/>");
            }

            // The total adds the three group sums: 1024 bytes of framework and 512 of modules give
            // "1.5 KB".
            sb.AppendLine("•<b>" + AvilysModuleManager.Msg_AvailableTotal + ": " + ConvertBytesToString(frameworkSize + moduleSize + fileSize) + " </b > <br/>");

            return sb.ToString();
        }

        /// <summary>
        /// Converts bytesize int to kb, mb, gb strings
        /// </summary>
        public static string ConvertBytesToString(long byteCount)
        {
            // Divides by 1024 per unit step, rounding to two decimals at each step, and stops at
            // the first unit where the value is below 1024. 1023 gives "1023 bytes", 1536 gives
            // "1.5 KB" and 5242880 gives "5 MB". Convert.ToString uses the current culture, so the
            // decimal separator may be a comma.
            decimal result = byteCount;

            if (result < 1024)
            {
                return Convert.ToString(result) + " bytes";
            }

            result = Math.Round(result / 1024, 2);

            if (result < 1024)
            {
                return Convert.ToString(result) + " KB";
            }

            result = Math.Round(result / 1024, 2);

            if (result < 1024)
            {
                return Convert.ToString(result) + " MB";
            }

            result = Math.Round(result / 1024, 2);

            if (result < 1024)
            {
                return Convert.ToString(result) + " GB";
            }

            result = Math.Round(result / 1024, 2);

            if (result < 1024)
            {
                return Convert.ToString(result) + " TB";
            }

            result = Math.Round(result / 1024, 2);

            if (result < 1024)
            {
                return Convert.ToString(result) + " PB";
            }

            result = Math.Round(result / 1024, 2);

            if (result < 1024)
            {
                return Convert.ToString(result) + " EB";
            }
            else
                return "Zetta-Yotta-Bronto-GeopBytes";
        }

        /// <summary>
        /// Returns the availableModule index whose GUID equals the input guid id.
        /// </summary>
        /// <param name="id">The GUID to look for.</param>
        /// <returns>The index of the available module in the  availableModules list.</returns>
        int GetModuleIndexById(Guid id)
        {
            // Compares the string forms of the Guids, which gives the same answer as comparing the
            // Guids directly. Null entries are skipped, and any exception, such as one from a null
            // list, becomes -1.
            try
            {
                foreach (AvilysAvailableModule mod in availableModules)
                {
                    if (mod != null)
                    {
                        if (id.ToString().CompareTo(mod.Id.ToString()) == 0)
                        {
                            return availableModules.IndexOf(mod);
                        }
                    }
                }
            }
            catch
            {
            }
            return -1;
        }

        /// <summary>
        /// Adds a single module to the list of AvailableModules
        /// </summary>
        /// <returns>Returns true, if the module was successfully added or updated. Returns false if something went wrong.</returns>
        public bool AddModuleLatestVersion(AvilysAvailableModule module)
        {
            if (module == null)
            {
                return false;
            }

            // Zero or several versions are refused, so a caller sends one version per call.
            if (module.Versions.Count != 1)
            {
                return false;
            }

            if (availableModules == null)
            {
                return false;
            }

            // List entries must not be null here, since the predicate reads mod.Id.
            AvilysAvailableModule modInSystem = availableModules.Find(
                delegate(AvilysAvailableModule mod)
                {
                    return mod.Id.ToString() == module.Id.ToString();
                });

            if (modInSystem == null)
            {
                modInSystem = module;
                availableModules.Add(modInSystem);
                return true;
            }
            else
            {
                modInSystem.Title = module.Title;
                modInSystem.DeveloperCompany = module.DeveloperCompany;
                modInSystem.ShortDescriptionURL = module.ShortDescriptionURL;

                if (modInSystem.Versions.Count == 0)
                {
                    modInSystem.Versions.Add(module.Versions[0]);
                }
                else
                {
                    if (module.Versions[0].IsCriticalUpdate)
                    {
                        modInSystem.Versions.Clear();
                        modInSystem.Versions.Add(module.Versions[0]);
                    }
                    else
                    {
                        // ToArray takes a copy, so versions can be removed from the list while
                        // iterating.
                        foreach (AvilysAvailableModuleVersion v in modInSystem.Versions.ToArray())
                        {
                            if (v.IsCriticalUpdate == false)
                            {
                                // The version texts are compared as strings, not part by part as
                                // numbers.
                                if (v.VersionString.CompareTo(module.Versions[0].VersionString) < 0)
                                {
                                    modInSystem.Versions.Remove(v);
                                }
                            }
                        }
                        modInSystem.Versions.Add(module.Versions[0]);
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// This is used to find an AvilysAvailableModule with the provided Guid.
        /// </summary>
        public AvilysAvailableModule FindAvailableModuleByGuid(Guid myGuid)
        {
            // Returns null when no entry matches; entries must not be null.
            return availableModules.Find(
                    delegate(AvilysAvailableModule mod)
                    {
                        return mod.Id.ToString() == myGuid.ToString();
                    });
        }

        /// <summary>
        /// This is for saving the loaded modules to the xml page
        /// </summary>
        private XmlDocument SaveAvailableModulesToXML()
        {
            // Writes the catalogue in the shape the serializer reads back: an updatecategories
            // root with modules/module, icolibraries/icolibrary, avilyslibraries/avilyslibrary and
            // avilysfiles/avilysfile, matching the attributes on this class. Returns null only
            // when availableModules is null.
            XmlDocument myDoc = null;

            if (availableModules == null)
            {
                return myDoc;
            }

            myDoc = new XmlDocument();

            XmlElement update1 = myDoc.CreateElement("updatecategories");
            myDoc.AppendChild(update1);

            XmlElement update2 = null;
            XmlElement update3 = null;
            XmlElement update4 = null;
            XmlElement update5 = null;
            XmlElement update6 = null;

            // Modules
            update2 = myDoc.CreateElement("modules");
            update1.AppendChild(update2);

            // Each module writes guid, title and title translations, description and changelog
            // URLs with their translations, then one version element per stored version.
            foreach (AvilysAvailableModule modInf in availableModules)
            {
                //1. module
                update3 = myDoc.CreateElement("module");
                update2.AppendChild(update3);

                update4 = myDoc.CreateElement("guid");
                update4.InnerText = modInf.Id.ToString();
                update3.AppendChild(update4);

                update4 = myDoc.CreateElement("title");
                update4.InnerText = modInf.Title;
                update3.AppendChild(update4);

                //Title Translations
                update4 = myDoc.CreateElement("titletranslations");
                update3.AppendChild(update4);

                foreach (XMLValueTranslation myTranslationNode in modInf.TitleTranslations)
                {
                    update5 = myDoc.CreateElement("translation");
                    update4.AppendChild(update5);

                    update6 = myDoc.CreateElement("translationlanguage");
                    update6.InnerText = myTranslationNode.Language;
                    update5.AppendChild(update6);

                    update6 = myDoc.CreateElement("translationvalue");
                    update6.InnerText = myTranslationNode.TranslationValue;
                    update5.AppendChild(update6);
                }

                update4 = myDoc.CreateElement("developercompany");
                update4.InnerText = modInf.DeveloperCompany;
                update3.AppendChild(update4);

                update4 = myDoc.CreateElement("shortdescriptionurl");
                update4.InnerText = modInf.ShortDescriptionURL;
                update3.AppendChild(update4);

                //Short Description Translations
                update4 = myDoc.CreateElement("shortdescriptionurltranslations");
                update3.AppendChild(update4);

                foreach (XMLValueTranslation myTranslationNode in modInf.ShortDescriptionURLTranslations)
                {
                    update5 = myDoc.CreateElement("translation");
                    update4.AppendChild(update5);

                    update6 = myDoc.CreateElement("translationlanguage");
                    update6.InnerText = myTranslationNode.Language;
                    update5.AppendChild(update6);

                    update6 = myDoc.CreateElement("translationvalue");
                    update6.InnerText = myTranslationNode.TranslationValue;
                    update5.AppendChild(update6);
                }

                update4 = myDoc.CreateElement("changelogurl");
                update4.InnerText = modInf.ChangeLogURL;
                update3.AppendChild(update4);

                //Change Log Translations
                update4 = myDoc.CreateElement("changelogurltranslations");
                update3.AppendChild(update4);

                foreach (XMLValueTranslation myTranslationNode in modInf.ChangeLogURLTranslations)
                {
                    update5 = myDoc.CreateElement("translation");
                    update4.AppendChild(update5);

                    update6 = myDoc.CreateElement("translationlanguage");
                    update6.InnerText = myTranslationNode.Language;
                    update5.AppendChild(update6);

                    update6 = myDoc.CreateElement("translationvalue");
                    update6.InnerText = myTranslationNode.TranslationValue;
                    update5.AppendChild(update6);
                }

                // Versions
                update4 = myDoc.CreateElement("versions");
                update3.AppendChild(update4);

                foreach (AvilysAvailableModuleVersion modVersion in modInf.Versions)
                {
                    update5 = myDoc.CreateElement("version");
                    update4.AppendChild(update5);

                    update6 = myDoc.CreateElement("versionmajor");
                    // Version parts, sizes and flags are written with Convert.ToString, so
                    // booleans appear as "True" or "False".
                    update6.InnerText = Convert.ToString(modVersion.FileVersionMajor);
                    update5.AppendChild(update6);

                    update6 = myDoc.CreateElement("versionminor");
                    update6.InnerText = Convert.ToString(modVersion.FileVersionMinor);
                    update5.AppendChild(update6);

                    update6 = myDoc.CreateElement("versionbuild");
                    update6.InnerText = Convert.ToString(modVersion.FileVersionBuild);
                    update5.AppendChild(update6);

                    update6 = myDoc.CreateElement("versionrevision");
                    update6.InnerText = Convert.ToString(modVersion.FileVersionRevision);
                    update5.AppendChild(update6);

                    update6 = myDoc.CreateElement("fileurl");
                    update6.InnerText = modVersion.FileURL;
                    update5.AppendChild(update6);

                    update6 = myDoc.CreateElement("iconurl");
                    update6.InnerText = modVersion.IconURL;
                    update5.AppendChild(update6);

                    update6 = myDoc.CreateElement("size");
                    update6.InnerText = Convert.ToString(modVersion.Size);
                    update5.AppendChild(update6);

                    update6 = myDoc.CreateElement("iserposcertified");
                    update6.InnerText = Convert.ToString(modVersion.IsJalvorioCertified);
                    update5.AppendChild(update6);

                    update6 = myDoc.CreateElement("publishdate");
                    // Dates are written as two-digit day, two-digit month and four-digit year
                    // separated by dots; the time part is dropped.
                    update6.InnerText = modVersion.PublishDate.ToString("dd.MM.yyyy");
                    update5.AppendChild(update6);

                    update6 = myDoc.CreateElement("isdiscontinued");
                    update6.InnerText = Convert.ToString(modVersion.IsDiscontinued);
                    update5.AppendChild(update6);

                    update6 = myDoc.CreateElement("iscritical");
                    update6.InnerText = Convert.ToString(modVersion.IsCriticalUpdate);
                    update5.AppendChild(update6);

                    // Available Languages for this version
                    update6 = myDoc.CreateElement("languages");
                    update5.AppendChild(update6);

                    XmlElement update7 = null;
                    XmlElement update8 = null;

                    // AvailableLanguages and LibraryDependencies are iterated without null checks,
                    // so every version must carry both collections, even if they are empty.
                    foreach (AvilysAvailableModuleVersionLanguage myLanguage in modVersion.AvailableLanguages)
                    {
                        update7 = myDoc.CreateElement("language");
                        update6.AppendChild(update7);

                        update8 = myDoc.CreateElement("name");
                        update8.InnerText = myLanguage.Name;
                        update7.AppendChild(update8);

                        update8 = myDoc.CreateElement("fileurl");
                        update8.InnerText = myLanguage.FileURL;
                        update7.AppendChild(update8);

                        update8 = myDoc.CreateElement("size");
                        update8.InnerText = Convert.ToString(myLanguage.Size);
                        update7.AppendChild(update8);
                    }

                    // Modules libraries
                    update6 = myDoc.CreateElement("librarydependencies");
                    update5.AppendChild(update6);

                    foreach (AvilysModuleLibrary myLibrary in modVersion.LibraryDependencies)
                    {
                        update7 = myDoc.CreateElement("library");
                        update6.AppendChild(update7);

                        update8 = myDoc.CreateElement("name");
                        update8.InnerText = myLibrary.Name;
                        update7.AppendChild(update8);

                        update8 = myDoc.CreateElement("fileurl");
                        update8.InnerText = myLibrary.FileURL;
                        update7.AppendChild(update8);

                        update8 = myDoc.CreateElement("size");
                        update8.InnerText = Convert.ToString(myLibrary.Size);
                        update7.AppendChild(update8);
                    }

                } // end where module has multiple versions
            } // end where single module is in availableModules list

            // icolibraries
            update2 = myDoc.CreateElement("icolibraries");
            update1.AppendChild(update2);

            // Only the catalogue's latest version of each icon library is written. Entries without
            // one are dropped, and local version data is never saved.
            foreach (AvilysIcoLibrary myLib in icoLibraries)
            {
                // if latest icoLibrary is null, ignore!
                if (myLib.LatestIcoLibrary != null)
                {
                    //1. icolibrary
                    update3 = myDoc.CreateElement("icolibrary");
                    update2.AppendChild(update3);

                    update4 = myDoc.CreateElement("title");
                    update4.InnerText = myLib.Title;
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("versionmajor");
                    update4.InnerText = Convert.ToString(myLib.LatestIcoLibrary.FileVersionMajor);
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("versionminor");
                    update4.InnerText = Convert.ToString(myLib.LatestIcoLibrary.FileVersionMinor);
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("versionbuild");
                    update4.InnerText = Convert.ToString(myLib.LatestIcoLibrary.FileVersionBuild);
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("versionrevision");
                    update4.InnerText = Convert.ToString(myLib.LatestIcoLibrary.FileVersionRevision);
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("fileurl");
                    update4.InnerText = myLib.LatestIcoLibrary.FileURL;
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("size");
                    update4.InnerText = Convert.ToString(myLib.LatestIcoLibrary.Size);
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("publishdate");
                    update4.InnerText = myLib.LatestIcoLibrary.PublishDate.ToString("dd.MM.yyyy");
                    update3.AppendChild(update4);
                }
            }

            // avilyslibraries
            update2 = myDoc.CreateElement("avilyslibraries");
            update1.AppendChild(update2);

            AvilysLibrary myLib1;
            // Framework libraries use the icon-library layout plus a languages element listing the
            // language files of the latest version.
            foreach (AvilysLibrary modLib in avilysLibraries)
            {
                myLib1 = modLib;

                // if latest library is null, ignore!
                if (myLib1.LatestLibrary != null)
                {
                    update3 = myDoc.CreateElement("avilyslibrary");
                    update2.AppendChild(update3);

                    update4 = myDoc.CreateElement("title");
                    update4.InnerText = myLib1.Title;
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("versionmajor");
                    update4.InnerText = Convert.ToString(myLib1.LatestLibrary.FileVersionMajor);
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("versionminor");
                    update4.InnerText = Convert.ToString(myLib1.LatestLibrary.FileVersionMinor);
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("versionbuild");
                    update4.InnerText = Convert.ToString(myLib1.LatestLibrary.FileVersionBuild);
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("versionrevision");
                    update4.InnerText = Convert.ToString(myLib1.LatestLibrary.FileVersionRevision);
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("fileurl");
                    update4.InnerText = myLib1.LatestLibrary.FileURL;
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("size");
                    update4.InnerText = Convert.ToString(myLib1.LatestLibrary.Size);
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("publishdate");
                    update4.InnerText = myLib1.LatestLibrary.PublishDate.ToString("dd.MM.yyyy");
                    update3.AppendChild(update4);

                    // Available Languages for this version
                    update4 = myDoc.CreateElement("languages");
                    update3.AppendChild(update4);

                    foreach (AvilysAvailableModuleVersionLanguage myLanguage in myLib1.LatestLibrary.AvailableLanguages)
                    {
                        update5 = myDoc.CreateElement("language");
                        update4.AppendChild(update5);

                        update6 = myDoc.CreateElement("name");
                        update6.InnerText = myLanguage.Name;
                        update5.AppendChild(update6);

                        update6 = myDoc.CreateElement("fileurl");
                        update6.InnerText = myLanguage.FileURL;
                        update5.AppendChild(update6);

                        update6 = myDoc.CreateElement("size");
                        update6.InnerText = Convert.ToString(myLanguage.Size);
                        update5.AppendChild(update6);
                    }
                } // end where avilys library has an entry in AvilysLibraries                
            }

            // avilysfiles
            update2 = myDoc.CreateElement("avilysfiles");
            update1.AppendChild(update2);

            AvilysLibrary myFile;
            // Framework files use the same layout as framework libraries under different element
            // names, since both lists hold AvilysLibrary entries.
            foreach (AvilysLibrary modFile in avilysFiles)
            {
                myFile = modFile;

                // if latest library is null, ignore!
                if (myFile.LatestLibrary != null)
                {
                    update3 = myDoc.CreateElement("avilysfile");
                    update2.AppendChild(update3);

                    update4 = myDoc.CreateElement("title");
                    update4.InnerText = myFile.Title;
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("versionmajor");
                    update4.InnerText = Convert.ToString(myFile.LatestLibrary.FileVersionMajor);
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("versionminor");
                    update4.InnerText = Convert.ToString(myFile.LatestLibrary.FileVersionMinor);
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("versionbuild");
                    update4.InnerText = Convert.ToString(myFile.LatestLibrary.FileVersionBuild);
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("versionrevision");
                    update4.InnerText = Convert.ToString(myFile.LatestLibrary.FileVersionRevision);
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("fileurl");
                    update4.InnerText = myFile.LatestLibrary.FileURL;
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("size");
                    update4.InnerText = Convert.ToString(myFile.LatestLibrary.Size);
                    update3.AppendChild(update4);

                    update4 = myDoc.CreateElement("publishdate");
                    update4.InnerText = myFile.LatestLibrary.PublishDate.ToString("dd.MM.yyyy");
                    update3.AppendChild(update4);

                    // Available Languages for this version
                    update4 = myDoc.CreateElement("languages");
                    update3.AppendChild(update4);

                    foreach (AvilysAvailableModuleVersionLanguage myLanguage in myFile.LatestLibrary.AvailableLanguages)
                    {
                        update5 = myDoc.CreateElement("language");
                        update4.AppendChild(update5);

                        update6 = myDoc.CreateElement("name");
                        update6.InnerText = myLanguage.Name;
                        update5.AppendChild(update6);

                        update6 = myDoc.CreateElement("fileurl");
                        update6.InnerText = myLanguage.FileURL;
                        update5.AppendChild(update6);

                        update6 = myDoc.CreateElement("size");
                        update6.InnerText = Convert.ToString(myLanguage.Size);
                        update5.AppendChild(update6);
                    }
                } // end where avilys file has an entry in AvilysFiles
            }

            return myDoc;
        }

        /// <summary>
        /// This is for saving the loaded modules to a website
        /// </summary>
        public bool SaveAvailableModules(Uri myUri)
        {
            // Besides uploading, this replaces availableModulesXml with the generated document,
            // which LoadAvailableModules then uses when manualXMLs is set. The upload target
            // follows the same rule as for groups: myUri must end with '/'.
            if (myUri == null)
            {
                return false;
            }

            XmlDocument myDoc = SaveAvailableModulesToXML();

            if (myDoc == null)
            {
                return false;
            }

            // Update variable
            availableModulesXml = myDoc;

            Uri uploadUri = new Uri(myUri.AbsoluteUri + _xmlFolder + "/" + _modulesXML);

            if (!UploadXML(uploadUri, myDoc))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This is used to save the loaded modules to the given local folder
        /// </summary>
        public bool SaveAvailableModules(string myFolder)
        {
            // Writes to myFolder\_ModulesAndGroups\modules.xml, the path GetAvailableModuleXml
            // reads in LocalFolder mode. As with groups, only Save errors turn into false.
            if (myFolder == null)
            {
                return false;
            }

            XmlDocument myDoc = SaveAvailableModulesToXML();

            if (myDoc == null)
            {
                return false;
            }

            // Update variable
            availableModulesXml = myDoc;

            myFolder = System.IO.Path.Combine(myFolder, _xmlFolder);
            // Make sure that folder exists
            if (!Directory.Exists(myFolder))
            {
                Directory.CreateDirectory(myFolder);
            }

            myFolder = System.IO.Path.Combine(myFolder, _modulesXML);

            try
            {
                myDoc.Save(myFolder);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This is used to upload the provided xml document to the given webserver
        /// </summary>
        private bool UploadXML(Uri myUri, XmlDocument myDoc)
        {
            // Saves the document into the app data folder under the URI's file name, such as "<app
            // data>\modules.xml", then sends that file with WebClient.UploadFile, which uses POST
            // for http addresses. Returns true when nothing throws; errors propagate and the local
            // copy stays in place.
            if (myUri == null)
            {
                return false;
            }

            if (myDoc == null)
            {
                return false;
            }

            // The local copy is named after the last URI segment, so module and group uploads use
            // different files.
            myDoc.Save(System.IO.Path.Combine(myAppFolder, Path.GetFileName(myUri.ToString())));

            WebClient modWebClient = new WebClient();

            modWebClient.UploadFile(myUri, System.IO.Path.Combine(myAppFolder, Path.GetFileName(myUri.ToString())));

            return true;
        }
    }
}
