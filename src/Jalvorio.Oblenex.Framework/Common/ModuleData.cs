/*
 * Describes, through XmlSerializer attributes, the modules offered for download and the icon
 * library, plus in-memory state that the XML doesn't carry. AvilysAvailableModule holds a module's
 * texts, its per-language translations and a list of AvilysAvailableModuleVersion entries, each
 * with its own language files and library dependencies; it compares those versions with the
 * installed LocalVersion to report the newest one worth installing. Versions store boolean and
 * date values twice, as raw XML text and as typed fields, and the typed getters parse the text on
 * every read. AvilysIcoLibrary forwards its XML version elements into an AvilysIcoLibraryVersion
 * it owns. The module and module version copy constructors rebuild nested lists with new elements,
 * while the icon library copy shares its version objects.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// Only guid, title, developer company, the two URLs, the three translation lists and the
    /// versions list are mapped to XML; the [XmlIgnore] members (local language, group, icon,
    /// wishes, license and price data, local version) must be filled in by code after loading and
    /// are not written back.
    /// </summary>
    [Serializable]
    [XmlType("module")]
    public class AvilysAvailableModule
    {

        /// <summary>
        /// Language code matched against each translation's Language in GetTitleLocalLang and
        /// GetShortDescriptionURLLocalLang; it starts empty and isn't read from XML, so while it is
        /// left empty only a translation with an empty Language matches.
        /// </summary>
        private string localLangName;

        private Guid id;
        private string title;
        private List<XMLValueTranslation> titleTranslations;
        /// <summary>
        /// Unlike the other strings, the default constructor doesn't set this one, so it stays null
        /// until assigned.
        /// </summary>
        private string groupTitle;
        private string developerCompany;
        private string shortDescriptionURL;
        private List<XMLValueTranslation> shortDescriptionURLTranslations;
        private string changeLogURL;
        private List<XMLValueTranslation> changeLogURLTranslations;
        private Image moduleIcon;

        private bool wantUpdate;
        private bool wantDownload;

        // this version is the one installed on the users computer
        private AvilysAvailableModuleVersion localVersion;
        // this is the available version from the webserver
        private List<AvilysAvailableModuleVersion> versions;

        private bool licenseNeeded;
        private bool licenseAvailable;
        private bool licenseLimited;
        private string licenseDescription;
        private double priceValueOLD;

        private double priceValue;
        private string priceCurrency;

        /// <summary>
        /// Starts with empty strings and empty lists so the lookups and LatestVersionString can run
        /// on a fresh object; localVersion stays null, which LatestVersionString treats as nothing
        /// installed to compare against.
        /// </summary>
        public AvilysAvailableModule()
        {
            localLangName = "";

            title = "";
            titleTranslations = new List<XMLValueTranslation>();
            developerCompany = "";
            shortDescriptionURL = "";
            shortDescriptionURLTranslations = new List<XMLValueTranslation>();
            changeLogURL = "";
            changeLogURLTranslations = new List<XMLValueTranslation>();
            moduleIcon = null;

            versions = new List<AvilysAvailableModuleVersion>();

            wantUpdate = false;
            wantDownload = false;

            licenseNeeded = false;
            licenseAvailable = false;
            licenseLimited = false;
            licenseDescription = "";

            priceCurrency = "";
            priceValue = 0.0d;
        }

        /// <summary>
        /// Builds an independent copy: translations and versions are recreated through their copy
        /// constructors and the icon is cloned, so changes to the copy's lists don't reach the
        /// source. The source's three translation lists and its versions list must not be null,
        /// since each is iterated without a check; localVersion and the icon are copied only when
        /// present.
        /// </summary>
        public AvilysAvailableModule(AvilysAvailableModule availableModule)
        {
            // id copy
            id = new Guid(availableModule.id.ToString());

            localLangName = availableModule.localLangName;

            // copy title
            title = availableModule.title;

            // copy titletranslations
            titleTranslations = new List<XMLValueTranslation>();
            XMLValueTranslation valueTranslation;
            XMLValueTranslation valueTranslationTemp;
            foreach (XMLValueTranslation titleTranslation in availableModule.titleTranslations)
            {
                valueTranslation = titleTranslation;
                valueTranslationTemp = new XMLValueTranslation(valueTranslation);
                titleTranslations.Add(valueTranslationTemp);
            }

            // copy changelogurl
            changeLogURL = availableModule.changeLogURL;
            // copy developercompany
            developerCompany = availableModule.developerCompany;

            // copy shortdescriptionurl
            shortDescriptionURL = availableModule.shortDescriptionURL;

            // copy shortdescriptionurltranslations
            shortDescriptionURLTranslations = new List<XMLValueTranslation>();
            foreach (XMLValueTranslation shortDescriptionTranslation in availableModule.shortDescriptionURLTranslations)
            {
                valueTranslation = shortDescriptionTranslation;
                valueTranslationTemp = new XMLValueTranslation(valueTranslation);
                shortDescriptionURLTranslations.Add(valueTranslationTemp);
            }

            // copy changelogurltranslations
            changeLogURLTranslations = new List<XMLValueTranslation>();
            foreach (XMLValueTranslation changeLogURLTranslation in availableModule.changeLogURLTranslations)
            {
                valueTranslation = changeLogURLTranslation;
                valueTranslationTemp = new XMLValueTranslation(valueTranslation);
                changeLogURLTranslations.Add(valueTranslationTemp);
            }

            // copy grouptitle
            groupTitle = availableModule.groupTitle;

            // copy localversion
            if (availableModule.localVersion != null)
            {
                localVersion = new AvilysAvailableModuleVersion(availableModule.localVersion);
            }

            // copy moduleicon
            if (availableModule.moduleIcon != null)
            {
                // Image.Clone gives the copy its own image object, separate from the source's.
                moduleIcon = (Image)availableModule.moduleIcon.Clone();
            }

            // copy versions
            versions = new List<AvilysAvailableModuleVersion>();
            AvilysAvailableModuleVersion currentVersion;
            AvilysAvailableModuleVersion temp;
            foreach (AvilysAvailableModuleVersion v in availableModule.versions)
            {
                currentVersion = v;
                temp = new AvilysAvailableModuleVersion(currentVersion);
                versions.Add(temp);
            }

            wantUpdate = availableModule.wantUpdate;
            wantDownload = availableModule.wantDownload;

            licenseNeeded = availableModule.licenseNeeded;
            licenseAvailable = availableModule.licenseAvailable;
            licenseLimited = availableModule.licenseLimited;
            licenseDescription = availableModule.licenseDescription;
            priceCurrency = availableModule.priceCurrency;
            priceValue = availableModule.priceValue;
        }


        [XmlIgnore]
        public string LocalLangName { get { return localLangName; } set { localLangName = value; } }

        [XmlElement("guid")]
        public Guid Id { get { return id; } set { id = value; } }

        [XmlElement("title")]
        public string Title { get { return title; } set { title = value; } }

        [XmlArray("titletranslations")]
        [XmlArrayItem("translation")]
        public List<XMLValueTranslation> TitleTranslations { get { return titleTranslations; } set { titleTranslations = value; } }

        [XmlIgnore]
        public string GroupTitle
        {
            get
            {
                return groupTitle;
            }
            set
            {
                groupTitle = value;
            }
        }

        [XmlElement("developercompany")]
        public string DeveloperCompany { get { return developerCompany; } set { developerCompany = value; } }

        [XmlElement("shortdescriptionurl")]
        public string ShortDescriptionURL { get { return shortDescriptionURL; } set { shortDescriptionURL = value; } }

        [XmlArray("shortdescriptionurltranslations")]
        [XmlArrayItem("translation")]
        public List<XMLValueTranslation> ShortDescriptionURLTranslations { get { return shortDescriptionURLTranslations; } set { shortDescriptionURLTranslations = value; } }

        [XmlElement("changelogurl")]
        public string ChangeLogURL { get { return changeLogURL; } set { changeLogURL = value; } }

        [XmlArray("changelogurltranslations")]
        [XmlArrayItem("translation")]
        public List<XMLValueTranslation> ChangeLogURLTranslations { get { return changeLogURLTranslations; } set { changeLogURLTranslations = value; } }

        [XmlIgnore]
        public Image ModuleIcon { get { return moduleIcon; } set { moduleIcon = value; } }

        [XmlIgnore]
        public string LatestVersionString
        {
            get
            {
                // A list set to null through the Versions setter is replaced with an empty one
                // here, so reading this property can modify the object.
                if (versions == null)
                {
                    versions = new List<AvilysAvailableModuleVersion>();
                }

                if (versions.Count > 0)
                {
                    int latestVersionIndex = 0;
                    // All entries are compared and the highest is taken as the latest; with equal
                    // versions the earlier entry is kept.
                    for (int i = 1; i < versions.Count; i++)
                    {
                        if (versions[latestVersionIndex].CompareToVersion(versions[i]) < 0)
                        {
                            latestVersionIndex = i;
                        }
                    }

                    // With nothing installed, the highest available version is returned
                    // unconditionally.
                    if (localVersion == null)
                    {
                        return versions[latestVersionIndex].VersionString;
                    }
                    else
                    {
                        if (versions[latestVersionIndex].CompareToVersion(localVersion) > 0)
                        {
                            return versions[latestVersionIndex].VersionString;
                        }
                        else
                        {
                            return "";
                        }
                    }
                }
                else
                     return "";
            }
        }

        [XmlIgnore]
        public bool WantUpdate { get { return wantUpdate; } set { wantUpdate = value; } }

        [XmlIgnore]
        public bool WantDownload { get { return wantDownload; } set { wantDownload = value; } }

        [XmlIgnore]
        public AvilysAvailableModuleVersion LocalVersion { get { return localVersion; } set { localVersion = value; } }

        [XmlArray("versions")]
        [XmlArrayItem("version")]
        public List<AvilysAvailableModuleVersion> Versions { get { return versions; } set { versions = value; } }

        [XmlIgnore]
        public bool LicenseNeeded { get { return licenseNeeded; } set { licenseNeeded = value; } }

        [XmlIgnore]
        public bool LicenseAvailable { get { return licenseAvailable; } set { licenseAvailable = value; } }

        [XmlIgnore]
        public bool LicenseLimited { get { return licenseLimited; } set { licenseLimited = value; } }

        [XmlIgnore]
        public string LicenseDescription { get { return licenseDescription; } set { licenseDescription = value; } }

        [XmlIgnore]
        public double PriceValueOLD { get { return priceValueOLD; } set { priceValueOLD = value; } }

        [XmlIgnore]
        public double PriceValue { get { return priceValue; } set { priceValue = value; } }

        [XmlIgnore]
        public string PriceCurrency { get { return priceCurrency; } set { priceCurrency = value; } }


        /// <summary>
        /// Returns the first title translation whose Language equals localLangName, falling back to
        /// title when the list is null, empty or has no match; with entries de and en and
        /// localLangName en, the en value is returned, and with fr the plain title.
        /// </summary>
        public string GetTitleLocalLang()
        {
            if (titleTranslations == null)
            {
                return title;
            }
            if (titleTranslations.Count == 0)
            {
                return title;
            }

            foreach (XMLValueTranslation valueTranslation in titleTranslations)
            {
                if (valueTranslation.Language == localLangName)
                {
                    return valueTranslation.TranslationValue;
                }
            }

            return title;
        }

        /// <summary>
        /// Same lookup as GetTitleLocalLang over the short description URL translations; it goes
        /// through the property rather than the field, which reads the same list.
        /// </summary>
        public string GetShortDescriptionURLLocalLang()
        {
            if (ShortDescriptionURLTranslations == null)
            {
                return shortDescriptionURL;
            }
            if (ShortDescriptionURLTranslations.Count == 0)
            {
                return shortDescriptionURL;
            }

            foreach (XMLValueTranslation valueTranslation in ShortDescriptionURLTranslations)
            {
                if (valueTranslation.Language == localLangName)
                {
                    return valueTranslation.TranslationValue;
                }
            }

            return shortDescriptionURL;
        }
    }

    /// <summary>
    /// One downloadable release of a module: a four-part version number, download URL and size,
    /// per-language files and library dependencies. Its boolean and date values are mapped to XML
    /// as text in the XmlValue properties, and the typed properties convert between the two.
    /// </summary>
    [Serializable]
    [XmlType("version")]
    public class AvilysAvailableModuleVersion
    { 
        private int fileVersionMajor;
        private int fileVersionMinor;
        private int fileVersionBuild;
        private int fileVersionRevision;
        private string filePath;
        private string fileURL;
        private string iconURL;
        private long size;

        /// <summary>
        /// Raw text of the certified flag as read from XML; null when the element was absent, in
        /// which case the typed field is returned as is.
        /// </summary>
        private string isJalvorioCertifiedXmlValue;
        private bool isJalvorioCertified;


        private string isCriticalUpdateXmlValue;
        private bool isCriticalUpdate;
        
        // "dd.MM.yyyy"
        private string publishDateXmlValue;
        private DateTime publishDate;

        private string isDisContinuedXmlValue;
        private bool isDisContinued;

        private string changeLogURLLocalLang;

        private List<AvilysAvailableModuleVersionLanguage> availableLanguages;
        private List<AvilysModuleLibrary> libraryDependencies;


        /// <summary>
        /// A new version counts as not certified, not critical, discontinued and published today
        /// until XML text or a setter says otherwise; the XML text fields stay null, so the getters
        /// return these defaults.
        /// </summary>
        public AvilysAvailableModuleVersion() 
        {
            fileVersionMajor = 0;
            fileVersionMinor = 0;
            fileVersionBuild = 0;
            fileVersionRevision = 0;
            filePath = "";
            fileURL = "";
	        iconURL = "";
            size = 0;

            isJalvorioCertified = false;
            isCriticalUpdate = false;
            publishDate =  DateTime.Today.Date;
            isDisContinued = true;

            // available languages
            availableLanguages = new List<AvilysAvailableModuleVersionLanguage>();
            // library dependencies
            libraryDependencies = new List<AvilysModuleLibrary>();
        }

        /// <summary>
        /// Language and library lists are rebuilt with copied elements. The typed values are read
        /// through their properties, so text read from XML is parsed first; the raw XML text fields
        /// are not copied, so the copy's typed properties return the copied values.
        /// </summary>
        public AvilysAvailableModuleVersion(AvilysAvailableModuleVersion version) 
        {
            fileVersionMajor = version.fileVersionMajor;
            fileVersionMinor = version.fileVersionMinor;
            fileVersionBuild = version.fileVersionBuild;
            fileVersionRevision = version.fileVersionRevision;
            filePath = version.filePath;
            fileURL = version.fileURL;
	        iconURL = version.iconURL;
            size = version.size;

            isJalvorioCertified = version.IsJalvorioCertified;
            isCriticalUpdate = version.IsCriticalUpdate;
            publishDate = version.PublishDate;
            isDisContinued = version.IsDiscontinued;

            // available languages
            availableLanguages = new List<AvilysAvailableModuleVersionLanguage>();
            AvilysAvailableModuleVersionLanguage currentLanguage;
            AvilysAvailableModuleVersionLanguage temp;
            foreach (AvilysAvailableModuleVersionLanguage l in version.AvailableLanguages)
            {
                currentLanguage = l;
                temp = new AvilysAvailableModuleVersionLanguage(currentLanguage);
                availableLanguages.Add(temp);
            }

            // library dependencies
            libraryDependencies = new List<AvilysModuleLibrary>();
            AvilysModuleLibrary currentModuleLibrary;
            AvilysModuleLibrary temp2;
            // Each library is passed to AvilysModuleLibrary's copy constructor, so the copy holds
            // new objects; both source lists must be non-null, as neither loop checks.
            foreach (AvilysModuleLibrary l in version.libraryDependencies)
            {
                currentModuleLibrary = l;
                temp2 = new AvilysModuleLibrary(currentModuleLibrary);
                libraryDependencies.Add(temp2);
            }
        }


        [XmlElement("versionmajor")]
        public int FileVersionMajor { get { return fileVersionMajor; } set { fileVersionMajor = value; } }

        [XmlElement("versionminor")]
        public int FileVersionMinor { get { return fileVersionMinor; } set { fileVersionMinor = value; } }

        [XmlElement("versionbuild")]
        public int FileVersionBuild { get { return fileVersionBuild; } set { fileVersionBuild = value; } }

        [XmlElement("versionrevision")]
        public int FileVersionRevision { get { return fileVersionRevision; } set { fileVersionRevision = value; } }

        /// <summary>
        /// Joins the four parts with dots and no padding, e.g. 2, 0, 1 and 15 give 2.0.1.15.
        /// </summary>
        [XmlIgnore]
        public string VersionString
        {
            get
            {
                string version = Convert.ToString(fileVersionMajor) + "." + Convert.ToString(fileVersionMinor) + "." + Convert.ToString(fileVersionBuild) + "." + Convert.ToString(fileVersionRevision);
                return version;
            }
        }

        /// <summary>
        /// Local path kept only in memory; it is neither read from nor written to XML.
        /// </summary>
        [XmlIgnore]
        public string FilePath { get { return filePath; } set { filePath = value; } }

        [XmlElement("fileurl")]
        public string FileURL { get { return fileURL; } set { fileURL = value; } }

        [XmlElement("iconurl")]
        public string IconURL { get { return iconURL; } set { iconURL = value; } }

        [XmlElement("size")]
        public long Size { get { return size; } set { size = value; } }

        /// <summary>
        /// Text of the certified flag as it appears in the iserposcertified element; the
        /// IsJalvorioCertified setter rewrites it, so serialization writes the current value.
        /// </summary>
        [XmlElement("iserposcertified")]
        public string IsJalvorioCertifiedXmlValue { get { return isJalvorioCertifiedXmlValue; } set { isJalvorioCertifiedXmlValue = value; } }

        /// <summary>
        /// Each read parses the XML text when it is present: text that parses as a boolean after
        /// lowercasing, such as TRUE, overwrites the field; text that doesn't parse leaves the
        /// previous field value, and the exception path falls back to false. The setter writes both
        /// the field and the text, which the getter then parses back to the same value.
        /// </summary>
        [XmlIgnore]
        public bool IsJalvorioCertified 
        { 
            get 
            {
                if (IsJalvorioCertifiedXmlValue != null)
                {
                    try
                    {
                        bool isJalvorioCert = false;
                        if (Boolean.TryParse(IsJalvorioCertifiedXmlValue.ToLower(), out isJalvorioCert))
                            isJalvorioCertified = isJalvorioCert;
                    }
                    catch(Exception e)
                    {
                        isJalvorioCertified = false;
                    }
                }
                return isJalvorioCertified;
            }
            set 
            {
                isJalvorioCertified = value;
                // bool.ToString already yields True or False, so capitalising the first letter
                // leaves that text unchanged.
                IsJalvorioCertifiedXmlValue 
                    = value.ToString().Substring(0, 1).ToUpper() + value.ToString().Substring(1);
            } 
        }

        [XmlElement("iscritical")]
        public string IsCriticalUpdateXmlValue { get { return isCriticalUpdateXmlValue; } set { isCriticalUpdateXmlValue = value; } }

        /// <summary>
        /// Same parse-on-read scheme as IsJalvorioCertified, except that the exception path falls
        /// back to true instead of false.
        /// </summary>
        [XmlIgnore]
        public bool IsCriticalUpdate 
        { 
            get 
            {
                if (IsCriticalUpdateXmlValue != null)
                {
                    try
                    {
                        bool isCritical;
                        if (Boolean.TryParse(IsCriticalUpdateXmlValue.ToLower(), out isCritical))
                            isCriticalUpdate = isCritical;
                    }
                    catch (Exception e)
                    {
                        isCriticalUpdate = true;
                    }
                }
                return isCriticalUpdate;
            }
            set 
            {
                isCriticalUpdate = value;
                IsCriticalUpdateXmlValue
                    = value.ToString().Substring(0, 1).ToUpper() + value.ToString().Substring(1);
            } 
        }

        [XmlElement("publishdate")]
        public string PublishDateXmlValue { get { return publishDateXmlValue; } set { publishDateXmlValue = value; } }
        /// <summary>
        /// Each read parses the text when present, accepting only a two-digit day, two-digit month
        /// and four-digit year separated by dots; a match replaces the field, and any other text
        /// keeps the previous date (today for a new object). The setter stores the date and its
        /// text in the same pattern, so the next read replaces the stored value with the parsed
        /// date and drops any time of day.
        /// </summary>
        [XmlIgnore]
        public DateTime PublishDate 
        { 
            get 
            {
                if (PublishDateXmlValue != null)
                {
                    try
                    {
                        DateTime publish = DateTime.Today.Date;
                        // A null provider makes TryParseExact use the current culture's format
                        // information.
                        if (DateTime.TryParseExact(publishDateXmlValue, "dd.MM.yyyy", null, System.Globalization.DateTimeStyles.None, out publish))
                            publishDate = publish;
                    }
                    catch (Exception e)
                    {
                        publishDate = DateTime.Today.Date;
                    }
                }
                return publishDate;

            }
            set 
            {
                publishDate = value;
                PublishDateXmlValue = value.ToString("dd.MM.yyyy");
            } 
        }


        [XmlElement("isdiscontinued")]
        public string IsDiscountinuedXmlValue { get { return isDisContinuedXmlValue; } set { isDisContinuedXmlValue = value; } }
        /// <summary>
        /// Same parse-on-read scheme as the other flags; both the exception path and the
        /// constructor default are true, so a version loaded without this element counts as
        /// discontinued.
        /// </summary>
        [XmlIgnore]
        public bool IsDiscontinued {
            get 
            {
                if (IsDiscountinuedXmlValue != null)
                {
                    try
                    {
                        bool isDiscont;
                        if (Boolean.TryParse(IsDiscountinuedXmlValue.ToLower(), out isDiscont))
                            isDisContinued = isDiscont;
                    }
                    catch (Exception e)
                    {
                        isDisContinued = true;
                    }
                }
                return isDisContinued;
            }
            set 
            {
                isDisContinued = value;
                IsDiscountinuedXmlValue
                    = value.ToString().Substring(0, 1).ToUpper() + value.ToString().Substring(1);
            }
        }

        [XmlIgnore]
        public string ChangeLogURLLocalLang { get { return changeLogURLLocalLang; } set { changeLogURLLocalLang = value; } }


        [XmlArray("languages")]
        [XmlArrayItem("language")]
        public List<AvilysAvailableModuleVersionLanguage> AvailableLanguages 
        { 
            get 
            { 
                return availableLanguages; 
            } 
            set 
            { 
                availableLanguages = value; 
            } 
        }
        [XmlArray("librarydependencies")]
        [XmlArrayItem("library")]
        public List<AvilysModuleLibrary> LibraryDependencies { get { return libraryDependencies; } set { libraryDependencies = value; } }

        public int CompareToVersion(AvilysAvailableModuleVersion compareTo)
        {
            if (compareTo == null)
            {
                return 1;
            }
            if (this.FileVersionMajor < compareTo.FileVersionMajor)
            {
                return -1;
            }
            else if (this.FileVersionMajor > compareTo.FileVersionMajor)
            {
                return 1;
            }
            else
            {
                if (this.FileVersionMinor < compareTo.FileVersionMinor)
                {
                    return -1;
                }
                else if (this.FileVersionMinor > compareTo.FileVersionMinor)
                {
                    return 1;
                }
                else
                {
                    if (this.FileVersionBuild < compareTo.FileVersionBuild)
                    {
                        return -1;
                    }
                    else if (this.FileVersionBuild > compareTo.FileVersionBuild)
                    {
                        return 1;
                    }
                    else
                    {
                        if (this.FileVersionRevision < compareTo.FileVersionRevision)
                        {
                            return -1;
                        }
                        else if (this.FileVersionRevision > compareTo.FileVersionRevision)
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// A language file belonging to one version: its name, download URL and size come from XML,
    /// while the local path is kept only in memory; the copy constructor copies all four fields.
    /// </summary>
    [Serializable]
    [XmlType("language")]
    public class AvilysAvailableModuleVersionLanguage
    { 
        private string name;
        private string filePath;
        private string fileURL;
        private long size;

        [XmlElement("name")]
        public string Name { get { return name; } set { name = value; } }

        [XmlIgnore]
        public string FilePath { get { return filePath; } set { filePath = value; } }

        [XmlElement("fileurl")]
        public string FileURL { get { return fileURL; } set { fileURL = value; } }

        [XmlElement("size")]
        public long Size { get { return size; } set { size = value; } }

        public AvilysAvailableModuleVersionLanguage()
        {
            name = "";
            filePath = "";
            fileURL = "";
            size = 0;
        }

        public AvilysAvailableModuleVersionLanguage(AvilysAvailableModuleVersionLanguage language)
        {
            name = language.name;
            filePath = language.filePath;
            fileURL = language.fileURL;
            size = language.size;
        }
    }

    /// <summary>
    /// Maps the icon library element: the title plus version, URL, size and date elements, which
    /// are routed into latestIcoLibrary, while the installed version is held in localIcoLibrary and
    /// never serialized.
    /// </summary>
    [Serializable]
    [XmlType("icolibrary")]
    public class AvilysIcoLibrary
    {
        private string title;

        private AvilysIcoLibraryVersion localIcoLibrary;
        private AvilysIcoLibraryVersion latestIcoLibrary;

        private string publishDateXmlValue;

        /// <summary>
        /// latestIcoLibrary has to exist before deserialization sets the pass-through properties,
        /// which write straight into it; LatestIcoLibrary must therefore stay non-null for those
        /// properties to work.
        /// </summary>
        public AvilysIcoLibrary()
        {
            title = string.Empty;
            localIcoLibrary = null;
            latestIcoLibrary = new AvilysIcoLibraryVersion();
        }

        /// <summary>
        /// Unlike the other copy constructors, this one shares the local and latest version objects
        /// with the source instead of copying them, so a change made through either library is seen
        /// by both; the source's raw publish date text is not taken over.
        /// </summary>
        public AvilysIcoLibrary(AvilysIcoLibrary icoLibrary)
        {
            title = icoLibrary.Title;
            localIcoLibrary = icoLibrary.LocalIcoLibrary;
            latestIcoLibrary = icoLibrary.LatestIcoLibrary;
        }

        [XmlElement("title")]
        public string Title { get { return title; } set { title = value; } }

        [XmlIgnore]
        public AvilysIcoLibraryVersion LocalIcoLibrary { get { return localIcoLibrary; } set { localIcoLibrary = value; } }

        [XmlIgnore]
        public AvilysIcoLibraryVersion LatestIcoLibrary { get { return latestIcoLibrary; } set { latestIcoLibrary = value; } }


        // pass throughs
        [XmlElement("versionmajor")]
        public int VersionMajorXmlValue { get { return latestIcoLibrary.FileVersionMajor; } set { latestIcoLibrary.FileVersionMajor = value; } }

        /// <summary>
        /// Each of these properties reads and writes the matching member of latestIcoLibrary, so
        /// the XML elements describe the latest version while AvilysIcoLibrary itself stores no
        /// version numbers, URL or size.
        /// </summary>
        [XmlElement("versionminor")]
        public int VersionMinorXmlValue { get { return latestIcoLibrary.FileVersionMinor; } set { latestIcoLibrary.FileVersionMinor = value; } }

        [XmlElement("versionbuild")]
        public int VersionBuildXmlValue { get { return latestIcoLibrary.FileVersionBuild; } set { latestIcoLibrary.FileVersionBuild = value; } }

        [XmlElement("versionrevision")]
        public int VersionRevisionXmlValue { get { return latestIcoLibrary.FileVersionRevision; } set { latestIcoLibrary.FileVersionRevision = value; } }

        [XmlElement("fileurl")]
        public string FileUrlXmlValue { get { return latestIcoLibrary.FileURL; } set { latestIcoLibrary.FileURL = value; } }

        [XmlElement("size")]
        public long SizeXmlValue { get { return latestIcoLibrary.Size; } set { latestIcoLibrary.Size = value; } }

        [XmlElement("publishdate")]
        public string PublishDateXmlValue { get { return publishDateXmlValue; } set { publishDateXmlValue = value; } }
        /// <summary>
        /// Unlike the other pass-throughs, the date text is stored here and moved into
        /// latestIcoLibrary only when this getter runs: a parsed date is assigned through
        /// latestIcoLibrary's setter, which also rewrites that object's own text. Until this getter
        /// is called after loading, latestIcoLibrary.PublishDate still shows its default of today.
        /// </summary>
        [XmlIgnore]
        public DateTime PublishDate
        {
            get
            {
                if (PublishDateXmlValue != null)
                {
                    try
                    {
                        DateTime publish = DateTime.Today.Date;
                        if (DateTime.TryParseExact(publishDateXmlValue, "dd.MM.yyyy", null, System.Globalization.DateTimeStyles.None, out publish))
                            latestIcoLibrary.PublishDate = publish;
                    }
                    catch (Exception e)
                    {
                        latestIcoLibrary.PublishDate = DateTime.Today.Date;
                    }
                }
                return latestIcoLibrary.PublishDate;

            }
            set
            {
                latestIcoLibrary.PublishDate = value;
                PublishDateXmlValue = value.ToString("dd.MM.yyyy");
            }
        }

    }

    /// <summary>
    /// One version of the icon library, with the same parse-on-read date handling and the same
    /// comparison as AvilysAvailableModuleVersion, but no flags, languages or dependencies.
    /// </summary>
    [Serializable]
    [XmlType("icolibraryversion")]
    public class AvilysIcoLibraryVersion
    {
        private int fileVersionMajor;
        private int fileVersionMinor;
        private int fileVersionBuild;
        private int fileVersionRevision;
        private string filePath;
        private string fileURL;
        private long size;

        // "dd.MM.yyyy"
        private string publishDateXmlValue;
        private DateTime publishDate;

        public AvilysIcoLibraryVersion()
        {
            fileVersionMajor = 0;
            fileVersionMinor = 0;
            fileVersionBuild = 0;
            fileVersionRevision = 0;
            filePath = "";
            fileURL = "";
            size = 0;

            publishDate = DateTime.Today.Date;
        }

        /// <summary>
        /// Copies the fields and reads PublishDate through the getter, so any pending date text is
        /// applied first; the text itself is not copied.
        /// </summary>
        public AvilysIcoLibraryVersion(AvilysIcoLibraryVersion icoLibraryVersion)
        {
            fileVersionMajor = icoLibraryVersion.fileVersionMajor;
            fileVersionMinor = icoLibraryVersion.fileVersionMinor;
            fileVersionBuild = icoLibraryVersion.fileVersionBuild;
            fileVersionRevision = icoLibraryVersion.fileVersionRevision;
            filePath = icoLibraryVersion.filePath;
            fileURL = icoLibraryVersion.fileURL;
            size = icoLibraryVersion.size;

            publishDate = icoLibraryVersion.PublishDate;

        }


        [XmlElement("versionmajor")]
        public int FileVersionMajor { get { return fileVersionMajor; } set { fileVersionMajor = value; } }

        [XmlElement("versionminor")]
        public int FileVersionMinor { get { return fileVersionMinor; } set { fileVersionMinor = value; } }

        [XmlElement("versionbuild")]
        public int FileVersionBuild { get { return fileVersionBuild; } set { fileVersionBuild = value; } }

        [XmlElement("versionrevision")]
        public int FileVersionRevision { get { return fileVersionRevision; } set { fileVersionRevision = value; } }

        [XmlIgnore]
        public string VersionString
        {
            get
            {
                string version = Convert.ToString(fileVersionMajor) + "." + Convert.ToString(fileVersionMinor) + "." + Convert.ToString(fileVersionBuild) + "." + Convert.ToString(fileVersionRevision);
                return version;
            }
        }

        [XmlIgnore]
        public string FilePath { get { return filePath; } set { filePath = value; } }

        [XmlElement("fileurl")]
        public string FileURL { get { return fileURL; } set { fileURL = value; } }

        [XmlElement("size")]
        public long Size { get { return size; } set { size = value; } }

        [XmlElement("publishdate")]
        public string PublishDateXmlValue { get { return publishDateXmlValue; } set { publishDateXmlValue = value; } }
        /// <summary>
        /// Same parse-on-read rule as the module version's PublishDate: text in the dd.MM.yyyy
        /// pattern replaces the field, and other text keeps the previous date.
        /// </summary>
        [XmlIgnore]
        public DateTime PublishDate
        {
            get
            {
                if (PublishDateXmlValue != null)
                {
                    try
                    {
                        DateTime publish = DateTime.Today.Date;
                        if (DateTime.TryParseExact(publishDateXmlValue, "dd.MM.yyyy", null, System.Globalization.DateTimeStyles.None, out publish))
                            publishDate = publish;
                    }
                    catch (Exception e)
                    {
                        publishDate = DateTime.Today.Date;
                    }
                }
                return publishDate;

            }
            set
            {
                publishDate = value;
                PublishDateXmlValue = value.ToString("dd.MM.yyyy");
            }
        }


        public int CompareToVersion(AvilysIcoLibraryVersion compareTo)
        {
            if (compareTo == null)
            {
                return 1;
            }
            if (this.FileVersionMajor < compareTo.FileVersionMajor)
            {
                return -1;
            }
            else if (this.FileVersionMajor > compareTo.FileVersionMajor)
            {
                return 1;
            }
            else
            {
                if (this.FileVersionMinor < compareTo.FileVersionMinor)
                {
                    return -1;
                }
                else if (this.FileVersionMinor > compareTo.FileVersionMinor)
                {
                    return 1;
                }
                else
                {
                    if (this.FileVersionBuild < compareTo.FileVersionBuild)
                    {
                        return -1;
                    }
                    else if (this.FileVersionBuild > compareTo.FileVersionBuild)
                    {
                        return 1;
                    }
                    else
                    {
                        if (this.FileVersionRevision < compareTo.FileVersionRevision)
                        {
                            return -1;
                        }
                        else if (this.FileVersionRevision > compareTo.FileVersionRevision)
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
            }
        }


    }

    
}
