using System;
using System.Collections.Generic;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Settings;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using Jalvorio.Oblenex.Common.Types;
using System.Data;

namespace Jalvorio.Oblenex.Module
{
    /// <summary>
    /// This base class maps the protected fields set in InitModuleParams onto the module info and
    /// toolbar placement, loads settings, and tracks the modeless forms the module opens so they
    /// can be minimized, restored and closed together.
    /// </summary>
    public class AvilysModuleBase : IAvilysModule
    {
        #region private/protected variables

        /// <summary>
        /// The GUID string that represents the corresponding module
        /// </summary>
        protected string _guidStr = "";

        /// <summary>
        /// The company that develops the corresponding module
        /// </summary>
        protected string _company = "";

        /// <summary>
        /// The copyright field of the corresponding module
        /// </summary>
        protected string _copyright = "";

        /// <summary>
        /// The product name of the corresponding module
        /// </summary>
        protected string _product = "";

        /// <summary>
        /// The trademark field of the corresponding module
        /// </summary>
        protected string _trademark = "";

        /// <summary>
        /// The button name for the corresponding module placement
        /// </summary>
        protected string _buttonName = "";

        /// <summary>
        /// The button text for the corresponding module placement
        /// </summary>
        protected string _buttonText = "";

        /// <summary>
        /// The button tooltip for the corresponding module placement
        /// </summary>
        protected string _buttonToolTip = "";

        /// <summary>
        /// The button index for the corresponding module placement
        /// </summary>
        protected int _buttonIndex = 0;

        /// <summary>
        /// The button width for the corresponding module placement
        /// </summary>
        protected int _buttonWidth = 80;

        /// <summary>
        /// The button height for the corresponding module placement
        /// </summary>
        protected int _buttonHeight = 74;

        /// <summary>
        /// The button parent button name (if applicable) for the corresponding module placement
        /// </summary>
        protected string _buttonParentButtonName = "";

        /// <summary>
        /// The button image resource name for the corresponding module placement
        /// </summary>
        protected string _buttonImageResourceName = "";

        /// <summary>
        /// The button type for the corresponding module placement
        /// </summary>
        protected ButtonItemType _buttonType = ButtonItemType.BigButton;

        /// <summary>
        /// The toolbar container name for the corresponding module placement
        /// </summary>
        protected string _containerName = "";

        /// <summary>
        /// The toolbar container index for the corresponding module placement
        /// </summary>
        protected int _containerIndex = 0;

        /// <summary>
        /// The toolbar container button layout orientation for the corresponding module placement
        /// </summary>
        protected myLayoutOrientation _containerLayoutOrientation = myLayoutOrientation.Horizontal;

        /// <summary>
        /// The toolbar bar name for the corresponding module placement
        /// </summary>
        protected string _barName = "";

        /// <summary>
        /// The toolbar bar text for the corresponding module placement
        /// </summary>
        protected string _barText = "";

        /// <summary>
        /// The toolbar bar index for the corresponding module placement
        /// </summary>
        protected int _barIndex = 0;

        /// <summary>
        /// The toolbar bar max width for the corresponding module placement
        /// </summary>
        protected int _barMaxWidth = 0;

        /// <summary>
        /// The toolbar bar max height for the corresponding module placement
        /// </summary>
        protected int _barMaxHeight = 0;

        /// <summary>
        /// The toolbar tab name for the corresponding module placement
        /// </summary>
        protected string _tabName = "";

        /// <summary>
        /// The toolbar tab text for the corresponding module placement
        /// </summary>
        protected string _tabText = "";

        /// <summary>
        /// The toolbar tab index for the corresponding module placement
        /// </summary>
        protected int _tabIndex = 0;

        #endregion

