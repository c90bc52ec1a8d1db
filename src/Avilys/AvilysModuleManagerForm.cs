/*
 * Runs a dialog with four tabbed module trees: installed modules with updates, modules not yet
 * installed, license state with prices, and maintenance periods. When the form is shown it hides
 * the tabs and shows a spinner. A one-shot timer then starts a background worker whose LoadData
 * fetches the module list, maintenance records, server date and price list through KeyMaker and
 * stores them in fields. On completion the UI thread builds the update, license and maintenance
 * trees from those fields, opens any requested page and node, and reports the collected error
 * text. Every module node hosts a Panel of Labels and keeps the module Guid string in TagString,
 * which the check, click, price and purchase handlers use to find the matching module object. The
 * new-module tree is built on first visit to its tab, and the OK button turns checked flags into a
 * download list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Text;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;

using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.KeyMaker;
using Jalvorio.Oblenex.MessageBox;


namespace Jalvorio.Oblenex
{
    public partial class AvilysModuleManagerForm : DialogBaseForm
    {
        /// <summary>
        /// User-visible text is kept in public string fields tagged Translatable rather than in
        /// literals; the tree builders, handlers and message boxes below read these fields at the
        /// moment they run, so whatever value a field holds then is what appears.
        /// </summary>
        [Translatable]
        public string Msg_Tab_CheckForUpdates = "Check for updates";
        /// <summary>
        /// The blank line below does not detach the attribute; C# still applies it to the next
        /// member, Msg_Tab_GetNewModules.
        /// </summary>
        [Translatable]

        public string Msg_Tab_GetNewModules = "Get new modules";
        [Translatable]
        public string Msg_Tab_ManageLicenses = "Manage licenses";
        [Translatable]
        public string Msg_Tab_Maintenance = "Manage maintenance periods";
        /// <summary>
        /// Fallback group caption in the update and new-module trees for a module whose GroupTitle
        /// is null or empty.
        /// </summary>
        [Translatable]
        public string Msg_GeneralModules = "General modules";
        /// <summary>
        /// Fallback group caption in the license and maintenance trees for a module whose
        /// GroupTitle is null or empty.
        /// </summary>
        [Translatable]
        public string Msg_LocallyNotAvailableModules = "Locally not available modules";
        [Translatable]
        public string Msg_YouHaveTheLatestVersion = "You have the latest version available.";
        /// <summary>
        /// Formatted with a DateTime argument; the dd.MM.yyyy specifier prints two-digit day and
        /// month and a four-digit year separated by dots. An update-tree title gets it appended
        /// after " - ", and the maintenance tree uses it for expired periods.
        /// </summary>
        [Translatable]
        public string Msg_MaintenanceExpiredOn = "Maintenance expired on {0:dd.MM.yyyy}";
        /// <summary>
        /// Tooltip on an update node whose maintenance has run out; such a node is also unchecked
        /// and disabled, so it is not selected for download by default.
        /// </summary>
        [Translatable]
        public string Msg_ExtendMaintenance = "Maintenance expired on {0:dd.MM.yyyy}. In order to update the module you need to go to Maintenance tab and extend module's maintenance period.";
        /// <summary>
        /// The single placeholder receives LatestVersionString of the module.
        /// </summary>
        [Translatable]
        public string Msg_VersionAvailable = "Version {0} available for download.";
        /// <summary>
        /// Used in the new-modules group caption: {0} is the number of nodes in the group without a
        /// visible check box and {1} is the group's node count. For example, 2 such nodes in a
        /// group of 5 gives "(2 of 5 already available)".
        /// </summary>
        [Translatable]
        public string Msg_AvailableCount = "{0} of {1} already available";
        [Translatable]
        public string Msg_LicenseFull = "Unlimited license";
        /// <summary>
        /// Both placeholders are filled from GetTrialDays: {0} gets the maximum value and {1} gets
        /// the second value that call returns.
        /// </summary>
        [Translatable]
        public string Msg_Trial_Days = "{0} days license ({1} days left)";
        /// <summary>
        /// Filled from GetRuntimeMinutes in the same order as the trial-days text: maximum first,
        /// then the second returned value.
        /// </summary>
        [Translatable]
        public string Msg_Runtime_Minutes = "{0} runtime minutes license ({1} minutes left)";
        /// <summary>
        /// Filled from GetNumberOfUses: maximum first, then the second returned value.
        /// </summary>
        [Translatable]
        public string Msg_UseNumber = "{0} uses license ({1} uses left)";
        /// <summary>
        /// The single placeholder receives GetMaxInstances of the client module.
        /// </summary>
        [Translatable]
        public string Msg_InstanceNumber = "{0} instance limited license";
        /// <summary>
        /// The placeholder receives an expiration date that GetDetailedLicenseInfo has already
        /// turned into a short date string.
        /// </summary>
        [Translatable]
        public string Msg_ExpirationDate = "License expires on {0}";
        /// <summary>
        /// The placeholder receives the text from GetCustomLicenseStateText of the client module.
        /// </summary>
        [Translatable]
        public string Msg_CustomLimitation = "Custom limitation: {0}";
        [Translatable]
        public string Msg_NoModulesSelected = "There are no modules selected";
        [Translatable]
        public string Msg_ActiveLicense = "Active license found";
        /// <summary>
        /// Shown in the maintenance tree with the MaintenanceUntil date of the module when that
        /// date is not earlier than serverDate.
        /// </summary>
        [Translatable]
        public string Msg_ActiveMaintenance = "Maintenance active until {0:dd.MM.yyyy}";
        [Translatable]
        public string Msg_NoActiveLicense = "No active license found";
        [Translatable]
        public string Msg_NoLicenseRequired = "No license required";
        [Translatable]
        public string Msg_NoMaintenanceRequired = "No maintenance required";
        [Translatable]
        public string Msg_ActiveButLimitedLicense = "Active but limited license found";
        /// <summary>
        /// {0} receives the titles of modules whose license was generated or reactivated, joined
        /// with "; ".
        /// </summary>
        [Translatable]
        public string Msg_NewLicensesGenerated = "New license(s) has been generated and downloaded for module(s) {0}.";
        /// <summary>
        /// {0} receives the titles of modules whose request returned LicenseReActivationError,
        /// joined with "; ".
        /// </summary>
        [Translatable]
        public string Msg_ReactivationFailed = "License reactivation failed for module(s) {0}.";
        /// <summary>
        /// Appended directly after the collected result text, and only when at least one license
        /// was generated or reactivated; answering OK restarts the application.
        /// </summary>
        [Translatable]
        public string Msg_NeedRestart = "Would you like to re-start you application to activate your new license(s)?";
        [Translatable]
        public string Msg_Confirmation = "Confirmation";
        [Translatable]
        public string Msg_UpdateAvailableWantDownload = "In order to download the selected module(s) you need to update your application. Would you like to proceed to download and install selected module(s) and the available application update?";
        /// <summary>
        /// Followed by a line break and the text from GetAvailableDownloads; only a Yes answer
        /// starts the downloads.
        /// </summary>
        [Translatable]
        public string Msg_SelectedForDownload = "You have selected to download/update your application. Would you like to proceed to download and install selected module(s) and the available application update?";
        /// <summary>
        /// Appended when the last license request of a download run returned BadUserLogin.
        /// </summary>
        [Translatable]
        public string Msg_BadLoginInfo = "The provided WebStore login info is incorrect. Please come back and correct, or register, if you are not registered yet!";
        /// <summary>
        /// Set as the watermark of the update, new-module and license search boxes when the
        /// language texts are applied.
        /// </summary>
        [Translatable]
        public string Msg_QuickSearch = "Quick Search";
        /// <summary>
        /// Set as the tooltip body on the same three search boxes; Enter in them steps through
        /// matches via the KeyUp handlers.
        /// </summary>
        [Translatable]
        public string Hint_QuickSearch = "Type text for quick search. Hit enter to find next occurrence.";
        /// <summary>
        /// Shown when IsPreviousDownloadFinished returns false; the OK handler then returns without
        /// building a download list or closing the form.
        /// </summary>
        [Translatable]
        public string Msg_PreviousUpdateNotFinished = "Previous download has not been finished yet. Please wait until it finishes before starting a new one!";
        [Translatable]
        public string Msg_PleaseWait = "Please wait while module data is being loaded";
        [Translatable]
        public string Text_Discounts = "Discounts";
        /// <summary>
        /// Also used as a sentinel: after a license node is built, a price label whose text equals
        /// this string disables the label, its sibling labels and the node itself.
        /// </summary>
        [Translatable]
        public string Msg_PriceNotFound = "Price not found";
        /// <summary>
        /// Shown when a download run neither generated a license nor collected any message text.
        /// </summary>
        [Translatable]
        public string Msg_CouldntDownloadLicense = "Couldn't download licenses!";

        /// <summary>
        /// Rebuilt by every GetTotalPrice call as one "id:1;" entry per checked license node; two
        /// checked modules give "idA:1;idB:1;". It is reset to an empty string first, so it never
        /// keeps entries from an earlier call.
        /// </summary>
        private string moduleLicenseList;
        /// <summary>
        /// The most recent license-info balloon; it is hidden and closed before a new one is
        /// created and again when the form closes, so at most one is open.
        /// </summary>
        private Balloon myBaloon;
        /// <summary>
        /// Guid string of the module to select once loading is done; FindAndSelectFirstNode
        /// compares it with each node's TagString.
        /// </summary>
        public string selectedGuid;
        /// <summary>
        /// Chooses the tab to open once loading is done; None leaves the designer's default tab
        /// selected and skips node selection.
        /// </summary>
        public ModuleManagerPage selectedPage;
        /// <summary>
        /// Starts as an empty array, so the maintenance loops in the tree builders find nothing
        /// until LoadData receives the real list through GetUpdateXML. The same array is handed to
        /// BuildDownloadList and to ExtendMaintenanceForm.
        /// </summary>
        private ClientModuleMaintenance[] clientModuleMaintenanceList = new ClientModuleMaintenance[] { };
        /// <summary>
        /// Cursor saved in the Shown handler and restored by FinishedLoading once the trees are
        /// built.
        /// </summary>
        private Cursor oldcursor;
        /// <summary>
        /// Date reported by the server and used as the reference for expiry: a maintenance date
        /// earlier than it counts as expired. While it stays DateTime.MinValue no date compares as
        /// earlier, so nothing is treated as expired.
        /// </summary>
        private DateTime serverDate = DateTime.MinValue;
        //To hold locally affective price list
        private List<priceinfo> priceList = new List<priceinfo>();
        /// <summary>
        /// Written by LoadData on the worker thread and read on the UI thread in
        /// RunWorkerCompleted; when loading ends it holds every error line collected, one per line,
        /// or an empty string.
        /// </summary>
        private string errMsg = "";
        /// <summary>
        /// Remembers the last license node that opened a balloon, so selecting that same node again
        /// does not reopen it.
        /// </summary>
        private Node lastSelectedNode = null;
        /// <summary>
        /// Becomes true after the first visit to the new-modules tab fetches icons and groups and
        /// builds that tree, so later visits skip the fetch.
        /// </summary>
        private bool isNewModuleListBuilt = false;
        /// <summary>
        /// Passed by ref to LicenseRequestedEx, which can put an error description into it; it is
        /// reset at the start of each group in the license download loop.
        /// </summary>
        string AdditionalErrorMessage = string.Empty;
        /// <summary>
        /// Builds the designer layout without handing a manager to the base form; everything that
        /// loads data reads avilysManager, which only the other constructor passes to
        /// DialogBaseForm.
        /// </summary>
        public AvilysModuleManagerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Main constructor: the manager is passed to DialogBaseForm, and every data access in this
        /// form goes through it.
        /// </summary>
        public AvilysModuleManagerForm(Common.AvilysManager avilysManager)
            : base(avilysManager)
        {
            InitializeComponent();
            myBaloon = null;
            // The license download button stays hidden until UpdatePrice finds a checked node in
            // the license tree.
            BtnDownloadLicense.Visible = false;
        }

        /// <summary>
        /// Fills the update tree with installed modules only, grouped by group title. An outdated
        /// module gets a checked box and its WantUpdate flag set, unless its maintenance has run
        /// out. Up-to-date modules are left out while chbHideUpToDate is checked.
        /// </summary>
        private void BuildUpdateTree()
        {
            // The tree is hidden while it is cleared and refilled, so it is never displayed half
            // built; the finally block shows it again even when building throws.
            try
            {
                this.treeUpdateModules.Hide();
                //If the tree is already built, then clear it
                this.treeUpdateModules.Nodes.Clear();

                string groupTitle = "";
                string moduleTitle = "";
                bool bLatestVersionAvailableLocally = false;
                Node group = null;
                Node myNode = null;
                //Clean the tree first
                this.treeUpdateModules.Nodes.Clear();
                // Tile view with a tile as wide as the tree's client area minus 50 and 36 high; a
                // client width of 590 gives 540 by 36 tiles.
                this.treeUpdateModules.View = eView.Tile;
                this.treeUpdateModules.TileSize = new System.Drawing.Size(this.treeUpdateModules.ClientSize.Width - 50, 36);
                
                // Group nodes get a navy 9.5 point style based on the tree's own font family,
                // which sets them apart from the module nodes.
                ElementStyle groupstyle = new ElementStyle();
                groupstyle.TextColor = Color.Navy;
                groupstyle.Font = new System.Drawing.Font(treeUpdateModules.Font.FontFamily, 9.5f);
                groupstyle.Name = "groupstyle";
                this.treeUpdateModules.Styles.Add(groupstyle);

                ElementStyle subitemstyle = new ElementStyle();
                subitemstyle.TextColor = Color.Gray;
                subitemstyle.Name = "subitemstyle";
                treeUpdateModules.Styles.Add(subitemstyle);
                //For each module add a node
                if (avilysManager.ModuleManager.AvailableModules.Count > 0)
                {
                    Panel nodePanel = null;
                    Label nodeLabelTitle = null;
                    Label nodeLabelVersion = null;
                    Label nodeLabelAvailableVersion = null;
                    Size panelSizeNoIcon, panelSizeNoIconButMaintenance, panelSizeWithIcon,
                        panelSizeWithIconButMaintenance;
                    bool hasPreviousMaintenance;
                    DateTime maintenanceExpiredOn;
                    panelSizeNoIcon = new Size(this.treeModuleLicenses.TileSize.Width, this.treeModuleLicenses.TileSize.Height);
                    panelSizeNoIconButMaintenance = new Size(this.treeModuleLicenses.TileSize.Width - 32, this.treeModuleLicenses.TileSize.Height);
                    panelSizeWithIcon = new Size(this.treeModuleLicenses.TileSize.Width - 16, this.treeModuleLicenses.TileSize.Height);
                    panelSizeWithIconButMaintenance = new Size(this.treeModuleLicenses.TileSize.Width - 32 - 16, this.treeModuleLicenses.TileSize.Height);

                    // Only the first branch below does any work: a module without a LocalVersion
                    // is never added to this tree.
                    foreach (AvilysAvailableModule myMod in avilysManager.ModuleManager.AvailableModules)
                    {
                        groupTitle = myMod.GroupTitle;
                        moduleTitle = myMod.Title;
                        // Titles pass through CorrectModuleNames before display; group titles get
                        // the same treatment before they are looked up.
                        moduleTitle = AvilysGlobal.CorrectModuleNames(moduleTitle);

                        // A module counts as up to date when it is installed and either lists no
                        // versions or has an empty LatestVersionString. An installed module with
                        // versions and LatestVersionString "2.1" counts as outdated.
                        bLatestVersionAvailableLocally = false;
                        if (myMod.LocalVersion != null)
                        {
                            bLatestVersionAvailableLocally = true;
                            if (myMod.Versions.Count > 0)
                            {
                                if (myMod.LatestVersionString == "")
                                {
                                    bLatestVersionAvailableLocally = true;
                                }
                                else
                                {
                                    bLatestVersionAvailableLocally = false;
                                }
                            }


                            //If hide up to date modules is checked
                            //if the latest version is locally available
                            //then skip
                            if (bLatestVersionAvailableLocally && this.chbHideUpToDate.Checked)
                            {
                                // Skipped modules add no node and leave their WantUpdate flag
                                // untouched.
                                continue;
                            }


                            // An empty or null group title puts the module under the
                            // general-modules group.
                            if ((groupTitle == null) ||
                                (groupTitle == ""))
                            {
                                groupTitle = Msg_GeneralModules;
                            }
                            groupTitle = AvilysGlobal.CorrectModuleNames(groupTitle);

                            //Check if node with provided group title exists
                            group = this.treeUpdateModules.FindNodeByText(groupTitle, false);
                            // The group is looked up by its display text. The "(n)" counts are
                            // only appended after the loop, so during the loop a group still
                            // carries its plain title and later modules of that group find it.
                            // Groups appear in the order modules first reference them.
                            if (group == null)
                            {
                                group = new Node(groupTitle, groupstyle);
                                this.treeUpdateModules.Nodes.Add(group);
                            }

                            myNode = new Node(moduleTitle);
                            nodePanel = new Panel();
                            nodePanel.BackColor = Color.Transparent;

                            // Panel width trace: no icon and outdated gives tile minus 16; no icon
                            // and up to date gives full tile width; icon and outdated gives minus
                            // 48; icon and up to date gives minus 32.
                            if (myMod.ModuleIcon == null)
                            {
                                if (!bLatestVersionAvailableLocally)
                                {
                                    nodePanel.Size = panelSizeWithIcon;
                                }
                                else
                                {
                                    nodePanel.Size = panelSizeNoIcon;
                                }
                            }
                            else
                            {
                                if (!bLatestVersionAvailableLocally)
                                {
                                    nodePanel.Size = panelSizeWithIconButMaintenance;
                                }
                                else
                                {
                                    nodePanel.Size = panelSizeNoIconButMaintenance;
                                }
                            }

                            // The panel and each of its labels get the same click handler, so a
                            // click anywhere on the tile selects its node.
                            nodePanel.Click += new EventHandler(OnUpdateTreeControlClick);

                            // The panel becomes the node's hosted control; the click handlers
                            // later find the node again through the panel's position.
                            myNode.HostedControl = nodePanel;

                            nodeLabelTitle = new Label();
                            nodeLabelTitle.Text = myNode.Text;
                            nodeLabelTitle.AutoSize = true;
                            nodeLabelTitle.Parent = nodePanel;
                            // The title sits 5 pixels from the top, and the version labels are
                            // placed right under it using the title's auto-sized height.
                            nodeLabelTitle.Top = 5;
                            nodeLabelTitle.Left = 0;
                            nodeLabelTitle.Click += new EventHandler(OnUpdateTreeControlClick);

                            nodeLabelVersion = new Label();
                            if (myMod.LocalVersion != null)
                            {
                                nodeLabelVersion.Text = myMod.LocalVersion.VersionString;
                            }
                            else
                            {
                                nodeLabelVersion.Text = "N/A";
                            }
                            nodeLabelVersion.AutoSize = true;
                            nodeLabelVersion.Parent = nodePanel;
                            // The installed-version label is disabled, so it is drawn in the
                            // greyed disabled color.
                            nodeLabelVersion.Enabled = false;
                            nodeLabelVersion.Top = nodeLabelTitle.Top + nodeLabelTitle.Height;
                            nodeLabelVersion.Left = 0;
                            nodeLabelVersion.Click += new EventHandler(OnUpdateTreeControlClick);

                            //Set show available version
                            nodeLabelAvailableVersion = new Label();
                            nodeLabelAvailableVersion.AutoSize = true;
                            nodeLabelAvailableVersion.Parent = nodePanel;
                            nodeLabelAvailableVersion.Top = nodeLabelVersion.Top;
                            // The available-version text shares the version label's row and starts
                            // at x = 50.
                            nodeLabelAvailableVersion.Left = 50;
                            nodeLabelAvailableVersion.Click += new EventHandler(OnUpdateTreeControlClick);
                            if (bLatestVersionAvailableLocally)
                            {
                                nodeLabelAvailableVersion.Text = Msg_YouHaveTheLatestVersion;
                            }
                            else
                            {
                                // An outdated module is pre-selected: its check box is shown and
                                // checked, it gets the Apple style and red text, and WantUpdate is
                                // set, so it goes into the download list unless the user unchecks
                                // it.
                                nodeLabelAvailableVersion.Text = String.Format(Msg_VersionAvailable, myMod.LatestVersionString);

                                //If there is an update for download, then check the module
                                //by default
                                myNode.CheckBoxVisible = true;
                                myNode.Style = DevComponents.AdvTree.NodeStyles.Apple;
                                nodeLabelAvailableVersion.ForeColor = Color.Red;

                                myNode.Checked = true;
                                myMod.WantUpdate = true;

                                // The first maintenance record with this module's Guid decides. It
                                // counts as expired when MaintenanceUntil is missing or earlier
                                // than serverDate, and the loop stops at that record either way.
                                hasPreviousMaintenance = false;
                                maintenanceExpiredOn = DateTime.MinValue;
                                foreach (ClientModuleMaintenance myModMaintenance in clientModuleMaintenanceList)
                                {
                                    if (myModMaintenance.ModuleGuid.CompareTo(myMod.Id) == 0)
                                    {
                                        if ((!myModMaintenance.MaintenanceUntil.HasValue) ||
                                            (myModMaintenance.MaintenanceUntil.Value.CompareTo(serverDate) < 0))
                                        {
                                            hasPreviousMaintenance = true;
                                            // A missing MaintenanceUntil becomes
                                            // DateTime.MinValue, which is then formatted into the
                                            // tooltip and title texts.
                                            maintenanceExpiredOn = myModMaintenance.MaintenanceUntil.GetValueOrDefault(DateTime.MinValue);
                                        }
                                        break;
                                    }
                                }

                                // With expired maintenance the node is unchecked and disabled,
                                // gets the extend-maintenance tooltip, and its title label gains
                                // the expiry text.
                                if (hasPreviousMaintenance)
                                {
                                    myNode.Tooltip = String.Format(Msg_ExtendMaintenance, maintenanceExpiredOn);
                                    myNode.Checked = false;
                                    myNode.Enabled = false;
                                    nodeLabelTitle.Text += " - " + String.Format(Msg_MaintenanceExpiredOn, maintenanceExpiredOn);
                                }
                            }





                            // The Guid string in TagString is the key every handler uses to map a
                            // node back to its module.
                            myNode.TagString = myMod.Id.ToString();
                            myNode.Image = myMod.ModuleIcon;

                            group.Nodes.Add(myNode);
                        }
                    }

                }

                //Remove empty groups
                foreach (DevComponents.AdvTree.Node myGroup in this.treeUpdateModules.Nodes)
                {
                    // Empty groups are dropped and the others get their node count; a group with
                    // three modules shows as "Title (3)".
                    if (myGroup.Nodes.Count == 0)
                    {
                        this.treeUpdateModules.Nodes.Remove(myGroup);
                    }
                    else
                    {
                        myGroup.Text += " (" + myGroup.Nodes.Count + ")";
                    }
                }
            }
            finally
            {
                // Runs even when building throws, so the tree never stays hidden.
                this.treeUpdateModules.Show();
            }
        }

        //Add new selected module node to module tree
        private Node CreateNodeFromNewModule(AvilysAvailableModule myMod)
        {
            // Builds one tile node for the new-modules tree on a fixed 300 by 36 panel. The
            // caption comes from GetTitleLocalLang rather than Title, and the version text is
            // added only when the module lists versions.
            Panel nodePanel = null;
            Label nodeLabelTitle = null;
            Label nodeLabelVersion = null;
            Label nodeLabelAvailableVersion = null;
            string moduleTitle = myMod.GetTitleLocalLang();
            moduleTitle = AvilysGlobal.CorrectModuleNames(moduleTitle);
            Node myNode = null;

            myNode = new Node(moduleTitle);
            nodePanel = new Panel();
            nodePanel.BackColor = Color.Transparent;
            nodePanel.Size = new Size(300, 36);
            // Clicks on the panel and its labels select the node through
            // OnGetNewModulesTreeControlClick.
            nodePanel.Click += new EventHandler(OnGetNewModulesTreeControlClick);

            myNode.HostedControl = nodePanel;

            nodeLabelTitle = new Label();
            nodeLabelTitle.Text = myNode.Text;
            nodeLabelTitle.AutoSize = true;
            nodeLabelTitle.Parent = nodePanel;
            nodeLabelTitle.Top = 5;
            nodeLabelTitle.Left = 0;
            nodeLabelTitle.Click += new EventHandler(OnGetNewModulesTreeControlClick);

            nodeLabelVersion = new Label();
            if (myMod.LocalVersion != null)
            {
                nodeLabelVersion.Text = myMod.LocalVersion.VersionString;
            }
            else
            {
                nodeLabelVersion.Text = "N/A";
            }
            nodeLabelVersion.AutoSize = true;
            nodeLabelVersion.Parent = nodePanel;
            nodeLabelVersion.Enabled = false;
            nodeLabelVersion.Top = nodeLabelTitle.Top + nodeLabelTitle.Height;
            nodeLabelVersion.Left = 0;
            nodeLabelVersion.Click += new EventHandler(OnGetNewModulesTreeControlClick);

            // Without any listed version the node gets no check box, and BuildNewModuleTree counts
            // it as already available.
            if (myMod.Versions.Count > 0)
            {
                nodeLabelAvailableVersion = new Label();
                // An empty LatestVersionString means there is nothing newer, so the node keeps no
                // check box.
                if (myMod.LatestVersionString == "")
                {
                    nodeLabelAvailableVersion.Text = Msg_YouHaveTheLatestVersion;
                }
                else
                {
                    nodeLabelAvailableVersion.Text = String.Format(Msg_VersionAvailable, myMod.LatestVersionString);

                    // Every module with a newer version gets a check box. Only installed ones are
                    // pre-checked, styled and flagged WantUpdate; a module that is not installed
                    // starts unchecked.
                    myNode.CheckBoxVisible = true;
                    // Checking a node of a module that is not installed sets WantDownload instead,
                    // because the designer wires this tree's AfterCheck to
                    // treeUpdateModules_AfterCheck.
                    if (myMod.LocalVersion != null)
                    {
                        myNode.Style = DevComponents.AdvTree.NodeStyles.Apple;
                        nodeLabelAvailableVersion.ForeColor = Color.Red;
                        myNode.Checked = true;
                        myMod.WantUpdate = true;
                    }
                }

                nodeLabelAvailableVersion.AutoSize = true;
                nodeLabelAvailableVersion.Parent = nodePanel;
                nodeLabelAvailableVersion.Top = nodeLabelVersion.Top;
                nodeLabelAvailableVersion.Left = 50;
                nodeLabelAvailableVersion.Click += new EventHandler(OnGetNewModulesTreeControlClick);
            }

            // TagString holds the Guid string, as in the other trees, so the shared check handler
            // can find the module.
            myNode.TagString = myMod.Id.ToString();
            myNode.Image = myMod.ModuleIcon;

            return myNode;
        }

        //Build a tree of modules compatible with installed module managers
        //and available in Jalvorio webstore, which are not installed locally.
        private void BuildNewModuleTree()
        {
            // Ids of modules placed through the module groups are appended back to back. The
            // second pass skips any module whose Id string occurs anywhere in this text.
            StringBuilder isaddedToTreeIdList = new StringBuilder("");

            //If the tree is already built, then clear it
            this.treeGetNewModules.Nodes.Clear();

            string groupTitle = "";
            string moduleTitle = "";
            Node group = null;
            Node myNode = null;
            //Clean the tree first
            this.treeGetNewModules.Nodes.Clear();
            // Same 36-pixel tile layout as the update tree, sized from this tree's client width
            // minus 50.
            this.treeGetNewModules.View = eView.Tile;
            this.treeGetNewModules.TileSize = new System.Drawing.Size(this.treeGetNewModules.ClientSize.Width - 50, 36);

            ElementStyle groupstyle = new ElementStyle();
            groupstyle.TextColor = Color.Navy;
            groupstyle.Font = new System.Drawing.Font(treeGetNewModules.Font.FontFamily, 9.5f);
            groupstyle.Name = "groupstyle";
            this.treeGetNewModules.Styles.Add(groupstyle);

            ElementStyle subitemstyle = new ElementStyle();
            subitemstyle.TextColor = Color.Gray;
            subitemstyle.Name = "subitemstyle";
            treeGetNewModules.Styles.Add(subitemstyle);

            Size panelSizeNoIcon, panelSizeNoIconButMaintenance, panelSizeWithIcon,
                panelSizeWithIconButMaintenance;
            panelSizeNoIcon = new Size(this.treeModuleLicenses.TileSize.Width, this.treeModuleLicenses.TileSize.Height);
            panelSizeNoIconButMaintenance = new Size(this.treeModuleLicenses.TileSize.Width - 32, this.treeModuleLicenses.TileSize.Height);
            panelSizeWithIcon = new Size(this.treeModuleLicenses.TileSize.Width - 16, this.treeModuleLicenses.TileSize.Height);
            panelSizeWithIconButMaintenance = new Size(this.treeModuleLicenses.TileSize.Width - 32 - 16, this.treeModuleLicenses.TileSize.Height);

            //Add module groups from ModuleGroup file
            //the reason for this is the need for keeping group
            //orders (the groups do not have sort order information
            //in the file list result returned by the KeyMaker)
            if (avilysManager.ModuleManager.ModuleGroups.Count > 0)
            {
                // First pass: one group node for each ModuleGroup, in list order, even when the
                // group ends up with no module nodes. Such a group keeps a "(0)" caption, because
                // this method removes no groups.
                foreach (AvilysModuleGroup myModGroup in avilysManager.ModuleManager.ModuleGroups)
                {
                    groupTitle = myModGroup.GetTitleLocalLang();
                    groupTitle = AvilysGlobal.CorrectModuleNames(groupTitle);
                    group = new Node(groupTitle, groupstyle);
                    this.treeGetNewModules.Nodes.Add(group);
                    foreach (Guid moduleGuid in myModGroup.IdList)
                    {
                        // Ids not found among the available modules return null and are skipped
                        // without a node.
                        AvilysAvailableModule myMod = avilysManager.ModuleManager.FindAvailableModuleByGuid(moduleGuid);

                        if (myMod != null)
                        {
                            // With the hide box checked, installed modules are left out of both
                            // passes.
                            if ((myMod.LocalVersion != null) && this.chbHideLocallyAvailable.Checked)
                            {
                                continue;
                            }

                            myNode = CreateNodeFromNewModule(myMod);

                            group.Nodes.Add(myNode);
                            // Only modules actually added are recorded. A module skipped by the
                            // hide filter also fails that filter in the second pass, so it is not
                            // added there either.
                            isaddedToTreeIdList.Append(myMod.Id.ToString());
                        }
                    }
                }
            }

            //For remaining, groupping by GroupTitle property
            //For each module add a node
            if (avilysManager.ModuleManager.AvailableModules.Count > 0)
            {
                // Second pass: modules not placed by any group are grouped by their GroupTitle, as
                // in the update tree.
                foreach (AvilysAvailableModule myMod in avilysManager.ModuleManager.AvailableModules)
                {
                    if (isaddedToTreeIdList.ToString().IndexOf(myMod.Id.ToString()) != -1)
                    {
                        continue;
                    }
                    //If the module is already locally available,
                    //then skip it, this tree provides only modules
                    //not yet locally available
                    if ((myMod.LocalVersion != null) && this.chbHideLocallyAvailable.Checked)
                    {
                        continue;
                    }

                    groupTitle = myMod.GroupTitle;
                    moduleTitle = myMod.Title;
                    moduleTitle = AvilysGlobal.CorrectModuleNames(moduleTitle);

                    if ((groupTitle == null) ||
                        (groupTitle == ""))
                    {
                        groupTitle = Msg_GeneralModules;
                    }
                    groupTitle = AvilysGlobal.CorrectModuleNames(groupTitle);

                    //Check if node with provided group title exists
                    group = this.treeGetNewModules.FindNodeByText(groupTitle, false);
                    // A GroupTitle equal to a group created in the first pass finds that node, so
                    // both passes can add to the same group.
                    if (group == null)
                    {
                        group = new Node(groupTitle, groupstyle);
                        this.treeGetNewModules.Nodes.Add(group);                        
                    }

                    myNode = CreateNodeFromNewModule(myMod);                    

                    group.Nodes.Add(myNode);
                }
            }

            // Per group, counts the nodes without a visible check box, which
            // CreateNodeFromNewModule leaves for modules without a newer version. A group of 4
            // with none gives "(4)"; with 1 it gives "(1 of 4 already available)".
            int avaliableModules = 0;
            int totalAvailableModules = 0;
            foreach (DevComponents.AdvTree.Node myGroup in this.treeGetNewModules.Nodes)
            {
                totalAvailableModules = myGroup.Nodes.Count;
                avaliableModules = 0;
                foreach (DevComponents.AdvTree.Node myMod in myGroup.Nodes)
                {
                    if (!myMod.CheckBoxVisible)
                    {
                        avaliableModules++;
                    }
                }
                if (avaliableModules == 0)
                {
                    myGroup.Text += " (" + Convert.ToString(totalAvailableModules) + ")";
                }
                else
                {
                    myGroup.Text += " (" + String.Format(Msg_AvailableCount, avaliableModules, totalAvailableModules) + ")";
                }
            }
        }


        /// <summary>
        /// Fills the license tree with every available module, installed or not, each showing its
        /// license state and a net price from priceList. When chbHideFinalLicense is checked,
        /// modules with no license need or with an unlimited active license are left out. Finally
        /// UpdatePrice refreshes the buy buttons from the checked nodes.
        /// </summary>
        private void BuildModuleLicenseTree()
        {
            //If the tree is already built, then clear it
            this.treeModuleLicenses.Nodes.Clear();

            string groupTitle = "";
            string moduleTitle = "";
            Node group = null;
            Node myNode = null;
            //Clean the tree first
            this.treeModuleLicenses.Nodes.Clear();
            this.treeModuleLicenses.View = eView.Tile;
            // Tile width is this tree's client width minus 50. The update and new-module builders
            // derive their panel widths from this value too.
            this.treeModuleLicenses.TileSize = new System.Drawing.Size(this.treeModuleLicenses.ClientSize.Width - 50, 36);

            ElementStyle groupstyle = new ElementStyle();
            groupstyle.TextColor = Color.Navy;
            groupstyle.Font = new System.Drawing.Font(treeModuleLicenses.Font.FontFamily, 9.5f);
            groupstyle.Name = "groupstyle";
            this.treeModuleLicenses.Styles.Add(groupstyle);

            ElementStyle subitemstyle = new ElementStyle();
            subitemstyle.TextColor = Color.Gray;
            subitemstyle.Name = "subitemstyle";
            treeModuleLicenses.Styles.Add(subitemstyle);

            //For each module add a node
            if (avilysManager.ModuleManager.AvailableModules.Count > 0)
            {
                Panel nodePanel = null;
                // Created here only so its default Font can seed the shared bold font; each module
                // later gets a fresh title label.
                Label nodeLabelTitle = new Label();
                Label nodeLabelLicense = null;

                //Price text
                Label nodeLabelPrice = null;

                //Discount text
                Label linkLabelDisount = null;

                //Font
                Font font = new Font(nodeLabelTitle.Font, FontStyle.Bold);

                // Whatever the license state, a module without an icon ends up with the tile width
                // minus 16 and one with an icon with minus 48. The price-not-found branch below
                // then replaces either with minus 32.
                Size panelSizeNoIconError, panelSizeNoIcon, panelSizeWithIconError, panelSizeWithIcon;
                panelSizeNoIconError = new Size(this.treeModuleLicenses.TileSize.Width, this.treeModuleLicenses.TileSize.Height);
                panelSizeNoIcon = new Size(this.treeModuleLicenses.TileSize.Width - 32, this.treeModuleLicenses.TileSize.Height);
                panelSizeWithIconError = new Size(this.treeModuleLicenses.TileSize.Width - 32 - 16, this.treeModuleLicenses.TileSize.Height );
                panelSizeWithIcon = new Size(this.treeModuleLicenses.TileSize.Width - 16, this.treeModuleLicenses.TileSize.Height);

                foreach (AvilysAvailableModule myMod in avilysManager.ModuleManager.AvailableModules)
                {
                    groupTitle = myMod.GroupTitle;
                    moduleTitle = myMod.Title;
                    moduleTitle = AvilysGlobal.CorrectModuleNames(moduleTitle);

                    // With the hide box checked, a module stays only if it needs a license and
                    // either has none active or has a limited one. A module needing no license, or
                    // holding an unlimited active license, is skipped.
                    if (this.chbHideFinalLicense.Checked)
                    {
                        if (!myMod.LicenseNeeded)
                        {
                            continue;
                        }
                        else
                        {
                            if (myMod.LicenseAvailable)
                            {
                                if (!myMod.LicenseLimited)
                                {
                                    continue;
                                }
                            }
                        }
                    }

                    if ((groupTitle == null) ||
                        (groupTitle == ""))
                    {
                        // Unlike the update tree, an empty group title falls back to the
                        // locally-not-available caption here.
                        groupTitle = Msg_LocallyNotAvailableModules;
                    }
                    groupTitle = AvilysGlobal.CorrectModuleNames(groupTitle);
                    //Check if node with provided group title exists
                    group = this.treeModuleLicenses.FindNodeByText(groupTitle, false);
                    if (group == null)
                    {
                        group = new Node(groupTitle, groupstyle);
                        // Disabling drag and drop on the group is what keeps this order; the
                        // existing note on the line below records why.
                        group.DragDropEnabled = false;//keep the order of nodes
                        this.treeModuleLicenses.Nodes.Add(group);
                    }

                    myNode = new Node(moduleTitle);
                    nodePanel = new Panel();
                    nodePanel.BackColor = Color.Transparent;
                    if (myMod.ModuleIcon == null)
                    {
                        if ((myMod.LicenseNeeded) && (
                            (!myMod.LicenseAvailable) ||
                            (myMod.LicenseLimited)))
                        {
                            nodePanel.Size = panelSizeWithIcon;
                        }
                        else
                        {
                            nodePanel.Size = panelSizeWithIcon;
                        }
                    }
                    else
                    {
                        if ((myMod.LicenseNeeded) && (
                            (!myMod.LicenseAvailable) ||
                            (myMod.LicenseLimited)))
                        {
                            nodePanel.Size = panelSizeWithIconError;
                        }
                        else
                        {
                            nodePanel.Size = panelSizeWithIconError;
                        }
                    }

                    // Fresh labels per module. The discount label is created even when it is never
                    // shown, because the price-not-found check below disables it unconditionally.
                    linkLabelDisount = new Label();
                    nodeLabelPrice = new Label();

                    // The price entry is matched by UniqueId against the module's Guid string, and
                    // the first match is used.
                    priceinfo priceinfo = new priceinfo();
                    var priceInfo = from c in priceList where c.UniqueId == myMod.Id.ToString() select c;
                    if (priceInfo.Count() > 0)
                    {
                        priceinfo = priceInfo.First();
                    }
                    else
                    {
                        // With no price entry the node still gets a check box and a disabled
                        // price-not-found label, and priceinfo is reset to a fresh instance whose
                        // NetPrice then picks the branch below.
                        myNode.CheckBoxVisible = true;
                        nodeLabelPrice.Font = new Font(FontFamily.GenericSansSerif, 10);
                        nodeLabelPrice.Parent = nodePanel;
                        nodeLabelPrice.Enabled = false;
                        nodeLabelPrice.Top = 10;
                        nodeLabelPrice.Text = Msg_PriceNotFound;
                        // Price labels are placed 320px in from the panel's right edge and are
                        // 130px wide.
                        // They are 20px high: Mono draws no text line that does not fit a label's height.
                        nodeLabelPrice.Left = nodePanel.Width - 320;
                        // The module Id kept in the label's Tag is not read back by the handlers
                        // below, which locate the node through the panel.
                        nodeLabelPrice.Tag = myMod.Id.ToString();
                        nodeLabelPrice.Click += new EventHandler(OnModuleLicenceTreeControlClick);
                        nodeLabelPrice.Size = new System.Drawing.Size(130, 20);
                        nodeLabelPrice.TextAlign = ContentAlignment.MiddleRight;
                        nodePanel.Size = panelSizeNoIcon;
                        priceinfo = new priceinfo();
                    }

                    // Clicks anywhere on the tile select the node through
                    // OnModuleLicenceTreeControlClick.
                    nodePanel.Click += new EventHandler(OnModuleLicenceTreeControlClick);

                    myNode.HostedControl = nodePanel;

                    nodeLabelTitle = new Label();
                    nodeLabelTitle.Text = myNode.Text;
                    nodeLabelTitle.AutoSize = true;
                    nodeLabelTitle.Parent = nodePanel;
                    nodeLabelTitle.Top = 5;
                    nodeLabelTitle.Left = 0;
                    nodeLabelTitle.Click += new EventHandler(OnModuleLicenceTreeControlClick);

                    nodeLabelLicense = new Label();
                    if (myMod.LocalVersion != null)
                    {
                        nodeLabelLicense.Text = myMod.LocalVersion.VersionString;
                    }
                    else
                    {
                        nodeLabelLicense.Text = "N/A";
                    }

                    nodeLabelLicense.AutoSize = true;
                    nodeLabelLicense.Parent = nodePanel;
                    nodeLabelLicense.Enabled = true;//display blue, not gray
                    nodeLabelLicense.Top = nodeLabelTitle.Top + nodeLabelTitle.Height;
                    nodeLabelLicense.Left = 0;
                    nodeLabelLicense.Click += new EventHandler(OnModuleLicenceTreeControlClick);

                    // Label state: no license needed shows a plain text; an active license shows
                    // dark green; a limited one shows orange bold; a missing one shows red bold.
                    // Every module that needs a license gets a visible check box.
                    if (!myMod.LicenseNeeded)
                    {
                        nodeLabelLicense.Text = Msg_NoLicenseRequired;
                    }
                    else
                    {
                        if (myMod.LicenseAvailable)
                        {
                            nodeLabelLicense.Text = Msg_ActiveLicense;
                            nodeLabelLicense.ForeColor = Color.DarkGreen;
                            myNode.CheckBoxVisible = true;
                            if (myMod.LicenseLimited)
                            {
                                nodeLabelLicense.Text = Msg_ActiveButLimitedLicense;
                                nodeLabelLicense.ForeColor = Color.Orange;
                                nodeLabelLicense.Font = font;
                                nodeLabelTitle.Font = font;

                                myNode.CheckBoxVisible = true;
                            }
                        }
                        else
                        {
                            nodeLabelLicense.Text = Msg_NoActiveLicense;
                            nodeLabelLicense.ForeColor = Color.Red;
                            nodeLabelLicense.Font = font;
                            nodeLabelTitle.Font = font;

                            myNode.CheckBoxVisible = true;
                        }
                    }

                    //Label Price
                    //Show the net price if it was defined
                    if (priceinfo.NetPrice != 0)
                    {
                        // With a price the label shows two decimals and the currency abbreviation;
                        // NetPrice 49.9 with EUR reads "49.90 EUR".
                        nodeLabelPrice.Font = new Font(FontFamily.GenericSansSerif, 10);

                        nodeLabelPrice.Top = 10;
                        // A promotion price is red and moved up to y = 2, which leaves room under
                        // it for the discount link.
                        if (priceinfo.IsPromotion)
                        {
                            nodeLabelPrice.ForeColor = Color.Red;
                            nodeLabelPrice.Top = 2;
                        }

                        nodeLabelPrice.Parent = nodePanel;
                        nodeLabelPrice.Enabled = true;
                        nodeLabelPrice.AutoSize = false;
                        // The price label is not auto-sized, so its fixed 130 by 20 size and right
                        // alignment keep prices lined up from tile to tile.
                        nodeLabelPrice.Text = string.Format("{0:0.00} {1}", priceinfo.NetPrice, priceinfo.CurrencyAbbr);
                        // The label starts 320 pixels left of the panel's right edge; a 524-wide
                        // panel puts it at x = 204.
                        nodeLabelPrice.Left = nodePanel.Width - 320;
                        nodeLabelPrice.Click += new EventHandler(OnModuleLicenceTreeControlClick);

                        nodeLabelPrice.Size = new System.Drawing.Size(130, 20);
                        nodeLabelPrice.TextAlign = ContentAlignment.MiddleRight;

                        //Add discount link if it is Promotion
                        if (priceinfo.IsPromotion)
                        {
                            //discount btn
                            linkLabelDisount.ForeColor = Color.Navy;
                            linkLabelDisount.Font = new Font(FontFamily.GenericSansSerif, 7, FontStyle.Underline); ;
                            linkLabelDisount.TextAlign = ContentAlignment.MiddleCenter;

                            linkLabelDisount.Parent = nodePanel;
                            linkLabelDisount.Enabled = true;
                            linkLabelDisount.Cursor = Cursors.Hand;

                            // The discount link sits just under the price label: with the 20-pixel
                            // price label height it lands at y = 22.
                            linkLabelDisount.Top = nodeLabelPrice.Height + 2;
                            linkLabelDisount.Text = Text_Discounts;

                            // Offset 310 from the right edge and 100 pixels wide, so the link ends
                            // about where the 130-pixel price label ends.
                            linkLabelDisount.Left = nodePanel.Width - 310;

                            // The link has two click handlers: the first selects the node, the
                            // lambda below opens the discount popup at the mouse position.
                            linkLabelDisount.Click += new EventHandler(OnModuleLicenceTreeControlClick);
                            linkLabelDisount.Size = new System.Drawing.Size(100, 15);
                            linkLabelDisount.TextAlign = ContentAlignment.MiddleRight;
                            // The lambda captures priceinfo, which is declared inside the loop
                            // body, so each link keeps the price data of its own module.
                            linkLabelDisount.Click += (s, e) =>
                            {
                                Point p = nodePanel.PointToScreen(Point.Empty);

                                //Open the new window
                                var det = new DetailPopUp(priceinfo, avilysManager)
                                {
                                    StartPosition = FormStartPosition.Manual,
                                    Location = System.Windows.Forms.Cursor.Position,
                                    Visible = true
                                };
                                det.Show();
                            };
                        }
                        else
                        {
                            nodeLabelPrice.Top = 10;
                        }
                    }
                    else
                    {
                        // A zero NetPrice shows the price-not-found text; the check just below
                        // then disables the whole node.
                        nodeLabelPrice.Font = new Font(FontFamily.GenericSansSerif, 10);
                        nodeLabelPrice.Parent = nodePanel;
                        nodeLabelPrice.Enabled = true;
                        nodeLabelPrice.Top = 10;
                        nodeLabelPrice.Text = Msg_PriceNotFound;
                        nodeLabelPrice.Left = nodePanel.Width - 320;
                        nodeLabelPrice.Tag = myMod.Id.ToString();
                        nodeLabelPrice.Size = new System.Drawing.Size(130, 20);
                        nodeLabelPrice.TextAlign = ContentAlignment.MiddleRight;
                        nodeLabelPrice.Click += new EventHandler(OnModuleLicenceTreeControlClick);
                    }

                    // Price-not-found is detected by comparing the label text with
                    // Msg_PriceNotFound; the labels and the node itself are then disabled.
                    if (nodeLabelPrice.Text == Msg_PriceNotFound)
                    {
                        nodeLabelPrice.Enabled = false;
                        nodeLabelLicense.Enabled = false;
                        linkLabelDisount.Enabled = false;
                        nodeLabelTitle.Enabled = false;
                        myNode.Enabled = false;
                    }

                    // The Guid string in TagString is what GetTotalPrice, the download and the buy
                    // handlers use to identify the module.
                    myNode.TagString = myMod.Id.ToString();
                    myNode.Image = myMod.ModuleIcon;

                    group.Nodes.Add(myNode);
                }
            }
            //Remove empty groups
            foreach (DevComponents.AdvTree.Node myGroup in this.treeModuleLicenses.Nodes)
            {
                if (myGroup.Nodes.Count == 0)
                {
                    this.treeUpdateModules.Nodes.Remove(myGroup);
                }
                else
                {
                    // Non-empty groups get their node count appended, e.g. "Title (2)".
                    myGroup.Text += " (" + myGroup.Nodes.Count + ")";
                }
            }


            //Update price
            UpdatePrice();
        }


        /// <summary>
        /// Lists installed modules with their maintenance state, computed from
        /// clientModuleMaintenanceList against serverDate. Modules with a maintenance record start
        /// checked. When chbHideWithoutMaintenance is checked, modules without a record are left
        /// out; finally the buy-maintenance button is shown or hidden from the checked nodes.
        /// </summary>
        private void BuildModuleMaintenanceTree()
        {
            string groupTitle = "";
            string moduleTitle = "";
            Node group = null;
            Node myNode = null;
            this.treeModuleMaintenance.Nodes.Clear();
            this.treeModuleMaintenance.View = eView.Tile;
            // Same tile layout as the other trees: client width minus 50 by 36.
            this.treeModuleMaintenance.TileSize = new System.Drawing.Size(this.treeModuleMaintenance.ClientSize.Width - 50, 36);

            ElementStyle groupstyle = new ElementStyle();
            groupstyle.TextColor = Color.Navy;
            groupstyle.Font = new System.Drawing.Font(treeModuleMaintenance.Font.FontFamily, 9.5f);
            groupstyle.Name = "groupstyle";
            this.treeModuleMaintenance.Styles.Add(groupstyle);

            ElementStyle subitemstyle = new ElementStyle();
            subitemstyle.TextColor = Color.Gray;
            subitemstyle.Name = "subitemstyle";
            treeModuleMaintenance.Styles.Add(subitemstyle);

            //For each module add a node
            if (avilysManager.ModuleManager.AvailableModules.Count > 0)
            {
                Panel nodePanel = null;
                // Created only so its default Font can seed the shared bold font; each module gets
                // its own title label later.
                Label nodeLabelTitle = new Label();
                Label nodeLabelMaintenance = null;

                //Font
                Font font = new Font(nodeLabelTitle.Font, FontStyle.Bold);

                // Panel widths: full tile, minus 32, minus 16 and minus 48; a 540 tile gives 540,
                // 508, 524 and 492.
                Size panelSizeNoIcon, panelSizeNoIconButMaintenance, panelSizeWithIcon,
                    panelSizeWithIconButMaintenance;
                bool hasModuleMaintenance, moduleMaintenanceExpired;
                DateTime moduleMaintenanceDate;

                panelSizeNoIcon = new Size(this.treeModuleMaintenance.TileSize.Width, this.treeModuleMaintenance.TileSize.Height);
                panelSizeNoIconButMaintenance = new Size(this.treeModuleMaintenance.TileSize.Width - 32, this.treeModuleMaintenance.TileSize.Height);
                panelSizeWithIcon = new Size(this.treeModuleMaintenance.TileSize.Width - 16, this.treeModuleMaintenance.TileSize.Height);
                panelSizeWithIconButMaintenance = new Size(this.treeModuleMaintenance.TileSize.Width - 32 - 16, this.treeModuleMaintenance.TileSize.Height);

                foreach (AvilysAvailableModule myMod in avilysManager.ModuleManager.AvailableModules)
                {
                    groupTitle = myMod.GroupTitle;
                    moduleTitle = myMod.Title;
                    moduleTitle = AvilysGlobal.CorrectModuleNames(moduleTitle);
                    // Modules that are not installed get no node in this tree.
                    if (myMod.LocalVersion != null)
                    {
                        //Check maintenance
                        hasModuleMaintenance = false;
                        moduleMaintenanceExpired = false;
                        moduleMaintenanceDate = DateTime.MinValue;

                        // The loop does not stop at a match, so with several records for one
                        // module the last one decides. A record without MaintenanceUntil keeps
                        // DateTime.MinValue, which is expired whenever serverDate is later.
                        foreach (ClientModuleMaintenance myModMaintenance in clientModuleMaintenanceList)
                        {
                            if (myModMaintenance.ModuleGuid.Equals(myMod.Id))
                            {
                                hasModuleMaintenance = true;
                                if (myModMaintenance.MaintenanceUntil.HasValue)
                                {
                                    moduleMaintenanceDate = myModMaintenance.MaintenanceUntil.Value;
                                }
                                // Expired means strictly before serverDate; a date equal to
                                // serverDate still counts as active.
                                moduleMaintenanceExpired = (moduleMaintenanceDate.CompareTo(serverDate) < 0);
                            }
                        }

                        //Skip modules without maintenance
                        if (this.chbHideWithoutMaintenance.Checked)
                        {
                            // With the hide box checked, a module without any maintenance record
                            // is skipped.
                            if (!hasModuleMaintenance)
                            {
                                continue;
                            }
                        }

                        if ((groupTitle == null) ||
                            (groupTitle == ""))
                        {
                            groupTitle = Msg_LocallyNotAvailableModules;
                        }
                        groupTitle = AvilysGlobal.CorrectModuleNames(groupTitle);
                        //Check if node with provided group title exists
                        group = this.treeModuleMaintenance.FindNodeByText(groupTitle, false);
                        if (group == null)
                        {
                            group = new Node(groupTitle, groupstyle);
                            this.treeModuleMaintenance.Nodes.Add(group);
                        }

                        myNode = new Node(moduleTitle);
                        nodePanel = new Panel();
                        nodePanel.BackColor = Color.Transparent;
                        // No icon: expired gives tile minus 16, otherwise full width. With an
                        // icon: expired gives minus 48, otherwise minus 32.
                        if (myMod.ModuleIcon == null)
                        {
                            if ((hasModuleMaintenance) && (moduleMaintenanceExpired))
                            {
                                nodePanel.Size = panelSizeWithIcon;
                            }
                            else
                            {
                                nodePanel.Size = panelSizeNoIcon;
                            }
                        }
                        else
                        {
                            if ((hasModuleMaintenance) && (moduleMaintenanceExpired))
                            {
                                nodePanel.Size = panelSizeWithIconButMaintenance;
                            }
                            else
                            {
                                nodePanel.Size = panelSizeNoIconButMaintenance;
                            }
                        }

                        // Panel and labels route clicks to OnModuleMaintenanceTreeControlClick,
                        // which selects the node.
                        nodePanel.Click += new EventHandler(OnModuleMaintenanceTreeControlClick);

                        myNode.HostedControl = nodePanel;

                        nodeLabelTitle = new Label();
                        nodeLabelTitle.Text = myNode.Text;
                        nodeLabelTitle.AutoSize = true;
                        nodeLabelTitle.Parent = nodePanel;
                        nodeLabelTitle.Top = 5;
                        nodeLabelTitle.Left = 0;
                        nodeLabelTitle.Click += new EventHandler(OnModuleMaintenanceTreeControlClick);

                        // The version text set here is replaced in both branches of the
                        // maintenance check below.
                        nodeLabelMaintenance = new Label();
                        if (myMod.LocalVersion != null)
                        {
                            nodeLabelMaintenance.Text = myMod.LocalVersion.VersionString;
                        }
                        else
                        {
                            nodeLabelMaintenance.Text = "N/A";
                        }

                        nodeLabelMaintenance.AutoSize = true;
                        nodeLabelMaintenance.Parent = nodePanel;
                        nodeLabelMaintenance.Enabled = true;
                        nodeLabelMaintenance.Top = nodeLabelTitle.Top + nodeLabelTitle.Height;
                        nodeLabelMaintenance.Left = 0;
                        nodeLabelMaintenance.Click += new EventHandler(OnModuleMaintenanceTreeControlClick);

                        if (!hasModuleMaintenance)
                        {
                            nodeLabelMaintenance.Text = Msg_NoMaintenanceRequired;
                        }
                        else
                        {
                            // Every module with a record starts checked, so the buy-maintenance
                            // button appears as soon as such a module is listed.
                            myNode.Checked = true;
                            if (!moduleMaintenanceExpired)
                            {
                                nodeLabelMaintenance.Text = String.Format(Msg_ActiveMaintenance, moduleMaintenanceDate);
                                nodeLabelMaintenance.ForeColor = Color.DarkGreen;
                            }
                            else
                            {
                                // Expired maintenance shows the expiry date in red and puts both
                                // the label and the title in bold.
                                nodeLabelMaintenance.Text = String.Format(Msg_MaintenanceExpiredOn, moduleMaintenanceDate);
                                nodeLabelMaintenance.ForeColor = Color.Red;
                                nodeLabelMaintenance.Font = font;
                                nodeLabelTitle.Font = font;
                            }
                        }

                        // TagString holds the module Guid string, like the nodes of the other
                        // trees.
                        myNode.TagString = myMod.Id.ToString();
                        myNode.Image = myMod.ModuleIcon;

                        group.Nodes.Add(myNode);
                    }
                }
            }
            //Remove empty groups
            foreach (DevComponents.AdvTree.Node myGroup in this.treeModuleMaintenance.Nodes)
            {
                if (myGroup.Nodes.Count == 0)
                {
                    this.treeModuleMaintenance.Nodes.Remove(myGroup);
                }
                else
                {
                    // Non-empty groups get their node count appended, as in the other trees.
                    myGroup.Text += " (" + myGroup.Nodes.Count + ")";
                }
            }


            //Update buy button based on
            //selected modules, if none checked
            //hide it
            UpdateBuyMaintenanceButton();
        }

        /// <summary>
        /// Shows the node's text and TagString, joined by " - ", when the sender is a tree node;
        /// any other sender does nothing.
        /// </summary>
        private void ModuleLicenseExtraInfo(Object sender, EventArgs e)
        {
            if (sender is DevComponents.AdvTree.Node)
            {
                MessageBoxAvilys.Show((sender as DevComponents.AdvTree.Node).Text + " - " + (sender as DevComponents.AdvTree.Node).TagString);
            }
        }

        //Check which node selected and select it
        private void OnUpdateTreeControlClick(Object sender, EventArgs e)
        {
            // Handles clicks on a tile panel or one of its labels. It walks up the Parent chain to
            // the nearest Panel, passes that panel's Top as the y coordinate to GetNodeAt, selects
            // the node found as a mouse action, and focuses the tree when it can take focus.
            if (!(sender is Control))
            {
                return;
            }
            Control senderControl = sender as Control;


            // The null check stops the walk when no ancestor is a Panel; nothing is selected then.
            while (senderControl !=null && !(senderControl is Panel))
            {
                senderControl = senderControl.Parent;
            }

            if (senderControl is Panel)
            {
                this.treeUpdateModules.SelectNode(this.treeUpdateModules.GetNodeAt((senderControl as Panel).Top), eTreeAction.Mouse);
                if (this.treeUpdateModules.CanFocus)
                {
                    this.treeUpdateModules.Focus();
                }
            }
        }

        //Check which node selected and select it
        private void OnGetNewModulesTreeControlClick(Object sender, EventArgs e)
        {
            // Same lookup as the update tree handler, applied to the new-modules tree.
            if (!(sender is Control))
            {
                return;
            }
            Control senderControl = sender as Control;


            while (senderControl != null && !(senderControl is Panel))
            {
                senderControl = senderControl.Parent;
            }

            if (senderControl is Panel)
            {
                this.treeGetNewModules.SelectNode(this.treeGetNewModules.GetNodeAt((senderControl as Panel).Top), eTreeAction.Mouse);
                if (this.treeGetNewModules.CanFocus)
                {
                    this.treeGetNewModules.Focus();
                }
            }
        }

        //Check which node selected and select it
        private void OnModuleLicenceTreeControlClick(Object sender, EventArgs e)
        {
            // Same lookup, applied to the license tree; selecting there can open the license
            // balloon through treeModuleLicenses_SelectionChanged.
            if (!(sender is Control))
            {
                return;
            }
            Control senderControl = sender as Control;


            while (senderControl != null && !(senderControl is Panel))
            {
                senderControl = senderControl.Parent;
            }

            if (senderControl is Panel)
            {
                this.treeModuleLicenses.SelectNode(this.treeModuleLicenses.GetNodeAt((senderControl as Panel).Top), eTreeAction.Mouse);
                if (this.treeModuleLicenses.CanFocus)
                {
                    this.treeModuleLicenses.Focus();
                }
            }
        }

        //Check which node selected and select it
        private void OnModuleMaintenanceTreeControlClick(Object sender, EventArgs e)
        {
            // Same lookup, applied to the maintenance tree.
            if (!(sender is Control))
            {
                return;
            }
            Control senderControl = sender as Control;


            while (senderControl != null && !(senderControl is Panel))
            {
                senderControl = senderControl.Parent;
            }

            if (senderControl is Panel)
            {
                this.treeModuleMaintenance.SelectNode(this.treeModuleMaintenance.GetNodeAt((senderControl as Panel).Top), eTreeAction.Mouse);
                if (this.treeModuleMaintenance.CanFocus)
                {
                    this.treeModuleMaintenance.Focus();
                }
            }
        }

        //Click on a node, has to display information
        //In this case let's display information from ModuleInfo
        //for the selected node.
        private void treeUpdateModules_SelectionChanged(object sender, EventArgs e)
        {
            // Writes the selected module's data into textBoxX1 as readable text. With no selection
            // the id is empty, which matches no Guid string, so the text box is left as it is.
            string moduleId = "";
            if (this.treeUpdateModules.SelectedNode != null)
            {
                moduleId = this.treeUpdateModules.SelectedNode.TagString;
            }
            if (avilysManager.ModuleManager.AvailableModules.Count > 0)
            {
                foreach(AvilysAvailableModule myMod in avilysManager.ModuleManager.AvailableModules)
                {
                    // The matching module is found by comparing its Guid string with the node's
                    // TagString; group nodes carry no TagString and match nothing.
                    if (moduleId.CompareTo(myMod.Id.ToString()) == 0)
                    {

                        this.textBoxX1.Clear();
                        // The text starts with a heading, and AppendLine("") ends that first line
                        // before the fields follow.
                        StringBuilder stb = new StringBuilder("Selected module data:");
                        stb.AppendLine("");
                        stb.AppendLine("Id: " + myMod.Id.ToString());
                        stb.AppendLine("Title: " + myMod.Title);
                        stb.AppendLine("Developer company: " + myMod.DeveloperCompany);
                        stb.AppendLine("Short description URL: " + myMod.ShortDescriptionURL);
                        stb.AppendLine("  Change log URL: " + myMod.ChangeLogURL);
                        if (myMod.LocalVersion != null)
                        {
                            stb.AppendLine("  Local version:");
                            stb.AppendLine("  Version string: " + myMod.LocalVersion.VersionString);
                            stb.AppendLine("  File path: " + myMod.LocalVersion.FilePath);
                            stb.AppendLine("  Jalvorio certified: " + myMod.LocalVersion.IsJalvorioCertified);
                        }
                        // The heading is written only when versions exist; each version then lists
                        // its fields and, if any, its languages indented below it.
                        if (myMod.Versions.Count > 0)
                        {
                            stb.AppendLine("Available versions:");
                        }
                        foreach (AvilysAvailableModuleVersion myVersion in myMod.Versions)
                        {
                            stb.AppendLine("");
                            stb.AppendLine("  Version string: " + myVersion.VersionString);
                            stb.AppendLine("  File path: " + myVersion.FilePath);
                            stb.AppendLine("  File URL: " + myVersion.FileURL);
                            stb.AppendLine("  Size: " + myVersion.Size);
                            stb.AppendLine("  Publish date: " + myVersion.PublishDate);
                            stb.AppendLine("  Jalvorio certified: " + myVersion.IsJalvorioCertified);
                            stb.AppendLine("  Critical update: " + myVersion.IsCriticalUpdate);
                            stb.AppendLine("  Discontinued: " + myVersion.IsDiscontinued);
                            if (myVersion.AvailableLanguages.Count > 0)
                            {
                                stb.AppendLine("  Languages:");
                                foreach (AvilysAvailableModuleVersionLanguage myVersionLanguage in myVersion.AvailableLanguages)
                                {
                                    stb.AppendLine("");
                                    stb.AppendLine("    Name: " + myVersionLanguage.Name);
                                    stb.AppendLine("    File path: " + myVersionLanguage.FilePath);
                                    stb.AppendLine("    File URL: " + myVersionLanguage.FileURL);
                                }
                            }
                            
                        }

                        this.textBoxX1.Text = stb.ToString();

                    }

                }
            }
        }


        /// <summary>
        /// Shared by the update and new-module trees through the designer wiring. A checked or
        /// unchecked node sets WantUpdate when its module is installed and WantDownload when it is
        /// not; only installed modules also get their node restyled.
        /// </summary>
        private void treeUpdateModules_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            // The cell's parent is the node whose box changed; without a cell or parent the id
            // stays empty and no module matches.
            string moduleId = "";
            if (e.Cell != null)
            {
                if (e.Cell.Parent != null)
                {
                    moduleId = e.Cell.Parent.TagString;
                }
            }

            if (avilysManager.ModuleManager.AvailableModules.Count > 0)
            {
                foreach (AvilysAvailableModule myMod in avilysManager.ModuleManager.AvailableModules)
                {
                    if (moduleId.CompareTo(myMod.Id.ToString()) == 0)
                    {
                        if (myMod.LocalVersion != null)
                        {
                            // Restyling goes through ToggleNodeColorOnCheck, which returns early
                            // for nodes without a visible check box or without a hosted Panel.
                            myMod.WantUpdate = e.Cell.Parent.Checked;
                            ToggleNodeColorOnCheck(e.Cell.Parent);
                            return;
                        }
                        else
                        {
                            myMod.WantDownload = e.Cell.Parent.Checked;
                            return;
                        }
                    }

                }
            }

        }


        //Change the color for module node depending on the checked state
        private void ToggleNodeColorOnCheck(Node myNode)
        {
            //It has to be a node
            if (myNode == null)
            {
                return;
            }
            //The node should be updatable
            if (!myNode.CheckBoxVisible)
            {
                return;
            }

            //A control should be hosted
            if (myNode.HostedControl == null)
            {
                return;
            }

            //A control should be hosted
            if (!(myNode.HostedControl is Panel))
            {
                return;
            }


            // Checked nodes get the Apple style used for pre-selected updates, unchecked ones
            // Magenta, so the user can tell which updates are deselected.
            if (myNode.Checked)
            {
                myNode.Style = DevComponents.AdvTree.NodeStyles.Apple;
            }
            else
            {
                myNode.Style = DevComponents.AdvTree.NodeStyles.Magenta;
            }

        }

        /// <summary>
        /// Confirms and starts the selected downloads and then closes the form. It returns early
        /// only while an earlier download is still running. BuildDownloadList gets the maintenance
        /// list and server date together with the modules' WantUpdate and WantDownload flags.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The SkipUpdatesUntil value under Global is written before the download check, so it
            // is stored even when the handler returns early.
            avilysManager.AvilysGlobal.AvilysSettings.WriteValue("Global", "SkipUpdatesUntil", "2000.01.01");
            if (!avilysManager.ModuleManager.IsPreviousDownloadFinished())
            {
                MessageBoxAvilys.Show(Msg_PreviousUpdateNotFinished, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //Find out which modules are checked and update the download list
            avilysManager.ModuleManager.BuildDownloadList(clientModuleMaintenanceList, serverDate);
            // When the list is null or empty no question is asked and the form simply closes.
            if ((avilysManager.ModuleManager.DownloadList != null) &&
                (avilysManager.ModuleManager.DownloadList.Count > 0))
            {
                //Get available downloads

                //The system should know whether user wants
                //app update or only module updated
                //also new module files if available should be downloaded
                string availableDownloads = avilysManager.ModuleManager.GetAvailableDownloads();
                // Only Yes starts the downloads; No and Cancel both fall through to closing the
                // form.
                if (MessageBoxAvilys.Show(Msg_SelectedForDownload + Environment.NewLine + availableDownloads, Msg_Confirmation, MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    avilysManager.ModuleManager.StartDowloadingUpdates();
                }
            }
            this.Close();
        }

        /// <summary>
        /// Subscribes to language changes and starts the background load. RunWorkerAsync throws if
        /// the worker is already busy, so this must run only once; the one-shot timer ensures that.
        /// </summary>
        private void InitializeModuleTrees()
        {
            avilysManager.MultiLanguage.LanguageChanged += new LanguageChangedEventHandler(MultiLanguage_LanguageChanged);
            backgroundWorker1.RunWorkerAsync();
        }

        private void AvilysModuleManagerForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Searches the tree recursively for nodes whose TagString equals selectedId. A match is
        /// expanded, checked when its check box is visible, and selected; a match's own children
        /// are not searched. Every match assigns SelectedNode, so if the id occurs twice the last
        /// one visited stays selected.
        /// </summary>
        private void FindAndSelectFirstNode(AdvTree myTree, Node myNode, string selectedId)
        {
            if (myNode == null)
            {
                foreach (Node myChildNode in myTree.Nodes)
                {
                    if (myChildNode.TagString == selectedId)
                    {
                        myChildNode.Expand();
                        // At the top level a match is checked only when it is also enabled; at
                        // deeper levels below only the visible check box is required.
                        if (myChildNode.CheckBoxVisible)
                            if (myChildNode.Enabled)
                                myChildNode.Checked = true;
                        myTree.SelectedNode = myChildNode;
                    }
                    else
                    {
                        FindAndSelectFirstNode(myTree, myChildNode, selectedId);
                    }
                }
            }
            else
            {
                foreach (Node myChildNode in myNode.Nodes)
                {
                    if (myChildNode.TagString == selectedId)
                    {
                        myChildNode.Expand();
                        if (myChildNode.CheckBoxVisible)
                            myChildNode.Checked = true;
                        myTree.SelectedNode = myChildNode;
                    }
                    else
                    {
                        FindAndSelectFirstNode(myTree, myChildNode, selectedId);
                    }
                }
            }
        }


        /// <summary>
        /// On the first visit to the new-modules tab, icons and module groups are fetched and the
        /// tree is built synchronously on the UI thread.
        /// </summary>
        private void superTabControl1_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            if (tcMain.SelectedTab == tiGetNewModules)
            {
                if (!isNewModuleListBuilt)
                {
                    this.avilysManager.ModuleManager.GetAvailableModuleIcons();
                    this.avilysManager.ModuleManager.GetAvailableModuleGroups();
                    this.BuildNewModuleTree();
                    this.isNewModuleListBuilt = true;
                }
            }
        }

        /// <summary>
        /// Select-all covers only the update and new-module trees and only module nodes one level
        /// under a group; nodes without a visible check box stay as they are.
        /// </summary>
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tcMain.SelectedTab == tiUpdateModules)
            {
                foreach (Node myGroup in this.treeUpdateModules.Nodes)
                {
                    foreach (Node myNode in myGroup.Nodes)
                    {
                        if (myNode.CheckBoxVisible)
                        {
                            myNode.Checked = true;
                        }
                    }
                }
            }
            else if (tcMain.SelectedTab == tiGetNewModules)
            {
                foreach (Node myGroup in this.treeGetNewModules.Nodes)
                {
                    foreach (Node myNode in myGroup.Nodes)
                    {
                        if (myNode.CheckBoxVisible)
                        {
                            myNode.Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors select-all: clears visible check boxes on module nodes of the update or
        /// new-module tree only.
        /// </summary>
        private void deselectAllModulesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tcMain.SelectedTab == tiUpdateModules)
            {
                foreach (Node myGroup in this.treeUpdateModules.Nodes)
                {
                    foreach (Node myNode in myGroup.Nodes)
                    {
                        if (myNode.CheckBoxVisible)
                        {
                            myNode.Checked = false;
                        }
                    }
                }
            }
            else if (tcMain.SelectedTab == tiGetNewModules)
            {
                foreach (Node myGroup in this.treeGetNewModules.Nodes)
                {
                    foreach (Node myNode in myGroup.Nodes)
                    {
                        if (myNode.CheckBoxVisible)
                        {
                            myNode.Checked = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilding re-checks every outdated module it adds and sets its WantUpdate again, so
        /// unchecks made earlier in this tree are not kept.
        /// </summary>
        private void chbHideUpToDate_CheckedChanged(object sender, EventArgs e)
        {
            this.BuildUpdateTree();
        }

        /// <summary>
        /// Rebuilds the new-module tree with the changed filter; the new nodes are built from the
        /// current module flags again.
        /// </summary>
        private void chbHideLocallyAvailable_CheckedChanged(object sender, EventArgs e)
        {
            this.BuildNewModuleTree();
        }

        /// <summary>
        /// Shows a balloon with detailed license data under a newly selected module node. Any open
        /// balloon is closed first. A repeat of the last selection, a group node, or a node without
        /// a visible check box shows nothing.
        /// </summary>
        private void treeModuleLicenses_SelectionChanged(object sender, EventArgs e)
        {
            string moduleId = "";
            string licenseInfo = "";

            if (myBaloon != null)
            {
                if (myBaloon.Visible)
                {
                    myBaloon.Hide();
                    (myBaloon as Form).Close();
                }
            }

            if (this.treeModuleLicenses.SelectedNode == null) return;

            // Reselecting the node that last opened a balloon returns here, so its balloon is not
            // reopened.
            if (this.treeModuleLicenses.SelectedNode.Equals(this.lastSelectedNode))
            {
                return;
            }

            // Module nodes sit at level 1; group nodes at level 0 are not remembered.
            if (this.treeModuleLicenses.SelectedNode.Level > 0)
            {
                this.lastSelectedNode = this.treeModuleLicenses.SelectedNode;
            }

            if (!this.treeModuleLicenses.SelectedNode.CheckBoxVisible) return;


            this.lastSelectedNode = this.treeModuleLicenses.SelectedNode;
            moduleId = this.treeModuleLicenses.SelectedNode.TagString;
            // The info comes from the installed client modules; for a module not installed the
            // string is empty and no balloon appears.
            licenseInfo = GetDetailedLicenseInfo(moduleId);

            if (licenseInfo.CompareTo(string.Empty) != 0)
            {
                myBaloon = new Balloon();
                myBaloon.Style = eBallonStyle.Balloon;
                // The balloon is placed 30 pixels right of the node's left edge and just under its
                // bottom, converted from tree to screen coordinates.
                Point myPoint = new Point(this.treeModuleLicenses.SelectedNode.Bounds.X + 30, this.treeModuleLicenses.SelectedNode.Bounds.Y + this.treeModuleLicenses.SelectedNode.Bounds.Height) ;
                myPoint = this.treeModuleLicenses.PointToScreen(myPoint); 
                (myBaloon as Form).Location = myPoint;
                myBaloon.AlertAnimation = eAlertAnimation.BottomToTop;
                myBaloon.AlertAnimationDuration = 100;
                // With AutoClose set, the balloon closes itself after the AutoCloseTimeOut of 5.
                myBaloon.AutoCloseTimeOut = 5;
                myBaloon.AutoClose = true;
                myBaloon.Text = licenseInfo;
                myBaloon.Show();
                (myBaloon as Form).TopMost = true;
            }
        }

        /// <summary>
        /// Rebuilding also reruns UpdatePrice, so the buy button follows the new set of nodes.
        /// </summary>
        private void chbHideFinalLicense_CheckedChanged(object sender, EventArgs e)
        {
            this.BuildModuleLicenseTree();
        }

        /// <summary>
        /// Sums GetModulePrice over the checked module nodes one level under each group, and
        /// rebuilds moduleLicenseList along the way. isNodeSelected turns true if any node is
        /// checked, even one whose price is 0. Two checked modules at 10 and 15 give 25.
        /// </summary>
        private double GetTotalPrice(ref string valueCurrency, ref bool isNodeSelected)
        {
            isNodeSelected = false;
            double totalPrice = 0;
            this.moduleLicenseList = "";
            // With an empty tree it returns 0, and moduleLicenseList stays empty.
            if (this.treeModuleLicenses.Nodes.Count == 0) return totalPrice;

            foreach (DevComponents.AdvTree.Node myGroup in this.treeModuleLicenses.Nodes)
            {
                if (myGroup.Nodes.Count > 0)
                {
                    foreach (DevComponents.AdvTree.Node myNode in myGroup.Nodes)
                    {
                        if (myNode.Checked)
                        {
                            isNodeSelected = true;
                            totalPrice += GetModulePrice(myNode.TagString, ref valueCurrency);
                            // Each checked module adds "guid:1;", the quantity always being 1.
                            this.moduleLicenseList += myNode.TagString + ":" + "1" + ";";
                        }
                    }
                }
            }
            return totalPrice;
        }

        /// <summary>
        /// Returns PriceValue of the available module whose Guid string equals Id, or 0 when none
        /// matches. The currency is taken only while the passed-in value is still empty, so the
        /// first priced module decides it for the whole sum.
        /// </summary>
        private double GetModulePrice(string Id, ref string Currency)
        {
            foreach (AvilysAvailableModule myMod in avilysManager.ModuleManager.AvailableModules)
            {
                if (Id.CompareTo(myMod.Id.ToString()) == 0)
                {
                    if (Currency == "") Currency = myMod.PriceCurrency;
                    return (myMod.PriceValue);
                }
            }
            return 0;
        }

        /// <summary>
        /// Shows or hides the buy and download buttons from the checked license nodes. The tree is
        /// always resized to end 4 pixels above the buy button. The total labels stay hidden in
        /// both branches, although the total text is still updated.
        /// </summary>
        private void UpdatePrice()
        {
            string valueCurrency = "";
            bool isNodeSelected = false;
            double totalPrice = this.GetTotalPrice(ref valueCurrency, ref isNodeSelected);
            // A zero total hides the buy button, but the selection check below shows it again
            // whenever any node is checked.
            if (totalPrice == 0)
            {
                this.lblTotal.Visible = false;
                this.lblTotalPrice.Visible = false;
                this.btnBuy.Visible = false;
                // With btnBuy at y = 461 and the tree at y = 23 the height becomes 434.
                this.treeModuleLicenses.Height = this.btnBuy.Top - this.treeModuleLicenses.Top - 4;
            }
            else
            {
                this.lblTotal.Visible = false;
                this.lblTotalPrice.Visible = false;
                this.btnBuy.Visible = true;
                // Convert.ToString prints the sum in the current culture followed by the currency,
                // e.g. "25 EUR".
                this.lblTotalPrice.Text = Convert.ToString(totalPrice) + " " + valueCurrency;
                this.treeModuleLicenses.Height = this.btnBuy.Top - this.treeModuleLicenses.Top - 4;
            }
            
            // The download-license button is only ever made visible here, and only when at least
            // one license node is checked.
            if (isNodeSelected)
            {
                this.btnBuy.Visible = true;
                this.BtnDownloadLicense.Visible = true;
            }
        }

        /// <summary>
        /// Shows the buy-maintenance button exactly when some module node in the maintenance tree
        /// is checked, and lets the tree end 4 pixels above it; with the button at y = 461 and the
        /// tree at y = 23 the height is 434.
        /// </summary>
        private void UpdateBuyMaintenanceButton()
        {
            bool isNodeSelected = false;
            foreach (DevComponents.AdvTree.Node myGroup in this.treeModuleMaintenance.Nodes)
            {
                if (myGroup.Nodes.Count > 0)
                {
                    foreach (DevComponents.AdvTree.Node myNode in myGroup.Nodes)
                    {
                        if (myNode.Checked)
                        {
                            isNodeSelected = true;
                        }
                    }
                }
            }

            this.btnBuyMaintenance.Visible = isNodeSelected;
            this.treeModuleMaintenance.Height = this.btnBuyMaintenance.Top - this.treeModuleMaintenance.Top - 4;
        }

        /// <summary>
        /// The download button is hidden first and then shown again by UpdatePrice if any node is
        /// still checked.
        /// </summary>
        private void treeModuleLicenses_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            this.BtnDownloadLicense.Visible = false;
            this.UpdatePrice();
        }

        /// <summary>
        /// Closes a visible balloon so it does not outlive the dialog.
        /// </summary>
        private void AvilysModuleManagerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (myBaloon != null)
            {
                if (myBaloon.Visible)
                {
                    myBaloon.Hide();
                    (myBaloon as Form).Close();
                }
            }
        }

        /// <summary>
        /// Builds the balloon text for the installed client module whose Id matches. It returns an
        /// empty string when the module is not installed, when IsValidLicenseAvailable throws or
        /// returns false, and so on. A valid license without limitations gives one unlimited line;
        /// otherwise one line per limitation in a fixed order.
        /// </summary>
        private string GetDetailedLicenseInfo(string Id)
        {
            StringBuilder infoString = new StringBuilder();
            bool isLicenseAvailable = false;
            bool isValid = true;
            HashSet<AvilysModuleLicenseLimitation> limitations = null;
            // The same two variables are handed to each limit getter in turn, so each one starts
            // with whatever the previous getter left.
            int usedUpValue = -1;
            int maximumValue = -1;
            DateTime licenceExpDate = DateTime.MinValue;

            if (avilysManager.ModuleHost.Modules.Count > 0)
            {
                foreach (AvilysClientModule myClientModule in avilysManager.ModuleHost.Modules)
                {
                    if (Id.CompareTo(myClientModule.Module.Id.ToString()) == 0)
                    {
                        // An exception while checking the license is treated as no valid license,
                        // and no text is produced.
                        try
                        {
                            isLicenseAvailable = myClientModule.Module.IsValidLicenseAvailable();
                            isValid = true;
                        }
                        catch
                        {
                            isLicenseAvailable = false;
                            isValid = false;
                        }

                        if (isValid)
                            if (isLicenseAvailable)
                            {
                                limitations = myClientModule.Module.GetLicenseLimitations();
                                // A null or empty limitation set counts as an unlimited license.
                                if ((limitations == null) || (limitations.Count == 0))
                                {
                                    infoString.AppendLine(Msg_LicenseFull);
                                }
                                else
                                {
                                    // Limits are checked one by one, so a license with trial days
                                    // and a use count gives two lines: trial first, then uses.
                                    if (limitations.Contains(AvilysModuleLicenseLimitation.TrialDays))
                                    {
                                        myClientModule.Module.GetTrialDays(ref maximumValue, ref usedUpValue);
                                        infoString.AppendLine(String.Format(Msg_Trial_Days, maximumValue, usedUpValue));
                                    }
                                    if (limitations.Contains(AvilysModuleLicenseLimitation.RuntimeMinutes))
                                    {
                                        myClientModule.Module.GetRuntimeMinutes(ref maximumValue, ref usedUpValue);
                                        infoString.AppendLine(String.Format(Msg_Runtime_Minutes, maximumValue, usedUpValue));
                                    }
                                    if (limitations.Contains(AvilysModuleLicenseLimitation.NumberOfUses))
                                    {
                                        myClientModule.Module.GetNumberOfUses(ref maximumValue, ref usedUpValue);
                                        infoString.AppendLine(String.Format(Msg_UseNumber, maximumValue, usedUpValue));
                                    }
                                    if (limitations.Contains(AvilysModuleLicenseLimitation.ExpirationDate))
                                    {
                                        // ToShortDateString formats the expiration date in the
                                        // current culture before it is inserted into the text.
                                        infoString.AppendLine(String.Format(Msg_ExpirationDate, Convert.ToString(myClientModule.Module.GetExpirationDate().ToShortDateString())));
                                    }
                                    if (limitations.Contains(AvilysModuleLicenseLimitation.NumberOfInstances))
                                    {
                                        infoString.AppendLine(String.Format(Msg_InstanceNumber, myClientModule.Module.GetMaxInstances()));
                                    }
                                    if (limitations.Contains(AvilysModuleLicenseLimitation.Custom))
                                    {
                                        infoString.AppendLine(String.Format(Msg_CustomLimitation, myClientModule.Module.GetCustomLicenseStateText()));
                                    }
                                }
                            }
                    }
                }
            }

            // Empty unless a valid license was found for an installed module with this Id.
            return (infoString.ToString());
        }

        /// <summary>
        /// Reapplies tab captions, search watermarks and search tooltips from the Translatable
        /// fields. The language argument is not read, which is why BuildTreesUsingData can call it
        /// with null.
        /// </summary>
        private void MultiLanguage_LanguageChanged(string language)
        {
            this.tiUpdateModules.Text = Msg_Tab_CheckForUpdates;
            this.tiGetNewModules.Text = Msg_Tab_GetNewModules;
            this.tiModulesLicense.Text = Msg_Tab_ManageLicenses;
            this.tiModulesMaintenance.Text = Msg_Tab_Maintenance;
            this.txtSearchModuleLicenses.WatermarkText = Msg_QuickSearch;
            this.txtSearchNewModules.WatermarkText = Msg_QuickSearch;
            this.txtSearchUpdateModules.WatermarkText = Msg_QuickSearch;
            // Tooltips get an empty title and the quick-search hint as body.
            AddSuperTooltip(this.txtSearchNewModules, "", Hint_QuickSearch);
            AddSuperTooltip(this.txtSearchUpdateModules, "", Hint_QuickSearch);
            AddSuperTooltip(this.txtSearchModuleLicenses, "", Hint_QuickSearch);
        }

        private void expandAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tcMain.SelectedTab == tiUpdateModules)
            {
                // Hiding the tree while ExpandAll runs means it is shown again only once fully
                // expanded.
                this.treeUpdateModules.Hide();
                this.treeUpdateModules.ExpandAll();
                this.treeUpdateModules.Show();
            }
            else if (tcMain.SelectedTab == tiGetNewModules)
            {
                this.treeGetNewModules.Hide();
                this.treeGetNewModules.ExpandAll();
                this.treeGetNewModules.Show();
            }
            else if (tcMain.SelectedTab == tiModulesLicense)
            {
                this.treeModuleLicenses.Hide();
                this.treeModuleLicenses.ExpandAll();
                this.treeModuleLicenses.Show();
            }
            else if (tcMain.SelectedTab == tiModulesMaintenance)
            {
                this.treeModuleMaintenance.Hide();
                this.treeModuleMaintenance.ExpandAll();
                this.treeModuleMaintenance.Show();
            }
        }

        private void collapseAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Collapses only the tree of the selected tab; collapse runs without hiding the tree.
            if (tcMain.SelectedTab == tiUpdateModules)
                this.treeUpdateModules.CollapseAll();
            else if (tcMain.SelectedTab == tiGetNewModules)
                this.treeGetNewModules.CollapseAll();
            else if (tcMain.SelectedTab == tiModulesLicense)
                this.treeModuleLicenses.CollapseAll();
            else if (tcMain.SelectedTab == tiModulesMaintenance)
                this.treeModuleMaintenance.CollapseAll();
        }

        /// <summary>
        /// The context menu is shared by all four trees, but select and deselect only apply to the
        /// update and new-module tabs, so those items and the separator are hidden elsewhere.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (tcMain.SelectedTab == tiUpdateModules ||
                tcMain.SelectedTab == tiGetNewModules)
            {
                selectAllToolStripMenuItem.Visible = true;
                deselectAllModulesToolStripMenuItem.Visible = true;
                toolStripMenuItem1.Visible = true;
            }
            else
            {
                selectAllToolStripMenuItem.Visible = false;
                deselectAllModulesToolStripMenuItem.Visible = false;
                toolStripMenuItem1.Visible = false;
            }
        }

        //This was a bug used workaround
        private void tree_AfterExpand(object sender, AdvTreeNodeEventArgs e)
        {
            // After a node expands, the tree's last top-level node, or its last child when it is
            // expanded, is selected for a moment. RecalcLayout then runs and the earlier selection
            // is restored. It is attached to the license, new-module and update trees only.
            if (sender != null)
            {
                if (sender is AdvTree)
                {
                    if ((sender as AdvTree).Nodes.Count > 0)
                    {
                        var selectedNode = (sender as AdvTree).SelectedNode;
                        if ((sender as AdvTree).Nodes[(sender as AdvTree).Nodes.Count - 1].Expanded)
                        {
                            if ((sender as AdvTree).Nodes[(sender as AdvTree).Nodes.Count - 1].LastNode != null)
                            {
                                (sender as AdvTree).SelectedNode = (sender as AdvTree).Nodes[(sender as AdvTree).Nodes.Count - 1].LastNode;
                            }
                            else
                            {
                                (sender as AdvTree).SelectedNode = (sender as AdvTree).Nodes[(sender as AdvTree).Nodes.Count - 1];
                            }
                        }
                        else
                        {
                            (sender as AdvTree).SelectedNode = (sender as AdvTree).Nodes[(sender as AdvTree).Nodes.Count - 1];
                        }
                        (sender as AdvTree).RecalcLayout();
                        (sender as AdvTree).SelectedNode = selectedNode;
                    }
                }
            }
        }

        private void txtSearchNewModules_ButtonCustomClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enter searches the new-module tree for the box text, starting from the selected node. If
        /// nothing is found after it, the search runs again through the overload without a start
        /// node. A match becomes the selected node, so repeated Enter presses step through the
        /// matches.
        /// </summary>
        private void txtSearchNewModules_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Node foundTextNode = null;
                // With nothing selected the search starts from the tree's beginning.
                Node selectedNode = this.treeGetNewModules.SelectedNode;
                if (selectedNode != null)
                {
                    //As there can be duplicate names in a whole tree, it's better to
                    //search within parent nodes.
                    foundTextNode = this.treeGetNewModules.FindNodeByText((sender as DevComponents.DotNetBar.Controls.TextBoxX).Text, selectedNode, true);
                    if (foundTextNode == null)
                    {
                        foundTextNode = this.treeGetNewModules.FindNodeByText((sender as DevComponents.DotNetBar.Controls.TextBoxX).Text, true);
                    }
                }
                else
                {
                    foundTextNode = this.treeGetNewModules.FindNodeByText((sender as DevComponents.DotNetBar.Controls.TextBoxX).Text, true);
                }

                if (foundTextNode != null)
                {
                    this.treeGetNewModules.SelectedNode = foundTextNode;
                }
            }
        }

        /// <summary>
        /// Same Enter-to-find-next behavior as the new-module box, applied to the update tree.
        /// </summary>
        private void txtSearchUpdateModules_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Node foundTextNode = null;
                Node selectedNode = this.treeUpdateModules.SelectedNode;
                if (selectedNode != null)
                {
                    //As there can be duplicate names in a whole tree, it's better to
                    //search within parent nodes.
                    foundTextNode = this.treeUpdateModules.FindNodeByText((sender as DevComponents.DotNetBar.Controls.TextBoxX).Text, selectedNode, true);
                    if (foundTextNode == null)
                    {
                        foundTextNode = this.treeUpdateModules.FindNodeByText((sender as DevComponents.DotNetBar.Controls.TextBoxX).Text, true);
                    }
                }
                else
                {
                    foundTextNode = this.treeUpdateModules.FindNodeByText((sender as DevComponents.DotNetBar.Controls.TextBoxX).Text, true);
                }

                if (foundTextNode != null)
                {
                    this.treeUpdateModules.SelectedNode = foundTextNode;
                }
            }
        }

        /// <summary>
        /// Wired by the designer to the license search box; same Enter-to-find-next behavior on the
        /// license tree.
        /// </summary>
        private void textBoxX3_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Node foundTextNode = null;
                Node selectedNode = this.treeModuleLicenses.SelectedNode;
                if (selectedNode != null)
                {
                    //As there can be duplicate names in a whole tree, it's better to
                    //search within parent nodes.
                    foundTextNode = this.treeModuleLicenses.FindNodeByText((sender as DevComponents.DotNetBar.Controls.TextBoxX).Text, selectedNode, true);
                    if (foundTextNode == null)
                    {
                        foundTextNode = this.treeModuleLicenses.FindNodeByText((sender as DevComponents.DotNetBar.Controls.TextBoxX).Text, true);
                    }
                }
                else
                {
                    foundTextNode = this.treeModuleLicenses.FindNodeByText((sender as DevComponents.DotNetBar.Controls.TextBoxX).Text, true);
                }

                if (foundTextNode != null)
                {
                    this.treeModuleLicenses.SelectedNode = foundTextNode;
                }
            }
        }

        /// <summary>
        /// Live search on every text change in the license box: the first match in the whole tree
        /// is selected. Empty or whitespace-only text leaves the current selection as it is.
        /// </summary>
        private void txtSearchModuleLicenses_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.txtSearchModuleLicenses.Text))
            {
                Node foundTextNode = null;
                foundTextNode = this.treeModuleLicenses.FindNodeByText((sender as DevComponents.DotNetBar.Controls.TextBoxX).Text, true);
                if (foundTextNode != null)
                {
                    this.treeModuleLicenses.SelectedNode = foundTextNode;
                }
            }
        }

        /// <summary>
        /// Live search for the update tree, with the same first-match rule and whitespace guard.
        /// </summary>
        private void txtSearchUpdateModules_TextChanged(object sender, EventArgs e)
        {

            if (!string.IsNullOrWhiteSpace(this.txtSearchUpdateModules.Text))
            {
                Node foundTextNode = null;
                foundTextNode = this.treeUpdateModules.FindNodeByText((sender as DevComponents.DotNetBar.Controls.TextBoxX).Text, true);
                if (foundTextNode != null)
                {
                    this.treeUpdateModules.SelectedNode = foundTextNode;
                }
            }
        }

        /// <summary>
        /// Live search for the new-module tree, with the same first-match rule and whitespace
        /// guard.
        /// </summary>
        private void txtSearchNewModules_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.txtSearchNewModules.Text))
            {
                Node foundTextNode=null;
                foundTextNode = this.treeGetNewModules.FindNodeByText((sender as DevComponents.DotNetBar.Controls.TextBoxX).Text, true);
                if (foundTextNode != null)
                {
                    this.treeGetNewModules.SelectedNode = foundTextNode;
                }
            }
        }

        /// <summary>
        /// Rebuilding puts every module with a maintenance record back in the checked state and
        /// refreshes the buy-maintenance button.
        /// </summary>
        private void chbHideWithoutMaintenance_CheckedChanged(object sender, EventArgs e)
        {
            this.BuildModuleMaintenanceTree();
        }

        /// <summary>
        /// Keeps the buy-maintenance button and the tree height in step with the checked nodes.
        /// </summary>
        private void treeModuleMaintenance_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            this.UpdateBuyMaintenanceButton();
        }

        /// <summary>
        /// Opens the maintenance extension dialog modally with the current maintenance list and
        /// server date; the maintenance tree is not rebuilt after the dialog closes.
        /// </summary>
        private void btnBuyMaintenance_Click(object sender, EventArgs e)
        {
            ExtendMaintenanceForm modMaintForm = new ExtendMaintenanceForm(avilysManager);
            modMaintForm.myModuleMaintenanceList = this.clientModuleMaintenanceList;
            modMaintForm.serverDate = this.serverDate;
            modMaintForm.ShowDialog();
        }

        /// <summary>
        /// Puts the form into its loading state: tabs hidden, OK and Cancel disabled, busy cursor,
        /// spinner shown. Data loading itself starts on the first tick of the 10 ms timer, after
        /// this handler has returned.
        /// </summary>
        private void AvilysModuleManagerForm_Shown(object sender, EventArgs e)
        {
            // At design time nothing is loaded.
            if (this.DesignMode) { return; }

            oldcursor = Cursor.Current;
            this.tcMain.Visible = false;
            this.btnOK.Enabled = false;
            this.btnCancel.Enabled = false;
            Cursor.Current = System.Windows.Forms.Cursors.AppStarting;
            // DoEvents lets the hidden tabs and disabled buttons repaint before the spinner
            // starts.
            Application.DoEvents();
            ProgressIndicationStart();
            this.tmrLoadData.Enabled = true;
        }

        /// <summary>
        /// Centers the please-wait panel in pnlMain with integer division: 794 by 568 for the main
        /// panel and 339 by 108 for the waiting panel give left 227 and top 230.
        /// </summary>
        private void ProgressIndicationStart()
        {
            pnlPleaseWait.Left = (this.pnlMain.ClientSize.Width - pnlPleaseWait.Width) / 2;
            pnlPleaseWait.Top = (this.pnlMain.ClientSize.Height - pnlPleaseWait.Height) / 2;
            pnlPleaseWait.Visible = true;
            circularProgress1.IsRunning = true;
        }
        /// <summary>
        /// Hides the spinner panel and stops its animation; FinishedLoading calls it before showing
        /// the tabs.
        /// </summary>
        private void ProgressIndicationEnd()
        {
            pnlPleaseWait.Visible = false;
            circularProgress1.IsRunning = false;
        }

        /// <summary>
        /// The timer is disabled before anything else, so the load starts only once even though the
        /// timer would keep ticking.
        /// </summary>
        private void tmrLoadData_Tick(object sender, EventArgs e)
        {
            (sender as System.Windows.Forms.Timer).Enabled = false;
            try
            {
                this.InitializeModuleTrees();
            }
            finally
            {
            }
        }

        /// <summary>
        /// Undoes the loading state set in the Shown handler: spinner gone, tabs visible, buttons
        /// enabled and the saved cursor restored.
        /// </summary>
        private void FinishedLoading()
        {
            ProgressIndicationEnd();
            this.tcMain.Visible = true;
            this.btnOK.Enabled = true;
            this.btnCancel.Enabled = true;
            Cursor.Current = oldcursor;
        }

        /// <summary>
        /// Runs on the worker thread and only fills fields and manager data, leaving all control
        /// work to RunWorkerCompleted. It fetches update data and prices through KeyMaker,
        /// inactivates modules the server lists as not renewed, and loads the available and
        /// installed module lists. Each failing stage adds its message to sb; at the end errMsg
        /// holds every line.
        /// </summary>
        private void LoadData()
        {
            // One KeyMaker client, built from the manager's URL and connection string, serves both
            // the update request and the price request below.
            Jalvorio.Oblenex.KeyMaker.KeyMaker km = new Jalvorio.Oblenex.KeyMaker.KeyMaker(avilysManager.ModuleManager.KeyMakerURL, avilysManager.ModuleManager.KeyMakerConnectionStr);
            errMsg = "";
            string updateUrl = avilysManager.ModuleManager.UpdateURL;
            List<string> moduleNames = new List<string>();
            string[] moduleFingerprints = null;
            string[] notrenewModulesFingerprints = new string[] { };
            // Convert.ToInt32 throws for a value that is not a number.
            int partnerId = Convert.ToInt32(avilysManager.User.PartnerId_Value);

            XmlDocument updateModuleDoc = null;
            XmlDocument updateModuleGroupDoc = null;
            XmlNode moduleListNode = null;
            XmlNode moduleGroupListNode = null;




            // Collects error text from every stage, one line each, so a failure in one stage does
            // not hide messages from another.
            StringBuilder sb = new StringBuilder();
            //Get installed module list
            moduleFingerprints = avilysManager.ModuleHost.GetLicensedModuleFingerprints();

            //Get XML version of available module list
            //and module group list
            try
            {
                // One call sends the module fingerprints and language and receives, by ref and
                // out, the maintenance list, server date, module and group XML nodes, and the
                // not-renewed fingerprints. An error text returned without an exception is
                // collected too.
                km.GetUpdateXML(ref errMsg, avilysManager.MultiLanguage.SelectedLanguage, ref updateUrl, ref moduleFingerprints, ref notrenewModulesFingerprints, ref partnerId, ref clientModuleMaintenanceList, out serverDate, out moduleListNode, out moduleGroupListNode);
                if (!string.IsNullOrWhiteSpace(errMsg)) { sb.AppendLine(errMsg); }

                if ((notrenewModulesFingerprints != null) && (notrenewModulesFingerprints.Length > 0))
                {
                    // Modules the server reports as not renewed are inactivated on the client.
                    avilysManager.ModuleHost.InactivateModules(notrenewModulesFingerprints);
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                if (!string.IsNullOrWhiteSpace(errMsg)) { sb.AppendLine(errMsg); }
            }
            // Both the module list and the group list must have arrived before either is applied.
            if ((moduleListNode != null) && (moduleGroupListNode != null))
            {
                try
                {
                    // The XML is only applied when the update source is the web.
                    if (avilysManager.ModuleManager.UpdateSource == UpdateSource.Web)
                    {
                        updateModuleDoc = new XmlDocument();
                        // A node belongs to the document it came from, so it is imported deeply
                        // into a new document before being appended as that document's root.
                        updateModuleDoc.AppendChild(updateModuleDoc.ImportNode(moduleListNode, true));
                        updateModuleGroupDoc = new XmlDocument();
                        updateModuleGroupDoc.AppendChild(updateModuleGroupDoc.ImportNode(moduleGroupListNode, true));

                        avilysManager.ModuleManager.SetAvailableModulesXml(updateModuleDoc);
                        avilysManager.ModuleManager.SetAvailableModuleGroupsXml(updateModuleGroupDoc);
                    }
                }
                catch (Exception ex)
                {
                    errMsg = ex.Message;
                    if (!string.IsNullOrWhiteSpace(errMsg)) { sb.AppendLine(errMsg); }
                }
            }

            // Both lists are loaded whether or not the fetch above succeeded, so the trees can
            // still be built from what the manager already has.
            this.avilysManager.ModuleManager.LoadAvailableModules();
            avilysManager.ModuleManager.LoadInstalledModules(avilysManager.ModuleHost);


            //Load price for the package content
            try
            {
                // The price list is requested for the Guid strings of all available modules;
                // BuildModuleLicenseTree later matches them through UniqueId.
                List<string> licenseIdList = new List<string>();
                foreach (var item in this.avilysManager.ModuleManager.AvailableModules)
                {
                    licenseIdList.Add(item.Id.ToString());
                }
                string[] itemIds = licenseIdList.ToArray();
                // This local array shadows the priceList field and is copied into it only after
                // the call.
                priceinfo[] priceList = new List<priceinfo>().ToArray();
                km.GetPricelist(ref errMsg, ref itemIds, avilysManager.MultiLanguage.SelectedLanguage, ref priceList);
                // A null result becomes an empty list, so the license tree shows price-not-found
                // for every module rather than failing.
                if (priceList != null)
                {
                    this.priceList = priceList.ToList<priceinfo>();
                }
                else
                {
                    this.priceList = new List<priceinfo>();
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                if (!string.IsNullOrWhiteSpace(errMsg)) { sb.AppendLine(errMsg); }
            }
            // errMsg ends as every collected line, or as an empty string when nothing failed.
            errMsg = sb.ToString();
        }

        /// <summary>
        /// Runs on the UI thread after the load. It builds the update, license and maintenance
        /// trees, applies the language texts, then opens the requested tab and selects the
        /// requested module. The expand handlers are attached last.
        /// </summary>
        private void BuildTreesUsingData()
        {
            this.BuildUpdateTree();
            this.BuildModuleLicenseTree();
            this.BuildModuleMaintenanceTree();

            this.MultiLanguage_LanguageChanged(null);

            // Only the license, new-module and update pages have a case; any other page leaves
            // myTree null.
            if (selectedPage != ModuleManagerPage.None)
            {
                AdvTree myTree = null;
                switch (selectedPage)
                {
                    case ModuleManagerPage.GetLicensePage:
                        tcMain.SelectedTab = tiModulesLicense;
                        myTree = this.treeModuleLicenses;
                        break;
                    case ModuleManagerPage.GetModulePage:
                        tcMain.SelectedTab = tiGetNewModules;
                        myTree = this.treeGetNewModules;
                        break;
                    case ModuleManagerPage.UpdatePage:
                        tcMain.SelectedTab = tiUpdateModules;
                        myTree = this.treeUpdateModules;
                        break;
                }
                FindAndSelectFirstNode(myTree, null, selectedGuid);
            }

            // The expand handlers are attached only after the trees are filled and the start node
            // has been chosen.
            this.treeModuleLicenses.AfterExpand += new AdvTreeNodeEventHandler(tree_AfterExpand);
            this.treeGetNewModules.AfterExpand += new AdvTreeNodeEventHandler(tree_AfterExpand);
            this.treeUpdateModules.AfterExpand += new AdvTreeNodeEventHandler(tree_AfterExpand);
        }

        /// <summary>
        /// BackgroundWorker runs DoWork on a thread-pool thread, which is why LoadData touches no
        /// controls.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            this.LoadData();
        }

        /// <summary>
        /// Because the worker was started from the UI thread, this runs on that thread, where
        /// building the trees and showing messages is allowed.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            BuildTreesUsingData();
            this.FinishedLoading();

            // Errors are reported only after the form is usable again, with all collected lines in
            // a single message box.
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                MessageBoxAvilys.Show(errMsg);
            }
        }

        /// <summary>
        /// Requests a license for every checked license node whose module is installed; checked
        /// modules with no client module are skipped. Results are sorted into generated or
        /// reactivated titles, reactivation failures, and other errors. A generated license leads
        /// to a restart offer; otherwise the collected text or a generic failure message is shown.
        /// </summary>
        private void BtnDownloadLicense_Click(object sender, EventArgs e)
        {
            string newLicensesGeneratedFor = "";
            string reactivationFailedFor = "";
            string failedIds = "";
            // Holds only the result of the latest request, so the bad-login check after the loop
            // reflects the last module asked.
            LicenseRequestResultType request = LicenseRequestResultType.UndefinedError;
            StringBuilder errMsg = new StringBuilder();

            //Request a license for every checked module
            foreach (DevComponents.AdvTree.Node myGroup in this.treeModuleLicenses.Nodes)
            {
                // The extra error text is cleared at the start of each group.
                AdditionalErrorMessage = string.Empty;
                if (myGroup.Nodes.Count > 0)
                {
                    foreach (DevComponents.AdvTree.Node moduleNode in myGroup.Nodes)
                    {
                        if (moduleNode.Checked)
                        {
                            // The installed client module is found by comparing its Guid string
                            // with the node's TagString.
                            AvilysClientModule cmod = avilysManager.ModuleHost.Modules.Find(delegate(AvilysClientModule mod) { return mod.Module.Id.ToString().CompareTo(moduleNode.TagString) == 0; });
                            if (cmod != null)
                            {
                                // Each checked module is asked for its license with the second
                                // argument set to true.
                                request = cmod.Module.LicenseRequestedEx(ref AdditionalErrorMessage, true);
                                // Both reactivation and generation count as success and add the
                                // module title, with "; " between titles.
                                if (request == LicenseRequestResultType.LicenseReActivated || request == LicenseRequestResultType.LicenseGenerated)
                                {
                                    if (!string.IsNullOrWhiteSpace(newLicensesGeneratedFor))
                                    {
                                        newLicensesGeneratedFor += "; ";
                                    }
                                    newLicensesGeneratedFor += cmod.Module.ModuleInfo.Title;
                                }
                                else if (request == LicenseRequestResultType.LicenseReActivationError)
                                {
                                    if (!string.IsNullOrWhiteSpace(reactivationFailedFor))
                                    {
                                        reactivationFailedFor += "; ";
                                    }
                                    reactivationFailedFor += cmod.Module.ModuleInfo.Title;
                                }
                                else
                                {
                                    // Any other result adds the extra error text as a line and
                                    // records the module as "guid:1;" in failedIds.
                                    errMsg.AppendLine(AdditionalErrorMessage);
                                    failedIds += cmod.Module.ModuleInfo.Id.ToString() + ":" + "1" + ";";
                                }
                            }

                        }
                    }
                }
            }

            if (request == LicenseRequestResultType.BadUserLogin)
            {
                errMsg.Append(Msg_BadLoginInfo);
            }
            if (!string.IsNullOrWhiteSpace(newLicensesGeneratedFor))
            {
                errMsg.Append(string.Format(Msg_NewLicensesGenerated, newLicensesGeneratedFor));
            }
            if (!string.IsNullOrWhiteSpace(reactivationFailedFor))
            {
                errMsg.Append(string.Format(Msg_ReactivationFailed, reactivationFailedFor));
            }
            // Once anything was generated or reactivated, the whole text ends with the restart
            // question and OK restarts the application; Cancel leaves the form open.
            if (!string.IsNullOrWhiteSpace(newLicensesGeneratedFor))
            {
                errMsg.Append(Msg_NeedRestart);
                if (MessageBoxAvilys.Show(errMsg.ToString(), Msg_Confirmation, MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // IsRestarting is set before Restart is called.
                    avilysManager.IsRestarting = true;
                    avilysManager.AvilysStartUpHandler.Restart();
                }
                else
                { }//do not restart form, still has other important functions
            }
            else if (!string.IsNullOrWhiteSpace(errMsg.ToString()))
            {
                // Without new licenses, the collected messages are shown as they are.
                MessageBoxAvilys.Show(errMsg.ToString(), Msg_Confirmation, MessageBoxButtons.OK);
            }
            else
            {
                // Reached when nothing was generated and no text was collected, for instance when
                // no checked module is installed.
                MessageBoxAvilys.Show(Msg_CouldntDownloadLicense, Msg_Error, MessageBoxButtons.OK);
            }



        }

        /// <summary>
        /// Collects the available-module objects of all checked license nodes and opens the
        /// purchase form modally with them and the loaded price list.
        /// </summary>
        private void btnBuy_Click(object sender, EventArgs e)
        {

            List<AvilysAvailableModule> modules = new List<AvilysAvailableModule>();
            foreach (DevComponents.AdvTree.Node myGroup in this.treeModuleLicenses.Nodes)
            {
                if (myGroup.Nodes.Count > 0)
                {
                    foreach (DevComponents.AdvTree.Node moduleNode in myGroup.Nodes)
                    {
                        if (moduleNode.Checked)
                        {
                            // Modules are matched by Guid string against TagString; a node without
                            // a matching module is left out of the purchase list.
                            AvilysAvailableModule module = avilysManager.ModuleManager.AvailableModules.Find(delegate(AvilysAvailableModule c) { return c.Id.ToString() == moduleNode.TagString; });
                            if (module != null)
                                modules.Add(module);
                        }

                    }
                }
            }
            string CurrentLicensed = avilysManager.KeyInfo.LicensedTo;
            // The purchase form gets the same priceList that the license tree used for its price
            // labels.
            var buyLicenseForm = new BuyLicenseForm(modules, priceList, avilysManager);
            buyLicenseForm.ShowDialog();
        }

        private void AvilysModuleManagerForm_EnabledChanged(object sender, EventArgs e)
        {
            this.Enabled.ToString();
        }
    }
}
