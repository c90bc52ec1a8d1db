/*
 * Describes one published version of a library: four version numbers, a local file path, a
 * download URL, a byte size, a publish date and its available languages. All of these except the
 * path are XML-serializable. The publish date is held twice, as a DateTime and as dd.MM.yyyy text.
 * XML reads and writes the text, and the PublishDate getter refreshes the DateTime from it.
 * CompareToVersion orders two versions by their four numbers, most significant first.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvorio.Oblenex.Common
{
    [Serializable]
    [XmlType("libraryversion")]
    public class AvilysLibraryVersion
    {
		int fileVersionMajor;
		int fileVersionMinor;
		int fileVersionBuild;
		int fileVersionRevision;
		String filePath;
		String fileURL;
		long size;
		DateTime publishDate;

		List<AvilysAvailableModuleVersionLanguage> availableLanguages;

        public AvilysLibraryVersion()
        {
            fileVersionMajor = 0;
            fileVersionMinor = 0;
            fileVersionBuild = 0;
            fileVersionRevision = 0;
            filePath = "";
            fileURL = "";
            size = 0;
            // Today's date serves until text or the PublishDate setter replaces it; the text field
            // stays null here, so the getter returns this value untouched.
            publishDate = DateTime.Today.Date;
            availableLanguages = new List<AvilysAvailableModuleVersionLanguage>();
        }

        /// <summary>
        /// Copies the language entries one by one, so the copy owns its own list. The source's
        /// AvailableLanguages must not be null. The text form of the date is copied as well, so
        /// the copy's PublishDate and written XML match the source's.
        /// </summary>
        public AvilysLibraryVersion(AvilysLibraryVersion libraryVersion)
        {
            fileVersionMajor = libraryVersion.fileVersionMajor;
            fileVersionMinor = libraryVersion.fileVersionMinor;
            fileVersionBuild = libraryVersion.fileVersionBuild;
            fileVersionRevision = libraryVersion.fileVersionRevision;
            filePath = libraryVersion.filePath;
            fileURL = libraryVersion.fileURL;
            size = libraryVersion.size;
            // Read through the getter, so if the source's text parses, that parsed date wins over
            // the source's raw field.
            publishDate = libraryVersion.PublishDate;
            publishDateXmlValue = libraryVersion.publishDateXmlValue;

            availableLanguages = new List<AvilysAvailableModuleVersionLanguage>();
            foreach (AvilysAvailableModuleVersionLanguage avilysAvailableModuleVersionLanguage in libraryVersion.AvailableLanguages)
            {
                AvilysAvailableModuleVersionLanguage temp = new AvilysAvailableModuleVersionLanguage(avilysAvailableModuleVersionLanguage);
                availableLanguages.Add(temp);
            }
        }

		[XmlElement("versionmajor")]
		public Int32 FileVersionMajor
		{
			get	{ return (fileVersionMajor); }
			set { fileVersionMajor = value; }
		}

		[XmlElement("versionminor")]
		public Int32 FileVersionMinor
		{
			get	{ return (fileVersionMinor); }
			set { fileVersionMinor = value; }
		}

		[XmlElement("versionbuild")]
		public Int32 FileVersionBuild
		{
			get { return (fileVersionBuild); }
			set { fileVersionBuild = value; }
		}

		[XmlElement("versionrevision")]
		public Int32 FileVersionRevision
		{
			get { return (fileVersionRevision); }
			set { fileVersionRevision = value; }
		}

		[XmlIgnore]
		public String VersionString
		{
			get 
			{
				String vReturnValue =	Convert.ToString(fileVersionMajor) + "." +
										Convert.ToString(fileVersionMinor) + "." +
										Convert.ToString(fileVersionBuild) + "." +
										Convert.ToString(fileVersionRevision);
				return (vReturnValue); 
			}
		}

		[XmlIgnore]
		public String FilePath
		{
			// Local location only and left out of XML, so after deserialization it stays at the
			// constructor's empty string.
			get { return (filePath); }
			set { filePath = value; }
		}

		[XmlElement("fileurl")]
		public String FileURL
		{
			get { return (fileURL); }
			set { fileURL = value; }
		}

		[XmlElement("size")]
		public long Size
		{
			get { return (size); }
			set { size = value; }
		}

		/**************************************
		 * 
		 * XML specific fields
		 * 
		 *************************************/

		private String publishDateXmlValue;
		[XmlElement("publishdate")]
		public String PublishDateXmlValue
		{
			get { return publishDateXmlValue; }
			set { publishDateXmlValue = value; }
		}

		[XmlIgnore]
		public DateTime PublishDate
		{
			get 
			{
				// Each read re-parses the text when it is present, so text set from XML becomes
				// the returned date without a separate conversion step.
				if (PublishDateXmlValue != null)
				{
					try
					{
						DateTime vReturnValue = DateTime.Today.Date;

						// Any text that does not match the exact day.month.year pattern leaves
						// publishDate at its earlier value.
						if (DateTime.TryParseExact(PublishDateXmlValue, "dd.MM.yyyy", null, System.Globalization.DateTimeStyles.None, out vReturnValue))
							publishDate = vReturnValue;
					}
					catch
					{
						publishDate = DateTime.Today.Date;
					}
				}

				return (publishDate); 
			}

			set 
			{
				publishDate = value;
				// Keeps the text in step with the date, so the next get re-parses the same value
				// and serialization writes it out. The format drops the time of day, so a later
				// get returns midnight of that day.
				PublishDateXmlValue = value.ToString("dd.MM.yyyy");
			}
		}

		[XmlArrayItem("language")]
		[XmlArray("languages")]
		public List<AvilysAvailableModuleVersionLanguage> AvailableLanguages
		{
			get
			{
				// Returns the live list, not a copy, so callers that add or remove entries change
				// this version.
				return availableLanguages;
			}

			set
			{
				availableLanguages = value;
			}
		}

        /// <summary>
        /// Compares this library to a given library. 
        /// </summary>
        /// <param name="compareTo"></param>
        /// <returns>-1 if this library is older that the given library. 0 if they have the same version. 1 if this library is newer.</returns>
        public int CompareToVersion(AvilysLibraryVersion compareTo)
        {
            // A null argument counts as older, so any version compares as newer than none.
            if (compareTo == null)
                return 1;
            if (this.FileVersionMajor == compareTo.FileVersionMajor)
            {
                if (this.FileVersionMinor == compareTo.FileVersionMinor)
                {
                    if (this.FileVersionBuild == compareTo.FileVersionBuild)
                    {
                        if (this.FileVersionRevision == compareTo.FileVersionRevision)
                        {
                            return 0;
                        }
                        else if (this.FileVersionRevision < compareTo.FileVersionRevision)
                        {
                            return -1;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        if (this.FileVersionBuild < compareTo.FileVersionBuild)
                        {
                            return -1;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                }
                else
                {
                    if (this.FileVersionMinor < compareTo.FileVersionMinor)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
            else
            {
                if (this.FileVersionMajor < compareTo.FileVersionMajor)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        }
    }
}