        /// <summary>
        /// InitModuleParams is a virtual call made from the base constructor, so it runs before the
        /// derived constructor body. Any field it sets must not depend on state the derived
        /// constructor initializes.
        /// </summary>
        public AvilysModuleBase()
        {
            // These objects are created before InitModuleParams runs, so an override can already
            // adjust the settings objects and the placement instance.
            moduleInfo = new AvilysModuleInfo();
            placement = new AvilysToolbarPlacement();
            forms = new List<Form>();

            ModuleUserSettings = new AvilysModuleUserSettings();
            ModuleGeneralSettings = new AvilysModuleGeneralSettings();
            
            //Initialize the private/protected variables
            InitModuleParams();
            
            //Initialize the interface objects

            /*Module Info*/
            id = new Guid(_guidStr);

            moduleInfo.Company = _company;
            moduleInfo.Copyright = _copyright;
            moduleInfo.Id = id;
            moduleInfo.Product = _product;
            // The title always mirrors the product name. There is no separate field for it.
            moduleInfo.Title = _product;
            moduleInfo.Trademark = _trademark;

            /*Button Placement*/
            placement.ButtonPlacement.ButtonIndex = _buttonIndex;
            placement.ButtonPlacement.ButtonName = _buttonName;

            placement.ButtonPlacement.ButtonText = _buttonText;
            placement.ButtonPlacement.ButtonToolTip = _buttonToolTip;

            placement.ButtonPlacement.ButtonWidth = _buttonWidth;
            placement.ButtonPlacement.ButtonHeight = _buttonHeight;

            placement.ButtonPlacement.ButtonParentButtonName = _buttonParentButtonName;

            placement.ButtonPlacement.ButtonType = _buttonType;

            //ButtonContainer Placement
            placement.ButtonPlacement.ContainerPlacement.ContainerName = _containerName;
            placement.ButtonPlacement.ContainerPlacement.ContainerIndex = _containerIndex;

            placement.ButtonPlacement.ContainerPlacement.ContainerLayoutOrientation = _containerLayoutOrientation;

            //BarPlacement
            placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarName = _barName;
            placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarText = _barText;

            placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarIndex = _barIndex;

            placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarMaxHeight = _barMaxHeight;
            placement.ButtonPlacement.ContainerPlacement.BarPlacement.BarMaxWidth = _barMaxWidth;

            //Tab Placement

            placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabName = _tabName;
            placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabText = _tabText;

            placement.ButtonPlacement.ContainerPlacement.BarPlacement.TabPlacement.TabIndex = _tabIndex;
            
            //Initialize module's toolbar button image
            try
            {
                if (_buttonImageResourceName != "")
                {
                    // The icon is read from the manifest resources of the assembly that called
                    // this constructor, normally the derived module's assembly. The resource name
                    // must match an embedded icon there.
                    System.Drawing.Icon ico = new System.Drawing.Icon(Assembly.GetCallingAssembly().GetManifestResourceStream(_buttonImageResourceName));
                    placement.ButtonPlacement.ButtonImage = ico.ToBitmap();
                }
            }
            catch (Exception ex)
            {
                AvilysGlobal.WriteLog(ex.Message, ex.StackTrace);
            }
        }

        #region Events declaration

        //Handles a request for an avilys module (function module) to help multiple modules work together
        public event AvilysModuleRequestedEventHandler AvilysModuleRequested;

        //Handles user logged in actions
        public event UserLoggedInEventHandler OnUserLoggedIn;

        //Handles user logged out actions
        public event UserLoggedOutEventHandler OnUserLoggedOut;

        //Handles module forms settings (color schemes, resources) reloading actions
        public event SettingsChangedEventHandler OnSettingsChanged;

        //Handles license requests
        public event LicenseRequestedEventHandler OnLicenseRequested;

        //Handles license requests
        public event LicenseRequestedEventHandlerEx OnLicenseRequestedEx;

        //Handles help requests
        public event HelpRequestedEventHandler OnHelpRequested;

        //Handles module referenced notifications
        public event EventHandler OnModuleReferenced;

