using System;
using System.Data;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common.Interfaces;

namespace Jalvorio.Oblenex.Module
{
    /// <summary>
    /// The lowest layer of every module window. It keeps the module the window belongs to and
    /// what the module was started with (data manager, user and privilege, translator), applies
    /// the host's window settings, registers the window with the translator on load (which
    /// translates its [Translatable] fields and captions, now and on every language change), and
    /// offers the window operations the module calls across threads (Invoke*).
    /// </summary>
    public partial class ModuleBaseForm : Form
    {
        #region Protected members

        /// <summary>
        /// The module this window belongs to; null only in the designer.
        /// </summary>
        protected AvilysModuleBase module;

        /// <summary>
        /// The data manager the module was started with. Set in the constructor, so derived
        /// constructors can already query data.
        /// </summary>
        protected IAvilysDataMgr dataManager;

        /// <summary>
        /// The logged-in user and the privilege level in this module.
        /// </summary>
        protected IModuleUserParams moduleUserParams;

        /// <summary>
        /// The translator of the host.
        /// </summary>
        protected IAvilysMultiLanguage translator;

        /// <summary>
        /// The main data of the window.
        /// </summary>
        protected DataSet dsMain;

        /// <summary>
        /// Version of the module's assembly, as shown in the About box.
        /// </summary>
        protected string moduleVersion = string.Empty;

        #endregion

        // the state the window returns to from minimized
        private FormWindowState restoreWindowState = FormWindowState.Normal;

        #region Constructors

        public ModuleBaseForm()
        {
            InitializeComponent();
        }

        public ModuleBaseForm(AvilysModuleBase module)
        {
            this.module = module;

            InitializeComponent();

            if (module == null) return;

            moduleVersion = module.GetType().Assembly.GetName().Version.ToString();

            IAvilysModuleExecParam execParam = module.ModuleExecParam;
            if (execParam != null)
            {
                if (execParam.DataParams != null)
                    dataManager = execParam.DataParams.DataManager;
                moduleUserParams = execParam.UserParams;
                if (execParam.UiParams != null)
                {
                    translator = execParam.UiParams.Translator;
                    if (execParam.UiParams.UiSettings != null)
                        ShowInTaskbar = execParam.UiParams.UiSettings.ShowFormsInTaskbar;
                }
            }

            module.OnModuleReferenced += new EventHandler(module_OnModuleReferenced);
        }

        #endregion

        #region Form events

        protected virtual void ModuleBaseForm_Load(object sender, EventArgs e)
        {
            if (DesignMode) return;

            if (translator != null)
            {
                translator.RegisterForm(this);
            }
        }

        protected virtual void ModuleBaseForm_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Raised by the module when it is referenced by another module; sender is the window
        /// the reference is about.
        /// </summary>
        protected virtual void module_OnModuleReferenced(object sender, EventArgs e)
        {
        }

        private void ModuleBaseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (module != null)
            {
                module.OnModuleReferenced -= new EventHandler(module_OnModuleReferenced);
            }
        }

        private void ModuleBaseForm_Resize(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized)
            {
                restoreWindowState = WindowState;
            }
        }

        /// <summary>
        /// A window shown without ShowDialog takes the host's MDI parent and window state before
        /// it first appears. Dialogs stay top-level windows in their designed state.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (value && !DesignMode && !Modal && !IsHandleCreated && TopLevel
                && module != null && module.ModuleExecParam != null && module.ModuleExecParam.UiParams != null)
            {
                IAvilysUiSettings uiSettings = module.ModuleExecParam.UiParams.UiSettings;
                if (uiSettings != null)
                {
                    if (uiSettings.MdiParent != null && uiSettings.MdiParent.IsMdiContainer && !uiSettings.MdiParent.IsDisposed)
                    {
                        MdiParent = uiSettings.MdiParent;
                    }
                    if (uiSettings.WindowState == FormWindowState.Maximized)
                    {
                        WindowState = FormWindowState.Maximized;
                    }
                }
            }

            base.SetVisibleCore(value);
        }

        #endregion

        #region Window operations called by the module

        /// <summary>
        /// Restores the window if it is minimized and brings it to the front.
        /// </summary>
        public void InvokeBringToFront()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = restoreWindowState;
            }
            BringToFront();
            Activate();
        }

        public void InvokeClose()
        {
            Close();
        }

        public void InvokeFormMinimize()
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Returns a minimized window to the state it had before (normal or maximized).
        /// </summary>
        public void InvokeFormRestore()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = restoreWindowState;
            }
        }

        #endregion
    }
}
