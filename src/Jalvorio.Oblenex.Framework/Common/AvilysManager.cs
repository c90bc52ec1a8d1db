/*
 * Sets up and coordinates the application's runtime state. The constructor derives the application
 * name and data folder and loads the key info list. It then creates the module host, the language
 * support and an initial user, and also a module manager with an update source when the module
 * type is not null. SelectDatabase connects a chosen key info entry through a main and a master
 * data manager, checks maintenance and read-only state, updates the base schema and gives the data
 * manager to the user. Logging in loads settings, sets up privileges and notifies the module host;
 * ExecuteModule then resolves the user's privilege and starts a module. Data command and database
 * update events from the host and from both data managers are raised again as this class's own
 * events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Windows.Forms;

using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Settings;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Data;
using Jalvorio.Oblenex.Licensing;
using Jalvorio.Oblenex.Privileges;


namespace Jalvorio.Oblenex.Common
{
	public partial class AvilysManager
	{
		/// <summary>
		/// GetMasterDbName returns this name only for MsSql; the master data manager connects to
		/// it.
		/// </summary>
		private const string _masterDbName = "master";
		private AvilysStartUpHandler avilysStartupHandler;
		private Form avilysMainForm;
		private AvilysGlobal avilysGlobal;
		private IAvilysDataMgr avilysDataManager;
		private IAvilysDataMgr avilysMasterDataManager;
		private KeyInfo keyInfo;
		private KeyInfoList keyInfoList;
		private OblenexMultiLanguage multiLang;
		private User user;
		private AvilysModuleHost avilysModuleHost;
		private IAvilysUserPrivilegeMgr privilegeManager;
		private AvilysGeneralSettings avilysGeneralSettings;
		private AvilysUserSettings avilysUserSettings;
		/// <summary>
		/// Connection string of the last selected database; AlignOpenModules compares each new
		/// connection string against it to choose which open modules to close.
		/// </summary>
		private string oldConnStr;
		/// <summary>
		/// Caller-supplied callback; the module host does not get it directly but through
		/// ModuleHost_NotCertifiedModuleLoading, which also saves the answer.
		/// </summary>
		private AvilysModuleHost.NotCertifiedModuleLoadingHandler notCertifiedModuleLoading;
		private string avilysDatabaseName;
		private Screen avilysActiveScreen;

		/// <summary>
		/// Set first in SelectDatabase; IsDbUnderMaintenance reads keyInfoList.Items at this index,
		/// and ExecuteModule passes it to the module host.
		/// </summary>
		private int selectedDbIndex;
		private AvilysThreading avilysThreading;
		private string appPath;
		private string moduleFolder;
		private string languageFolder;
		private AvilysModuleManager moduleManager;
		public delegate void UpdateCopyErrorEventHandler(string errorMsg);
		private UpdateCopyErrorEventHandler updateCopyError;
		/// <summary>
		/// Both flags are written only by SetIsSharedDb, which runs on each login.
		/// </summary>
		private bool isSharedDb;
		private bool noCompaniesRegistered;
		private Boolean isRestarting;

		/// <summary>
		/// The order of steps matters: AppName and AppDataFolder are set before avilysGlobal and
		/// keyInfoList are created, KeyInfoList receives that folder, and the last language is read
		/// from the new avilysGlobal's settings before the language object is built.
		/// </summary>
		public AvilysManager(Type moduleType, Form avilysMainForm, string appPath, string moduleFolder, string languageFolder, AvilysModuleHost.NotCertifiedModuleLoadingHandler notCertifiedModuleLoading, AvilysModuleHost.NotCertifiedModuleLoadingHandler notCertifiedModuleExecuting, UpdateCopyErrorEventHandler updateCopyError)
		{
			this.appPath = appPath;
			this.moduleFolder = moduleFolder;
			this.languageFolder = languageFolder;
			// Windows service modules run multithreaded, and further down their user is marked as
			// admin; every other module type, null included, runs single-threaded.
			if (moduleType == typeof(IAvilysWinServiceModule))
			{
				avilysThreading = AvilysThreading.MultiThreaded;
			}
			else
			{
				avilysThreading = AvilysThreading.SingleThreaded;
			}

			this.notCertifiedModuleLoading = notCertifiedModuleLoading;

			avilysStartupHandler = new AvilysStartUpHandler(moduleType);

			// The application name comes from the first of these that yields a value: the startup
			// handler's name, then a non-blank assembly title, then the executing assembly's file
			// name without extension.
			string app = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);

			if (string.IsNullOrWhiteSpace(this.AvilysStartUpHandler.ApplicationName))
			{
				object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
				if (attributes.Length > 0)
				{
					AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
					if (!string.IsNullOrWhiteSpace(titleAttribute.Title))
					{
						app = titleAttribute.Title;
					}
				}
			}
			else
			{
				app = this.AvilysStartUpHandler.ApplicationName;
			}

			AvilysGlobal.AppName = app;
			AvilysGlobal.AppDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), app);

			this.avilysMainForm = avilysMainForm;

			avilysGlobal = new AvilysGlobal();

			keyInfoList = new KeyInfoList(this.appPath, AvilysGlobal.AppDataFolder);
			avilysDatabaseName = "";
			this.updateCopyError = updateCopyError;

			// A blank or whitespace-only saved language falls back to English.
			string lastLang = avilysGlobal.AvilysSettings.LastLanguage.Trim();
			if (string.IsNullOrEmpty(lastLang))
			{
				lastLang = "English";
			}

			// The host gets this class's wrapper as its loading callback, so the user's answer is
			// stored as a global var, while the executing callback is passed through unchanged.
			avilysModuleHost = new AvilysModuleHost(this.moduleFolder, moduleType, new AvilysModuleHost.NotCertifiedModuleLoadingHandler(this.ModuleHost_NotCertifiedModuleLoading), notCertifiedModuleExecuting, keyInfoList, avilysThreading, this.avilysStartupHandler.ApplicationName, false);
            avilysModuleHost.DbUpdateStart += new DbUpdateStartHandler(avilysModuleHost_DbUpdateStart);
            avilysModuleHost.DbUpdateEnd += new DbUpdateEndHandler(avilysModuleHost_DbUpdateEnd);
			avilysModuleHost.BeforeExecuteDataCommand += new BeforeExecuteDataCommandEventHandler(avilysModuleHost_BeforeExecuteDataCommand);
			avilysModuleHost.AfterExecuteDataCommand += new AfterExecuteDataCommandEventHandler(avilysModuleHost_AfterExecuteDataCommand);

			// With a null module type the saved language is ignored and English is always used.
			if (moduleType != null)
				multiLang = new OblenexMultiLanguage(this.languageFolder, lastLang, avilysModuleHost.Modules);
			else
				multiLang = new OblenexMultiLanguage(this.languageFolder, "English", avilysModuleHost.Modules);
			multiLang.LanguageChanged += new LanguageChangedEventHandler(multiLang_LanguageChanged);

			// The user starts with no data manager; SelectDatabase assigns one later.
			CreateUser(null);

			if (moduleType == typeof(IAvilysWinServiceModule))
			{
				user.IsAdmin_Value = true;
			}

			avilysUserSettings = new AvilysUserSettings();

			if (moduleType != null)
			{
				moduleManager = new AvilysModuleManager();
				moduleManager.MultiLanguage = this.multiLang;
				moduleManager.AvilysModuleManagerDownloadFinished += new AvilysModuleManagerDownloadFinishedEventHandler(moduleManager_DownloadFinished);
				// The check is case-insensitive here because of ToLower, so any URL containing
				// "http" selects the web source; every other value is treated as a local folder
				// path.
				if (AvilysGlobal.UpdateURL.ToLower().Contains("http"))
				{
					// ModuleManager is the property returning the moduleManager assigned just
					// above.
					ModuleManager.UpdateURL = AvilysGlobal.UpdateURL;
					ModuleManager.UpdateSource = UpdateSource.Web;
				}
				else
				{
					ModuleManager.UpdateSource = UpdateSource.LocalFolder;
					ModuleManager.UpdateFolder = AvilysGlobal.UpdateURL;
				}
			}
			isRestarting = false;
		}

		/// <summary>
		/// Pending copies are read from numbered settings keys starting at 1, for example
		/// ModuleUpdate1 and ModuleUpdate2. Reading stops at the first key that is missing or
		/// empty. An entry is deleted only after its file was copied; an access error stops the
		/// loop and renumbers that entry and all later ones from 1, to be tried again.
		/// </summary>
		private void CopyDownloadedUpdates()
		{
			int cnt = 1;
			string tmpStr = avilysGlobal.AvilysSettings.ReadValue("ModuleUpdate", "ModuleUpdate" + Convert.ToString(cnt), "");
			try
			{
				//Copy Modules
				while (tmpStr != "")
				{
					try
					{
						// The order is copy with overwrite, then remove the settings key, then
						// delete the source. If the copy fails, both the key and the downloaded
						// file stay for a later run.
						File.Copy(tmpStr, Path.Combine(moduleFolder, Path.GetFileName(tmpStr)), true);
						avilysGlobal.AvilysSettings.DeleteValue("ModuleUpdate", "ModuleUpdate" + Convert.ToString(cnt));
						System.IO.File.Delete(tmpStr);
					}
					catch (UnauthorizedAccessException u)
					{
						// Keys of entries copied before this one are already deleted, so the
						// renumbered list holds only this entry and the ones after it.
						RenumberPendingUpdates("ModuleUpdate", cnt, tmpStr);
						if (updateCopyError != null)
						{
							updateCopyError(u.Message);
						}
						// This break leaves only the module loop; the library loop below still
						// runs.
						break;
					}
					cnt++;
					tmpStr = avilysGlobal.AvilysSettings.ReadValue("ModuleUpdate", "ModuleUpdate" + Convert.ToString(cnt), "");
				}
				//Copy Libraries
				int libCnt = 1;
				string libTmpStr = avilysGlobal.AvilysSettings.ReadValue("LibraryUpdate", "LibraryUpdate" + Convert.ToString(libCnt), "");
				while (libTmpStr != "")
				{
					try
					{
						File.Copy(libTmpStr, Path.Combine(AvilysGlobal.LibraryFolder, Path.GetFileName(libTmpStr)), true);
						avilysGlobal.AvilysSettings.DeleteValue("LibraryUpdate", "LibraryUpdate" + Convert.ToString(libCnt));
						System.IO.File.Delete(libTmpStr);
					}
					catch (UnauthorizedAccessException u)
					{
						RenumberPendingUpdates("LibraryUpdate", libCnt, libTmpStr);
						// Unlike the module loop, this call does not check for a null callback
						// first.
						updateCopyError(u.Message);
						break;
					}
					libCnt++;
					libTmpStr = avilysGlobal.AvilysSettings.ReadValue("LibraryUpdate", "LibraryUpdate" + Convert.ToString(libCnt), "");
				}
			}
			catch (Exception e)
			{
				updateCopyError(e.Message);
			}
		}

		/// <summary>
		/// Moves the pending entry at key number first, and every later one, to the keys numbered
		/// from 1, so the next run finds them again.
		/// </summary>
		private void RenumberPendingUpdates(string section, int first, string value)
		{
			// Example: entries 1 to 3, and entry 2 fails. Its value moves to key 1, then key 3's
			// value moves to key 2, and the read of key 4 comes back empty, which stops the loop.
			// The delete must come before the write: when first equals keep, for example when
			// entry 1 fails, both use the same key, and the reverse order would erase the value
			// just written.
			int keep = 1;
			while (value != "")
			{
				avilysGlobal.AvilysSettings.DeleteValue(section, section + Convert.ToString(first));
				avilysGlobal.AvilysSettings.WriteValue(section, section + Convert.ToString(keep), value);
				keep++;
				first++;
				value = avilysGlobal.AvilysSettings.ReadValue(section, section + Convert.ToString(first), "");
			}
		}

        /// <summary>
        /// Re-raises the host's notice as this manager's AfterExecuteDataCommand, with this manager
        /// as sender.
        /// </summary>
        private void avilysModuleHost_AfterExecuteDataCommand(object sender)
        {
            RaiseAfterExecuteDataCommand();
        }

		private void avilysModuleHost_BeforeExecuteDataCommand(object sender)
		{
			RaiseBeforeExecuteDataCommand();
		}

		/// <summary>
		/// Returns whatever the startup handler's Execute reports.
		/// </summary>
		public bool CanStart()
		{
			return avilysStartupHandler.Execute();
		}

		/// <summary>
		/// Asks the caller's callback and saves the answer as ModuleCertifiedStateChoice: All when
		/// accepted, CertifiedOnly when refused. Then it returns the same answer to the module
		/// host.
		/// </summary>
		private bool ModuleHost_NotCertifiedModuleLoading()
		{
			bool result = notCertifiedModuleLoading();
			if (result)
			{
				avilysGlobal.SaveGlobalVar("ModuleCertifiedStateChoice", ModuleCertifiedStateChoice.All);
			}
			else
			{
				avilysGlobal.SaveGlobalVar("ModuleCertifiedStateChoice", ModuleCertifiedStateChoice.CertifiedOnly);

			}
			return result;
		}

		/// <summary>
		/// Passes the host's database update notices on to this class's DbUpdateEnd subscribers, if
		/// there are any.
		/// </summary>
		private void avilysModuleHost_DbUpdateEnd(AvilysClientModule clientModule)
		{
			if (DbUpdateEnd != null)
			{
				DbUpdateEnd(clientModule);
			}
		}

		private void avilysModuleHost_DbUpdateStart(AvilysClientModule clientModule)
		{
			if (DbUpdateStart != null)
			{
				DbUpdateStart(clientModule);
			}
		}

		/// <summary>
		/// The language is always saved as the global last language. It is saved under the user's
		/// name only while a user is logged in; user_UserLoggedIn reads that per-user entry back.
		/// </summary>
		private void multiLang_LanguageChanged(string language)
		{
			avilysGlobal.AvilysSettings.LastLanguage = language;
			if (user != null && user.LoggedIn)
			{
				avilysGlobal.AvilysSettings.WriteValue(user.UserName, "Language", language);
			}
		}

		/// <summary>
		/// The theme is stored as its integer value in a settings section named after the user;
		/// GetUserPreferredTheme reads it back.
		/// </summary>
		public void SaveUserPreferredTheme(AvilysTheme theme)
		{
			avilysGlobal.AvilysSettings.WriteValue(user.UserName,
				"Theme", ((int)theme).ToString());
		}

		/// <summary>
		/// The name is trimmed and upper-cased before the lookup. A failed query or an empty result
		/// set throws with the data manager's error message; otherwise any returned row means the
		/// name is registered.
		/// </summary>
		public bool UserRegistered(string username)
		{
			List<AvilysDbParam> paramList = new List<AvilysDbParam>();
			paramList.Add(new AvilysDbParam("UserName", AvilysDbType.VarChar, username.Trim().ToUpper()));

			DataSet ds = avilysDataManager.Execute("693D9D88-58D7-48A9-A8A8-76E1A8DFF210", DataCommandType.QueryByGuid, paramList);
			if (!avilysDataManager.Result || ds == null || ds.Tables.Count == 0)
			{
				throw new Exception(avilysDataManager.ErrMsg);
			}
			return ds.Tables[0].Rows.Count > 0;
		}

		/// <summary>
		/// A missing entry reads as "0" and is cast to the theme as it is; a stored value that is
		/// not numeric makes Convert throw, and the result is then Office2007Blue.
		/// </summary>
		public AvilysTheme GetUserPreferredTheme()
		{
			try
			{
				return (AvilysTheme)Convert.ToInt32(avilysGlobal.AvilysSettings.ReadValue(user.UserName_Value, "Theme", "0"));
			}
			catch
			{
				return AvilysTheme.Office2007Blue;
			}
		}

		/// <summary>
		/// Each call builds a new User and subscribes the login and logout handlers on it.
		/// </summary>
		private void CreateUser(IAvilysDataMgr dataManager)
		{
			user = new User(dataManager);

			user.UserLoggedIn += new UserLoggedInEventHandler(user_UserLoggedIn);
			user.UserLoggedOut += new UserLoggedOutEventHandler(user_UserLoggedOut);
		}

		/// <summary>
		/// Overload taking an object; the argument must be a boxed int, or the cast throws
		/// InvalidCastException.
		/// </summary>
		public void SelectDatabase(object idx)
		{
			SelectDatabase((int)idx);
		}

		/// <summary>
		/// An index of -1 only recreates the privilege manager for no database. A non-negative
		/// index must be a valid position in keyInfoList.Items. The entry's main and master data
		/// managers replace the old ones, the maintenance and read-only checks run, and the base
		/// schema is updated before the user gets the new data manager.
		/// </summary>
		public void SelectDatabase(int idx)
		{
			// Stored before anything else because IsDbUnderMaintenance, called below, looks up the
			// entry through this field.
			selectedDbIndex = idx;

			string newconn = string.Empty;
			if (idx >= 0)
			{
				if (moduleManager != null)
				{
					// A non-blank per-key update URL replaces the one set in the constructor. This
					// Contains check is case-sensitive, unlike the constructor's lower-cased
					// check.
					if (!string.IsNullOrWhiteSpace(keyInfoList.Items[idx].UpdateUrl))
					{
						if (keyInfoList.Items[idx].UpdateUrl.Contains("http"))
						{
							ModuleManager.UpdateURL = keyInfoList.Items[idx].UpdateUrl;
							ModuleManager.UpdateSource = UpdateSource.Web;
						}
						else
						{
							ModuleManager.UpdateSource = UpdateSource.LocalFolder;
							ModuleManager.UpdateFolder = keyInfoList.Items[idx].UpdateUrl;
						}
					}
					if (!string.IsNullOrWhiteSpace(keyInfoList.Items[idx].KeyMakerUrl))
					{
						moduleManager.KeyMakerURL = keyInfoList.Items[idx].KeyMakerUrl;
					}
					if (!string.IsNullOrWhiteSpace(keyInfoList.Items[idx].KeyMakerConnectionStr))
					{
						moduleManager.KeyMakerConnectionStr = keyInfoList.Items[idx].KeyMakerConnectionStr;
					}
				}
					

				if (avilysDataManager != null)
				{
					avilysDataManager.Dispose();
					System.GC.Collect();
				}

				this.avilysDatabaseName = keyInfoList.Items[idx].DatabaseInfo.DatabaseName;
				KeyInfo = keyInfoList.Items[idx];

				// SSL is used for both direct and web service connections that carry the SSL
				// variant.
				bool useSsl = keyInfoList.Items[idx].DatabaseInfo.DatabaseConnectionType == DatabaseConnectionType.DirectWithSsl || keyInfoList.Items[idx].DatabaseInfo.DatabaseConnectionType == DatabaseConnectionType.UseWebServiceWithSsl;

				newconn = Data.AvilysDataManager.BuildConnectionString(
					Data.AvilysDataManager.GetDatabaseProviderString(keyInfoList.Items[idx].DatabaseInfo.DbProvider),
					keyInfoList.Items[idx].DatabaseInfo.Server,
					keyInfoList.Items[idx].DatabaseInfo.DatabaseName,
					keyInfoList.Items[idx].DatabaseInfo.DbUsername,
					keyInfoList.Items[idx].DatabaseInfo.DbPassword,
					keyInfoList.Items[idx].DatabaseInfo.Unicode,
					useSsl);

				// The old manager was disposed above; the new one gets the same command event
				// handlers as the master manager below.
				avilysDataManager = new AvilysDataManager(
					keyInfoList.Items[idx].DatabaseInfo.DatabaseConnectionType,
					newconn,
					keyInfoList.Items[idx].DatabaseInfo.WebServiceAddress);

				avilysDataManager.BeforeExecuteCommand += new BeforeExecuteDataCommandEventHandler(avilysDataManager_BeforeExecuteCommand);
				avilysDataManager.AfterExecuteCommand += new AfterExecuteDataCommandEventHandler(avilysDataManager_AfterExecuteCommand);

				if(avilysMasterDataManager != null)
				{
					avilysMasterDataManager.Dispose();
					System.GC.Collect();
				}

				// The master connection uses the same server and credentials but the provider's
				// master database name, which is empty for every provider except MsSql.
				string newconnMaster = "";
				newconnMaster = Data.AvilysDataManager.BuildConnectionString(Data.AvilysDataManager.GetDatabaseProviderString(keyInfoList.Items [idx].DatabaseInfo.DbProvider),
					keyInfoList.Items [idx].DatabaseInfo.Server, 
					GetMasterDbName(keyInfoList.Items[idx].DatabaseInfo.DbProvider),
					keyInfoList.Items [idx].DatabaseInfo.DbUsername, 
					keyInfoList.Items [idx].DatabaseInfo.DbPassword, 
					keyInfoList.Items [idx].DatabaseInfo.Unicode,
                    useSsl);
				KeyInfo = keyInfoList.Items[idx];
				
				avilysMasterDataManager = new AvilysDataManager(keyInfoList.Items [idx].DatabaseInfo.DatabaseConnectionType, 
					newconnMaster,  
					keyInfoList.Items [idx].DatabaseInfo.WebServiceAddress);

				avilysMasterDataManager.BeforeExecuteCommand += new BeforeExecuteDataCommandEventHandler(avilysDataManager_BeforeExecuteCommand);
				avilysMasterDataManager.AfterExecuteCommand += new AfterExecuteDataCommandEventHandler(avilysDataManager_AfterExecuteCommand);

				if (avilysModuleHost != null)
				{
					avilysModuleHost.DbProvider = keyInfoList.Items[idx].DatabaseInfo.DbProvider;
				}
                // Both checks need the new managers, so they run after those are built. If either
                // throws, the new managers stay assigned and the user keeps its previous data
                // manager.
                if (IsDbUnderMaintenance())
                {
                    throw new Exception("Database under maintenance");
                }
                if (DbMgr.DbIsReadOnly(avilysMasterDataManager, avilysDatabaseName))
                {
                    throw new AvilysReadOnlyDatabaseException(avilysMasterDataManager, avilysDatabaseName);
                }
                try
                {
                        UpdateDatabase();
                }
                catch 
                {
                    throw;
                }


                if (user == null)
                {
                    CreateUser(avilysDataManager);
                }
                else
                {
                    user.DataManager = avilysDataManager;
                }
			}
			// Rebuilt on every call; the last argument is true only when a database was selected.
			privilegeManager = new AvilysUserPrivilegeMgr(avilysDataManager, user, !(idx == -1));
			if (idx >= 0)
			{
				AlignOpenModules(newconn);
			}
			// Subscribes the settings change handler that tells the module host about new user
			// settings.
			avilysUserSettings.SettingsChanged += new AvilysSettingsBase.SettingsChangedEventHandler(avilysUserSettings_SettingsChanged);
		}

		/// <summary>
		/// Example: MsSql gives "master"; PervasiveSql and any other provider give an empty name.
		/// </summary>
		private string GetMasterDbName(DatabaseProvider dbprovider)
		{
			switch (dbprovider)
			{
				case DatabaseProvider.MsSql:
					return _masterDbName;
				case DatabaseProvider.PervasiveSql:
					return "";
				default:
					return "";
			}
		}

		/// <summary>
		/// Builds a virtual client module carrying the application's product name and the executing
		/// assembly's version. The module host then checks the base module against both the master
		/// and the main data manager for the selected database.
		/// </summary>
		private void UpdateDatabase()
		{
			AvilysVirtualModule avVirtualModule = new AvilysVirtualModule();
            AvilysClientModule moduleClientCustomerMgr = new AvilysClientModule(avVirtualModule);
			moduleClientCustomerMgr.Module.ModuleInfo.Product = Application.ProductName;
			moduleClientCustomerMgr.AssemblyInfo = new AssemblyName();
			moduleClientCustomerMgr.AssemblyInfo.Version = Assembly.GetExecutingAssembly().GetName().Version;
            ModuleHost.CheckAvilysBaseModule(moduleClientCustomerMgr, avilysMasterDataManager, avilysDataManager,
                ModuleHost.DbProvider, avilysDatabaseName, true);
		}

		/// <summary>
		/// Open modules get the main form as MDI container only when DisplayMDI is set, and
		/// maximized windows only when MaximizeMDIForms is set; the position is always 0,0.
		/// </summary>
		private void avilysUserSettings_SettingsChanged()
		{
			Form mdiContainer = null;
			FormWindowState fmWindowState = FormWindowState.Normal;
			if (avilysUserSettings.DisplayMDI)
			{
				mdiContainer = avilysMainForm;
			}
			if (avilysUserSettings.MaximizeMDIForms)
			{
				fmWindowState = FormWindowState.Maximized;
			}
			avilysModuleHost.BroadcastSettingsChanged(
				mdiContainer,
				avilysMainForm,
				avilysUserSettings.ShowWindowsInTaskbar,
				fmWindowState,
				new Point(0, 0),
				avilysUserSettings.ApplyThemeToForms,
				avilysUserSettings.AvilysTheme,
				avilysUserSettings.MaximizeOverMainMenu,
				avilysUserSettings.InstantHelpAsTooltip);
		}

		/// <summary>
		/// The parameter user hides the field of the same name: partner ids here come from the
		/// field this.user, while user ids come from the parameter. The privilege manager gets the
		/// user before CloseNoPrivilegeModules runs, and the host is told about the login last,
		/// after settings and language are applied.
		/// </summary>
		private void user_UserLoggedIn(IUser user)
		{
			privilegeManager.User = user;
			SetIsSharedDb();
			avilysGeneralSettings = new AvilysGeneralSettings();
			avilysGeneralSettings.PartnerId = this.user.PartnerId_Value;
			DataSet generalData = null;
			if (avilysDataManager != null)
			{
				// Selects the partner's general rows, those with an empty MODULEID, for this user
				// or for USERID 0; the ids are concatenated into the SQL text.
				generalData = avilysDataManager.Execute(
					"SELECT * FROM avilyssettings " +
					"WHERE PARTNERID = " + this.user.PartnerId_Value + " AND " +
					"MODULEID = '' AND " +
					"(USERID = " + user.Id_Value + " OR USERID = 0)", DataCommandType.Query);
			}
			else
				avilysGeneralSettings.LoadValues(avilysDataManager);
			avilysUserSettings.UserId = user.Id_Value;
			avilysUserSettings.PartnerId = user.PartnerId_Value;
			CloseNoPrivilegeModules();
			if (avilysDataManager != null)
				avilysUserSettings.LoadValues(generalData);
			else
				avilysUserSettings.LoadValues(avilysDataManager);
			// After login DisplayMDI is always false, whatever was loaded.
			if (avilysUserSettings.DisplayMDI)
				avilysUserSettings.DisplayMDI = false;

			// Reads the per-user language that multiLang_LanguageChanged stores; an empty entry
			// keeps the current language.
			string lang = avilysGlobal.AvilysSettings.ReadValue(user.UserName_Value, "Language", "");
			if (!string.IsNullOrEmpty(lang))
			{
				multiLang.SelectedLanguage = lang;
			}

			if (avilysDataManager != null)
				avilysDataManager.SetUserID(user.Id_Value);
			avilysModuleHost.BroadcastUserLogin(user, avilysDataManager, privilegeManager, avilysGlobal.GlobalVarList);
		}

		/// <summary>
		/// Both flags start true and stay true when no data manager exists or no company is
		/// found. A failed query throws instead of leaving the defaults.
		/// </summary>
		private void SetIsSharedDb()
		{
			isSharedDb = true;
			noCompaniesRegistered = true;

			if (avilysDataManager == null)
				return;

			// Any partner with an ID other than 0 sets both flags to false.
			DataSet result = avilysDataManager.Execute("select distinct(PARTNERID) from avilyspartners where ID<>0", DataCommandType.Query);
			if (!this.avilysDataManager.Result)
			{
				throw new Exception(this.avilysDataManager.ErrMsg);
			}
			if (result != null)
			{
				if (result.Tables.Count > 0 && result.Tables[0].Rows.Count > 0)
				{
					noCompaniesRegistered = false;
					isSharedDb = false;
				}
			}
		}

		/// <summary>
		/// Clears privileges before telling modules about the logout, then sets -1 as the data
		/// manager's user id.
		/// </summary>
		private void user_UserLoggedOut()
		{
			privilegeManager.PrivilegeList.Clear();
			avilysModuleHost.BroadcastUserLogout();
			avilysDataManager.SetUserID(-1);
		}

        /// <summary>
        /// Raised for commands from the module host and from both the main and the master data
        /// manager.
        /// </summary>
        public event BeforeExecuteDataCommandEventHandler BeforeExecuteDataCommand;

        protected virtual void RaiseAfterExecuteDataCommand()
        {
            if (AfterExecuteDataCommand != null)
            {
                AfterExecuteDataCommand(this);
            }
        }

        private void avilysDataManager_AfterExecuteCommand(object sender)
        {
            RaiseAfterExecuteDataCommand();
        }

        public event AfterExecuteDataCommandEventHandler AfterExecuteDataCommand;

        protected virtual void RaiseBeforeExecuteDataCommand()
        {
            if (BeforeExecuteDataCommand != null)
            {
                BeforeExecuteDataCommand(this);
            }
        }

        private void avilysDataManager_BeforeExecuteCommand(object sender)
        {
            RaiseBeforeExecuteDataCommand();
        }

		/// <summary>
		/// A non-success result code throws. Otherwise the first cell of the first row, read as
		/// Int64, must be above 0; no rows or no tables give false.
		/// </summary>
		public bool PartnersExist()
		{
			DataSet result = avilysDataManager.Execute("E7CFDD56-76E8-4722-BE64-A7CCEFE98188", DataCommandType.QueryByGuid);
			if (avilysDataManager.ResultCode != AvilysDataResultCode.Success)
			{
				throw new Exception(avilysDataManager.ErrMsg);
			}
			else
			{
				if (avilysDataManager.Result && result != null && result.Tables.Count > 0)
				{
					if (result.Tables[0].Rows.Count > 0)
					{
						return (Convert.ToInt64(result.Tables[0].Rows[0].Field<object>(0)) > 0);   
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Only the trimmed name, the trimmed city and the id are sent as parameters. The first
		/// cell of the first row must be above 0.
		/// </summary>
		public bool PartnerRegistered(string name, string personLastName, string city, int id, bool isCompany)
		{
			List<AvilysDbParam> paramList = new List<AvilysDbParam>();
			paramList.Add(new AvilysDbParam("Name", AvilysDbType.VarChar, name.Trim()));
			paramList.Add(new AvilysDbParam("City", AvilysDbType.VarChar, city.Trim()));

			paramList.Add(new AvilysDbParam("Id", AvilysDbType.Int, id));

			DataSet ds = avilysDataManager.Execute("582C3C8E-9251-47AB-81D6-819FEE66990E", DataCommandType.QueryByGuid, paramList);
			if (!avilysDataManager.Result || ds == null || ds.Tables.Count == 0)
			{
				throw new Exception(avilysDataManager.ErrMsg);
			}
			return Convert.ToInt32(ds.Tables[0].Rows[0].Field<object>(0)) > 0;
		}

		/// <summary>
		/// True only when the first row found for the trimmed VAT number has a non-zero PARENTID. A
		/// failed query returns false instead of throwing.
		/// </summary>
		public bool PartnerRegistered(string vatNr)
		{
			string sql = "SELECT ID, PARENTID FROM avilyspartners p WHERE p.VATNR = @VatNr";
			List<AvilysDbParam> paramList = new List<AvilysDbParam>();
			paramList.Add(new AvilysDbParam("VatNr", AvilysDbType.VarChar, vatNr.Trim()));
			DataSet ds = avilysDataManager.Execute(sql, DataCommandType.Query, paramList);
			if (avilysDataManager.Result && (ds.Tables != null)
				&& (ds.Tables.Count > 0) && (ds.Tables[0].Rows != null)
				&& (ds.Tables[0].Rows.Count != 0) && 0 != ds.Tables[0].Rows[0].Field<int>("PARENTID"))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The partner is inserted with ParentId 0, and its admin user's fields go into the same
		/// command. A failed command throws with the data manager's error message.
		/// </summary>
		public void RegisterPartner(Partner partner, User admin)
		{
			List<AvilysDbParam> paramList = new List<AvilysDbParam>();
			paramList.Add(new AvilysDbParam("ParentId", AvilysDbType.Int, 0));
			paramList.Add(new AvilysDbParam("Name", AvilysDbType.VarChar, partner.Name));
			paramList.Add(new AvilysDbParam("PersonLastName", AvilysDbType.VarChar, partner.PersonLastName));
			paramList.Add(new AvilysDbParam("IsBusiness", AvilysDbType.Boolean, partner.IsBusiness));
			paramList.Add(new AvilysDbParam("Address", AvilysDbType.VarChar, partner.Address));
			paramList.Add(new AvilysDbParam("City", AvilysDbType.VarChar, partner.City));
			paramList.Add(new AvilysDbParam("Zip", AvilysDbType.VarChar, partner.Zip));
            paramList.Add(new AvilysDbParam("CountryAndState", AvilysDbType.VarChar, partner.CountryAndState));

			paramList.Add(new AvilysDbParam("Phone", AvilysDbType.VarChar, partner.Phone));
			paramList.Add(new AvilysDbParam("Fax", AvilysDbType.VarChar, partner.Fax));
			paramList.Add(new AvilysDbParam("Email", AvilysDbType.VarChar, partner.Email));
			paramList.Add(new AvilysDbParam("IsMailingAddress", AvilysDbType.Bit, partner.IsMailingAddress));
			paramList.Add(new AvilysDbParam("WebSite", AvilysDbType.VarChar, partner.WebSite));
			paramList.Add(new AvilysDbParam("Category", AvilysDbType.Int, partner.Category));
			paramList.Add(new AvilysDbParam("Obs", AvilysDbType.VarChar, partner.Obs));
			paramList.Add(new AvilysDbParam("Lft", AvilysDbType.Int, partner.Lft));
			paramList.Add(new AvilysDbParam("Rgt", AvilysDbType.Int, partner.Rgt));
			paramList.Add(new AvilysDbParam("Title", AvilysDbType.VarChar, admin.Title_Value));
			paramList.Add(new AvilysDbParam("FirstName", AvilysDbType.VarChar, admin.FirstName_Value));
			paramList.Add(new AvilysDbParam("LastName", AvilysDbType.VarChar, admin.LastName_Value));
			paramList.Add(new AvilysDbParam("UserName", AvilysDbType.VarChar, admin.UserName_Value));
			paramList.Add(new AvilysDbParam("Pwd", AvilysDbType.VarChar, admin.Pwd_Value));
            paramList.Add(new AvilysDbParam("AdminEmail", AvilysDbType.VarChar, admin.Email_Value));
			paramList.Add(new AvilysDbParam("UTC_Temppassexpires", AvilysDbType.DateTime, DateTime.MinValue.AddYears(1800)));
			paramList.Add(new AvilysDbParam("Oldpass", AvilysDbType.VarChar, String.Empty));

			avilysDataManager.Execute("C0BC5B2F-B1E8-4A3B-B4AA-C4FF9555265D", DataCommandType.NonQueryByGuid, paramList);
			if (!avilysDataManager.Result)
			{
				throw new Exception(avilysDataManager.ErrMsg);
			}
		}

		/// <summary>
		/// Same pattern as PartnersExist: a non-success result code throws, and otherwise the first
		/// cell must be above 0.
		/// </summary>
		public bool AdminAccountsExist()
		{
			DataSet result = avilysDataManager.Execute("E11F7338-54C4-4B61-B594-4A520E827C98", DataCommandType.QueryByGuid);
			if (avilysDataManager.ResultCode != AvilysDataResultCode.Success)
			{
				throw new Exception(avilysDataManager.ErrMsg);
			}
			else
			{
				if (avilysDataManager.Result && result != null && result.Tables.Count > 0)
				{
					if (result.Tables[0].Rows.Count > 0)
					{
						return (Convert.ToInt64(result.Tables[0].Rows[0].Field<object>(0)) > 0);
					}
				}
			}
			return false;
		}

        /// <summary>
        /// False when no master manager exists, or when DatabaseFileExists returns false. Otherwise
        /// the result is the flag that call sets through ref.
        /// </summary>
        private bool IsDbUnderMaintenance()
        {
            bool maintenanceChecked = false;

            if (avilysMasterDataManager != null)
                if (!avilysModuleHost.DatabaseFileExists(avilysMasterDataManager, avilysDataManager,
                    keyInfoList.Items[selectedDbIndex].DatabaseInfo.DbProvider, avilysDatabaseName, ref maintenanceChecked))
                {
                    return false;
                }
            return maintenanceChecked;
        }

        /// <summary>
        /// Defaults to position 0,0, no page, no theme, black and normal startup mode.
        /// </summary>
        public void ExecuteModule(string id)
		{
			ExecuteModule(id, new Point(0, 0), null, AvilysTheme.NoTheme, Color.Black, false, AvilysModuleStartupMode.Normal);
		}

		public void ExecuteModule(string id, Page page, AvilysTheme theme, Color themeColor, bool maximizeOvermainMenu, AvilysModuleStartupMode startUpMode)
		{
			ExecuteModule(id, new Point(0, 0), page, theme, themeColor, maximizeOvermainMenu, startUpMode);
		}

		/// <summary>
		/// The privilege level is resolved first. Admins get Administrator; other users get the
		/// level of the entry whose module id matches, or None. None throws before any window
		/// setting is read; for example, a non-admin user with an empty privilege list always gets
		/// UnauthorizedAccessException.
		/// </summary>
		public void ExecuteModule(string id, Point startupPos, Page page, AvilysTheme theme, Color themeColor, bool maximizeOverMainMenu, AvilysModuleStartupMode startUpMode)
		{
			// db maintenance check
			if (IsDbUnderMaintenance())
			{
                throw new Exception("Database under maintenance");
			}
			PrivilegeLevel priv;
			if (user.IsAdmin_Value)
			{
				priv = PrivilegeLevel.Administrator;
			}
			else
			{
				if (privilegeManager.PrivilegeList.Count > 0)
				{
					IPrivilege privilege = privilegeManager.PrivilegeList.Find(p => p.ModuleId_Value == id);
					if (privilege != null)
					{
						priv = privilege.PrivilegeLevel_Value;
					}
					else
					{
						priv = PrivilegeLevel.None;
					}
				}
				else
				{
					priv = PrivilegeLevel.None;
				}
			}
			if (priv == PrivilegeLevel.None)
			{
				throw new UnauthorizedAccessException("NoPrivilegeException");
			}
			try
			{
				Form mdiContainer = null;
				// DisplayMDI only moves the start position to the top; the MDI container depends
				// on whether the main form is an MDI container.
				if (avilysUserSettings.DisplayMDI)
				{
					startupPos.Y = 0;
				}
				if (avilysMainForm != null && avilysMainForm.IsMdiContainer)
				{
					mdiContainer = avilysMainForm;
				}
				FormWindowState fmWindowState = FormWindowState.Normal;
				// Either MaximizeMDIForms or MaximizeAllOnLaunch makes the window start maximized.
				if (avilysUserSettings.MaximizeMDIForms)
				{
					fmWindowState = FormWindowState.Maximized;
				}
				else if (avilysUserSettings.MaximizeAllOnLaunch)
				{
					fmWindowState = FormWindowState.Maximized;
				}

                bool logUserActions = false;
                // General settings exist only after a login; they are loaded here on first use,
                // and without them module action logging stays off.
                if (avilysGeneralSettings != null)
                {
                    if (!avilysGeneralSettings.IsLoaded)
                    {
                        avilysGeneralSettings.LoadValues(avilysDataManager);
                    }
                    logUserActions = avilysGeneralSettings.LogUserActionsInModules;
                }

				avilysModuleHost.ExecuteModule(id,
					user,
					selectedDbIndex,
					priv,
                    logUserActions,
					multiLang,
					mdiContainer,
					avilysMainForm,
					page,
					avilysUserSettings.ShowWindowsInTaskbar,
					fmWindowState,
					startupPos,
					avilysUserSettings.ApplyThemeToForms,
					theme,
					themeColor,
					maximizeOverMainMenu,
					avilysGlobal.GlobalVarList,
					avilysDatabaseName,
					startUpMode,
					avilysUserSettings.InstantHelpAsTooltip,
					avilysDataManager);
			}
			catch
			{
				throw;
			}
		}

		public void MainFormMinimized()
		{
			avilysModuleHost.BroadcastAppMinimize();
		}

		public void MainFormRestored()
		{
			avilysModuleHost.BroadcastAppRestore();
		}

		/// <summary>
		/// Same connection string: close only the modules the current privileges no longer allow. A
		/// different one: close all modules. In both cases the new string is remembered.
		/// </summary>
		private void AlignOpenModules(string connStr)
		{
			if (oldConnStr == "")
			{
				oldConnStr = connStr;
			}
			else
			{
				if (oldConnStr == connStr)
				{
					CloseNoPrivilegeModules();
				}
				else
				{
					CloseAllModules();
				}
				oldConnStr = connStr;
			}
		}

		private void CloseNoPrivilegeModules()
		{
			avilysModuleHost.BroadcastCloseNoPrivilegeModules(privilegeManager);
		}

		public void CloseAllModules()
		{
			avilysModuleHost.BroadCastCloseAllModules();
		}

		public KeyInfoList KeyInfoList
		{
			get
			{
				return keyInfoList;
			}
		}

		/// <summary>
		/// SelectDatabase sets this to the chosen entry of keyInfoList.
		/// </summary>
		public KeyInfo KeyInfo
		{
			get { return keyInfo; }
			set { keyInfo = value; }
		}

		public IAvilysDataMgr AvilysDataManager
		{
			get
			{
				return avilysDataManager;
			}
		}

		public User User
		{
			get
			{
				return user;
			}
		}

		public AvilysModuleHost ModuleHost
		{
			get
			{
				return avilysModuleHost;
			}
		}

		public OblenexMultiLanguage MultiLanguage
		{
			get
			{
				return multiLang;
			}
		}

		public IAvilysUserPrivilegeMgr PrivilegeManager
		{
			get
			{
				return privilegeManager;
			}
		}

		public AvilysStartUpHandler AvilysStartUpHandler
		{
			get
			{
				return avilysStartupHandler;
			}
		}

		public AvilysGeneralSettings AvilysGeneralSettings
		{
			get
			{
				return avilysGeneralSettings;
			}
		}

		public AvilysUserSettings AvilysUserSettings
		{
			get
			{
				return avilysUserSettings;
			}
		}

		public AvilysGlobal AvilysGlobal
		{
			get
			{
				return avilysGlobal;
			}
		}

		public Screen AvilysActiveScreen
		{
			get
			{
				return avilysActiveScreen;
			}
			set
			{
				avilysActiveScreen = value;
			}
		}

		public AvilysModuleManager ModuleManager
		{
			get { return moduleManager; }
		}

		public bool IsSharedDb
		{
			get { return isSharedDb; }
		}

		public bool NoCompaniesRegistered
		{
			get { return noCompaniesRegistered; }
		}

		/// <summary>
		/// Sends the current user's Id to the data manager.
		/// </summary>
		public void SetUserID()
		{
			avilysDataManager.SetUserID(user.Id);
		}

		/// <summary>
		/// Starts false in the constructor; only set and read through this property.
		/// </summary>
		public Boolean IsRestarting
		{
			get { return isRestarting; }
			set { isRestarting = value; }
		}

        /// <summary>
        /// Raised from the module host's database update events through the handlers wired in the
        /// constructor.
        /// </summary>
        public event DbUpdateStartHandler DbUpdateStart;
        public event DbUpdateEndHandler DbUpdateEnd;

	}
}