        //Module event delegates
        public delegate void UserLoggedInEventHandler(IModuleUserParams moduleUserParams, IModuleDataParams moduleDataParams);
        /// <summary>
        /// These delegates are nested in the base class, so handler types are referenced as
        /// AvilysModuleBase.UserLoggedInEventHandler and so on.
        /// </summary>
        public delegate void UserLoggedOutEventHandler();
        public delegate void SettingsChangedEventHandler(IAvilysUiSettings uiSettings);

        #endregion

        #region Virtual/Abstract from IAvilysModuleBase implementations

        // Initializes the module's params
        protected virtual void InitModuleParams()
        {

        }

        /// <summary>
        /// Executes the module
        /// </summary>
        /// <param name="moduleExecParam">Initial parameters module needs to properly start execution</param>
        public virtual void Execute(IAvilysModuleExecParam moduleExecParam)
        {
            // Every module must override Execute. The base class only supplies CanExecute and
            // ExecuteWithForm as helpers.
            throw new NotImplementedException("Method Execute() not overridden in descendent class.");
        }

        /// <summary>
        /// Checks whether we can start execution of the module
        /// and returns initial execution parameters of the module in case that we can start execution
        /// </summary>
        /// <param name="moduleExecParam">Parameters module needs to properly start execution</param>
        /// <returns>Whether we can start execution of the module</returns>
        protected virtual bool CanExecute(IAvilysModuleExecParam moduleExecParam)
        {
            // When the forms list has been replaced by null, the module can never start.
            if (forms == null)
                return false;

            // These are stored here because UserLoggedOut, AppMinimized, Close and LogUserAction
            // all read them later.
            this.moduleExecParam = moduleExecParam;
            dataManager = moduleExecParam.DataParams.DataManager;
            moduleUserParams = moduleExecParam.UserParams;

            // Dead forms are pruned first so that the instance count below only sees live windows.
            ClearDispozedForms();

            //Get module data manager and settings
            string query = "SELECT * FROM avilyssettings WHERE PARTNERID = " + this.moduleExecParam.UserParams.User.PartnerId_Value;
            // One query returns both the user's own rows and the general rows stored with USERID
            // 0. The same DataSet is passed to both settings objects below.
            query += " AND MODULEID = '" + id.ToString() + "' AND (USERID = " + this.moduleExecParam.UserParams.User.Id_Value + " OR USERID = 0)";
            DataSet result = null;

            if(dataManager != null)
                result = dataManager.Execute(query, DataCommandType.Query);

            if (ModuleUserSettings != null)
            {
                //Make sure the settings' partner is correct
                if ((ModuleUserSettings as AvilysSettingsBase).PartnerId != this.moduleExecParam.UserParams.User.PartnerId_Value)
                {
                    (ModuleUserSettings as AvilysSettingsBase).PartnerId = this.moduleExecParam.UserParams.User.PartnerId_Value;
                }
                //Make sure the settings' user is correct
                if ((ModuleUserSettings as AvilysSettingsBase).UserId != this.moduleExecParam.UserParams.User.Id_Value)
                {
                    (ModuleUserSettings as AvilysSettingsBase).UserId = this.moduleExecParam.UserParams.User.Id_Value;
                }

                //Make sure the settings' module is correct
                if ((ModuleUserSettings as AvilysSettingsBase).ModuleId != Id.ToString())
                {
                    (ModuleUserSettings as AvilysSettingsBase).ModuleId = Id.ToString();
                }

                if (dataManager == null)
                    (ModuleUserSettings as AvilysModuleUserSettings).LoadValues(dataManager);
                else
                    (ModuleUserSettings as AvilysModuleUserSettings).LoadValues(result);
            }

            if (ModuleGeneralSettings != null)
            {
                //Make sure the settings' partner is correct
                if ((ModuleGeneralSettings as AvilysSettingsBase).PartnerId != this.moduleExecParam.UserParams.User.PartnerId_Value)
                {
                    (ModuleGeneralSettings as AvilysSettingsBase).PartnerId = this.moduleExecParam.UserParams.User.PartnerId_Value;
                }
                //Make sure the settings' user is correct
                if ((ModuleGeneralSettings as AvilysSettingsBase).UserId != 0)
                {
                    (ModuleGeneralSettings as AvilysSettingsBase).UserId = 0;
                }

                //Make sure the settings' module is correct
                if ((ModuleGeneralSettings as AvilysSettingsBase).ModuleId != Id.ToString())
                {
                    (ModuleGeneralSettings as AvilysSettingsBase).ModuleId = Id.ToString();
                }

                if (dataManager == null)
                    (ModuleGeneralSettings as AvilysModuleGeneralSettings).LoadValues(dataManager);
                else
                    (ModuleGeneralSettings as AvilysModuleGeneralSettings).LoadValues(result);
            }

            //Check whether we are allowed to open multiple instances
            if (forms.Count > 0 && !(ModuleUserSettings as AvilysModuleUserSettings).AllowMultipleInstances)
            {
                foreach (Form form in forms)
                {
                    if (form != null && !form.IsDisposed)
                    {
                        // Invoke runs the call on the thread that owns the form. The cast requires
                        // every tracked form to be a ModuleBaseForm.
                        form.Invoke(new MethodInvoker(((ModuleBaseForm)((MarshalByRefObject)form)).InvokeBringToFront));
                    }
                }

                // When started as a submodule, the most recently added form is reported as the
                // referenced one, just as a newly opened form would be.
                if(moduleExecParam.StartUpMode == AvilysModuleStartupMode.ReferencedCall)
                {
                    ModuleIsReferenced(forms[forms.Count - 1]);
                }

                return false;
            }

            // A permitted start is written to the users' activity log (as ModuleStart).
            LogUserAction(AvilysModuleActionLogType.Execute, String.Empty);
            return true;
        }

