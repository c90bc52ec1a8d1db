/*
 * Lets a user maintain user groups and, for each group, one privilege level per module the host
 * loads. The grid on the left lists groups matching the search text for the current user's
 * partner. Each module gets one PrivilegeControl in pnlPrivileges, looked up by its module id
 * string. Selecting a group loads its stored levels into those controls. Saving writes the group
 * through the base form and then inserts or updates one privilege row per module. Deleting removes
 * the group's privilege rows before the group itself. isSelectionChanged and bookMark are shared
 * between these handlers, and their order of use matters.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common;
using DevComponents.DotNetBar;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;
using PrivilegeControl;

namespace GroupPrivileges
{
    public partial class GroupPrivilegesForm : ModuleBaseDataGridViewX2Form2
    {
        /// <summary>
        /// Shown by ValidateUserInput when the trimmed group name is empty.
        /// </summary>
        [Translatable]
        public string Msg_GroupNameNeeded;

        /// <summary>
        /// Caption of the Yes/No box that btnDelete_Click shows before deleting.
        /// </summary>
        [Translatable]
        public string Msg_Confirm;

        /// <summary>
        /// Question text of that delete confirmation box.
        /// </summary>
        [Translatable]
        public string Msg_DeleteUserGroup;

        /// <summary>
        /// Placed before dataManager.ErrMsg when a privilege insert or update fails in
        /// SavePrivilegeValues.
        /// </summary>
        [Translatable]
        public string Msg_SaveError;

        /// <summary>
        /// Meter tooltip handed to every PrivilegeControl built by BuildPrivilegeDisplayList.
        /// </summary>
        [Translatable]
        public string TT_PrivMeter;

        [Translatable]
        public string TT_PrivArrow;

        /// <summary>
        /// Re-attached to txtName as a super tooltip each time the language changes.
        /// </summary>
        [Translatable]
        public string Hint_txtName;

        /// <summary>
        /// Supplies the module list that building, loading, saving and renaming the privilege
        /// controls all iterate.
        /// </summary>
        private AvilysModuleHost mModuleHost;

        /// <summary>
        /// Gates reloading of privilege levels on selection change. It starts false and is set true
        /// only after a save or a cancel, so LoadPrivilegeValuesForCurrentGroup returns early until
        /// one of those has run.
        /// </summary>
        private bool isSelectionChanged;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its Name is "UserGroupId", which is the cell key every id lookup in this form uses.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colUserGroupId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        /// <summary>
        /// Holds one PrivilegeControl per module; its children are what the privilege helpers read
        /// and write.
        /// </summary>
        private System.Windows.Forms.Panel pnlPrivileges;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;

        /// <summary>
        /// Evaluates whether the certified state of the module is marked as changed.
        /// </summary>
        /// <returns>True if the certified state is changed</returns>
        private bool IsModuleCertifiedStateChanged()
        {
            // Stays NotSelected when the global variable is absent or null.
            ModuleCertifiedStateChoice state = ModuleCertifiedStateChoice.NotSelected;

            if (module.ModuleExecParam.DataParams.GlobalVarList.ContainsKey("CompanyStore_ModuleCertifiedState"))
            {
                object value = module.ModuleExecParam.DataParams.GlobalVarList["CompanyStore_ModuleCertifiedState"];
                if (value != null)
                {
                    state = (ModuleCertifiedStateChoice)value;
                }
            }

            // NotSelected counts as CertifiedOnly, so the method returns true only when the stored
            // value is All.
            if (state == ModuleCertifiedStateChoice.NotSelected)
            {
                state = ModuleCertifiedStateChoice.CertifiedOnly;
            }
            return state == ModuleCertifiedStateChoice.All;
        }

        /// <summary>
        /// Switches the editing mode of all privilege controls.
        /// </summary>
        /// <param name="readOnly">Whether the privilege controls are read only.</param>
        private void SetPrivilegesReadOnly(bool readOnly)
        {
            // Editing is the inverse of readOnly; children that are not PrivilegeControls are
            // skipped.
            foreach (Control c in pnlPrivileges.Controls)
            {
                if (c is PrivilegeControl.PrivilegeControl)
                {
                    ((PrivilegeControl.PrivilegeControl)c).Editing = !readOnly;
                }
            }
        }

        protected override void EnableControls()
        {
            base.EnableControls();
            // Privilege controls follow txtName, so they are enabled exactly when the name box is.
            EnableDetailsPanel(txtName.Enabled);
        }

        protected override void UnbindControls()
        {
            base.UnbindControls();
            // Resets every level to 0 so the previous group's levels are not left on screen.
            InitPrivilegeValues();
        }

        protected override void GetData()
        {
            List<AvilysDbParam> dbParams;

            if (dataManager == null) return;

            dbParams = new List<AvilysDbParam>();
            // The text is wrapped for a contains match: "adm" becomes "%adm%", and an empty box
            // gives "%%".
            AvilysDbParam dbParam1 = new AvilysDbParam("SearchText", AvilysDbType.NVarChar, "%" + txtSearch.Text.Trim() + "%");
            // Only groups of the logged-in user's partner are listed.
            AvilysDbParam dbParam2 = new AvilysDbParam("PartnerId", AvilysDbType.Int, module.ModuleExecParam.UserParams.User.PartnerId_Value);
            dbParams.Add(dbParam1);
            dbParams.Add(dbParam2);

            dsMain = dataManager.Execute("5FCA0182-3FC3-41FD-A4DA-510819EB6207", DataCommandType.QueryByGuid, dbParams, 0);

            // On a failed or empty query the grid keeps its previous data source.
            if (dsMain == null || dsMain.Tables.Count <= 0) return;

            grdMain.DataSource = dsMain.Tables[0];
            // Only the name column stays visible; the id column and any other columns from the
            // query are hidden.
            foreach (DataGridViewColumn column in grdMain.Columns)
            {
                column.Visible = column.Name == "colName";
            }

            if (saved)
            {
                this.BindControls();
            }
        }

        protected override void NewDataEntityEx(bool populateValuesFromControls)
        {
            // A fresh entity is built on every call; with populateValuesFromControls false it
            // stays empty.
            dataEntityEx = new UserGroup(this.dataManager);

            if (!populateValuesFromControls) return;

            // For an existing group the current row's values are loaded first, so that fields
            // other than the name and partner are carried over. This requires grdMain.CurrentRow.
            if (!newRecord)
            {
                ((UserGroup)dataEntityEx).LoadFromDataSet(dsMain, grdMain.CurrentRow.Index);
            }
            ((UserGroup)dataEntityEx).Name_Value = txtName.Text.Trim();
            ((UserGroup)dataEntityEx).PartnerId_Value = module.ModuleExecParam.UserParams.User.PartnerId_Value;
        }

        protected override bool ValidateUserInput()
        {
            bool result;

            // Whitespace-only names are rejected as well, because the text is trimmed.
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show(Msg_GroupNameNeeded, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (txtName.CanFocus)
                {
                    txtName.Focus();
                }
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            base.btnAdd_Click(sender, e);

            // Focus is moved only when the box can take it, so a hidden or disabled box is left
            // alone.
            if (txtName.CanFocus)
            {
                txtName.Focus();
            }
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            // Answering No leaves the group and its privileges untouched.
            if (MessageBox.Show(Msg_DeleteUserGroup, Msg_Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            
            // The id is read before the base delete removes the row.
            int currentUserGroupId = Convert.ToInt32( this.grdMain.CurrentRow.Cells[ "UserGroupId" ].Value );
            // Here bookMark holds a row index, the row above the deleted one: deleting row 3 gives
            // 2, and deleting row 0 keeps 0.
            this.bookMark = grdMain.CurrentRow.Index;
            if((int)this.bookMark > 0)
            {
                this.bookMark = (int)this.bookMark - 1;
            }
            
            // Delete privilege values first because we need to delete those records
            // only from child tables before we can delete records from parent
            DeletePrivilegeValues(currentUserGroupId);

            base.btnDelete_Click(sender, e);

            // When bookMark is 0 no reselection happens, and the grid keeps whatever selection it
            // chose. Any failure in selecting, for example an index past the last row, is
            // swallowed.
            if ((int)this.bookMark > 0)
            {
                try
                {
                    // Select the previous record
                    grdMain.Rows[(int)this.bookMark].Selected = true;

                    // Move the current cell to the selected row
                    grdMain.CurrentCell = grdMain.SelectedRows[0].Cells[1];

                    // Prepare event args
                    EventArgs e2 = new EventArgs();

                    // Update controls
                    MainList_SelectionChanged(this, e2);
                }
                catch { }
            }
        }

        protected override void MainList_SelectionChanged(object sender, EventArgs e)
        {
            base.MainList_SelectionChanged(sender, e);

            // That call performs its own checks on saved, isSelectionChanged and the row index.
            LoadPrivilegeValuesForCurrentGroup();

            // With no usable row, userGroupId stays 0 and the controls are rebound; loading group
            // 0 resets every level to 0.
            if (this.saved && isSelectionChanged)
            {
                int userGroupId = 0;

                if (dsMain != null 
                    && dsMain.Tables.Count > 0
                    && dsMain.Tables[0].Rows.Count > 0
                    && grdMain.CurrentRow != null 
                    && GetGridCurrentRowIndex() > -1)
                {
                    userGroupId = Convert.ToInt32( grdMain.Rows[GetGridCurrentRowIndex()].Cells[ "UserGroupId" ].Value  );
                }
                else
                {
                    this.UnbindControls();
                    this.BindControls();
                }
                LoadPrivilegeValues( userGroupId );
            }
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            base.btnEdit_Click(sender, e);

            if (txtName.CanFocus)
            {
                txtName.Focus();
            }
        }

        protected override void btnSave_Click(object sender, EventArgs e)
        {
            // Keeps selection events raised during the base save from reloading stored levels over
            // the user's edits before SavePrivilegeValues reads them.
            this.isSelectionChanged = false;

            // Reset so a new record starts from 0 until the base save supplies the new id.
            bookMark = 0;

            if (!newRecord)
            {
                // bookMark holds the group id here, not a row index. It is read before the base
                // save because that save may rebind the grid. For a new record the base save sets
                // it to the new id.
                bookMark = Convert.ToInt32( grdMain.CurrentRow.Cells[ "UserGroupId" ].Value  );
            }
            base.btnSave_Click(sender, e);

            // On a failed save the privilege levels are not written, and isSelectionChanged stays
            // false.
            if (!saved)
            {
                return;
            }

            SavePrivilegeValues(Convert.ToInt32(bookMark));

            this.isSelectionChanged = true;

            if (dsMain.Tables.Count > 0 && dsMain.Tables[0].Rows.Count > 0)
            {
                // select the saved row
                DataRow[] rows = dsMain.Tables[0].Select(string.Format("UserGroupId = '{0}'", bookMark.ToString()));
                if (rows.Length > 0)
                {
                    try
                    {
                        // Select the saved record
                        grdMain.Rows[dsMain.Tables[0].Rows.IndexOf(rows[0])].Selected = true;
                        grdMain.CurrentCell = grdMain.SelectedRows[0].Cells[1];
                        // Prepare event args
                        EventArgs e2 = new EventArgs();

                        // Update controls
                        MainList_SelectionChanged(this, e2);
                    }
                    catch { }

                }
            }
        }

        protected override void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The finally block restores the flag and reloads the stored levels even if the
                // base cancel throws, discarding unsaved level edits.
                base.btnCancel_Click(sender, e);
            }
            finally
            {
                this.isSelectionChanged = true;
                LoadPrivilegeValuesForCurrentGroup();
            }
        }

        #region << Privilege Helper Methods >>

        /// <summary>
        /// Goes through each module in the list and saves the privilege value to database.
        /// </summary>
        /// <param name="userGroupId">User group id.</param>
        protected void SavePrivilegeValues( int userGroupId )
        {
            bool execute;
            string stmt = "";
            List<AvilysDbParam> dbParams;
            DataSet ds;
            PrivilegeControl.PrivilegeControl privilegeControl;
            int privilegeLevel;
            int tempId;

            dbParams = new List<AvilysDbParam>();

            // Modules without a matching control are skipped, and the parameter list is cleared
            // and reused for each module.
            foreach (AvilysClientModule m in mModuleHost.Modules)
            {
                privilegeControl = GetPrivilegeControlForm(m.Module.Id.ToString());
                if (privilegeControl == null) continue;

                privilegeLevel = privilegeControl.PrivilegeLevel;

                dbParams.Clear();
                AvilysDbParam dbParam1 = new AvilysDbParam("UserGroupId", AvilysDbType.Int, userGroupId);
                AvilysDbParam dbParam2 = new AvilysDbParam("ModuleId", AvilysDbType.NVarChar, m.Module.Id.ToString());
                dbParams.Add(dbParam1);
                dbParams.Add(dbParam2);

                // Looks up the existing privilege row for this group and module.
                ds = dataManager.Execute("A6156D54-367C-4EC4-ADA8-AC72054BEC06", DataCommandType.QueryByGuid, dbParams, 0);

                AvilysDbParam dbParam3 = new AvilysDbParam("PrivilegeLevel", AvilysDbType.Int, privilegeLevel);
                dbParams.Add(dbParam3);

                // A failed lookup silently skips the module; nothing is inserted for it.
                if (dataManager.ResultCode != AvilysDataResultCode.Success || ds == null || ds.Tables.Count <= 0)
                {
                    continue;
                }

                execute = false;

                // A row already exists. The update is sent with PrivilegeLevel and the row's Id
                // only, and only when the stored level differs.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    stmt = "FE6A6F72-EE2B-465A-B457-8BE32151B743";
                    tempId = 0;
                    dbParams.Remove(dbParam1);
                    dbParams.Remove(dbParam2);

                    if (privilegeLevel != GetPrivilegeLevelForModule(ds, m.Module.Id.ToString(), ref tempId))
                    {
                        execute = true;
                        // The Id comes from the control, set by LoadPrivilegeValues from the
                        // stored row, not from the tempId of this lookup.
                        AvilysDbParam dbParam4 = new AvilysDbParam("Id", AvilysDbType.Int, GetPrivilegeControlForm(m.Module.Id.ToString()).Id);
                        dbParams.Add(dbParam4);
                    }
                }
                else
                {
                    // No row yet: the insert receives UserGroupId, ModuleId and PrivilegeLevel.
                    stmt = "C604B857-8559-4754-A6EF-BE1DBD16B880";
                    execute = true;
                }

                if (execute)
                {
                    dataManager.Execute(stmt, DataCommandType.NonQueryByGuid, dbParams, 0);

                    // The first failing write shows the error and stops the loop. Modules already
                    // written stay written, and later ones are not written.
                    if (dataManager.ResultCode != AvilysDataResultCode.Success)
                    {
                        MessageBox.Show(this.Msg_SaveError + Environment.NewLine + dataManager.ErrMsg, this.Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

                        break;
                    }
                }
            }
        }

        protected virtual void DeletePrivilegeValues( int userGroupId )
        {
            List<AvilysDbParam> dbParams = new List<AvilysDbParam>();
            AvilysDbParam dbParam = new AvilysDbParam("UserGroupId", AvilysDbType.Int, userGroupId);
            dbParams.Add( dbParam );
            // One statement removes every privilege row of the group; its result code is not
            // checked.
            dataManager.Execute( "D5881385-AB28-4DC5-A1F6-CD261361D0C4", DataCommandType.NonQueryByGuid, dbParams, 0 );
        }

        protected virtual void BuildPrivilegeDisplayList()
        {
            PrivilegeControl.PrivilegeControl p = null;
            bool wasVisible = pnlPrivileges.Visible;

            // Hidden during the rebuild and shown again afterwards only if it was visible before.
            if (wasVisible) pnlPrivileges.Visible = false;

            // Copied into an array first, because disposing a child also removes it from the
            // collection being walked.
            Control[] oldControls = new Control[pnlPrivileges.Controls.Count];
            pnlPrivileges.Controls.CopyTo(oldControls, 0);
            foreach (Control c in oldControls)
            {
                c.Dispose();
            }
            pnlPrivileges.Controls.Clear();

            // Builds one control per host module, keyed by the module id string, with level 0
            // until LoadPrivilegeValues runs.
            foreach (AvilysClientModule m in mModuleHost.Modules)
            {
                p = new PrivilegeControl.PrivilegeControl();

                p.ModuleId = m.Module.Id.ToString();
                // Same translation call that OverrideModulesDisplayNameForPrivileges uses when the
                // language changes.
                p.DisplayName = module.ModuleExecParam.UiParams.Translator.Translate(m.Module.GetType(), ((IAvilysModule)m.Module).Placement.ButtonPlacement.ButtonName, ((IAvilysModule)m.Module).Placement.ButtonPlacement.ButtonText, false);
                p.UserPrivilegeLevel = 0;
                p.ModuleIcon = ((IAvilysModule)m.Module).Placement.ButtonPlacement.ButtonImage;
                p.EditingColor = this.GetDataColor(false);
                p.ForeColor = Color.MidnightBlue;
                p.ArrowToolTip = TT_PrivArrow;
                p.MeterToolTip = TT_PrivMeter;

                pnlPrivileges.Controls.Add(p);
                // Docking to the top stacks the controls vertically in the scrollable panel.
                p.Dock = DockStyle.Top;
            }

            if (wasVisible) pnlPrivileges.Visible = true;
            // New controls start disabled; EnableControls enables them together with txtName.
            EnableDetailsPanel(false);
        }

        /// <summary>
        /// Initializes the privilege values.
        /// We just do this before modifying the values
        /// to avoid adding a new set
        /// </summary>
        protected virtual void InitPrivilegeValues()
        {
            foreach (Control c in pnlPrivileges.Controls)
            {
                if (c is PrivilegeControl.PrivilegeControl)
                {
                    ((PrivilegeControl.PrivilegeControl)c).UserPrivilegeLevel = 0;
                }
            }
        }
        /// <summary>
        /// Loads the privilege values.
        /// </summary>
        /// <param name="userGroupId">User group id.</param>
        protected virtual void LoadPrivilegeValues( int userGroupId )
        {
            DataSet ds;
            int tempId = 0;

            // Resetting first means that modules without a stored row, and every early return
            // below, leave level 0 on screen.
            InitPrivilegeValues();

            List<AvilysDbParam> dbParams = new List<AvilysDbParam>();
            AvilysDbParam dbParam = new AvilysDbParam("UserGroupId", AvilysDbType.Int, userGroupId);
            dbParams.Add(dbParam);
            ds = dataManager.Execute("276086FC-50AD-4BF7-80F4-BEE1645558BC", DataCommandType.QueryByGuid, dbParams, 0);

            if (dataManager.ResultCode != AvilysDataResultCode.Success) return;

            // A group with no stored rows keeps all levels at 0.
            if (ds == null || ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count <= 0) return;
            
            using (System.Collections.Generic.List<AvilysClientModule>.Enumerator modules = mModuleHost.Modules.GetEnumerator())
            {
                while (modules.MoveNext())
                {
                    // Get all main modules and load its privilege level
                    AvilysClientModule m = modules.Current;

                    try
                    {

                        // A module without a control yields null, and the resulting exception is
                        // caught, so that module is skipped.
                        PrivilegeControl.PrivilegeControl privilegeControl = GetPrivilegeControlForm(m.Module.Id.ToString());
                        // Reset for each module, so a module with no stored row gets Id 0 on its
                        // control.
                        tempId = 0;
                        privilegeControl.UserPrivilegeLevel = GetPrivilegeLevelForModule(ds, m.Module.Id.ToString(), ref tempId);
                        privilegeControl.Id = tempId;
                    }
                    catch
                    {
                    }
                }
            }
        }


        /// <summary>
        /// Loads the privilege values for current group.
        /// </summary>
        protected virtual void LoadPrivilegeValuesForCurrentGroup()
        {
            int userGroupId;

            // Nothing is loaded before a save or cancel has set isSelectionChanged, or while the
            // form is unsaved or the grid is empty.
            if (!this.Saved || !isSelectionChanged || grdMain.DataSource == null || grdMain.Rows.Count <= 0)
            {
                return;
            }

            // Guards against a grid row index outside the dataset.
            if (GetGridCurrentRowIndex() <= -1 || dsMain == null || dsMain.Tables.Count <= 0 || GetGridCurrentRowIndex() >= dsMain.Tables[ 0 ].Rows.Count)
            {
                return;
            }
            
            UserGroup entityUserGroup = new UserGroup(this.dataManager);
            // Maps the selected row's UserGroupId to its dataset row, so the dataset index is used
            // rather than the grid position.
            int index = GetDataSetCurrentRowIndex(GetCurrentId(), GetIdFieldName());

            entityUserGroup.LoadFromDataSet(dsMain, index);
            userGroupId = Convert.ToInt32(dsMain.Tables[0].Rows[index].Field<object>("UserGroupId"));
            LoadPrivilegeValues(userGroupId);
        }

        /// <summary>
        /// The first row whose ModuleId matches wins. Example: a row with ModuleId "A", Id 7 and
        /// PrivilegeLevel 2 returns 2 and sets recordId to 7. With no match it returns 0 and leaves
        /// recordId unchanged.
        /// </summary>
        private int GetPrivilegeLevelForModule(DataSet dataSet, string moduleId, ref int recordId)
        {
            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
            {
                if (dataRow.Field<string>("ModuleId") == moduleId)
                {
                    recordId = Convert.ToInt32(dataRow.Field<object>("Id"));
                    return Convert.ToInt32(dataRow.Field<object>("PrivilegeLevel"));
                }
            }
            return 0;
        }

        /// <summary>
        /// Gets the PrivilegeControl in the pnlPrivileges that displays
        /// privileges of the module for the current user group being
        /// modified.
        /// </summary>
        /// <param name="moduleId">Module id.</param>
        /// <returns>The PrivilegeControl that displays privileges for the 
        /// module being modified for the current user group</returns>
        private PrivilegeControl.PrivilegeControl GetPrivilegeControlForm( string moduleId )
        {
            // Linear search by ModuleId; returns null when no control matches.
            foreach (Control c in pnlPrivileges.Controls)
            {
                if (c is PrivilegeControl.PrivilegeControl)
                {
                    if ( ((PrivilegeControl.PrivilegeControl)c).ModuleId == moduleId )
                    {
                        return (PrivilegeControl.PrivilegeControl)c;
                    }
                } 
            }
            return null;
        }

        /// <summary>
        /// Enables and disables controls in the details panel
        /// </summary>
        /// <param name="enabled">Whether to enable the controls or not.</param>
        protected void EnableDetailsPanel( bool enabled )
        {
            // Applies to every child of the panel, not only the privilege controls.
            foreach (Control c in pnlPrivileges.Controls)
            {
                c.Enabled = enabled;
            }
        }
        #endregion


        protected override int GetCurrentId()
        {
            int result;

            // Uses the first selected row; returns -1 when nothing is selected.
            if (grdMain.SelectedRows.Count != 0)
            {
                result = Convert.ToInt32(grdMain.SelectedRows[0].Cells["UserGroupId"].Value);
            }
            else
            {
                result = -1;
            }
            return result;
        }

        protected override string GetIdFieldName()
        {
            // Column name that GetCurrentId and GetDataSetCurrentRowIndex use to find the current
            // group.
            return "UserGroupId";
        }


        private void SetDisplayNameForPrivileges(string regionalLanguage)
        {
            this.OverrideModulesDisplayNameForPrivileges();
        }

        private void OverrideModulesDisplayNameForPrivileges()
        {
            // For each privilege control, the module whose id matches is found and its button name
            // is translated again. Controls without a matching module keep their current name.
            IEnumerator enumerator = this.pnlPrivileges.Controls.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    // Rebuilt on each pass, so the lambda compares against the current control's
                    // ModuleId.
                    Predicate<AvilysClientModule> match = null;
                    Control privCtrl = (Control)enumerator.Current;
                    if (privCtrl is PrivilegeControl.PrivilegeControl)
                    {
                        PrivilegeControl.PrivilegeControl privControl = (PrivilegeControl.PrivilegeControl)privCtrl;

                        // Override the display names with the translated module names
                        List<AvilysClientModule> listOfModules = mModuleHost.Modules;

                        if (match == null)
                        {
                            match = (AvilysClientModule m) => m.Module.Id.ToString() == privControl.ModuleId;
                        }

                        AvilysClientModule acm = listOfModules.Find(match);
                        if (acm != null)
                        {
                            string translated = base.module.ModuleExecParam.UiParams.Translator.Translate(acm.Module.GetType(), ((IAvilysModule)acm.Module).Placement.ButtonPlacement.ButtonName, ((IAvilysModule)acm.Module).Placement.ButtonPlacement.ButtonText, false);

                            (( privCtrl as PrivilegeControl.PrivilegeControl )).DisplayName = translated;

                        }
                    }
                }
            }
            finally
            {
                // The enumerator is disposed only if it implements IDisposable.
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        protected override void Translator_LanguageChanged(string Language)
        {
            base.Translator_LanguageChanged( Language );
            // Runs after the base handler, so the hint text is the one for the new language.
            base.AddSuperTooltip(this.txtName, "", this.Hint_txtName);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, not from a finalizer.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Adds the id and name columns to the grid, places lblName, txtName and pnlPrivileges on
        /// the right panel, and sets the sizes of the inherited panels. Layout is suspended for the
        /// duration and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof( GroupPrivilegesForm ));
            this.colUserGroupId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.pnlPrivileges = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.pnlDataListContainer.SuspendLayout();
            this.pnlDataListButtons.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlButtonsRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).BeginInit();
            this.SuspendLayout();
            // 
            // grdMain
            // 
            this.grdMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colUserGroupId,
            this.colName});
            this.grdMain.RowTemplate.Height = 20;
            this.grdMain.Size = new System.Drawing.Size(356, 330);
            // 
            // pnlDataListContainer
            // 
            this.pnlDataListContainer.Location = new System.Drawing.Point(13, 147);
            this.pnlDataListContainer.Size = new System.Drawing.Size(356, 330);
            // 
            // pnlDataListButtons
            // 
            this.pnlDataListButtons.Location = new System.Drawing.Point(13, 109);
            this.pnlDataListButtons.Size = new System.Drawing.Size(356, 38);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(331, 6);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(299, 6);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(267, 6);
            // 
            // pnlSearch
            // 
            this.pnlSearch.Size = new System.Drawing.Size(356, 96);
            // 
            // 
            // 
            this.pnlSearch.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSearch.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSearch.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlSearch.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSearch.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlSearch.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlSearch.Style.GradientAngle = 90;
            // 
            // 
            // 
            this.pnlSearch.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSearch.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSearch.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlSearch.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.pnlSearch.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSearch.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSearch.TitleStyle.GradientAngle = 90;
            this.pnlSearch.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlSearch.Controls.SetChildIndex(this.lblSearchText, 0);
            this.pnlSearch.Controls.SetChildIndex(this.txtSearch, 0);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(269, 49);
            // 
            // txtSearch
            // 
            this.txtSearch.Size = new System.Drawing.Size(246, 20);
            // 
            // lblSearchText
            // 
            this.lblSearchText.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblSearchText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSearchText.Size = new System.Drawing.Size(62, 15);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Size = new System.Drawing.Size(382, 512);
            // 
            // 
            // 
            this.pnlLeft.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlLeft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlLeft.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlLeft.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlLeft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlLeft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlLeft.Style.GradientAngle = 90;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.pnlPrivileges);
            this.pnlRight.Controls.Add(this.lblName);
            this.pnlRight.Controls.Add(this.txtName);
            this.pnlRight.Location = new System.Drawing.Point(388, 0);
            this.pnlRight.Size = new System.Drawing.Size(295, 512);
            // 
            // 
            // 
            this.pnlRight.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRight.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRight.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlRight.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRight.Style.GradientAngle = 90;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            // No image stream is shipped (no art in the tree): blank images keep the indexes named below.
            if (this.imageList1.Images.Count == 0) this.imageList1.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });
            this.imageList1.Images.SetKeyName(0, "EditMaster_Search_16x16.gif");
            this.imageList1.Images.SetKeyName(1, "group-info.png");
            this.imageList1.Images.SetKeyName(2, "privileges.png");
            // 
            // lblLastRefreshDate
            // 
            // 
            // 
            // 
            this.lblLastRefreshDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLastRefreshDate.Location = new System.Drawing.Point(13, 482);
            // 
            // splLeft
            // 
            this.splLeft.Location = new System.Drawing.Point(382, 0);
            this.splLeft.Size = new System.Drawing.Size(6, 512);
            // 
            // pnlButtonsRight
            // 
            this.pnlButtonsRight.Location = new System.Drawing.Point(683, 0);
            this.pnlButtonsRight.Size = new System.Drawing.Size(101, 512);
            // 
            // 
            // 
            this.pnlButtonsRight.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlButtonsRight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlButtonsRight.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlButtonsRight.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlButtonsRight.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlButtonsRight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlButtonsRight.Style.GradientAngle = 90;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(12, 477);
            // 
            // lblToolTipLabel
            // 
            // 
            // 
            // 
            this.lblToolTipLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // colUserGroupId
            // 
            this.colUserGroupId.DataPropertyName = "UserGroupId";
            this.colUserGroupId.Frozen = true;
            this.colUserGroupId.HeaderText = "Column1";
            this.colUserGroupId.Name = "UserGroupId";
            this.colUserGroupId.ReadOnly = true;
            this.colUserGroupId.Visible = false;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "User Group";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblName.Location = new System.Drawing.Point(13, 13);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(67, 13);
            this.lblName.TabIndex = 49;
            this.lblName.Text = "User Group:";
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.Location = new System.Drawing.Point(16, 29);
            this.txtName.MaxLength = 64;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(256, 20);
            this.txtName.TabIndex = 48;
            this.txtName.Tag = "Name";
            // 
            // pnlPrivileges
            // 
            this.pnlPrivileges.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPrivileges.AutoScroll = true;
            this.pnlPrivileges.BackColor = System.Drawing.Color.Transparent;
            this.pnlPrivileges.Location = new System.Drawing.Point(16, 63);
            this.pnlPrivileges.Name = "pnlPrivileges";
            this.pnlPrivileges.Size = new System.Drawing.Size(256, 435);
            this.pnlPrivileges.TabIndex = 50;
            // 
            // GroupPrivilegesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(784, 512);
            this.Name = "GroupPrivilegesForm";
            this.Text = "User Groups";
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.pnlDataListContainer.ResumeLayout(false);
            this.pnlDataListButtons.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            this.pnlButtonsRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
