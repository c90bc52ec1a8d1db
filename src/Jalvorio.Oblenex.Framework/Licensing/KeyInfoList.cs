using System.IO;
using System.Xml.Serialization;
using Jalvorio.Security;
using System.Collections.Generic;

namespace Jalvorio.Oblenex.Licensing
{
	/// <summary>
	/// A list of erpx file infos that are stored in a directory specified by appPath in the constructor.
	/// </summary>
	public sealed class KeyInfoList
	{
		List<KeyInfo> items;

		/// <summary>
		/// Constructor.
		/// <para>
		/// This retrieves *.erpx files from the directory specifeid by appPath.  These files are deserialized from their 
		/// encrypted form into KeyInfo objects.  Note that the key term is used instead of license in legacy reasons.
		/// </para>
		/// </summary>
		/// <param name="appPath">The path to the application software objects such as this assembly.</param>
		public KeyInfoList(string appPath, string AppDataPath)
		{
			items = new List<KeyInfo>();

			// Only the top folder is searched, with the same pattern as KeyInfo.ErpxFileExt; an
			// empty folder gives an empty list.
			foreach(string file in Directory.GetFiles(appPath, "*.erpx", SearchOption.TopDirectoryOnly))
			{
				KeyInfo key = KeyInfo.Load(file, AppDataPath);

				// Load returns null for any file it cannot read, decrypt or parse, so such files
				// are skipped without stopping the scan.
				if (key != null)
				{
					// FilePath is also serialized, so the stored value is replaced by the file's
					// actual location.
					key.FilePath = file;
					items.Add(key);
				}
			} // of foreach
		} // of constructor



		/// <summary>
		/// The key info items that have been loaded from a directory of *.erpx files.
		/// </summary>
		public List<KeyInfo> Items
		{
			get { return this.items; }
		}
	} // of class
} // of namespace