        private void ModuleIsReferenced(object sender)
        {
            if (OnModuleReferenced != null)
                OnModuleReferenced(sender, new EventArgs());
        }

        /// <summary>
        /// Executes the module
        /// </summary>
        /// <param name="moduleExecParam">Some parameters module can use for better/easier execution</param>
        /// <param name="newForm">A form to be executed as ShowDialog() or Show()</param>
        /// <param name="ShowAsModal">Whether to execute the module using ShowDialog() or Show()</param>
        public virtual void ExecuteWithForm(IAvilysModuleExecParam moduleExecParam, Form newForm, bool ShowAsModal = false)
        {
            if (newForm != null)
            {
                if (ShowAsModal)
                {
                    // A modal form is never added to the list, so Close and the minimize and
                    // restore handlers never touch it.
                    newForm.ShowDialog();
                    newForm.Dispose();
                }
                else
                {
                    // The form is added before Show so that it is already tracked when the module
                    // is referenced or asked to close.
                    forms.Add(newForm);
                    newForm.Show();
                }

                // The referenced notification fires only after Show, or after a modal dialog has
                // already closed.
                if (moduleExecParam.StartUpMode == AvilysModuleStartupMode.ReferencedCall)
                {
                    ModuleIsReferenced(newForm);
                }
            }
                
            // In Isolated threading this call does not return while any tracked form is alive. It
            // pumps messages and polls every 100 ms, and forms that are disposed or have no handle
            // drop out of the list.
            while (moduleExecParam.Threading == AvilysThreading.MultiThreaded && forms != null && forms.Count > 0)
            {
                Application.DoEvents();
                Thread.Sleep(100);
                ClearDispozedForms();
            }
        }

        //Handles user logged out actions
        public virtual void UserLoggedOut()
        {
            if (OnUserLoggedOut != null)
            {
                // Handlers run first, while the forms are still open, and then every form is
                // closed.
                OnUserLoggedOut();
            }

            Close();
        }

        //Handles user logged in actions
        public virtual void UserLoggedIn(IModuleUserParams moduleUserParams, IModuleDataParams moduleDataParams)
        {
            // The data manager and user are replaced on each login so that later queries and logs
            // use the new session.
            this.dataManager = moduleDataParams.DataManager;
            this.moduleUserParams = moduleUserParams;

            if (OnUserLoggedIn != null)
            {
                OnUserLoggedIn(moduleUserParams, moduleDataParams);
            }
        }

