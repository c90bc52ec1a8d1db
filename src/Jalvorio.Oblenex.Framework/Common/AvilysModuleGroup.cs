/*
 * Holds a titled group of module GUIDs. GetTitleLocalLang looks for a title translation matching
 * LocalLangName and falls back to the plain title.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvorio.Oblenex.Common
{
	[Serializable]
    [XmlType("group")]
	public class AvilysModuleGroup
	{
		String			localLangName;

		String			title;
		List<XMLValueTranslation> titleTranslations;

		List<Guid>		idList;

		/// <summary>
		/// Has no XmlIgnore, so XmlSerializer writes it as an element named LocalLangName.
		/// </summary>
		public String LocalLangName
		{
			get	{ return (localLangName); }
			set { localLangName = value; }
		}

		[XmlElement("title")]
		public String Title
		{
			get	{ return (title); }
			set { title = value; }
		}

		[XmlArray("titletranslations")]
		[XmlArrayItem("translation")]
		public List<XMLValueTranslation> TitleTranslations
		{
			get { return titleTranslations; }
			set { titleTranslations = value; }
		}

		[XmlArrayItem("guid")]
		[XmlArray("guids")]
		public List<Guid> IdList
		{
			get
			{
				return idList;
			}

			set
			{
				idList = value;
			}
		}

		public AvilysModuleGroup()
		{
			localLangName = "";

			title			= "";
			titleTranslations = new List<XMLValueTranslation>();
			idList			= new List<Guid>();
		}

		/// <summary>
		/// Builds new lists and new translation entries, so the copy can change without touching
		/// the source; both source lists must be non-null.
		/// </summary>
		public AvilysModuleGroup(AvilysModuleGroup fromGroup)
		{
			localLangName	= fromGroup.localLangName;

			title			= fromGroup.title;
			titleTranslations = new List<XMLValueTranslation>();
			foreach (XMLValueTranslation i_Translation in fromGroup.titleTranslations)
			{
				XMLValueTranslation temp = new XMLValueTranslation (i_Translation);
				titleTranslations.Add(temp);
			}

			idList			= new List<Guid>();
			foreach (Guid i_Guid in fromGroup.idList)
			{
				Guid temp = new Guid(i_Guid.ToString());
				idList.Add(temp);
			}
		}

		public String GetTitleLocalLang ()
		{
			if (titleTranslations == null)
				return (title);
			else if (titleTranslations.Count == 0)
				return (title);
			else
			{
				// The match is exact and case-sensitive, and the first match wins. With
				// LocalLangName "de" and entries for "en" and "de", the "de" value is returned.
				// With "DE", nothing matches and the title is returned.
				foreach (XMLValueTranslation i_Translation in titleTranslations)
				{
					if (i_Translation.Language == localLangName)
					{
						return (i_Translation.TranslationValue);
					}
				}
				
				return (title);
			}

		}
	}
}
