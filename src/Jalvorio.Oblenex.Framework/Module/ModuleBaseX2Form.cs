/*
 * Base window for module forms that adds a right-hand strip with Save, Cancel, Close and About
 * buttons, the module image and a side label used for help text. Constructors hook ControlAdded
 * before InitializeComponent and, when a module is given, the translator's language change. On
 * load, outside design mode, the module image is set and the button tooltips are built. Before
 * each tooltip shows, a UI setting decides whether it pops up or is written into the side label.
 * With a debugger attached, every control added at any depth writes its name to that label when it
 * gets focus.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Module
{
    public partial class ModuleBaseX2Form : ModuleBaseForm
    {

        #region Translatable members

        /// <summary>
        /// Hint texts become tooltip bodies; Translator_LanguageChanged reads them on each call, so
        /// their values at that moment apply.
        /// </summary>
        [Translatable]
        public String Hint_btnSave = "Saves all unsaved modifications made in this window.";

        [Translatable]
        public String Hint_btnCancel = "Cancels all modifications made.";

        [Translatable]
        public String Hint_btnClose = "Closes the current window.";

        [Translatable]
        public String Hint_btnAbout = "Shows some extra information about the module like version, developer or license status.";

        #endregion

        #region Public members

        protected PanelEx pnlButtonsRight;
        protected Button btnClose;
        protected PictureBox pbModuleImage;
        protected Button btnSave;
        protected Button btnCancel;
        protected SuperTooltip stModuleBaseX;
        protected LabelX lblToolTipLabel;
        protected Button btnGetLicense;
        private Label lblIsInternalPublish;
        /// <summary>
        /// Defaults to true, which makes the red marker label visible on Shown; a derived form must
        /// clear it before the form is shown to hide it.
        /// </summary>
        protected bool IsInternalPublish = true;

        #endregion

        #region Constructor

        public ModuleBaseX2Form()
        {
            // Subscribed before InitializeComponent so the designer's addition of pnlButtonsRight
            // also reaches the handler.
            ControlAdded +=new ControlEventHandler(ModuleBaseX2Form_ControlAdded);
            InitializeComponent();
        }

        public ModuleBaseX2Form(AvilysModuleBase module) : base(module)
        {
            ControlAdded +=new ControlEventHandler(ModuleBaseX2Form_ControlAdded);
            InitializeComponent();
            // Each language change rebuilds all four button tooltips from the current button texts
            // and hints.
            this.module.ModuleExecParam.UiParams.Translator.LanguageChanged += new LanguageChangedEventHandler(Translator_LanguageChanged);
            stModuleBaseX.BeforeTooltipDisplay += new SuperTooltipEventHandler(stModuleBaseX_BeforeTooltipDisplay);
        }

        #endregion

        #region Public and Protected members

        protected override void ModuleBaseForm_Load(object sender, EventArgs e)
        {
            base.ModuleBaseForm_Load(sender, e);
            if (!this.DesignMode)
            {
                pbModuleImage.Image = module.Placement.ButtonPlacement.ButtonImage;
                // Called directly with the current language so the tooltips exist from the start,
                // not only after a change.
                Translator_LanguageChanged(module.ModuleExecParam.UiParams.Translator.SelectedLanguage);
            }
        }

        protected virtual void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Empty hooks for derived forms; Save and Cancel start disabled, so a derived form must
        /// enable them.
        /// </summary>
        protected virtual void btnSave_Click(object sender, EventArgs e)
        {

        }

        protected virtual void btnCancel_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region Private methods

        /// <summary>
        /// The button text serves as header, the footer text stays empty and the style is
        /// Office2007.
        /// </summary>
        protected virtual void AddSuperTooltip(IComponent c, String headerText, String bodyText)
        {
            stModuleBaseX.SetSuperTooltip(c, new SuperTooltipInfo(headerText, "", bodyText, null, null, eTooltipColor.Office2007));
        }

        protected virtual void AddSuperTooltip(IComponent c, String headerText, String bodyText, Image bodyImage, Image footerImage)
        {
            stModuleBaseX.SetSuperTooltip(c, new SuperTooltipInfo(headerText, "", bodyText, bodyImage, footerImage, eTooltipColor.Office2007));
        }

        protected virtual void Translator_LanguageChanged(String Language)
        {
            AddSuperTooltip(btnSave, btnSave.Text, Hint_btnSave);
            AddSuperTooltip(btnCancel, btnCancel.Text, Hint_btnCancel);
            AddSuperTooltip(btnClose, btnClose.Text, Hint_btnClose);
            AddSuperTooltip(btnGetLicense, btnGetLicense.Text, Hint_btnAbout);
        }

        protected virtual void stModuleBaseX_BeforeTooltipDisplay(object sender, SuperTooltipEventArgs e)
        {
            // When the setting is off, the popup is cancelled and the text goes to the side label
            // as markup: header "Save" becomes a bold "Save" line above the body, all centred; an
            // empty header adds only the body.
            if (!this.module.ModuleExecParam.UiParams.UiSettings.InstantHelpAsTooltip)
            {
                this.stModuleBaseX.ShowTooltipImmediately = true;
                e.Cancel = true;
                StringBuilder sb = new StringBuilder("");
                sb.Append(@"<div align = ""center"">");
                if (!String.IsNullOrEmpty(e.TooltipInfo.HeaderText))
                {
                    sb.AppendLine(@"<b>" + e.TooltipInfo.HeaderText + @"</b><br/>");
                }
                sb.AppendLine(e.TooltipInfo.BodyText);
                sb.Append(@"</div>");
                this.lblToolTipLabel.Text = sb.ToString();
            }
            else
            {
                // Popups show with their normal delay; the side label keeps its text.
                this.stModuleBaseX.ShowTooltipImmediately = false;
                if (string.IsNullOrEmpty(this.lblToolTipLabel.Text))
                {
                    this.lblToolTipLabel.Text = string.Empty;
                }
            }
        }

        protected void btnGetLicense_Click(object sender, EventArgs e)
        {
            // Also reached by double-clicking the module image; a Retry result from the About
            // dialog asks the module for a license.
            var myAbout = new ModuleBaseX2AboutForm(module);
            myAbout.myVersion = moduleVersion;
            module.ExecuteWithForm(module.ModuleExecParam, myAbout, true);
            if (myAbout.DialogResult == DialogResult.Retry)
            {
                module.LicenseRequested(false);
            }
        }

        private void ModuleBaseX2Form_Shown(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            if (IsInternalPublish)
            {
                lblIsInternalPublish.Visible = true;
            }
            this.BringToFront();
        }

        private void ModuleBaseX2Form_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape; it runs Cancel while Cancel is enabled, so pending edits are
            // discarded first, and otherwise Close.
            if (e.KeyChar == 27) //esc
            {
                
                if (btnCancel.Enabled) 
                    this.InvokeOnClick(btnCancel, new EventArgs());
                else
                    this.InvokeOnClick(btnClose, new EventArgs());
            }
        }

        #endregion

        #region private methods
        private void ModuleBaseX2_ControlEnter(object sender, EventArgs e)
        {
            string str = (sender as Control).Name;
            // Falls back to the type name when the control has no name, so the label is never
            // blank.
            if (string.IsNullOrWhiteSpace(str)) str = (sender as Control).GetType().ToString();
            lblToolTipLabel.Text = str;
        }

        private void ModuleBaseX2Form_ControlAdded(object sender, ControlEventArgs e)
        {
            if (this.DesignMode) return;
            // Only under an attached debugger: each new control gets this handler too, so nested
            // children are covered, plus the focus handler.
            if (Debugger.IsAttached)
            {
                e.Control.ControlAdded += new ControlEventHandler(ModuleBaseX2Form_ControlAdded);
                e.Control.Enter += new EventHandler(ModuleBaseX2_ControlEnter);
            }
        }
        #endregion
    }

}