        //Handles language changed actions
        public virtual void LanguageChanged(string newLanguage)
        {
        }

        //Handles this module main application being minimized
        public virtual void AppMinimized()
        {
            // Forms hosted in an MDI parent are skipped, because they follow their parent window.
            if (moduleExecParam != null && moduleExecParam.UiParams.UiSettings.MdiParent == null && forms != null && forms.Count > 0)
            {
                foreach (Form form in forms)
                {
                    if (form != null && !form.IsDisposed)
                    {
                        // In Shared threading the forms live on the caller's thread and are
                        // changed directly. Otherwise each change is marshalled to the form's own
                        // thread through Invoke.
                        if (moduleExecParam.Threading == AvilysThreading.SingleThreaded)
                        {
                            form.WindowState = FormWindowState.Minimized;
                        }
                        else
                        {
                            form.Invoke(new MethodInvoker(((ModuleBaseForm)((MarshalByRefObject)form)).InvokeFormMinimize));
                        }
                    }
                }
            }
        }

        //Handles this module main application being restored
        public virtual void AppRestored()
        {
            if (moduleExecParam != null && moduleExecParam.UiParams.UiSettings.MdiParent == null && forms != null && forms.Count > 0)
            {
                foreach (Form form in forms)
                {
                    if (form != null && !form.IsDisposed)
                    {
                        if (moduleExecParam.Threading == AvilysThreading.SingleThreaded)
                        {
                            ((ModuleBaseForm)((MarshalByRefObject)form)).InvokeFormRestore();
                        }
                        else
                        {
                            form.Invoke(new MethodInvoker(((ModuleBaseForm)((MarshalByRefObject)form)).InvokeFormRestore));
                        }
                    }
                }
            }
        }

        //Handles UiSettings settings reloading
        public virtual void SettingsChanged(IAvilysUiSettings uiSettings)
        {
            if (OnSettingsChanged != null)
            {
                OnSettingsChanged(uiSettings);
            }
        }

        //Handles a request for an avilys module (function module) to help multiple modules work together
        public virtual bool RequestModule(string moduleId)
        {
            if (AvilysModuleRequested != null)
            {
                // If several handlers are attached, only the last handler's result is returned.
                return AvilysModuleRequested(moduleId);
            }

            return false;
        }

        //Handles closing of all the forms executed by the module
        public virtual void Close()
        {
            if (forms != null && forms.Count > 0)
            {
                // The loop runs backwards, so closing a form that removes itself from the list
                // does not skip the remaining ones.
                for (int i = forms.Count; --i >= 0;)
                {
                    // Each form is handled in its own try, so one failing form does not stop the
                    // rest from closing. This includes the case where the exec parameters were
                    // never set.
                    try
                    {
                        Form form = forms[i];

                        // In Shared mode the form is closed and disposed here. In Isolated mode
                        // the form closes itself on its own thread.
                        if (moduleExecParam.Threading == AvilysThreading.SingleThreaded)
                        {
                            form.Close();
                            form.Dispose();
                        }
                        else
                        {
                            if (!form.IsDisposed)
                            {
                                form.Invoke(new MethodInvoker(((ModuleBaseForm)((MarshalByRefObject)form)).InvokeClose));
                            }
                        }
                    }
                    catch { }
                }
            }
        }
        #endregion

        #region Additional methods

