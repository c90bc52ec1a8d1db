/*
 * Wraps an AvilysManager so a host application can list the databases named by its license keys,
 * pick one, and reach its data manager and multi-language service. The constructor builds the
 * manager and copies each key's database display name into a list whose positions match
 * KeyInfoList.Items. UseDatabase selects a database by that index. When database updates were
 * supplied, it also wraps them and the required business-object types in an in-memory module and
 * passes that module to the module host's base-module check for the selected database. The
 * in-memory module gives fixed license answers and forwards license, help and module requests to
 * its events.
 */
using System;
using System.Collections.Generic;
using Jalvorio.Oblenex.Common;
using System.Reflection;
using System.Windows.Forms;
using Interfaces = Jalvorio.Oblenex.Common.Interfaces;

namespace Jalvorio.Oblenex.Data
{
    /// <summary>
    /// Holds one AvilysManager for its whole lifetime; call UseDatabase before relying on
    /// DataManager for a particular database.
    /// </summary>
    public class AvilysDataAccessProvider
    {
        private AvilysManager avilysManager;
        private List<string> databaseInfoList;
        /// <summary>
        /// Index into KeyInfoList.Items; it stays 0 until UseDatabase sets it.
        /// </summary>
        private int selectedDbIdx;
        /// <summary>
        /// Kept as the upper-case text of the Guid; the virtual module parses it back with new
        /// Guid, which accepts either case.
        /// </summary>
        private string appId;
        private List<Interfaces.IAvilysDbUpdate> dbUpdateList;
        private List<Type> usedBusinessObjectList;
        private AssemblyName assemblyName;

        public AvilysDataAccessProvider(string appPath,Guid appId, List<Interfaces.IAvilysDbUpdate> dbUpdateList, List<Type> requiredBusinessObjectList, AssemblyName assemblyName, string languageFolder)
        {
            // The check applies only when updates or business objects are supplied, because
            // UpdateDatabase reads assemblyName.Version; with both lists null or empty, a null
            // assembly name is accepted.
            if (((dbUpdateList!=null && dbUpdateList.Count>0)||(requiredBusinessObjectList!=null && requiredBusinessObjectList.Count>0)) && assemblyName==null)
            {
                throw new ArgumentNullException("AssemblyName argument is null.");
            }

            databaseInfoList = new List<string>();

            this.appId = appId.ToString().ToUpper();
            this.dbUpdateList = dbUpdateList;
            this.usedBusinessObjectList = requiredBusinessObjectList;
            this.assemblyName = assemblyName;

            // Both not-certified handlers answer false to the module host, and update-copy errors
            // are discarded.
            avilysManager = new AvilysManager(null, null, appPath, "", languageFolder,
                new AvilysModuleHost.NotCertifiedModuleLoadingHandler(ModuleHost_NotCertifiedModuleLoading),
                new AvilysModuleHost.NotCertifiedModuleLoadingHandler(ModuleHost_NotCertifiedModuleExecuting),
                new AvilysManager.UpdateCopyErrorEventHandler(AvilysManager_UpdateFileCopyError));

            // The names are added in key order, so position i in DatabaseInfoList is the idx to
            // pass to UseDatabase for that key's database.
            foreach (Licensing.KeyInfo key in avilysManager.KeyInfoList.Items)
            {
                databaseInfoList.Add(key.DatabaseInfo.DisplayName);
            }
        }

        /// <summary>
        /// The index is stored before selection because UpdateDatabase reads selectedDbIdx to find
        /// the provider and database name. Only a non-empty update list triggers the check;
        /// business-object types alone do not.
        /// </summary>
        public void UseDatabase(int idx)
        {
            selectedDbIdx = idx;
            avilysManager.SelectDatabase(idx);

            if (this.dbUpdateList!=null && this.dbUpdateList.Count>0)
            {
                UpdateDatabase();
            }
            
        }

        /// <summary>
        /// Orders updates by ExecuteAtRevisionNo ascending, so an update at revision 3 sorts before
        /// one at revision 7.
        /// </summary>
        private static Comparison<Interfaces.IAvilysDbUpdate> VersionComparison =
        delegate(Interfaces.IAvilysDbUpdate update1, Interfaces.IAvilysDbUpdate update2)
        {
            return update1.ExecuteAtRevisionNo.CompareTo(update2.ExecuteAtRevisionNo);
        };

