using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Jalvorio.Security;

namespace Jalvorio.Oblenex.Licensing
{
	/// <summary>
	/// Contains all properties with regards to an Erpx  file information, license files.
	/// These are used by the Registration dialog to store, load, validate license files.
	/// </summary>
	public sealed class KeyInfo
	{
		#region Constant Declarations 
		public const string ErpxFileExt = "*.erpx";
		#endregion		


		#region Class Member Declarations
		KeyType keyType;
		string key;
		string licensedTo;
		DbInfo databaseInfo;
		SecurityLevel securityLevel;
		AvilysLoginInfo loginInfo;
		string filePath;

		bool registrationEnabled;

		string updateUrl;
		string keyMakerURL;
		string keyMakerConnStr;
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor.  Initializes member variables to their default values.
		/// </summary>
		public KeyInfo()
		{
			// XmlSerializer runs this constructor before reading elements, so these are the values
			// for any element absent from the file. LoginInfo is never read from XML and stays
			// this empty object unless a matching login file is attached.
			keyType = KeyType.Demo;
			key = "";
			licensedTo = "";
			databaseInfo = new DbInfo();
			securityLevel = SecurityLevel.High;
			loginInfo = new AvilysLoginInfo();
			filePath = "";
			registrationEnabled = false;
		}
		#endregion

		public static KeyInfo Load(string filePath, string lifPath)
		{
			try {
				// Every failure here, from a missing file to bad XML, is caught and turned into a
				// null result.
				byte[] buffer = File.ReadAllBytes(filePath);
				AES aes = new AES((byte[])null);

				// The text must be decrypted with the same AES construction and flag that Save
				// uses to encrypt it.
				XmlReader reader = XmlReader.Create(new StringReader(aes.Decrypt(buffer, true)));
				XmlSerializer xs = new XmlSerializer(typeof(KeyInfo));

				KeyInfo path = (KeyInfo) xs.Deserialize(reader);
				// Only Low security licenses have a separate login settings file; other levels
				// keep the empty login info.
				if (path != null && path.SecurityLevel == SecurityLevel.Low)
				{ path.LoadLoginInfo(filePath, lifPath); }

				return path;
			} catch {  return null;  }
		}

		#region Methods - Load and Save from/to XML files.

		/// <summary>
		/// Verify that the login information is attached to this KeyInfo object.  If it is, then we can start using the data in it.
		/// Else, we are NOT starting from it to avoid the possbility of the login info file and the license file being mixed.
		/// </summary>
		/// <param name="filePath"></param>
		private void LoadLoginInfo(string filePath, string lifPath)
		{
			// A login file that fails to load or carries another Key is ignored, so settings saved
			// for one license are not applied to another.
			AvilysLoginInfo lifile = AvilysLoginInfo.Load(filePath, lifPath);

			// If we know the login id matches the one for this file, then go ahead and start using it.
			if (lifile != null && lifile.Key == this.Key)
			{
				this.loginInfo = lifile;
			}
		}

		/// <summary>
		/// Saves the class so that it may be reloaded from the file again later.
		/// </summary>
		public void Save(string filePath)
		{
			XmlSerializer xs = new XmlSerializer(typeof (KeyInfo));
			StringWriter stream = new StringWriter();
			// LoginInfo is excluded by XmlIgnore, so SaveLoginInfo must be called separately to
			// keep login settings.
			xs.Serialize(stream, this);
			AES aes = new AES((byte[])null);
			// WriteAllBytes replaces any existing file at this path.
			File.WriteAllBytes(filePath, aes.Encrypt(stream.ToString(), true));
		}

		/// <summary>
		/// This is used to save login information so that the login information can be loaded when starting up Oblenex modules.
		/// <para>
		/// Reason:  The login information is purposefully NOT included in the KeyInfo serialization, since the login info is stored
		/// in a separate file.  The key of this license file is written into that login info file so that the login info is only
		/// used together with the license file it was saved for.
		/// This is only done for low security levels.
		/// </para>
		/// </summary>
		/// <param name="filePath"></param>
		public void SaveLoginInfo(string filePath, string AppDataPath)
		{
			// Other levels write nothing and leave any existing login file as it is.
			if (this.securityLevel == SecurityLevel.Low)
			{
				// Specify the valid key that applications will be validating by also assigning this license file's key
				this.loginInfo.Key = this.key;
				// Key is copied before saving so that the key comparison in LoadLoginInfo matches;
				// if Key changes later, the login file is no longer attached until it is saved
				// again.
				this.loginInfo.Save(filePath, AppDataPath);
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Specifies what kind of key type this is like demo or permanent.
		/// </summary>
		public KeyType KeyType
		{
			get { return this.keyType; }
			set { this.keyType = value; }
		}

		/// <summary>
		/// The unique string that specifies what license this file is and whether it conflicts with other
		/// licenses.
		/// </summary>
		public string Key
		{
			get { return this.key; }
			set { this.key = value; }
		}

		/// <summary>
		/// The company name that the software is licensed to.
		/// </summary>
		public string LicensedTo
		{
			get { return this.licensedTo; }
			set { this.licensedTo = value; }
		}

		/// <summary>
		/// Information about the database that the software attaches to to access data.
		/// </summary>
		public DbInfo DatabaseInfo
		{
			get { return this.databaseInfo; }
			set { this.databaseInfo = value; }
		}

		/// <summary>
		/// The security level helps determine how the login info will be saved.  Only low security levels
		/// save and load a separate login info file matched to this license file.
		/// </summary>
		public SecurityLevel SecurityLevel
		{
			get { return this.securityLevel; }
			set { this.securityLevel = value; }
		}
		
		/// <summary>
		/// Login information that is common across all Oblenex Software.  This is used by all modules to configure the database
		/// the user works with as well as the preferences of the software (like desired currency symbol, language...)
		/// </summary>
		[XmlIgnore]
		public AvilysLoginInfo LoginInfo
		{
			get { return this.loginInfo; }
			set { this.loginInfo = value; }
		}

		/// <summary>
		/// The path of the license file that was loaded.
		/// </summary>
		public string FilePath
		{
			get { return this.filePath; }
			set { this.filePath = value; }
		}

		/// <summary>
		/// Controls whether or not to verify license procedures at start up of Oblenex module using this key info object.  If not, then there is no verifying the license 
		/// and the license is just an information file about who the software is licensed to and what it can do and the version numbers, etc.
		/// </summary>
		public bool RegistrationEnabled
		{
			get { return this.registrationEnabled; }
			set { this.registrationEnabled = value; }
		}

		public string UpdateUrl
		{
			get { return updateUrl; }
			set { updateUrl = value; }
		}

		public string KeyMakerUrl
		{
			get { return this.keyMakerURL; }
			set { this.keyMakerURL = value; }
		}

		public string KeyMakerConnectionStr
		{
			get { return this.keyMakerConnStr; }
			set { this.keyMakerConnStr = value; }
		}

		#endregion
	} // of class
} // of namespace
