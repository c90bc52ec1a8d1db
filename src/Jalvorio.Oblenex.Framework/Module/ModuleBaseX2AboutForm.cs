/*
 * Builds an About dialog for a module. On Load, ShowAboutData assembles DotNetBar markup from the
 * module's translated name, version, Id, description, company and developers, appends the license
 * text from GetDetailedLicenseInfo, and decides whether the license button shows. Translatable
 * string fields supply the captions and format patterns. When the form is shown, its height is
 * resized to fit the markup label. The license button closes the dialog with Abort or Retry, so
 * the caller reads DialogResult to decide what to do next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Common.Interfaces;
using System.Text;

namespace Jalvorio.Oblenex.Module
{
    /// <summary>
    /// About form for module base X2
    /// </summary>
    public partial class ModuleBaseX2AboutForm : ModuleBaseForm
    {
        //Translatable constants

        [Translatable]
        public string Msg_LicenseFull = "Unlimited license";
        /// <summary>
        /// Filled with two values in order: the first ref value from GetTrialDays goes into {0} and
        /// the second into {1}; the two sibling patterns below are filled the same way.
        /// </summary>
        [Translatable]
        public string Msg_Trial_Days = "{0} days license ({1} days left)";
        [Translatable]
        public string Msg_Runtime_Minutes = "{0} runtime minutes license ({1} minutes left)";
        [Translatable]
        public string Msg_UseNumber = "{0} uses license ({1} uses left)";
        [Translatable]
        public string Msg_InstanceNumber = "{0} instance limited license";
        [Translatable]
        public string Msg_ExpirationDate = "License expires on {0}";
        [Translatable]
        public string Msg_CustomLimitation = "Custom limitation: {0}";
        [Translatable]
        public string Msg_NoModulesSelected = "There are no modules selected";
        [Translatable]
        public string Msg_Error = "Error";
        [Translatable]
        public string Msg_ActiveLicense = "Active license found";
        [Translatable]
        public string Msg_NoActiveLicense = "No active license found";
        [Translatable]
        public string Msg_InactivatedLicense = "License inactivated";
        [Translatable]
        public string Msg_NoLicenseRequired = "No license required";
        [Translatable]
        public string Msg_ActiveButLimitedLicense = "Active but limited license found";
        [Translatable]
        public string Msg_LicensedTo = "Licensed to '{0}'";
        [Translatable]
        public string Msg_Developers = "Developer company: {0}";
        /// <summary>
        /// Serves both as the button caption and as the key that btnGetLicense_Click compares
        /// against. A translation must therefore be in place before ShowAboutData writes it to the
        /// button; otherwise the click handler falls back to Retry.
        /// </summary>
        [Translatable]
        public string Msg_ReactivateLicense = "Reactivate license";

        #region Properites
        /// <summary>
        /// Project version as a string
        /// </summary>
        public string myVersion;
        #endregion

        /// <summary>
        /// Filled by ShowAboutData. The image click handler reuses modulename, so before Load that
        /// handler copies an empty name.
        /// </summary>
        string modulename = string.Empty, moduledesc = string.Empty;

        public ModuleBaseX2AboutForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands the module to the base form; ShowAboutData and the click handlers read
        /// this.module.
        /// </summary>
        public ModuleBaseX2AboutForm(AvilysModuleBase module)
            : base(module)
        {
            InitializeComponent();
        }

        /// <summary>
        /// A caption equal to Msg_ReactivateLicense makes the dialog return Abort; any other
        /// caption makes it return Retry.
        /// </summary>
        private void btnGetLicense_Click(object sender, EventArgs e)
        {
            //If we have a button to reactivate a license, return that result has been invokes
            if (btnGetLicense.Text.CompareTo(this.Msg_ReactivateLicense) == 0)
                this.DialogResult = DialogResult.Abort;
            //else return default behavior
            else
                this.DialogResult = DialogResult.Retry;

            this.Close();
        }

        /// <summary>
        /// Closes without setting DialogResult. When the form is shown with ShowDialog, the caller
        /// then sees Cancel rather than Abort or Retry.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ModuleBaseX2AboutForm_Load(object sender, EventArgs e)
        {
            ShowAboutData();
        }

        /// <summary>
        /// Public so the text can be rebuilt after Load. A null ButtonImage leaves the picture box
        /// unchanged.
        /// </summary>
        public void ShowAboutData()
        {
            //Load module image
            if (this.module.Placement.ButtonPlacement.ButtonImage != null)
                pbModuleImage.Image = this.module.Placement.ButtonPlacement.ButtonImage;

            StringBuilder t = new StringBuilder();

            // Translation is keyed by the module type and ButtonName. A blank result falls back to
            // the untranslated ButtonText.
            modulename = module.ModuleExecParam.UiParams.Translator.Translate(module.GetType(), module.Placement.ButtonPlacement.ButtonName);
            if (string.IsNullOrWhiteSpace(modulename))
                modulename = module.Placement.ButtonPlacement.ButtonText;

            // myVersion must be set before Load; a null value formats as empty, giving a header
            // such as "v  (7)".
            t.AppendLine(string.Format("<font size = \"+6\"><b>{0}</b></font>  <font size = \"-1\"><br/>v{1}  ({2})</font>", modulename, this.myVersion, module.Id));

            t.Append("<br/>");
            // The description key is ButtonName plus ".Tooltip", for example "Export.Tooltip". A
            // blank translation falls back to ButtonToolTip.
            moduledesc = module.ModuleExecParam.UiParams.Translator.Translate(module.GetType(), (module.Placement.ButtonPlacement.ButtonName + ".Tooltip"));
            if (string.IsNullOrWhiteSpace(moduledesc))
                moduledesc = module.Placement.ButtonPlacement.ButtonToolTip;
            t.AppendLine("<font size = \"+2\">" + moduledesc + "</font>");
            t.Append("<br/>");
            t.Append("<br/>");
            t.Append("<br/>");

            t.AppendLine("<font>" + string.Format(this.Msg_Developers, this.module.ModuleInfo.Company) + "</font>");
            t.Append("<br/>");
            // Each developer is indented by two spaces and followed by its own markup break.
            foreach (Developer d in this.module.ModuleInfo.Developers)
            {
                t.AppendLine("  " + d.ToString());
                t.Append("<br/>");
            }
            t.Append("<br/>");
            t.Append("<br/>");

            t.AppendLine(this.GetDetailedLicenseInfo());

            // The label's designer MaximumSize caps its width at 400. With WordWrap on, long text
            // grows the label downward instead, and the Shown handler then measures that height.
            lblModuleName.WordWrap = true;
            lblModuleName.Text = t.ToString();
            lblModuleName.EnableMarkup = true;

            // Outcome of this block: the button shows when the module reports no valid license, or
            // when it reports a valid license that carries limitations. It stays hidden for an
            // unlimited valid license or when either check throws.
            bool IsValidLicense = false, Inactivated = false;

            try
            {
                // The flag starts true when no valid license is available. Worked example: a valid
                // license with a TrialDays limitation gives false here, then the limitation count
                // of 1 sets it to true, so the button shows as "Get license".
                IsValidLicense = !this.module.IsValidLicenseAvailable();
                if (!IsValidLicense)
                {
                    HashSet<AvilysModuleLicenseLimitation> LicenseLimitations = this.module.GetLicenseLimitations();
                    if (LicenseLimitations.Count > 0)
                        IsValidLicense = true;
                }
            }
            catch
            {
                // An exception from either license call hides the button.
                IsValidLicense = false;
            }
            
            if (IsValidLicense)
                Inactivated = this.module.IsLicenseInactivated();

            if (!IsValidLicense && Inactivated)
                btnGetLicense.Text = this.Msg_ReactivateLicense;

            btnGetLicense.Visible = (IsValidLicense) ? true : Inactivated;
        }

        /// <summary>
        /// Returns markup text. If IsValidLicenseAvailable throws, the license counts as not
        /// required, and only Msg_NoLicenseRequired is returned.
        /// </summary>
        private string GetDetailedLicenseInfo()
        {
            StringBuilder info = new StringBuilder();

            bool IsValidLicenseAvailable = false, IsLicenseRequired = true, Inactivated = false;
            HashSet<AvilysModuleLicenseLimitation> limitations = null;
            int maxlicenseValue = -1, CurrentLicenseState = -1;
            try
            {
                IsValidLicenseAvailable = this.module.IsValidLicenseAvailable();
                IsLicenseRequired = true;
                Inactivated = false;
                
            }
            catch
            {
                IsValidLicenseAvailable = false;
                IsLicenseRequired = false;
                Inactivated = false;
            }
            
            if (IsLicenseRequired)
            {
                if (IsValidLicenseAvailable)
                {
                    // The cast expects a string or null; a null or blank company skips the
                    // "Licensed to" line.
                    string LicenseCompanyName = (string)module.ReadAdditonalLicenseInformation("Company");
                    if (!string.IsNullOrWhiteSpace(LicenseCompanyName))
                        info.AppendLine(string.Format(this.Msg_LicensedTo, LicenseCompanyName) + "<br/>");

                    limitations = module.GetLicenseLimitations();
                    // A null or empty limitation set counts as an unlimited license.
                    if (limitations == null || limitations.Count == 0)
                    {
                        info.AppendLine(Msg_LicenseFull);
                    }
                    else
                    {
                        // Every limitation present adds its own line, so several can appear
                        // together inside one dark orange font block.
                        info.Append("<font COLOR = \"DARKORANGE\">");
                        {
                            //License is a trial license
                            if (limitations.Contains(AvilysModuleLicenseLimitation.TrialDays))
                            {
                                module.GetTrialDays(ref CurrentLicenseState, ref maxlicenseValue);
                                info.AppendLine(string.Format(Msg_Trial_Days, CurrentLicenseState, maxlicenseValue));
                            }
                            //License has a runtime limitation
                            if (limitations.Contains(AvilysModuleLicenseLimitation.RuntimeMinutes))
                            {
                                module.GetRuntimeMinutes(ref CurrentLicenseState, ref maxlicenseValue);
                                info.AppendLine(string.Format(Msg_Runtime_Minutes, CurrentLicenseState, maxlicenseValue));
                            }
                            //License has a usage module limitation
                            if (limitations.Contains(AvilysModuleLicenseLimitation.NumberOfUses))
                            {
                                module.GetNumberOfUses(ref CurrentLicenseState, ref maxlicenseValue);
                                info.AppendLine(string.Format(Msg_UseNumber, CurrentLicenseState, maxlicenseValue));
                            }
                            //License has an expiration date
                            if (limitations.Contains(AvilysModuleLicenseLimitation.ExpirationDate))
                            {
                                // ToShortDateString formats the date in the current culture.
                                info.AppendLine(string.Format(Msg_ExpirationDate, Convert.ToString(module.GetExpirationDate().ToShortDateString())));
                            }
                            //License has an limitation on how many liscenses may be active at the same time
                            if (limitations.Contains(AvilysModuleLicenseLimitation.NumberOfInstances))
                            {
                                info.AppendLine(string.Format(Msg_InstanceNumber, module.GetMaxInstances()));
                            }
                            //License has an custom module limitation
                            if (limitations.Contains(AvilysModuleLicenseLimitation.Custom))
                            {
                                info.AppendLine(string.Format(Msg_CustomLimitation, module.GetCustomLicenseStateText()));
                            }
                        }
                        info.Append("</font>");
                    }
                }
                else
                {
                    if (!IsValidLicenseAvailable)
                    {
                        // Inactivated is queried only here, to choose between the two red
                        // messages.
                        Inactivated = module.IsLicenseInactivated();
                        if (Inactivated)
                            info.AppendLine("<font COLOR = \"RED\">" + Msg_InactivatedLicense + "</font>");
                        else
                            info.AppendLine("<font COLOR = \"RED\">" + Msg_NoActiveLicense + "</font>");
                    }
                }
            }
            else
            {
                if (!IsLicenseRequired)
                {
                    info.AppendLine(Msg_NoLicenseRequired);
                }
            }

            return info.ToString();
        }

        private void ModuleBaseX2AboutForm_Shown(object sender, EventArgs e)
        {
            // RecalcLayout makes the label measure its markup text before its height is read.
            // Worked example: with the label Top at 12 and a measured height of 150, the form
            // height becomes 237. The bottom-anchored buttons follow the new bottom edge.
            lblModuleName.RecalcLayout();
            this.Height = lblModuleName.Top + lblModuleName.Height + 75;

            this.BringToFront();
        }

        private void ModuleBaseX2AboutForm_VisibleChanged(object sender, EventArgs e)
        {
            
        }

        private void ModuleBaseX2AboutForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form through the same path as btnClose, leaving DialogResult
            // unset.
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void pbModuleImage_DoubleClick(object sender, EventArgs e)
        {
        }

        private void pbModuleImage_Click(object sender, EventArgs e)
        {
            // The copied text has the form "Id ;//name"; for example, Id 42 and name "Reports"
            // give "42 ;//Reports".
            Clipboard.SetText(module.Id.ToString() + " ;//" + modulename);
        }
    }
}