        /// <summary>
        /// Builds a new virtual module on every call. The client module's AssemblyInfo is a fresh
        /// AssemblyName that carries only the version from the caller's assembly name. The check
        /// then receives the data manager and the selected key's provider and database name.
        /// </summary>
        private void UpdateDatabase()
        {
            AvilysDataAccessProviderVirtualModule avm = new AvilysDataAccessProviderVirtualModule(appId, this.dbUpdateList, this.usedBusinessObjectList, assemblyName);
            AvilysClientModule acm = new AvilysClientModule(avm);

            acm.AssemblyInfo = new AssemblyName();
            acm.AssemblyInfo.Version = assemblyName.Version;

            avilysManager.ModuleHost.CheckAvilysBaseModule(
                        acm,
                        null,
                        avilysManager.AvilysDataManager,
                        this.avilysManager.KeyInfoList.Items[selectedDbIdx].DatabaseInfo.DbProvider,
                        this.avilysManager.KeyInfoList.Items[selectedDbIdx].DatabaseInfo.DatabaseName,
                        false);
        }

        /// <summary>
        /// Answers false to every not-certified module execution query.
        /// </summary>
        private bool ModuleHost_NotCertifiedModuleExecuting()
        {
            return false;
        }

        /// <summary>
        /// Answers false to every not-certified module loading query.
        /// </summary>
        private bool ModuleHost_NotCertifiedModuleLoading()
        {
            return false;
        }

        /// <summary>
        /// Copy errors raised during updates are deliberately ignored here.
        /// </summary>
        private void AvilysManager_UpdateFileCopyError(string errorMsg)
        {
            //do nothing
        }

        /// <summary>
        /// Returns the internal list itself, so changes a caller makes to it are seen here.
        /// </summary>
        public List<string> DatabaseInfoList
        {
            get
            {
                return databaseInfoList;
            }
        }

        /// <summary>
        /// Null only when no manager exists; otherwise it reflects whatever database SelectDatabase
        /// last chose.
        /// </summary>
        public Interfaces.IAvilysDataMgr DataManager
        {
            get
            {
                return avilysManager == null ? null : avilysManager.AvilysDataManager; 
                
            }
        }

        public Interfaces.IAvilysMultiLanguage MultiLanguage
        {
            get
            {
                return avilysManager == null ? null : avilysManager.MultiLanguage;

            }
        }
    }

    /// <summary>
    /// Implements the module interface for the provider's own database updates. Most license
    /// queries get fixed answers, and requests are forwarded to events that have no subscribers
    /// unless someone attaches them.
    /// </summary>
    class AvilysDataAccessProviderVirtualModule : Interfaces.IAvilysModuleBase
    {
        private Guid id;
        Interfaces.IAvilysModuleInfo moduleInfo;
        List<Type> usedBusinessObjectList;

        #region IAvilysModuleBase Members

        public AvilysDataAccessProviderVirtualModule(string id, List<Interfaces.IAvilysDbUpdate> dbUpdateList, List<Type> requiredBusinessObjectList, AssemblyName assemblyName)
        {
            // The text always comes from Guid.ToString in the provider, so parsing succeeds there.
            this.id = new Guid(id);
            this.moduleInfo = new Module.AvilysModuleInfo();
            // The module copies the caller's types into its own list, so later changes to the
            // caller's list do not reach it.
            this.usedBusinessObjectList = new List<Type>();

            if (dbUpdateList!=null)
            {
                foreach (Interfaces.IAvilysDbUpdate dbUpdate in dbUpdateList)
                {
                    // Updates are added in the supplied order; the module does not sort them.
                    this.moduleInfo.DbUpdate.Add(dbUpdate);
                }
            }

            if (requiredBusinessObjectList!=null)
            {
                foreach (Type type in requiredBusinessObjectList)
                {
                    this.usedBusinessObjectList.Add(type);
                }
            }
        }


        // -------- Identification

        public Guid Id
        {
            get { return this.id; }
        }

        // -------- Beschreibung

        public Interfaces.IAvilysModuleInfo ModuleInfo
        {
            get { return this.moduleInfo; }
        }

        // -------- Schliessen des Moduls

        public void Close()
        {
            //nothing to do
        }

        // -------- Multilanguage

