/*
 * Describes one library file by name, download URL and byte size for XML, plus a local path kept
 * out of serialization; the copy constructor copies all four fields.
 */
using System;
using System.Xml.Serialization;

namespace Jalvorio.Oblenex.Common
{
    [Serializable]
    [XmlType("library")]
	public class AvilysModuleLibrary
	{
		String		name;

		String		filePath;
		String		fileURL;
		long		size;

		[XmlElement("name")]
		public String Name
		{
			get	{ return (name); }
			set	{ name = value; }
		}

		/// <summary>
		/// Stays at the constructor's empty string after deserialization, since XML never sets it.
		/// </summary>
		[XmlIgnore]
		public String FilePath
		{
			get	{ return (filePath); }
			set	{ filePath = value; }
		}

		[XmlElement("fileurl")]
		public String FileURL
		{
			get	{ return (fileURL); }
			set	{ fileURL = value; }
		}
		
		[XmlElement("size")]
		public long Size
		{
			get { return size; }
			set { size = value; }
		}

		public AvilysModuleLibrary()
		{
			name	= "";

			filePath	= "";
			fileURL		= "";
			size		= 0;
		}

		public AvilysModuleLibrary(AvilysModuleLibrary library)
		{
			name	= library.name;

			filePath	= library.filePath;
			fileURL		= library.fileURL;
			size		= library.size;
		}
	}
}
