/*
 * Wraps a library entry for XML as a title plus a local and a latest AvilysLibraryVersion. The
 * version, size, URL, date and language elements are not stored here: they are read from and
 * written into the latest version object. The local version is never serialized and starts null.
 * The publish date text has its own field, apart from the latest version's, and reaches that
 * version only when PublishDate is read. After deserializing, read PublishDate before relying on
 * LatestLibrary.PublishDate.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvorio.Oblenex.Common
{
    [XmlType("avilyslibrary")]
	public class AvilysLibrary
	{
		String		title;

		AvilysLibraryVersion localLibrary;
		AvilysLibraryVersion latestLibrary;

		public AvilysLibrary()
		{
			title = String.Empty;
			localLibrary = null;
			// Must be non-null before deserialization, because the XML setters below write
			// straight into it.
			latestLibrary = new AvilysLibraryVersion();
		}

		/// <summary>
		/// Shares the source's version objects rather than copying them, so later changes through
		/// either instance show in both.
		/// </summary>
		public AvilysLibrary(AvilysLibrary library)
		{
			title	= library.Title;

			localLibrary	= library.LocalLibrary;
			latestLibrary	= library.LatestLibrary;
		}

		[XmlElement("title")]
		public String Title
		{
			get { return (title); }
			set { title = value; }
		}

		[XmlIgnore]
		public AvilysLibraryVersion LocalLibrary
		{
			get { return (localLibrary); }
			set { localLibrary = value; }
		}

		[XmlIgnore]
		public AvilysLibraryVersion LatestLibrary
		{
			get { return (latestLibrary); }
			set { latestLibrary = value; }
		}

		/**************************************
		 * 
		 * XML specific fields
		 * 
		 *************************************/

		[XmlElement("versionmajor")]
		public int VersionMajorXmlValue
		{
			get { return (latestLibrary.FileVersionMajor); }
			set { latestLibrary.FileVersionMajor = value; }
		}

		[XmlElement("versionminor")]
		public int VersionMinorXmlValue
		{
			get { return (latestLibrary.FileVersionMinor); }
			set { latestLibrary.FileVersionMinor = value; }
		}

		[XmlElement("versionbuild")]
		public int VersionBuildXmlValue
		{
			get { return (latestLibrary.FileVersionBuild); }
			set { latestLibrary.FileVersionBuild = value; }
		}

		[XmlElement("versionrevision")]
		public int VersionRevisionXmlValue
		{
			get { return (latestLibrary.FileVersionRevision); }
			set { latestLibrary.FileVersionRevision = value; }
		}

		[XmlElement("fileurl")]
		public String FileUrlXmlValue
		{
			get { return (latestLibrary.FileURL); }
			set { latestLibrary.FileURL = value; }
		}

		[XmlElement("size")]
		public long SizeXmlValue
		{
			get { return (latestLibrary.Size); }
			set { latestLibrary.Size = value; }
		}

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
				if (PublishDateXmlValue != null)
				{
					try
					{
						DateTime vReturnValue = DateTime.Today.Date;

						// If the text does not parse, the latest version keeps its earlier date,
						// which by default is the day that version was constructed.
						if (DateTime.TryParseExact(PublishDateXmlValue, "dd.MM.yyyy", null, System.Globalization.DateTimeStyles.None, out vReturnValue))
							latestLibrary.PublishDate = vReturnValue;
					}
					catch
					{
						latestLibrary.PublishDate = DateTime.Today.Date;
					}
				}

				return (latestLibrary.PublishDate); 
			}

			set 
			{
				latestLibrary.PublishDate	= value;
				PublishDateXmlValue			= value.ToString("dd.MM.yyyy");
			}
		}
		
		[XmlArrayItem("language")]
		[XmlArray("languages")]
		public List<AvilysAvailableModuleVersionLanguage> Languages
		{
			get
			{
				return latestLibrary.AvailableLanguages;
			}

			set
			{
				latestLibrary.AvailableLanguages = value;
			}
		}
	}
}