        //Determines wheteher forms list contains any dispozed form instances and if so removes them
        protected void ClearDispozedForms()
        {
            Form tempForm = null;

            if (forms == null)
                return;

            if (forms.Count == 0)
                return;

            tempForm = null;
            // Backwards iteration keeps indexes valid while items are removed.
            for (int i = forms.Count; --i >= 0; )
            {
                try
                {
                    tempForm = null;
                    // The bounds check guards against the list shrinking while the pass runs.
                    if (i < forms.Count)
                        tempForm = forms[i];

                    // A form that is tracked but has no handle yet, or no longer has one, counts
                    // as dead and is removed.
                    if (tempForm == null || tempForm.IsDisposed || !tempForm.IsHandleCreated)
                    {
                        if (forms.Contains(tempForm))
                            forms.Remove(tempForm);
                    }
                }

                catch
                {
                    // Any exception ends the pass early. Remaining dead forms are removed on a
                    // later call.
                    return;
                }
            }
        }

        public void LogUserAction(AvilysModuleActionLogType actionType, string extraInfo)
        {
            // This requires the exec parameters to be set by CanExecute first. Nothing is logged
            // when activity logging is off.
            if (this.moduleExecParam.LogUserActivity)
            {
                AvilysActionLogType actionLogType = AvilysActionLogType.Other;
                switch (actionType)
                {
                    case AvilysModuleActionLogType.Batch:
                        actionLogType = AvilysActionLogType.RunningBatch;
                        break;

                    case AvilysModuleActionLogType.Close:
                        actionLogType = AvilysActionLogType.Closing;
                        break;

                    case AvilysModuleActionLogType.Other:
                        actionLogType = AvilysActionLogType.Other;
                        break;

                    case AvilysModuleActionLogType.Execute:
                        actionLogType = AvilysActionLogType.ModuleStart;
                        break;

                    case AvilysModuleActionLogType.Load:
                        actionLogType = AvilysActionLogType.Loading;
                        break;

                    case AvilysModuleActionLogType.Logoff:
                        actionLogType = AvilysActionLogType.LoggingOff;
                        break;

                    // Action types without a mapping are logged as Other rather than rejected.
                    default:
                        actionLogType = AvilysActionLogType.Other;
                        break;
                }

                // The entry is written with the current data manager, and with the user, partner
                // and module identity of the running session.
                AvilysUserActionLog.LogAction(dataManager, actionLogType, this.moduleExecParam.UserParams.User.Id_Value, this.moduleExecParam.UserParams.User.PartnerId_Value, Id.ToString(), extraInfo);
            }
        }
        #endregion

        #region Interface properties

        //Provides an access to the module key unique identificator
        public virtual Guid Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        //Provides an access to the module information
        public virtual IAvilysModuleInfo ModuleInfo
        {
            get
            {
                return moduleInfo;
            }
            set
            {
                moduleInfo = value;
            }
        }

        //Provides an access to additional placement settings (for the Avilys Modules Toolbar)
        public virtual IAvilysToolbarPlacement Placement
        {
            get
            {
                return placement;
            }
        }

        //Provides an access to user's settings
        public virtual IAvilysSettingsBase ModuleUserSettings
        {
            get
            {
                return moduleUserSettings;
            }
            set
            {
                moduleUserSettings = value;
            }
        }

        //Provides an access to administrative settings
        public virtual IAvilysSettingsBase ModuleGeneralSettings
        {
            get
            {
                return moduleGeneralSettings;
            }
            set
            {
                moduleGeneralSettings = value;
            }
        }

        //Provides an access to module exec parameters
        public virtual IAvilysModuleExecParam ModuleExecParam
        {
            get
            {
                return moduleExecParam;
            }
        }
        #endregion

        #region Protected variables
        protected Guid id;
        protected IAvilysModuleInfo moduleInfo;
        protected IAvilysToolbarPlacement placement;

        protected IAvilysSettingsBase moduleUserSettings;
        protected IAvilysSettingsBase moduleGeneralSettings;
        protected IModuleUserParams moduleUserParams;
        protected IAvilysDataMgr dataManager;
        protected IAvilysModuleExecParam moduleExecParam;

        protected List<Form> forms;
        #endregion

        #region Easy access public variables
        /// <summary>
        /// Assigning null here makes CanExecute refuse every start and turns the window handlers
        /// into no-ops.
        /// </summary>
        public List<Form> Forms
        {
            get
            {
                return forms;
            }
            set
            {
                forms = value;
            }
        }
        #endregion

