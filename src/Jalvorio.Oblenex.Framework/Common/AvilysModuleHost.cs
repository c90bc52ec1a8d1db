/*
 * Finds plug-in assemblies in a folder, creates an instance of each exported type that implements
 * a requested module interface, and keeps them as AvilysClientModule entries in one shared list.
 * Loading runs in a fixed order: assembly scan, icon lookup, toolbar-template placement overrides,
 * then a sort by placement, so the list order follows the final tab, bar, container and button
 * indices. Each assembly's certification comes from its strong-name check and public key token,
 * and uncertified modules get through only by host callbacks. ExecuteModule finds a module by id,
 * runs any database update, builds parameters for the interface kind and starts the module on the
 * caller's thread or on a new STA thread. Broadcasts and index lookups walk the same list, and
 * module license, help and cross-module requests come back out through host events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using Jalvorio.Oblenex.Common.Interfaces;
using System.Runtime.InteropServices;
using Jalvorio.Oblenex.Module;
using System.Drawing;
using Jalvorio.Oblenex.Privileges;
using Jalvorio.Oblenex.Licensing;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Data;
using Jalvorio.Oblenex;
using System.Threading;
using System.Web.UI;
using Jalvorio.Oblenex.Common;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// Owns the module list and the state every other member reads: the folder, the requested
    /// interface type, the threading mode and the per-database key info. One instance serves one
    /// kind of module, and that kind is fixed by the moduleType given to the constructor.
    /// </summary>
    public class AvilysModuleHost
    {
        #region Constants and fields
        /// <summary>
        /// Search pattern for Directory.GetFiles in LoadModules, so every DLL in the folder is
        /// opened as a candidate assembly, not only module assemblies.
        /// </summary>
        private const string moduleExt = "*.dll";

        /// <summary>
        /// Joined directly to file names such as "ToolbarTemplate.xml" and the icon library name
        /// with no separator in between, so it must end with a path separator for those files to be
        /// found.
        /// </summary>
        private string moduleFolder;
        /// <summary>
        /// The one list that loading fills, SortModules orders, and lookups, broadcasts and the
        /// Modules property read; UnLoadAllModules empties it.
        /// </summary>
        private List<AvilysClientModule> modules;
        /// <summary>
        /// Set only through the DbProvider property and handed to every AvilysDbUpdateManager this
        /// class creates.
        /// </summary>
        private DatabaseProvider dbProvider;
        /// <summary>
        /// Overwritten by every ExecuteModule call with the color passed to it.
        /// </summary>
        private Color themeColor;
        /// <summary>
        /// Both callbacks return true to allow an uncertified module: the first is asked while
        /// loading, the second each time an uncertified module is about to run. The second
        /// constructor sets both to null, which means no prompt is ever shown.
        /// </summary>
        private NotCertifiedModuleLoadingHandler notCertifiedModuleLoading, notCertifiedModuleExecuting;
        /// <summary>
        /// Only the first constructor sets this; the multi-threaded ExecuteModule path indexes into
        /// it with dbIdx to build a connection.
        /// </summary>
        private KeyInfoList keyInfoList;
        /// <summary>
        /// Holds every thread started in multi-threaded mode so UnLoadAllModules and KillAllModules
        /// can reach them; finished threads are not removed.
        /// </summary>
        private List<Thread> moduleThreadList;
        /// <summary>
        /// Interface type that exported types must implement to be loaded; it also picks which
        /// parameter set and which cast ExecuteModule, the broadcasts and the lookups use.
        /// </summary>
        private Type moduleType;
        /// <summary>
        /// Chooses between running a module on the caller's thread and running it on its own STA
        /// thread, and chooses which private ExecuteModule overload the public one calls.
        /// </summary>
        private AvilysThreading threading;
        /// <summary>
        /// File names listed here are skipped by LoadModules; the match is on the bare file name
        /// and is exact and case-sensitive, because List.IndexOf uses string equality.
        /// </summary>
        public List<string> skipModuleList;

        /// <summary>
        /// jalvorio certificate public key token
        /// </summary>
        private static byte[] jalvorioPublicKeyToken =
        { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x01 };
        /// <summary>
        /// Each of these tokens maps to one JalvorioCertification value in VerifyCertificate, and
        /// the order of the checks there decides which value an assembly gets.
        /// </summary>
        private static byte[] signedByDllPublicKeyToken =
        { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x02 };
        private static byte[] signedBySourcePublicKeyToken =
        { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x03 };
        private static byte[] jalvorioToolsPublicKeyToken =
        { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x04 };

        /// <summary>
        /// Creates the StrongNameSignatureVerificationEx function from mscoree.dll
        /// This function is used to verify the strong name that has been given
        /// to a .NET assembly.
        /// </summary>
        /// <param name="assemblyPath"></param>
        /// <param name="forceVerification"></param>
        /// <param name="wasVerified"></param>
        /// <returns></returns>
        [DllImport("mscoree.dll", CharSet = CharSet.Unicode)]
        private static extern bool StrongNameSignatureVerificationEx(string assemblyPath,
        bool forceVerification, ref bool wasVerified);

        /// <summary>
        /// Module comparison function for position comparison
        /// </summary>
        private static Comparison<AvilysClientModule> PositionComparison =
            new Comparison<AvilysClientModule>(delegate(AvilysClientModule clientModule1, AvilysClientModule clientModule2)
            {
                // Pairs where either module is not an IAvilysModule compare as equal, so web and
                // service modules keep no defined order after the sort.
                int res = 0;
                // Only desktop modules carry the tab, bar, container and button chain read below.
                if ((clientModule1.Module is IAvilysModule) && (clientModule2.Module is IAvilysModule))
                {
                    // Tab index is the most significant key; the deeper keys are compared only
                    // while every outer key ties.
                    res = ((IAvilysModule)clientModule1.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabIndex.CompareTo(((IAvilysModule)clientModule2.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabIndex);
                    // Example: two modules both on tab 1, one on bar 2 and one on bar 3, fall
                    // through to the bar comparison here and give -1, so the bar-2 module sorts
                    // first.
                    if (res == 0)
                    {
                        // Second key: the bar index, which GetBarIndexByName reports as
                        // int.MaxValue for "barGeneral", so that bar sorts after all others.
                        res = ((IAvilysModule)clientModule1.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarIndex.CompareTo(((IAvilysModule)clientModule2.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarIndex);
                        if (res == 0)
                        {
                            // Third key: container index inside the same tab and bar.
                            res = ((IAvilysModule)clientModule1.Module).Placement.ButtonPlacement.ContainerPlacement.ContainerIndex.CompareTo(((IAvilysModule)clientModule2.Module).Placement.ButtonPlacement.ContainerPlacement.ContainerIndex);
                            // Last key: button index, returned directly because there is nothing
                            // further to compare when the containers tie as well.
                            if (res == 0)
                                return ((IAvilysModule)clientModule1.Module).Placement.ButtonPlacement.ButtonIndex.CompareTo(((IAvilysModule)clientModule2.Module).Placement.ButtonPlacement.ButtonIndex);
                        }
                    }
                }
                // Holds the first nonzero result, or 0 when the modules are not both
                // IAvilysModule.
                return res;
            });
        /// <summary>
        /// Button comparison function for Button comparison
        /// </summary>
        private static Comparison<AvilysClientModule> ButtonComparison =
            new Comparison<AvilysClientModule>(delegate(AvilysClientModule clientModule1, AvilysClientModule clientModule2)
            {
                // Compares only the button index and casts without a type check, so a module that
                // is not an IAvilysModule throws InvalidCastException.
                return ((IAvilysModule)clientModule1.Module).Placement.ButtonPlacement.ButtonIndex.CompareTo(((IAvilysModule)clientModule2.Module).Placement.ButtonPlacement.ButtonIndex);
            });
        /// <summary>
        /// Button container comparison function for button container comparison
        /// </summary>
        private static Comparison<AvilysClientModule> ContainerComparison =
            new Comparison<AvilysClientModule>(delegate(AvilysClientModule clientModule1, AvilysClientModule clientModule2)
            {
                // Single-level comparison on the container index, with the same unchecked
                // IAvilysModule cast.
                return ((IAvilysModule)clientModule1.Module).Placement.ButtonPlacement.ContainerPlacement.ContainerIndex.CompareTo(((IAvilysModule)clientModule2.Module).Placement.ButtonPlacement.ContainerPlacement.ContainerIndex);
            });
        /// <summary>
        /// Bar comparison function for bar comparison
        /// </summary>
        private static Comparison<AvilysClientModule> BarComparison =
            new Comparison<AvilysClientModule>(delegate(AvilysClientModule clientModule1, AvilysClientModule clientModule2)
            {
                // Single-level comparison on the bar index, with the same unchecked IAvilysModule
                // cast.
                return ((IAvilysModule)clientModule1.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarIndex.CompareTo(((IAvilysModule)clientModule2.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarIndex);
            });
        /// <summary>
        /// Tab comparison function for tab comparison
        /// </summary>
        private static Comparison<AvilysClientModule> TabComparison =
            new Comparison<AvilysClientModule>(delegate(AvilysClientModule clientModule1, AvilysClientModule clientModule2)
            {
                // Single-level comparison on the tab index, with the same unchecked IAvilysModule
                // cast.
                return ((IAvilysModule)clientModule1.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabIndex.CompareTo(((IAvilysModule)clientModule2.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabIndex);
            });
        /// <summary>
        /// My app name is required to search the icon set library
        /// </summary>
        private string myAppName = "";
        #endregion

        #region Constructors
        /// <summary>
        /// Main constructor; it may load the whole module folder at once, which fires the load
        /// progress and finished events before the caller has had a chance to subscribe to them.
        /// </summary>
        public AvilysModuleHost(string moduleFolder, Type moduleType,
            NotCertifiedModuleLoadingHandler notCertifiedModuleLoading,
            NotCertifiedModuleLoadingHandler notCertifiedModuleExecuting,
            KeyInfoList keyInfoList, AvilysThreading avilysThreading,
            string myAppName, bool AutoLoadModules = true)
        {
            // Threading is stored before any loading, because the stored value later decides how
            // executions start.
            this.threading = avilysThreading;
            this.moduleFolder = moduleFolder;
            this.moduleType = moduleType;
            this.modules = new List<AvilysClientModule>();
            this.notCertifiedModuleLoading = notCertifiedModuleLoading;
            this.notCertifiedModuleExecuting = notCertifiedModuleExecuting;
            this.myAppName = myAppName;

            // For desktop and web module types, loading waits until LoadModules is called when
            // AutoLoadModules is false; any other module type, such as the service kind, always
            // loads at once.
            if (((moduleType != typeof(Common.Interfaces.IAvilysModule)) &&
                (moduleType != typeof(Common.Interfaces.IAvilysWebModule))) ||
                AutoLoadModules)
            {
                // Loads modules of type: IAvilysModule, IAvilysWebModule 
                // and IAvilysWinServiceModule
                this.LoadAllModules();
            }
            // Assigned after loading; the loading path does not read keyInfoList or the thread
            // list, so this order has no effect on it.
            this.keyInfoList = keyInfoList;
            // Created after any load; UnLoadAllModules checks it for null so it can also run
            // before this line.
            moduleThreadList = new List<Thread>();
        }

        /// <summary>
        /// This constructor is used in .Net framework 
        /// </summary>
        /// <param name="modulePath"></param>
        public AvilysModuleHost(string modulePath, Type moduleType)
        {
            // Single-threaded mode makes the public ExecuteModule use the caller's data manager,
            // since keyInfoList is never set by this constructor.
            this.threading = AvilysThreading.SingleThreaded;
            this.moduleType = moduleType;
            this.modules = new List<AvilysClientModule>();
            // With no callbacks, uncertified modules run without any prompt.
            notCertifiedModuleLoading = null;
            notCertifiedModuleExecuting = null;
            // Loads just the one file; moduleFolder stays null, so the icon, template and sort
            // steps of LoadAllModules are never run for this host.
            this.LoadSingleModule(modulePath, moduleType);
            // Needed so UnLoadAllModules and KillAllModules can walk the list even though no
            // threads are ever started in single-threaded mode.
            moduleThreadList = new List<Thread>();
        }
        #endregion

        #region Module managements
        /// <summary>
        /// Loads all modules in module folder
        /// </summary>
        public void LoadModules(IUser user = null)
        {
            // The user is passed on to LoadModules, where it gates tool-signed modules and modules
            // that need a database.
            this.LoadAllModules(user);
        }

        /// <summary>
        /// Unloads all modules in module folder
        /// </summary>
        public void UnLoadModules()
        {
            // Aborts tracked module threads before the list is cleared.
            UnLoadAllModules();
        }

        /// <summary>
        /// Collects the distinct, non-blank hardware IDs reported by the loaded modules, in the
        /// order they are first seen.
        /// </summary>
        public string[] GetLicensedModuleFingerprints()
        {
            // Duplicates are filtered with Contains, so two modules on the same machine add one
            // entry.
            List<string> result = new List<string>();
            string fingerPrint;
            foreach (AvilysClientModule clientModule in this.Modules)
            {
                // Any module that throws is skipped and the rest are still asked.
                try
                {
                    // The result is discarded; the call runs only for its effect on the module
                    // before the hardware ID is read.
                    clientModule.Module.IsValidLicenseAvailable();
                    // Blank or whitespace IDs are dropped by the check below.
                    fingerPrint = clientModule.Module.GetHardwareID();
                    if (!string.IsNullOrWhiteSpace(fingerPrint))
                        if (!result.Contains(fingerPrint))
                        {
                            result.Add(fingerPrint);
                        }
                }
                catch
                {
                }
            }
            // Empty when no module returns a usable ID.
            return result.ToArray();
        }

        /// <summary>
        /// Each entry is a module id, optionally followed by ';' and a count; every loaded module
        /// whose id matches is invalidated with that count, and the matched entries are returned as
        /// given.
        /// </summary>
        public List<string> InactivateModules(string[] moduleIdList)
        {
            // An entry is added once per module that matches it.
            List<string> result = new List<string>();
            int spacePosition;
            string moduleId;
            int count;
            string cnt;
            // Modules in the outer loop and entries in the inner one, so every pair is tried.
            foreach (AvilysClientModule clientModule in this.Modules)
            {
                // Any error while handling one entry skips that entry alone.
                foreach (string Id in moduleIdList)
                {
                    try
                    {
                        // Position of ';' that separates the id from the count.
                        spacePosition = Id.IndexOf(';');
                        // No ';' (-1) or a leading ';' (0) makes the whole entry count as the id.
                        if (spacePosition <= 0)
                        { spacePosition = Id.Length; }

                        // Example: "abc;3" gives the id "abc"; "abc" with no ';' gives "abc" as
                        // well.
                        moduleId = Id.Substring(0, spacePosition);

                        // The ids are compared case-insensitively by upper-casing both sides, so a
                        // Guid string matches whatever case the caller used.
                        if (clientModule.Module.Id.ToString().ToUpper().CompareTo(moduleId.ToUpper()) == 0)
                        {
                            // Default used whenever the count part is missing or does not parse.
                            count = 0;
                            try
                            {
                                cnt = "0";
                                if (spacePosition > 0)
                                {
                                    // Takes the text after ';'; with no ';' spacePosition equals
                                    // the length, this gives an empty string, Convert.ToInt32
                                    // throws and the catch leaves count at 0.
                                    cnt = Id.Substring(spacePosition + 1, Id.Length - spacePosition - 1);
                                }
                                // Example: "abc;3" gives cnt "3" and count 3; "abc;x" throws and
                                // becomes 0.
                                if (cnt.Length >= 0) count = Convert.ToInt32(cnt);
                            }
                            catch
                            {
                                // A non-numeric count still leads to an invalidation, with 0.
                                count = 0;
                            }
                            try
                            {
                                // The entry is reported only if this call does not throw.
                                clientModule.Module.InvalidateLicense(count);
                                // Appends the original entry text, count included.
                                lock (result)
                                {
                                    result.Add(Id);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // Empty when nothing matched or every invalidation failed.
            return result;
        }

        /// <summary>
        /// Loads module types from one assembly file into the list; it is used only by the second
        /// constructor.
        /// </summary>
        private void LoadSingleModule(string modulePath, Type requestedModuleType)
        {
            // Starts as All, so the uncertified-type test below never calls the callback here, and
            // every matching type is added whatever its certification.
            ModuleCertifiedStateChoice LoadModuleUncertified = ModuleCertifiedStateChoice.All;
            try
            {
                // A missing file, or one whose existence cannot be checked, leaves the list
                // unchanged.
                if (!File.Exists(modulePath))
                {
                    return;
                }
            }
            catch
            {
                return;
            }
            // Reset for every matching type found in the loop below.
            Type myModuleType = null;
            JalvorioCertification certState = JalvorioCertification.None;
            try
            {
                // LoadFile loads the assembly from this exact path, and its exported types are
                // read from that copy.
                Assembly assembly = Assembly.LoadFile(modulePath);
                if (assembly != null)
                {
                    // Only public types are checked; a failure anywhere from here on is swallowed
                    // by the outer catch, which stops further types from this file.
                    Type[] exportedTypes = assembly.GetExportedTypes();
                    foreach (Type exportedType in exportedTypes)
                    {
                        Type[] interfaces = exportedType.GetInterfaces();
                        foreach (Type inter in interfaces)
                        {
                            // An exact match on the requested interface; implementing a derived
                            // interface is not enough.
                            if (inter == requestedModuleType)
                            {
                                // Resolves the same type again by its full name from the loaded
                                // assembly.
                                myModuleType = assembly.GetType(exportedType.FullName);

                                // The named base types also implement the interface but are
                                // skipped so that only concrete modules get an instance.
                                if (myModuleType != null &&
                                    myModuleType.Name != "AvilysModuleBase" &&
                                    myModuleType.Name != "AvilysWebModuleBase" &&
                                    myModuleType.Name != "AvilysWinServiceModuleBase")
                                {
                                    // Certification is worked out again for every matching type,
                                    // even when they come from the same assembly.
                                    certState = VerifyCertificate(assembly);
                                    // The callback answer would be kept for the rest of this call;
                                    // a null callback leaves the choice unchanged.
                                    if (certState == JalvorioCertification.None &&
                                        LoadModuleUncertified == ModuleCertifiedStateChoice.NotSelected)
                                    {
                                        if (notCertifiedModuleLoading != null)
                                        {
                                            // invoke event
                                            if (notCertifiedModuleLoading())
                                            {
                                                // allow to load module
                                                LoadModuleUncertified = ModuleCertifiedStateChoice.All;
                                            }
                                            else
                                            {
                                                // do not allow to load module
                                                LoadModuleUncertified = ModuleCertifiedStateChoice.CertifiedOnly;
                                            }
                                        }
                                    }
                                    // A certified type, or any type once the choice is All, is
                                    // created and appended.
                                    if ((certState != JalvorioCertification.None ||
                                        LoadModuleUncertified == ModuleCertifiedStateChoice.All))
                                    {
                                        // only if module certified or if already asking and user want them to load
                                        modules.Add(new AvilysClientModule((IAvilysModuleBase)Activator.CreateInstance(myModuleType)));
                                        // Each setter works on the entry just appended, the last
                                        // one in the list.
                                        modules[modules.Count - 1].FileName = Path.GetFileName(modulePath);
                                        modules[modules.Count - 1].ModulePath = modulePath;
                                        modules[modules.Count - 1].AssemblyInfo = assembly.GetName();
                                        modules[modules.Count - 1].SetJalvorioCertified(certState);
                                        modules[modules.Count - 1].Module.OnLicenseRequested += new Common.Types.LicenseRequestedEventHandler(AvilysModuleBase_OnLicenseRequested);
                                        modules[modules.Count - 1].Module.OnLicenseRequestedEx += new Common.Types.LicenseRequestedEventHandlerEx(AvilysModuleBase_OnLicenseRequestedEx);
                                        modules[modules.Count - 1].Module.OnHelpRequested += new Common.Types.HelpRequestedEventHandler(AvilysModuleBase_OnHelpRequested);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Load all modules
        /// </summary>
        private void LoadAllModules(IUser user = null)
        {
            // Fills the list first, because the steps below walk it.
            LoadModules(moduleType, user);
            // Icons are set before the template step, so a template entry for the same button
            // replaces the icon-set image.
            LoadModuleIconsFromIconSet(myAppName);
            // Template overrides may change every placement index, so this step must run before
            // the sort.
            MapTemplateModulePlacement();
            // Sorting last makes the list order reflect the final placement values.
            SortModules();
        }
        /// <summary>
        /// Unload all modules
        /// </summary>
        private void UnLoadAllModules()
        {
            // Null only if this runs during the first constructor, before the list is created.
            if (moduleThreadList != null)
            {
                foreach (Thread thd in moduleThreadList)
                {
                    // Called on every tracked thread, whether or not it is still alive.
                    thd.Abort();
                }
                moduleThreadList.Clear();
            }
            // Drops every module entry; a new LoadModules call is needed before Execute or the
            // lookups will find anything.
            modules.Clear();
        }

        /// <summary>
        /// Loads all modules of the requested type in the module folder.
        /// </summary>
        /// <param name="moduleType">Type of the module to load.</param>
        private void LoadModules(Type requestedModuleType, IUser user)
        {
            // Stays empty if listing the folder fails, though that path returns before the loop
            // anyway.
            string[] fileNameList = new string[0];
            // One choice shared by every file in this call: the callback is asked at most once, at
            // the first uncertified module, and its answer holds for the rest of the scan. With a
            // null callback it stays NotSelected, and uncertified modules are never loaded.
            ModuleCertifiedStateChoice LoadModuleUncertified = ModuleCertifiedStateChoice.NotSelected;
            
            try
            {
                // A blank folder ends the load without raising OnModulesLoadFinished.
                if (string.IsNullOrWhiteSpace(moduleFolder))
                    return;
                // A missing folder is created, so a first start scans an empty folder and loads
                // nothing.
                if (!Directory.Exists(moduleFolder))
                {
                    Directory.CreateDirectory(moduleFolder);
                }
                // A failure here also returns before the finished event is raised.
                fileNameList = Directory.GetFiles(moduleFolder, moduleExt);
            }
            catch
            {
                return;
            }
            // Counter for the progress event; it is advanced only for files that are not skipped.
            int fileCounter = 0;
            int fileCount = fileNameList.Length;
            // The progress event gets the file name, the running counter and the total, in that
            // order; this first call reports an empty name and 0 before any file is opened.
            if (OnModuleLoadProgress != null)
                OnModuleLoadProgress("", fileCounter, fileCount);
            // Each file is handled on its own; an exception in one file skips the rest of that
            // file and moves on to the next.
            foreach (string fileName in fileNameList)
            {
                Type myModuleType = null;
                JalvorioCertification certState = JalvorioCertification.None;
                try
                {
                    // The skip check runs before the progress event, so skipped files are not
                    // counted.
                    if (skipModuleList != null)
                    {
                        // Example: with 5 files and 1 of them skipped, the last progress report is
                        // 4 of 5.
                        if (skipModuleList.IndexOf(Path.GetFileName(fileName)) != -1)
                        {
                            continue;
                        }
                    }
                    // Pre-increment means the first real file reports 1.
                    if (OnModuleLoadProgress != null)
                    {
                        // Reports the bare file name, not the full path.
                        OnModuleLoadProgress(Path.GetFileName(fileName), ++fileCounter, fileCount);
                    }
                    // Any DLL that is not a .NET assembly throws here and is passed over by the
                    // per-file catch.
                    Assembly assembly = Assembly.LoadFile(fileName);
                    if (assembly != null)
                    {
                        // Public types only; each one that implements the requested interface
                        // becomes a separate module.
                        Type[] exportedTypes = assembly.GetExportedTypes();
                        foreach (Type exportedType in exportedTypes)
                        {
                            Type[] interfaces = exportedType.GetInterfaces();
                            foreach (Type inter in interfaces)
                            {
                                // Exact interface identity, the same rule that LoadSingleModule
                                // uses.
                                if (inter == requestedModuleType)
                                {
                                    // Resolved again by its full name from the loaded assembly.
                                    myModuleType = assembly.GetType(exportedType.FullName);

                                    // Excludes the named base types that implement the interface
                                    // themselves.
                                    if (myModuleType != null &&
                                        myModuleType.Name != "AvilysModuleBase" &&
                                        myModuleType.Name != "AvilysWebModuleBase" &&
                                        myModuleType.Name != "AvilysWinServiceModuleBase")
                                    {
                                        // Every matching type checks its assembly again; the
                                        // result decides whether the type is loaded and is stored
                                        // on the entry.
                                        certState = VerifyCertificate(assembly);
                                        // Tool-signed types are loaded only for a user whose
                                        // Id_Value lies between 103 and 197, both included.
                                        if (certState == JalvorioCertification.JalvorioTool)
                                        {
                                            // The continue moves to the next interface of this
                                            // type, so other types in the same assembly are still
                                            // checked.
                                            if (user == null || (user.Id_Value < 103 || user.Id_Value > 197))
                                            {
                                                continue;
                                            }
                                        }
                                        // The callback runs only for the first uncertified type in
                                        // the whole scan; every later one reuses the stored
                                        // choice.
                                        if (certState == JalvorioCertification.None &&
                                            LoadModuleUncertified == ModuleCertifiedStateChoice.NotSelected)
                                        {
                                            if (notCertifiedModuleLoading != null)
                                            {
                                                // invoke event
                                                if (notCertifiedModuleLoading())
                                                {
                                                    // allow to load module
                                                    LoadModuleUncertified = ModuleCertifiedStateChoice.All;
                                                }
                                                else
                                                {
                                                    // do not allow to load module
                                                    LoadModuleUncertified = ModuleCertifiedStateChoice.CertifiedOnly;
                                                }
                                            }
                                        }
                                        // Certified types always pass; uncertified ones pass only
                                        // once the callback has answered yes.
                                        if ((certState != JalvorioCertification.None ||
                                            LoadModuleUncertified == ModuleCertifiedStateChoice.All))
                                        {
                                            // only if module certified or if already asking and user want them to load

                                            AvilysClientModule clientModule = new AvilysClientModule((IAvilysModuleBase)Activator.CreateInstance(myModuleType));

                                            // The instance is created before this test; a module
                                            // that needs a database is kept only when no user is
                                            // given or the user is a RealUser.
                                            if (!clientModule.Module.ModuleInfo.NeedsDatabase || 
                                                user == null || user.RealUser)
                                            {
                                                // File name, path, assembly name and certification
                                                // are stored so help lookups and later checks can
                                                // use them.
                                                clientModule.FileName = Path.GetFileName(fileName);
                                                clientModule.ModulePath = fileName;
                                                clientModule.AssemblyInfo = assembly.GetName();
                                                clientModule.SetJalvorioCertified(certState);
                                                clientModule.Module.OnLicenseRequested += new Common.Types.LicenseRequestedEventHandler(AvilysModuleBase_OnLicenseRequested);
                                                clientModule.Module.OnLicenseRequestedEx += new Common.Types.LicenseRequestedEventHandlerEx(AvilysModuleBase_OnLicenseRequestedEx);
                                                clientModule.Module.OnHelpRequested += new Common.Types.HelpRequestedEventHandler(AvilysModuleBase_OnHelpRequested);
                                                // A module asks for another one through RequestModule; the host starts it for that module's user.
                                                AvilysModuleBase requestingModule = clientModule.Module as AvilysModuleBase;
                                                // Only modules that derive from AvilysModuleBase can
                                                // ask for other modules.
                                                if (requestingModule != null)
                                                {
                                                    // The anonymous method captures this module, so the
                                                    // request runs with the parameters this module was
                                                    // started with.
                                                    requestingModule.AvilysModuleRequested += delegate(string requestedModuleId) { return ExecuteRequestedModule(requestingModule, requestedModuleId); };
                                                }
                                                // Added in scan order; LoadAllModules sorts the list
                                                // afterwards.
                                                modules.Add(clientModule);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            // Reached only after the folder was listed; the early returns above skip it.
            if (OnModulesLoadFinished != null)
            {
                OnModulesLoadFinished();
            }
        }

        /// <summary>
        /// Sorts modules according to the placement properties
        /// </summary>
        private void SortModules()
        {
            // List.Sort is not stable, so modules that compare equal may end up in any order.
            modules.Sort(PositionComparison);
        }

        /// <summary>
        /// Verifies the strong name and the public key token of a .NET assembly
        /// </summary>
        /// <param name="assembly">The assembly to check</param>
        /// <returns>The certification state matching the assembly's public key token</returns>

        private JalvorioCertification VerifyCertificate(Assembly assembly)
        {
            // Filled in by the native call; only its return value is used.
            bool wasVerified = false;
            try
            {
                // The check is forced, and a false result means the assembly counts as not
                // certified whatever its token is.
                if (!StrongNameSignatureVerificationEx(assembly.Location, true, ref wasVerified))
                    return JalvorioCertification.None;
            }
            catch (DllNotFoundException)
            {
                // mscoree.dll exists only on Windows; elsewhere no signature counts as verified.
                return JalvorioCertification.None;
            }

            // Any exception while reading or comparing the token gives None.
            try
            {
                // verify Avilys module sign key
                if (assembly.GetName().GetPublicKeyToken().Length != jalvorioPublicKeyToken.Length)
                    return JalvorioCertification.None;
                // Its length already equals the first token's, and every token below has that same
                // length, so the loops cannot run past either array.
                byte[] pk = assembly.GetName().GetPublicKeyToken();
                // Bytes are combined with &=, so all of them are always compared; one mismatch
                // makes the whole test false.
                bool isOk = true;
                for (int i = 0; i < pk.Length; i++)
                {
                    // Checked first, so a token equal to several stored tokens would be classed as
                    // JalvorioCertified.
                    isOk &= (pk[i] == jalvorioPublicKeyToken[i]);
                }
                // Each match returns at once; later tokens are tested only after an earlier one
                // fails.
                if (isOk)
                    return JalvorioCertification.JalvorioCertified;

                // check sign key for signed by source: new download option
                isOk = true;
                // Second check, in the same byte-by-byte way.
                for (int i = 0; i < pk.Length; i++)
                {
                    isOk &= (pk[i] == signedBySourcePublicKeyToken[i]);
                }
                if (isOk)
                    return JalvorioCertification.SignedBySource;

                // check sign key for signed by dll: old download and register option possibility
                isOk = true;
                // Third check, against the DLL-signing token.
                for (int i = 0; i < pk.Length; i++)
                {
                    isOk &= (pk[i] == signedByDllPublicKeyToken[i]);
                }
                if (isOk)
                    return JalvorioCertification.SignedByDll;

                // Last check: the tool token, which LoadModules limits to the Id_Value range.
                isOk = true;
                for (int i = 0; i < pk.Length; i++)
                {
                    isOk &= (pk[i] == jalvorioToolsPublicKeyToken[i]);
                }
                if (isOk)
                    return JalvorioCertification.JalvorioTool;

                // A signed assembly whose token matches none of the four stays uncertified.
                return JalvorioCertification.None;
            }
            catch
            {
                // Errors while reading the token are treated like an unknown token.
                return JalvorioCertification.None;
            }
        }

        /// <summary>
        /// Executes a module in the host's module list.
        /// </summary>
        /// <param name="id">Id of the module to execute.</param>
        /// <param name="user">User to use for accessing the module.</param>
        /// <param name="privilegeLevel">PrivilegeLevel of the user. Defines
        /// available features in the module.</param>
        /// <param name="logUserActivity">Whether to log user activities within the module.</param>
        /// <param name="translator">Language translator to use for the module.</param>
        /// <param name="mdiParent">Parenting a form inside the parent, will
        /// add it to the desktop area of the parent.</param>
        /// <param name="showFormsInTaskbar">Determines, wether a form opened
        /// by the module is shown inside the taskbar.</param>
        /// <param name="windowState">WindowState of a form opened by the 
        /// module.</param>
        /// <param name="startupPos">Dialog start position</param>
        /// <param name="applyThemeToForms">Indicates whether the theme should be applied to the forms.</param>
        /// <param name="theme">Theme to apply.</param>
        /// <param name="themeColor">Color of the application theme.</param>
        /// <param name="maximizeOverMainMenu">Indicates whether the gui window should be max
        /// imized over main menu.</param>
        public void ExecuteModule(string id, IUser user,
            int dbIdx, PrivilegeLevel privilegeLevel,
            bool logUserActivity, IAvilysMultiLanguage translator,
            Form mdiParent, Form ownerForm, Page page,
            bool showFormsInTaskbar, System.Windows.Forms.FormWindowState
            windowState, Point startupPos,
            bool applyThemeToForms, AvilysTheme theme, Color themeColor,
            bool maximizeOverMainMenu,
            Dictionary<string, object> globalVarList,
            string databaseName, AvilysModuleStartupMode startUpMode, bool InstantHelpAsTooltip, IAvilysDataMgr dataManager)
        {
            // Single-threaded hosts use the caller's data manager and ignore dbIdx; the other mode
            // ignores the caller's data manager and builds one from keyInfoList.
            if (threading == AvilysThreading.SingleThreaded)
            {
                // Goes straight to the core overload.
                ExecuteModule(id, user,
                    privilegeLevel, logUserActivity,
                    translator, mdiParent, ownerForm, page, showFormsInTaskbar, windowState,
                    startupPos, applyThemeToForms, theme, themeColor, maximizeOverMainMenu,
                    globalVarList,
                    databaseName, startUpMode, InstantHelpAsTooltip, dataManager);
            }
            else
            {
                // This overload needs keyInfoList, which only the first constructor sets.
                ExecuteModule(id, user, dbIdx,
                    privilegeLevel, logUserActivity,
                    translator, mdiParent, ownerForm, page, showFormsInTaskbar, windowState,
                    startupPos, applyThemeToForms, theme, themeColor, maximizeOverMainMenu,
                    globalVarList,
                    databaseName, startUpMode, InstantHelpAsTooltip);
            }
        }

        /// <summary>
        /// Builds a separate data manager for the keyInfoList entry at dbIdx and then runs the
        /// module with it.
        /// </summary>
        private void ExecuteModule(string id, IUser user, int dbIdx,
            PrivilegeLevel privilegeLevel, bool logUserActivity,
            IAvilysMultiLanguage translator, Form mdiParent, Form ownerForm,
            Page page, bool showFormsInTaskbar, System.Windows.Forms.FormWindowState windowState, Point startupPos, bool applyThemeToForms,
            AvilysTheme theme, Color themeColor, bool maximizeOverMainMenu,
            Dictionary<string, object> globalVarList, string databaseName, AvilysModuleStartupMode startUpMode, bool InstantHelpAsTooltip)
        {
            string connectionString = "";
            // Both the direct and the web-service connection types have an SSL variant, and either
            // one turns SSL on.
            bool useSsl =
                (keyInfoList.Items[dbIdx].DatabaseInfo.DatabaseConnectionType ==
                DatabaseConnectionType.DirectWithSsl)
                || (keyInfoList.Items[dbIdx].DatabaseInfo.DatabaseConnectionType ==
                DatabaseConnectionType.UseWebServiceWithSsl);

            // The provider, server, database, credentials and Unicode flag all come from the same
            // keyInfoList entry.
            connectionString = AvilysDataManager.BuildConnectionString(
                AvilysDataManager.GetDatabaseProviderString(keyInfoList.Items[dbIdx].DatabaseInfo.DbProvider),
                keyInfoList.Items[dbIdx].DatabaseInfo.Server, keyInfoList.Items[dbIdx].DatabaseInfo.DatabaseName,
                keyInfoList.Items[dbIdx].DatabaseInfo.DbUsername, keyInfoList.Items[dbIdx].DatabaseInfo.DbPassword,
                keyInfoList.Items[dbIdx].DatabaseInfo.Unicode, useSsl);

            // The web-service address is passed on for connection types that go through the
            // service.
            IAvilysDataMgr dataManager = new AvilysDataManager(
                keyInfoList.Items[dbIdx].DatabaseInfo.DatabaseConnectionType, connectionString,
                keyInfoList.Items[dbIdx].DatabaseInfo.WebServiceAddress);
            // The two handlers forward each command to this host's Before/AfterExecuteDataCommand
            // events.
            dataManager.BeforeExecuteCommand += avilysDataManager_BeforeExecuteCommand;
            dataManager.AfterExecuteCommand += avilysDataManager_AfterExecuteCommand;
            // Then hands off to the core overload with the new manager.
            ExecuteModule(id, user,
                privilegeLevel, logUserActivity,
                translator, mdiParent, ownerForm, page, showFormsInTaskbar, windowState, startupPos, applyThemeToForms,
                theme, themeColor, maximizeOverMainMenu,
                globalVarList,
                databaseName, startUpMode, InstantHelpAsTooltip, dataManager);
        }
        /// <summary>
        /// Core execution path: find, prompt, update the database, build parameters, raise
        /// ModuleExecuting, then start.
        /// </summary>
        private void ExecuteModule(string id, IUser user,
            PrivilegeLevel privilegeLevel, bool logUserActivity,
            IAvilysMultiLanguage translator, Form mdiParent, Form ownerForm,
            Page page, bool showFormsInTaskbar, System.Windows.Forms.FormWindowState windowState, Point startupPos, bool applyThemeToForms,
            AvilysTheme theme, Color themeColor, bool maximizeOverMainMenu,
            Dictionary<string, object> globalVarList, string databaseName, 
            AvilysModuleStartupMode startUpMode, bool InstantHelpAsTooltip, IAvilysDataMgr dataManager)
        {
            // Only stored here; the color also goes into the UI settings below.
            this.themeColor = themeColor;
            // The id match is case-insensitive, and the first match in list order wins.
            AvilysClientModule client = modules.Find(mod => mod.Module.Id.ToString().ToUpper() == id.ToUpper());
            // An unknown id is an error here, whereas the lookup methods return 0 instead.
            if (client == null)
            {
                throw new Exception("Module not found");
            }
            // Errors from the prompt or the update stop the call before any parameters are built.
            try
            {
                // Check if the module was certified by Jalvorio, if not, inform the user
                if (client.JalvorioCertified == JalvorioCertification.None && notCertifiedModuleExecuting != null)
                {
                    // invoke event
                    if (!notCertifiedModuleExecuting())
                    {
                        // Abort execution
                        return;
                    }
                }

                // Check if update of database is necessary
                ExecuteDbUpdate(client, dataManager, dbProvider, false, null, databaseName);
            }
            catch
            {
                // The rethrow keeps the original stack, and the module is not started.
                throw;
            }

            // Shared by all three parameter kinds below.
            IModuleDataParams moduleDataParams =
                new ModuleDataParams(dataManager, globalVarList);

            IAvilysModuleExecParamBase avilysModuleExecParam;

            // The parameter kind follows the host's moduleType, not the module's own type.
            if (moduleType == typeof(IAvilysModule))
            {
                // Desktop modules get the user, the privilege, the full window settings and the
                // translator.
                IModuleUserParams userParams = new ModuleUserParams(user, privilegeLevel);

                // The themeColor argument goes into the settings as given here, whereas
                // BroadcastSettingsChanged derives it from the theme.
                AvilysUiSettings avilysUiSettings = CreateUiSettings(mdiParent, ownerForm, showFormsInTaskbar,
                    windowState, startupPos, applyThemeToForms, theme, themeColor, maximizeOverMainMenu, InstantHelpAsTooltip);
                IModuleUiParamsBase moduleUiParams = new ModuleUiParams(
                    avilysUiSettings, translator);
                avilysModuleExecParam = new AvilysModuleExecParam(userParams, moduleDataParams,
                    (IModuleUiParams)moduleUiParams, threading, startUpMode, logUserActivity);
            }
            else if (moduleType == typeof(IAvilysWinServiceModule))
            {
                // Service modules get only data, the translator and threading, with no user or
                // window settings.
                IModuleUiParamsBase moduleUiParams = new WinServiceModuleUiParams(translator);
                avilysModuleExecParam = new AvilysWinServiceModuleExecParam(moduleDataParams,
                    (IWinServiceModuleUiParams)moduleUiParams, threading);
            }
            else
            {
                // IAvilysWebModule
                IModuleUserParams userParams = new ModuleUserParams(user, privilegeLevel);

                // Every moduleType that is neither desktop nor service gets the web parameters
                // with the page and theme.
                AvilysWebUiSettings webUiSettings = CreateWebUiSettings(
                    page, theme);
                IModuleUiParamsBase moduleUiParams =
                    new WebModuleUiParams(webUiSettings, translator);
                avilysModuleExecParam = new AvilysWebModuleExecParam(userParams,
                    (IWebModuleUiParams)moduleUiParams,
                    moduleDataParams);
            }

            // Raised after the parameters are built and before the module starts, on the caller's
            // thread.
            if (ModuleExecuting != null)
            {
                ModuleExecuting(client.Module);
            }

            //Start a module in application threading mode
            avilysModuleExecParam.Threading = threading;
            // Single-threaded runs block the caller until client.Execute returns.
            if (threading == AvilysThreading.SingleThreaded)
            {
                client.Execute(avilysModuleExecParam);
            }
            else
            {
                //start module in a seperate thread
                Thread moduleThread = new Thread(client.Execute);
                // Set before Start, because a thread's apartment state cannot be changed once it
                // runs; Windows Forms UI needs STA.
                moduleThread.SetApartmentState(ApartmentState.STA);
                moduleThread.Start(avilysModuleExecParam);
                // Tracked so the unload and kill methods can abort it later.
                moduleThreadList.Add(moduleThread);
            }
        }

        /// <summary>
        /// Forwards data-manager command events as host events; only managers built by the dbIdx
        /// overload are wired to these handlers.
        /// </summary>
        private void avilysDataManager_BeforeExecuteCommand(object sender)
        {
            RaiseBeforeExecuteDataCommand();
        }

        private void avilysDataManager_AfterExecuteCommand(object sender)
        {
            RaiseAfterExecuteDataCommand();
        }

        /// <summary>
        /// Protected and virtual, so a derived host can change how the after-command event is
        /// raised.
        /// </summary>
        protected virtual void RaiseAfterExecuteDataCommand()
        {
            if (AfterExecuteDataCommand != null)
            {
                AfterExecuteDataCommand(this);
            }
        }

        /// <summary>
        /// Same pattern for the before-command event.
        /// </summary>
        protected virtual void RaiseBeforeExecuteDataCommand()
        {
            if (BeforeExecuteDataCommand != null)
            {
                BeforeExecuteDataCommand(this);
            }
        }

        /// <summary>
        /// Executes update / patching of the database to ensure current database structure for the module
        /// Does nothing as long as the module is not an Avilys module
        /// </summary>
        /// <param name="clientModule">AvilysClientModule, module to check. No action if null</param>
        /// <param name="dataManager">AvilysDataManager, systemwide data manager used for all queries</param>
        /// <param name="dbProvider">DatabaseProvider, the specified database provide (PostgreSQL or MS SQL Server)</param>
        private void ExecuteDbUpdate(AvilysClientModule clientModule, IAvilysDataMgr dataManager,
            DatabaseProvider dbProvider, bool createDatabase, IAvilysDataMgr masterDataManager,
            string databaseName)
        {
            // The try only rethrows, so update errors reach ExecuteModule, which does not start
            // the module.
            try
            {
                // Uses the host's DbProvider field, not the dbProvider argument.
                AvilysDbUpdateManager dbUpdateManager = new AvilysDbUpdateManager(clientModule, dataManager, masterDataManager, this.dbProvider, databaseName);
                dbUpdateManager.DbupdateStart += dbUpdateManager_DbupdateStart;
                dbUpdateManager.DbUpdateEnd += dbUpdateManager_DbUpdateEnd;
                dbUpdateManager.Execute(createDatabase, masterDataManager, databaseName);
            }
            catch
            {
                throw;
            }
        }

        public void CheckAvilysBaseModule(AvilysClientModule clientModule,
            IAvilysDataMgr masterDataManager, IAvilysDataMgr dataManager,
            DatabaseProvider dbProvider, string databaseName, bool create)
        {
            // Runs an update for any client module with the create flag passed through; the
            // dbProvider argument is not used here either.
            ExecuteDbUpdate(clientModule, dataManager, this.dbProvider, create, masterDataManager, databaseName);
        }

        /// <summary>
        /// Reports through the ref flag whether the database is under maintenance.
        /// </summary>
        public bool DatabaseFileExists(IAvilysDataMgr masterDataManager,
            IAvilysDataMgr dataManager, DatabaseProvider dbProvider, string databaseName,  ref bool IsDbUnderMaintenance)
        {
            // Avilys Basemodule to ensure specified database exists. 
            AvilysDbUpdateManager dbUpdateManager = new AvilysDbUpdateManager(null, dataManager, masterDataManager, this.dbProvider, databaseName);

            // A new manager is built with no client module, for the existence check alone.
            return dbUpdateManager.DatabaseFileExists(ref IsDbUnderMaintenance);
        }

        /// <summary>
        /// Event handler for the dbupdate process is started.
        /// This event delays the raise of the Module's UserLoggedIn() event.
        /// </summary>
        /// <param name="clientModule">The client module who's dbupdate is started.</param>
        private void dbUpdateManager_DbupdateStart(AvilysClientModule clientModule)
        {
            // Forwarded without changes so the application can close its open connections before
            // the update runs.
            if (DbUpdateStart != null)
                DbUpdateStart(clientModule);
        }

        /// <summary>
        /// Event handler for db table version update has finished.
        /// This event results in raising the Module's UserLoggedIn() event.
        /// </summary>
        /// <param name="clientModule">The client module who's db table version update has finished.</param>
        private void dbUpdateManager_DbUpdateEnd(AvilysClientModule clientModule)
        {
            // Forwarded when the update for that module has finished.
            if (DbUpdateEnd != null)
                DbUpdateEnd(clientModule);
        }

        /// <summary>
        /// Broadcasts an app minimize call to all modules.
        /// </summary>
        public void BroadcastAppMinimize()
        {
            // Casts every module to IAvilysModule, so this must only be called on a host of
            // desktop modules.
            foreach (AvilysClientModule clientModule in modules)
            {
                ((IAvilysModule)clientModule.Module).AppMinimized();
            }
        }

        /// <summary>
        /// Broadcasts an app restore call to all modules.
        /// </summary>
        public void BroadcastAppRestore()
        {
            // Same desktop-only cast as BroadcastAppMinimize.
            foreach (AvilysClientModule clientModule in modules)
            {
                ((IAvilysModule)clientModule.Module).AppRestored();
            }
        }

        /// <summary>
        /// Broadcasts a user login call to all modules.
        /// </summary>
        /// <param name="dataManager">System wide data manager instance.</param>
        /// <param name="user">Logged in user.</param>
        public void BroadcastUserLogin(IUser user, IAvilysDataMgr dataManager,
            IAvilysUserPrivilegeMgr privilegeManager, Dictionary<string, object> globalVarList)
        {
            // Every module gets its own privilege level, looked up by its id.
            foreach (AvilysClientModule clientModule in modules)
            {
                // The privilege is looked up even on hosts where no login call follows.
                IModuleUserParams userParams = new ModuleUserParams(user, privilegeManager.GetPrivilege(clientModule.Module.Id.ToString()));
                IModuleDataParams dataParams = new ModuleDataParams(dataManager, globalVarList);
                // Only desktop-module hosts receive the login call.
                if (moduleType == typeof(IAvilysModule))
                {
                    ((IAvilysModule)clientModule.Module).UserLoggedIn(userParams, dataParams);
                }
            }
        }

        /// <summary>
        /// Broadcasts a user logout call to all modules.
        /// </summary>
        public void BroadcastUserLogout()
        {
            // Desktop and web hosts are notified; service hosts are not.
            foreach (AvilysClientModule clientModule in modules)
            {
                // The cast follows the host's moduleType, so it is safe for every module the host
                // loaded of that type.
                if (moduleType == typeof(IAvilysModule))
                {
                    ((IAvilysModule)clientModule.Module).UserLoggedOut();
                }
                else if (moduleType == typeof(IAvilysWebModule))
                {
                    ((IAvilysWebModule)clientModule.Module).UserLoggedOut();
                }
            }
        }

        /// <summary>
        /// Broadcasts the close no privilege modules call to all modules.
        /// </summary>
        /// <param name="privilegeManager">Priviledge manager.</param>
        public void BroadcastCloseNoPrivilegeModules(IAvilysUserPrivilegeMgr privilegeManager)
        {
            // Closes only modules whose privilege is None for the current privilege manager.
            foreach (AvilysClientModule clientModule in modules)
            {
                // Id lookup uses the Guid's string form, as BroadcastUserLogin does.
                if (privilegeManager.GetPrivilege(clientModule.Module.Id.ToString())
                    == PrivilegeLevel.None)
                {
                    clientModule.Module.Close();
                }
            }
        }

        /// <summary>
        /// Broadcasts close all modules call to all modules.
        /// </summary>
        public void BroadCastCloseAllModules()
        {
            // Close is called on every module whatever its kind.
            foreach (AvilysClientModule clientModule in modules)
            {
                clientModule.Module.Close();
            }
        }

        /// <summary>
        /// Broadcasts a language changed call.
        /// </summary>
        /// <param name="newLanguage">New language code.</param>
        public void BroadcastLanguageChanged(string newLanguage)
        {
            // Passes the language code unchanged to every module.
            foreach (AvilysClientModule clientModule in modules)
            {
                clientModule.Module.LanguageChanged(newLanguage);
            }
        }

        /// <summary>
        /// Broadcasts a settings changed call.
        /// </summary>
        /// <param name="mdiParent">Mdi parent to inherit.</param>
        /// <param name="ownerForm">Owner form to inherit.</param>
        /// <param name="showFormsInTaskbar">New setting for showing forms in taskbar.</param>
        /// <param name="windowState">New window state to inherit.</param>
        /// <param name="applyThemeToForms">New setting for applying the theme to all forms executed by the modules.</param>
        /// <param name="theme">Application theme to set.</param>
        public void BroadcastSettingsChanged(Form mdiParent, Form ownerForm,
            bool showFormsInTaskbar, System.Windows.Forms.FormWindowState windowState, Point startupPos, bool applyThemeToForms,
            AvilysTheme theme, bool maximizeOverMainMenu, bool InstantHelpAsTooltip)
        {
            // Theme color comes from AvilysGlobal for the given theme, not from the last color
            // passed to ExecuteModule.
            AvilysUiSettings avilysUiSettings = CreateUiSettings(mdiParent, ownerForm, showFormsInTaskbar,
                windowState, startupPos, applyThemeToForms, theme, AvilysGlobal.GetThemeColor(theme), maximizeOverMainMenu , InstantHelpAsTooltip);
            foreach (AvilysClientModule clientModule in modules)
            {
                // Only desktop hosts receive the settings; one settings object is shared by every
                // module.
                if (moduleType == typeof(IAvilysModule))
                {
                    ((IAvilysModule)clientModule.Module).SettingsChanged(avilysUiSettings);
                }
            }
        }

        /// <summary>
        /// Returns an AvilysUiSettings instance with the given parameters.
        /// </summary>
        /// <param name="mdiParent">The app's mdi parent window instance.</param>
        /// <param name="ownerForm">The form is used as owner for all dialogs opened with ShowDialog().</param>
        /// <param name="showFormsInTaskbar">True if opened forms should appear in the TaskBar of the OS, false otherwise.</param>
        /// <param name="applyThemeToForms">True if Theme should be applied, false otherwise.</param>
        /// <param name="theme">The theme to apply.</param>
        /// <returns>Populated instance of AvilysUiSettings</returns>
        private AvilysUiSettings CreateUiSettings(Form mdiParent, Form ownerForm, bool showFormsInTaskbar, System.Windows.Forms.FormWindowState windowState, Point startupPos, bool applyThemeToForms, AvilysTheme theme, Color themeColor, bool maximizeOverMainMenu, bool InstantHelpAsTooltip)
        {
            // Plain copy of the arguments; ExecuteRequestedModule reads these same properties back
            // when it starts a requested module.
            return new AvilysUiSettings()
            {
                MdiParent = mdiParent,
                OwnerForm = ownerForm,
                ShowFormsInTaskbar = showFormsInTaskbar,
                WindowState = windowState,
                StartupPos = startupPos,
                ApplyThemeToForms = applyThemeToForms,
                Theme = theme,
                ThemeColor = themeColor,
                MaximizeOverMainMenu = maximizeOverMainMenu,
                InstantHelpAsTooltip = InstantHelpAsTooltip
            };
        }

        /// <summary>
        /// Returns an AvilysWebUiSettings instance with the given parameters.
        /// </summary>
        /// <param name="page">The page instance in which the module may show user controls.</param>
        /// <param name="theme">The theme to apply.</param>
        /// <returns>Populated instance of AvilysWebUiSettings</returns>
        private AvilysWebUiSettings CreateWebUiSettings(Page page, AvilysTheme theme)
        {
            // Only the page and the theme are kept for web modules.
            return new AvilysWebUiSettings()
            {
                Page = page,
                Theme = theme
            };
        }

        /// <summary>
        /// Returns the index of the toolbar button used to start the module with the given
        /// ID.
        /// </summary>
        /// <param name="moduleId">The requested module's Id.</param>
        /// <returns>The index of the button used to start the module. If no module with the given Id was
        /// loaded, 0 is returned.</returns>
        public int GetButtonIndexById(string moduleId)
        {
            // The first module with this exact id in sorted order wins.
            foreach (AvilysClientModule clientModule in modules)
            {
                // Exact, case-sensitive comparison on the Guid string, unlike the case-insensitive
                // search in ExecuteModule.
                if (clientModule.Module.Id.ToString() == moduleId)
                {
                    if (moduleType == typeof(IAvilysModule))
                    {
                        return ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ButtonIndex;
                    }
                    else if (moduleType == typeof(IAvilysWebModule))
                    {
                        return ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ButtonIndex;
                    }
                }
            }
            // 0 also covers a match on a host that is neither desktop nor web.
            return 0;
        }

        /// <summary>
        /// Returns the container index for the toolbar button container with the requested
        /// name.
        /// </summary>
        /// <param name="containerName">Name of the button container.</param>
        /// <returns>The index for the button container or 0 if no container with the
        /// given name was found.</returns>
        public int GetContainerIndexByName(string containerName)
        {
            // Walks modules in sorted order and returns the first matching container's index.
            foreach (AvilysClientModule clientModule in modules)
            {
                // Each module type has its own placement cast; service hosts never match.
                if (moduleType == typeof(IAvilysModule))
                {
                    if (((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.ContainerName == containerName)
                    {
                        return ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.ContainerIndex;
                    }
                }
                else if (moduleType == typeof(IAvilysWebModule))
                {
                    if (((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.ContainerName == containerName)
                    {
                        return ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.ContainerIndex;
                    }
                }
            }
            // 0 is shared by the not-found case and a real container at index 0.
            return 0;
        }
        /// <summary>
        /// Returns the bar index for the toolbar button bar with the requested
        /// name.
        /// </summary>
        /// <param name="barName">Name of the button bar or tab.</param>
        /// <returns>The index for the button bar or 0, if no bar with the
        /// given name was found.</returns>
        public int GetBarIndexByName(string barName)
        {
            // First check if we're using the special, global bar container, as such one can neither be sepcified in a module nor
            // in an external placement template. 
            if (barName.Equals("barGeneral"))
                return int.MaxValue;
            else if (barName.Equals("barInterface"))
                return 0;

            // Runs only for names other than the two fixed bars handled above.
            foreach (AvilysClientModule clientModule in modules)
            {
                if (moduleType == typeof(IAvilysModule))
                {
                    if (((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarName == barName)
                    {
                        return ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarIndex;
                    }
                }
                else if (moduleType == typeof(IAvilysWebModule))
                {
                    if (((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarName == barName)
                    {
                        return ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarIndex;
                    }
                }
            }
            // Not-found returns 0, the same value as "barInterface".
            return 0;
        }

        /// <summary>
        /// Returns the tab index for the toolbar button tab with the requested
        /// name.
        /// </summary>
        /// <param name="tabName">Name of the bar tab.</param>
        /// <returns>The index for the button tab or 0 if no bar with the
        /// given name was found.</returns>
        public int GetTabIndexByName(string tabName)
        {
            // Same first-match search, by tab name.
            foreach (AvilysClientModule clientModule in modules)
            {
                if (moduleType == typeof(IAvilysModule))
                {
                    if (((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabName == tabName)
                    {
                        return ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabIndex;
                    }
                }
                else if (moduleType == typeof(IAvilysWebModule))
                {
                    if (((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabName == tabName)
                    {
                        return ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabIndex;
                    }
                }
            }
            // 0 both for not found and for a tab at index 0.
            return 0;
        }

        /// <summary>
        /// Only threads that are still alive are aborted, and the list is kept, unlike
        /// UnLoadModules.
        /// </summary>
        public void KillAllModules()
        {
            foreach (Thread thd in moduleThreadList)
            {
                // Skips threads that have already ended.
                if (thd.IsAlive)
                {
                    thd.Abort();
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns the list of modules.
        /// </summary>
        public List<AvilysClientModule> Modules
        {
            // Returns the internal list itself, so callers that change it change the host's state.
            get
            {
                return modules;
            }
        }

        /// <summary>
        /// Gets or sets the database provider (chooces database to connect to).
        /// </summary>
        public DatabaseProvider DbProvider
        {
            // Read by every AvilysDbUpdateManager this host creates, so it should be set before
            // any execution.
            get
            {
                return dbProvider;
            }
            set
            {
                dbProvider = value;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Eventhandler delegate implementation for the module execution event.
        /// </summary>
        /// <param name="module">Instance of the exectuing module.</param>
        public delegate void ModuleExecutingEventHandler(IAvilysModuleBase module);

        /// <summary>
        /// EventHandler delegate implementation for module load progress event
        /// </summary>
        /// <param name="ModuleName">Module name currently loading</param>
        /// <param name="moduleCount">Count of modules to load</param>
        /// <param name="moduleIndex">Index of actual module that is loading</param>
        public delegate void ModuleLoadProgressEventHandler(string ModuleName, int moduleCount, int moduleIndex);

        /// <summary>
        /// EventHandler delegate implementation for module load finished event. 
        /// This event is throw after loading of all modules is completed
        /// </summary>
        public delegate void ModulesLoadFinishedEventHandler();

        /// <summary>
        /// EventHandler delegate implementation for a not certified module loading started event
        /// </summary>
        public delegate bool NotCertifiedModuleLoadingEventHandler();

        // called by LoadModule, to avoid reference to GUI
        public delegate bool NotCertifiedModuleLoadingHandler();

        /// <summary>
        /// Handles the BeforeExecuteCommand event of our avilysDataManager instance.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        public event BeforeExecuteDataCommandEventHandler BeforeExecuteDataCommand;

        /// <summary>
        /// Handles the AfterExecuteCommand event of our avilysDataManager instance.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        public event AfterExecuteDataCommandEventHandler AfterExecuteDataCommand;

        /// <summary>
        /// This event is raised prior the execution of a DbUpdate. 
        /// The fact must be used by the application to close all open connections that are being used,
        /// so that the dbupdate does not fail!
        /// </summary>
        public event DbUpdateStartHandler DbUpdateStart;

        /// <summary>
        /// Raised when the DbUpdate has finished.
        /// </summary>
        public event DbUpdateEndHandler DbUpdateEnd;

        /// <summary>
        /// Raised when the progress of loading modules changes.
        /// </summary>
        public event ModuleLoadProgressEventHandler OnModuleLoadProgress;

        /// <summary>
        /// Raised when the modules has finished loading
        /// </summary>
        public event ModulesLoadFinishedEventHandler OnModulesLoadFinished;

        /// <summary>
        /// Raised when a module is executed. This may be used to
        /// do some special actions (e.g. logging) with the module
        /// before passing control to the module.
        /// </summary>
        public event ModuleExecutingEventHandler ModuleExecuting;

        /// <summary>
        /// Raised when a module raises the requests a license depencancy check.
        /// </summary>
        public event Common.Types.LicenseRequestedEventHandler OnLicenseRequested;

        /// <summary>
        /// Raised when a module raises the requests a license depencancy check.
        /// </summary>
        public event Common.Types.LicenseRequestedEventHandlerEx OnLicenseRequestedEx;

        /// <summary>
        /// Raised when a module requests online help
        /// </summary>
        public event Common.Types.HelpRequestedEventHandler OnHelpRequested;
        #endregion

        /// <summary>
        /// Answers a module's plain license request; the extended handler is preferred, and its
        /// error message is dropped here.
        /// </summary>
        private LicenseRequestResultType AvilysModuleBase_OnLicenseRequested(System.Guid moduleId, bool silent)
        {
            // A subscriber to the extended event takes priority over the plain one.
            if (OnLicenseRequestedEx != null)
            {
                // Needed only to fill the ref argument; the caller never sees it.
                string errMsg = string.Empty;
                return OnLicenseRequestedEx(moduleId, silent, ref errMsg);
            }
            else if (OnLicenseRequested != null)
            {
                return OnLicenseRequested(moduleId, silent);
            }
            // Returned when no one handles license requests.
            return LicenseRequestResultType.UndefinedError;
        }

        /// <summary>
        /// Same priority as above, but the error message flows back to the module when the extended
        /// event is used.
        /// </summary>
        private LicenseRequestResultType AvilysModuleBase_OnLicenseRequestedEx(System.Guid moduleId, bool silent, ref string errMsg)
        {
            if (OnLicenseRequestedEx != null)
            {
                return OnLicenseRequestedEx(moduleId, silent, ref errMsg);
            }
            else if (OnLicenseRequested != null)
            {
                return OnLicenseRequested(moduleId, silent);
            }
            // With only a plain subscriber, errMsg is left as the module passed it.
            return LicenseRequestResultType.UndefinedError;
        }

        /// <summary>
        /// Starts the module another module asked for, for the user, data manager, global variables
        /// and window settings the asking module runs with, as a referenced call: the started module
        /// refreshes its data and finds the request the asking module left in the global variables.
        /// The user's own privilege for the requested module applies. Nothing is started, and false
        /// returned, when the asking module is not running, no such module is loaded or the user has
        /// no privilege for it.
        /// </summary>
        private bool ExecuteRequestedModule(AvilysModuleBase requestingModule, string moduleId)
        {
            // Null until the asking module has been started with parameters.
            IAvilysModuleExecParam execParam = requestingModule.ModuleExecParam;
            // Same case-insensitive id search that ExecuteModule uses.
            AvilysClientModule client = modules.Find(mod => mod.Module.Id.ToString().ToUpper() == moduleId.ToUpper());
            // Either case refuses the request without starting anything.
            if (execParam == null || client == null)
                return false;

            // The asking module's data manager serves both the privilege lookup and the new run.
            IAvilysDataMgr dataManager = execParam.DataParams.DataManager;
            // Privilege is read again for the requested module's id and is not taken over from the
            // asking module.
            PrivilegeLevel privilegeLevel = new AvilysUserPrivilegeMgr(dataManager, execParam.UserParams.User, true).GetPrivilege(client.Module.Id.ToString());
            // No privilege means nothing is started.
            if (privilegeLevel == PrivilegeLevel.None)
                return false;

            // The cast assumes the asking module runs with desktop UI settings.
            AvilysUiSettings uiSettings = (AvilysUiSettings)execParam.UiParams.UiSettings;
            // No page and no database name are passed, and the host's own threading mode still
            // decides which thread the module starts on.
            ExecuteModule(client.Module.Id.ToString(), execParam.UserParams.User, privilegeLevel, execParam.LogUserActivity,
                execParam.UiParams.Translator, uiSettings.MdiParent, uiSettings.OwnerForm, null, uiSettings.ShowFormsInTaskbar,
                uiSettings.WindowState, uiSettings.StartupPos, uiSettings.ApplyThemeToForms, uiSettings.Theme, uiSettings.ThemeColor,
                uiSettings.MaximizeOverMainMenu, execParam.DataParams.GlobalVarList, null, AvilysModuleStartupMode.ReferencedCall,
                uiSettings.InstantHelpAsTooltip, dataManager);
            // True once execution has been handed off, even though the run itself may still be
            // going on another thread.
            return true;
        }

        /// <summary>
        /// Forwards help requests, filling in the module's file name when the module did not give
        /// one.
        /// </summary>
        private void AvilysModuleBase_OnHelpRequested(System.Guid moduleId, string moduleFileName, object contextInfo)
        {
            if (OnHelpRequested != null)
            {
                // Only a blank name triggers the lookup.
                if (String.IsNullOrWhiteSpace(moduleFileName))
                {
                    // Matches by Guid; if the module is not in the list, the blank name is
                    // forwarded as it is.
                    AvilysClientModule clientModule = this.modules.Find(myMod => myMod.Module.Id.CompareTo(moduleId) == 0);
                    if (clientModule != null)
                        moduleFileName = clientModule.FileName;
                }
                OnHelpRequested(moduleId, moduleFileName, contextInfo);
            }
        }

        /// <summary>
        /// Maps module placement according if there is a placement list given to overtake this placements instead of its own module placement
        /// One rule has to be met: the custom placement must utilize the very same button name as Avilys uses to map this!!
        /// </summary>
        private void MapTemplateModulePlacement()
        {
            // With no template file, every module keeps its own placement.
            if (!File.Exists(moduleFolder + "ToolbarTemplate.xml"))
            {
                return;
            }
            // The template is read from the module folder; a failure while reading or applying it
            // is swallowed, so the placements already copied stay in place.
            AvilysToolbarTemplate toolbarTemplate = new AvilysToolbarTemplate(null);
            try
            {
                // Same folder-plus-name path as the existence check.
                toolbarTemplate.LoadFromXmlFile(moduleFolder + "ToolbarTemplate.xml");
                // An empty template changes nothing.
                if (toolbarTemplate.ButtonPlacementItemList.Count == 0)
                {
                    return;
                }

                ButtonPlacementItem placechanger;
                // Each module is matched by its current button name against the template's
                // OriginalButtonName.
                foreach (AvilysClientModule clientModule in modules)
                {
                    if (moduleType == typeof(IAvilysModule))
                    {
                        // The first template entry with a matching original name wins.
                        placechanger = toolbarTemplate.ButtonPlacementItemList.Find
                            (bpi => bpi.OriginalButtonName == ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ButtonName);

                        // Every field is copied, so a value the template leaves empty replaces the
                        // module's own value.
                        if (placechanger != null)
                        {
                            // copy values (if specified)
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ButtonHeight = placechanger.ButtonHeight;
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ButtonImage = AvilysGlobal.StringToImage(placechanger.ButtonImage);
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ButtonIndex = placechanger.ButtonIndex;
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ButtonName = placechanger.ButtonName;
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ButtonText = placechanger.ButtonText;
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ButtonToolTip = placechanger.ButtonToolTip;
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ButtonParentButtonName = placechanger.ButtonParentButtonName;
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ButtonType = placechanger.ButtonType;
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ButtonWidth = placechanger.ButtonWidth;
                            // container placement
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.ContainerIndex = placechanger.ContainerPlacement.ContainerIndex;
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.ContainerName = placechanger.ContainerPlacement.ContainerName;
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.ContainerLayoutOrientation = placechanger.ContainerPlacement.ContainerLayoutOrientation;
                            // bar placement
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarIndex = placechanger.ContainerPlacement.BarPlacement.BarIndex;
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarName = placechanger.ContainerPlacement.BarPlacement.BarName;
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarText = placechanger.ContainerPlacement.BarPlacement.BarText;
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarMaxHeight = placechanger.ContainerPlacement.BarPlacement.BarMaxHeight;
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarMaxWidth = placechanger.ContainerPlacement.BarPlacement.BarMaxWidth;
                            // tab placement
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabIndex = placechanger.ContainerPlacement.BarPlacement.TabPlacement.TabIndex;
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabName = placechanger.ContainerPlacement.BarPlacement.TabPlacement.TabName;
                            ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabText = placechanger.ContainerPlacement.BarPlacement.TabPlacement.TabText;
                        }
                    }
                    else if (moduleType == typeof(IAvilysWebModule))
                    {
                        // Same mapping for web-module hosts; service hosts have no placement to
                        // map.
                        placechanger = toolbarTemplate.ButtonPlacementItemList.Find
                            (bpi => bpi.OriginalButtonName == ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ButtonName);

                        if (placechanger != null)
                        {
                            // copy values (if specified)
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ButtonHeight = placechanger.ButtonHeight;
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ButtonImage = AvilysGlobal.StringToImage(placechanger.ButtonImage);
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ButtonIndex = placechanger.ButtonIndex;
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ButtonName = placechanger.ButtonName;
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ButtonText = placechanger.ButtonText;
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ButtonToolTip = placechanger.ButtonToolTip;
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ButtonParentButtonName = placechanger.ButtonParentButtonName;
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ButtonType = placechanger.ButtonType;
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ButtonWidth = placechanger.ButtonWidth;
                            // container placement
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.ContainerIndex = placechanger.ContainerPlacement.ContainerIndex;
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.ContainerName = placechanger.ContainerPlacement.ContainerName;
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.ContainerLayoutOrientation = placechanger.ContainerPlacement.ContainerLayoutOrientation;
                            // bar placement
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarIndex = placechanger.ContainerPlacement.BarPlacement.BarIndex;
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarName = placechanger.ContainerPlacement.BarPlacement.BarName;
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarText = placechanger.ContainerPlacement.BarPlacement.BarText;
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarMaxHeight = placechanger.ContainerPlacement.BarPlacement.BarMaxHeight;
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarMaxWidth = placechanger.ContainerPlacement.BarPlacement.BarMaxWidth;
                            // tab placement
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabIndex = placechanger.ContainerPlacement.BarPlacement.TabPlacement.TabIndex;
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabName = placechanger.ContainerPlacement.BarPlacement.TabPlacement.TabName;
                            ((IAvilysWebModule)clientModule.Module).Placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabText = placechanger.ContainerPlacement.BarPlacement.TabPlacement.TabText;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces button images of desktop modules with icons from an optional resource library
        /// whose name starts with the application name.
        /// </summary>
        private void LoadModuleIconsFromIconSet(string myAppName)
        {
            //search IcoLibrary.dll
            string iconPack = moduleFolder + myAppName + "IcoLibrary.dll";
            // With no library present, modules keep their own images.
            if (!File.Exists(iconPack)) return;
            Icon ico;
            foreach (AvilysClientModule clientModule in modules)
            {
                if (moduleType == typeof(IAvilysModule))
                {
                    // Example: the id a1b2c3d4-e5f6-4711-8899-aabbccddeeff becomes the resource
                    // "IcoLibrary.resources.RA1B2C3D4E5F647118899AABBCCDDEEFF.ico".
                    ico = IconFromResource(iconPack,
                        "IcoLibrary.resources." + ConvertIdToResourceName(clientModule.Module.Id.ToString().ToUpper()) + ".ico");
                    if (ico != null)
                        if (((IAvilysModule)clientModule.Module).Placement != null)
                            if (((IAvilysModule)clientModule.Module).Placement.ButtonPlacement != null)
                                ((IAvilysModule)clientModule.Module).Placement.ButtonPlacement.ButtonImage = ico.ToBitmap();
                }
            }
        }

        /// <summary>
        /// Drops the dashes and prefixes "R" to build a resource name from the id; the caller
        /// upper-cases the id first.
        /// </summary>
        private string ConvertIdToResourceName(string id)
        {
            return "R" + id.Replace("-", "");
        }

        /// <summary>
        /// Loads the library from its path on every call and reads one embedded icon from it.
        /// </summary>
        public static Icon IconFromResource(string iconPack, string ResourceName)
        {
            // Called once per module, so the library is loaded again for each one.
            Assembly assembly = Assembly.LoadFrom(iconPack);
            Stream iconStream = assembly.GetManifestResourceStream(ResourceName);
            // A missing resource gives null, and the caller then keeps the module's existing
            // image.
            if (iconStream != null)
            {
                return new Icon(iconStream);
            }
            else
            {
                return null;
            }
        }

    }

}