        public void LanguageChanged(string newLanguage)
        {
            //nothing to do
        }

        // -------- Lizensierung

        public bool IsValidLicenseAvailable()
        {
            //nothing to do
            return true;
        }


        /// <summary>
        /// Returns null rather than an empty set, so callers must handle null.
        /// </summary>
        public System.Collections.Generic.HashSet<Common.Types.AvilysModuleLicenseLimitation> GetLicenseLimitations()
        {
            return null;
        }

        public string ReadAdditonalLicenseInformation()
        {
            return "";
        }

        /// <summary>
        /// The ref arguments are left as the caller passed them; the same holds for
        /// GetRuntimeMinutes and GetNumberOfUses.
        /// </summary>
        public void GetTrialDays(ref int totalDays, ref int leftDays)
        {
            //nothing to do
        }

        public void GetRuntimeMinutes(ref int totalMinutes, ref int leftMinutes)
        {
            //nothing to do
        }

        /// <summary>
        /// The largest DateTime value serves as an expiration that is never reached.
        /// </summary>
        public DateTime GetExpirationDate()
        {
            return DateTime.MaxValue;
        }

        public void GetNumberOfUses(ref int totalUses, ref int leftUses)
        {
            //nothing to do
        }

        /// <summary>
        /// Gives no practical instance limit.
        /// </summary>
        public int GetMaxInstances()
        {
            return int.MaxValue;
        }

        public string GetCustomLicenseStateText()
        {
            return "";
        }

        public string CheckKeyHardwareID()
        {
            //nothing to do
            return "";
        }

        public string GetHardwareID()
        {
            //nothing to do
            return "";
        }

        public string ReadAdditonalLicenseInformation(string key)
        {
            return "";
        }

        public string InvalidateLicense(int licid)
        {
            //nothing to do
            return "";
        }

        public bool ReactivateLicense(string reactivationcode)
        {
            //nothing to do
            return true;
        }

        public bool IsLicenseInactivated()
        {
            //nothing to do
            return true;
        }

        /// <summary>
        /// Without a subscriber this reports UndefinedError. With one, the handler receives the
        /// module id and may rewrite errMsg.
        /// </summary>
        public virtual Common.Types.LicenseRequestResultType LicenseRequestedEx(ref string errMsg, bool silent)
        {
            if (OnLicenseRequestedEx != null)
            {
                return OnLicenseRequestedEx(this.id, silent, ref errMsg);
            }
            else
                return Common.Types.LicenseRequestResultType.UndefinedError;
        }

        public virtual Common.Types.LicenseRequestResultType LicenseRequested(bool silent)
        {
            if (OnLicenseRequested != null)
            {
                return OnLicenseRequested(this.id, silent);
            }
            else
                return Common.Types.LicenseRequestResultType.UndefinedError;
        }

        // -------- Menuentry executed

        public virtual void HelpRequested(object contextInfo)
        {
            if (OnHelpRequested != null)
            {
                // The second argument is always an empty string.
                OnHelpRequested(this.id, string.Empty, contextInfo);
            }
        }

        // -------- NEU ab 0.51:
        // Modul wurde wegen Licence oder weil nicht verfuegbar nicht gefunden

        public virtual bool ModuleRequested(string moduleId)
        {
            // Reports false when nothing is subscribed.
            if (AvilysModuleRequested != null)
            {
                return AvilysModuleRequested(moduleId);
            }
            else
                return false;
        }

        #endregion

        #region IAvilysModuleBase Members
        /// <summary>
        /// The attribute marks this property as the module's business-object list; the property
        /// returns the copied list.
        /// </summary>
        [Common.Types.RequiredBusinessObjectList]
        public List<Type> UsedBusinessObjectList
        {
            get { return usedBusinessObjectList; }
        }

        #endregion

        #region IAvilysModuleBase Members

        /// <summary>
        /// This event and the three below are raised only by the forwarding methods above.
        /// </summary>
        public event Common.Types.AvilysModuleRequestedEventHandler AvilysModuleRequested;

        public event Common.Types.LicenseRequestedEventHandler OnLicenseRequested;

        public event Common.Types.LicenseRequestedEventHandlerEx OnLicenseRequestedEx;

        public event Common.Types.HelpRequestedEventHandler OnHelpRequested;

        #endregion
    }
}