        #region License Methods

        //Determines whether the module's license is valid
        public virtual bool IsValidLicenseAvailable()
        {
            // Every module must override this check. The base class gives no default answer.
            throw new NotImplementedException("Method IsValidLicenseAvailable() not overridden in descendent class.");
        }

        //Determines whether the module's license is inactivated
        public virtual bool IsLicenseInactivated()
        {
            return false;
        }

        //Gets valid license limitations
        public virtual HashSet<AvilysModuleLicenseLimitation> GetLicenseLimitations()
        {
            // A new empty set is returned on every call, so callers may modify it freely.
            HashSet<AvilysModuleLicenseLimitation> limitations = new HashSet<AvilysModuleLicenseLimitation>();

            //Returns empty (no license limitations)
            return limitations;
        }

        //Reads additional license information
        public virtual string ReadAdditonalLicenseInformation(string key)
        {
            return "";
        }

        //Gets the total days the trial license lasts from the moment of installation
        public virtual void GetTrialDays(ref int totalDays, ref int leftDays)
        {
            // By default both values are reported as -1. Overrides return real counts.
            totalDays = -1;
            leftDays = -1;
        }

        //Gets the total time in minutes the trial license lasts from the moment of installation
        public virtual void GetRuntimeMinutes(ref int totalMinutes, ref int leftMinutes)
        {
            totalMinutes = -1;
            leftMinutes = -1;
        }

        //Gets expiration date of the module
        public virtual DateTime GetExpirationDate()
        {
            // DateTime.MinValue is the default when no expiration date is provided.
            return DateTime.MinValue;
        }

        //Gets the total number of uses and uses left
        public virtual void GetNumberOfUses(ref int totalUses, ref int leftUses)
        {
            totalUses = -1;
            leftUses = -1;
        }

        //Gets the maximum number of instances of the module that can be started
        public virtual int GetMaxInstances()
        {
            // -1 is the default returned when no instance maximum is provided.
            return -1;
        }

        public virtual string GetCustomLicenseStateText()
        {
            return string.Empty;
        }

        public virtual string CheckKeyHardwareID()
        {
            return string.Empty;
        }

        public virtual string GetHardwareID()
        {
            return string.Empty;
        }

        //Invalidates the license for the specified computer id
        public virtual string InvalidateLicense(int licid)
        {
            return string.Empty;
        }

        //Reactivates the license using the reacctivation code
        public virtual bool ReactivateLicense(string reactivationcode)
        {
            return false;
        }

        #endregion

        #region License timer

        //Fires the license requested event having a return response
        public virtual LicenseRequestResultType LicenseRequested(bool silent = false)
        {
            string libError;
            // The extended handler takes priority over the plain one. The error text it produces
            // is discarded in this overload.
            if (OnLicenseRequestedEx != null)
            {
                libError = string.Empty;
                return OnLicenseRequestedEx(id, silent, ref libError);
            }
            else if (OnLicenseRequested != null)
                return OnLicenseRequested(id, silent);
            else
                return LicenseRequestResultType.UndefinedError;
        }

        //Fires the license requested event having a return response
        public virtual LicenseRequestResultType LicenseRequestedEx(ref string errMsg, bool silent = false)
        {
            // errMsg is filled only by the extended handler. With the plain handler, or with none,
            // it is left as passed in.
            if (OnLicenseRequestedEx != null)
            {
                return OnLicenseRequestedEx(id, silent, ref errMsg);
            }
            else if(OnLicenseRequested!=null)
                return OnLicenseRequested(id, silent);
            else
                return LicenseRequestResultType.UndefinedError;
        }

        //Fires the help requested event 
        public virtual void HelpRequested(object contextInfo)
        {
            if (OnHelpRequested != null)
            {
                // An empty string is always passed as the second argument. Only the module id and
                // the caller's context object vary.
                OnHelpRequested(id, string.Empty, contextInfo);
            }
        }

        #endregion
    }
}
