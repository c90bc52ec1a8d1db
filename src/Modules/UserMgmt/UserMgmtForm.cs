/*
 * Shows a grid of user accounts and lets the operator add, edit, delete and save them, with all
 * data coming from queries run through dataManager. On load the base form fills the grid, then the
 * location tree is loaded and the selection handler runs once to bind the first row. GetData
 * refills dsMain, which the grid, the delete and edit guards, the privileges check and the cell
 * painting all read by row index. On save, ValidateUserInput runs its checks in order,
 * NewDataEntityEx copies the controls into a User entity, and btnSave_Click reselects the saved
 * row afterwards. The saved flag tells browsing from editing and drives the enabled state and
 * colours.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;

namespace UserMgmt
{
    public partial class UserMgmtForm : ModuleBaseDataGridViewX2Form2
    {
        #region Fields

        /// <summary>
        /// Translatable texts filled per language. The Msg_ strings appear in message boxes, and
        /// Msg_PasswordTooShort and Msg_UnableToConnect are format strings whose {0} gets the
        /// minimum length or the data manager error. The Hint_ strings are attached as tooltips in
        /// Translator_LanguageChanged.
        /// </summary>
        [Translatable]
        public string Msg_UsernameNeeded;
        [Translatable]
        public string Msg_PasswordNeeded;
        [Translatable]
        public string Msg_PasswordTooShort;
        [Translatable]
        public string Msg_PasswordsMismatch;
        [Translatable]
        public string Msg_UnableToSaveProfile;
        [Translatable]
        public string Msg_Confirm;
        [Translatable]
        public string Msg_DeleteUser;
        [Translatable]
        public string Msg_CannotDeleteLoggedInUser;
        [Translatable]
        public string Msg_DuplicateUsername;
        [Translatable]
        public string Msg_CannotRemoveLastAdmin;
        [Translatable]
        public string Msg_CannotModifyAdmin;
        [Translatable]
        public string Msg_EmailMandatoryForAdmins;
        [Translatable]
        public string Msg_InvalidEmail;
        [Translatable]
        public string Msg_UnableToConnect;
        [Translatable]
        public string Hint_gbUserType;
        [Translatable]
        public string Hint_gbUserStatus;
        [Translatable]
        public string Hint_txtUsername;
        [Translatable]
        public string Hint_txtTitle;
        [Translatable]
        public string Hint_txtFirstName;
        [Translatable]
        public string Hint_txtLastName;
        [Translatable]
        public string Hint_txtEmail;
        [Translatable]
        public string Hint_cbtreePersonPosition;
        [Translatable]
        public string Hint_txtPassword;
        [Translatable]
        public string Hint_txtRePassword;
        [Translatable]
        public string Hint_chkIsActive;
        [Translatable]
        public string Hint_chkIsAdmin;
        [Translatable]
        public string Hint_btnPrivileges;
        [Translatable]
        public string Hint_dtpExpirationDate;

        /// <summary>
        /// Result of the tree query. Table 0 is the data source of cbtreePersonPosition, whose
        /// nodes are nested through ParentID and whose value is PartnerID.
        /// </summary>
        private DataSet personPositionTree; 
        private IContainer components;
        private GroupBox gbUserType;
        private RadioButton rbUserType1;
        private RadioButton rbUserType2;
        private RadioButton rbUserType3;
        private Button btnPrivileges;
        private TextBox txtRePassword;
        private Label lblRePassword;
        private TextBox txtPassword;
        private Label lblPassword;
        private TextBox txtTitle;
        private Label lblTitle;
        private CheckBox chkIsAdmin;
        private CheckBox chkIsActive;
        private Label lblLastName;
        private Label lblFirstName;
        private Label lblUsername;
        private TextBox txtLastName;
        private TextBox txtFirstName;
        private TextBox txtUsername;
        private Label lblPersonPosition;
        /// <summary>
        /// Its selected PartnerID becomes the user's LocationPartnerId on save. When nothing is
        /// selected, the operator's own PartnerId is used instead.
        /// </summary>
        private ComboTree cbtreePersonPosition;
        private ElementStyle elementStyle1;
        private Label lblEmail;
        private TextBox txtEmail;
        private ContextMenuStrip ctxGridMain;
        private ToolStripMenuItem mnuNew;
        private ToolStripMenuItem mnuEdit;
        private ToolStripMenuItem mnuDelete;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        /// <summary>
        /// Its value is written to UTC_Expire. It is disabled while chkIsAdmin is checked, but only
        /// when that checkbox is itself enabled.
        /// </summary>
        private Jalvorio.DateTimePickerNullable dtpExpirationDate;
        private Label lblExpirationDate;
        #endregion
       
        #region Constructors

        /// <summary>
        /// Base loading runs first, so the grid row count checked here reflects whatever it loaded.
        /// With at least one row, the selection handler runs once so the password boxes are cleared
        /// and the edit controls are bound before the user clicks anything.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void ModuleBaseForm_Load(object sender, EventArgs e)
        {
            base.ModuleBaseForm_Load(sender, e);
            
            GetMyCompanyTree();

            if (grdMain.RowCount > 0)
                MainList_SelectionChanged(this, e);
        }

      #endregion
        /// <summary>
        /// Gives both password boxes the data colour that GetDataColor returns for the flag, so
        /// they always show the same state.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void SetPwMissMatchColor(bool error)
        {
            txtPassword.BackColor = GetDataColor(error);
            txtRePassword.BackColor = GetDataColor(error);
        }

        #region Instance Methods

        /// <summary>
        /// The password boxes follow txtUsername, so they are editable exactly when the record
        /// fields are. The privileges button needs three things: a selected existing record (id
        /// above 0), controls not in edit mode, and an IsSystemUser value of false on the matching
        /// dsMain row. For example, while editing user 7, txtUsername is enabled, so the button is
        /// disabled.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void EnableControls()
        {
            base.EnableControls();
            txtPassword.Enabled = txtUsername.Enabled;
            txtRePassword.Enabled = txtUsername.Enabled;

            if (GetCurrentId() > 0)
            {
                // The row is found by id through GetDataSetCurrentRowIndex, not by grid position,
                // so grid order does not matter here.
                btnPrivileges.Enabled = !txtUsername.Enabled && dsMain != null && dsMain.Tables.Count > 0 &&
                                        dsMain.Tables[0].Rows.Count > 0 && Convert.ToBoolean(dsMain.Tables[0].Rows[GetDataSetCurrentRowIndex(GetCurrentId(), GetIdFieldName())]["IsSystemUser"]) == false;
            }
            else
            {
                btnPrivileges.Enabled = false;
            }

            if (chkIsAdmin.Enabled)
            {
                dtpExpirationDate.Enabled = lblExpirationDate.Enabled = !chkIsAdmin.Checked;
            }
        }

        /// <summary>
        /// The password boxes are emptied after the base unbind so text typed for one record does
        /// not carry over to the next.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void UnbindControls()
        {
            base.UnbindControls();
            txtPassword.Text = "";
            txtRePassword.Text = "";
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void GetData()
        {
            List<AvilysDbParam> p;
            AvilysDbParam ope, userId, locPartId;

            if (dataManager == null)
                return;

            p = new List<AvilysDbParam>();

            userId = new AvilysDbParam("@CurrUserID", AvilysDbType.SmallInt, (Object)0);
            ope = new AvilysDbParam("@Operator", AvilysDbType.SmallInt, (Object)module.ModuleExecParam.UserParams.User.PartnerId_Value);
            locPartId = new AvilysDbParam("@LocationPartnerID", AvilysDbType.SmallInt, (Object)module.ModuleExecParam.UserParams.User.LocationPartnerId_Value);

            p.Add(new AvilysDbParam("@Filter", AvilysDbType.NVarChar, (Object)("%" + txtSearch.Text.Trim() + "%")));
            p.Add(new AvilysDbParam("@UserType", AvilysDbType.SmallInt, (Object)GetSelectedRadioButton(gbUserType)));
            p.Add(userId);
            p.Add(ope);
            p.Add(locPartId);

            // The result replaces dsMain. If it is null or has no tables, the grid keeps its
            // previous data source.
            dsMain = dataManager.Execute("435FF6F6-43FC-4C2E-A5A5-4AE787998DB9", DataCommandType.QueryByGuid, p, 0);

            if (dsMain != null && dsMain.Tables.Count > 0)
            {
                grdMain.DataSource = dsMain.Tables[0];

                // Only ID, FullName and LocationPartnerName are shown. The hidden columns such as
                // IsActive and IsSystemUser stay in the table for painting and enable checks.
                foreach (DataGridViewColumn column in grdMain.Columns)
                {
                    column.Visible = column.Name == "ID" || column.Name == "FullName" ||
                        column.Name == "LocationPartnerName";
                }

                // Controls are rebound only outside edit mode, so a refresh does not overwrite
                // values being typed.
                if (saved)
                {
                    BindControls();
                }
            }
        }

        /// <summary>
        /// Returns without touching the tree when no data manager is set. Otherwise it loads the
        /// nodes for the operator and location and expands all of them so every choice is visible.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected void GetMyCompanyTree()
        {
            if (dataManager == null)
                return;

            List<AvilysDbParam> p = new List<AvilysDbParam>();
            AvilysDbParam filterName = new AvilysDbParam("@filterName", AvilysDbType.SmallInt, module.ModuleExecParam.UserParams.User.PartnerId_Value);
            AvilysDbParam locationPartnerId = new AvilysDbParam("@LocationPartnerID", AvilysDbType.SmallInt, module.ModuleExecParam.UserParams.User.LocationPartnerId_Value);
            p.Add(filterName);
            p.Add(locationPartnerId);

            personPositionTree = dataManager.Execute("D114504F-D7C5-4696-9FA0-B6BCEF299099", DataCommandType.QueryByGuid, p, 0);

            if (personPositionTree != null && personPositionTree.Tables.Count > 0)
            {
                cbtreePersonPosition.DataSource = personPositionTree.Tables[0];
                cbtreePersonPosition.DisplayMembers = "Name";
                cbtreePersonPosition.ParentFieldNames = "ParentID";
                cbtreePersonPosition.ValueMember = "PartnerID";
                cbtreePersonPosition.AdvTree.ExpandAll();
            }
        }

        /// <summary>
        /// Always replaces dataEntityEx with a new User. When populateValuesFromControls is false,
        /// it stops there and the entity stays empty. For an existing record, the stored row is
        /// loaded first so any field the form lacks keeps its value, and then the form fields
        /// overwrite it, trimmed.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void NewDataEntityEx(Boolean populateValuesFromControls)
        {
            bool passwordChanged;
            bool noLocationSelected;

            dataEntityEx = new User(dataManager);

            if (!populateValuesFromControls)
                return;

            if (!newRecord)
            {
                dataEntityEx.LoadFromDataSet(dsMain, GetDataSetCurrentRowIndex(GetCurrentId(), GetIdFieldName()));
            }

            ((User)dataEntityEx).UserName_Value = txtUsername.Text.Trim();
            ((User)dataEntityEx).Title_Value = txtTitle.Text.Trim();
            ((User)dataEntityEx).FirstName_Value = txtFirstName.Text.Trim();
            ((User)dataEntityEx).LastName_Value = txtLastName.Text.Trim();
            ((User)dataEntityEx).Email_Value = txtEmail.Text.Trim();
            ((User)dataEntityEx).UTC_Expire = dtpExpirationDate.Value;

            // A blank or whitespace-only password box means "keep the current password". The
            // password and the temporary-password expiry (set to SqlDateTime.MinValue) are only
            // written when text was typed.
            passwordChanged = !string.IsNullOrWhiteSpace(txtPassword.Text.Trim());

            if (passwordChanged)
            {
                ((User)dataEntityEx).PasswordString = txtPassword.Text.Trim();
                ((User)dataEntityEx).UTC_Temppassexpires = SqlDateTime.MinValue;
            }

            ((User)dataEntityEx).IsActive_Value = chkIsActive.Checked;
            ((User)dataEntityEx).IsAdmin_Value = chkIsAdmin.Checked;

            ((User)dataEntityEx).PartnerId_Value = module.ModuleExecParam.UserParams.User.PartnerId_Value;

            // For example, a tree selection of 12 becomes Int16 12. No selection falls back to the
            // operator's PartnerId.
            noLocationSelected = cbtreePersonPosition.SelectedValue == null;

            if (!noLocationSelected)
                ((User)dataEntityEx).LocationPartnerId_Value = Convert.ToInt16(cbtreePersonPosition.SelectedValue);
            else
            {
                ((User)dataEntityEx).LocationPartnerId_Value = module.ModuleExecParam.UserParams.User.PartnerId_Value;
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure shows its message, focuses the field
        /// if possible and returns false. The order is username, admin email, email format,
        /// password rules, password match and last admin.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override Boolean ValidateUserInput()
        {
            if (txtUsername.Text.Trim() == "")
            {
                MessageBox.Show(Msg_UsernameNeeded, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (txtUsername.CanFocus)
                {
                    txtUsername.Focus();
                }
                return false;
            }

            // An admin must have an email. A non-admin may leave it blank, and a blank email also
            // skips the format check below.
            if (chkIsAdmin.Checked && txtEmail.Text.Trim() == "")
            {
                MessageBox.Show(Msg_EmailMandatoryForAdmins, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (txtEmail.CanFocus)
                {
                    txtEmail.Focus();
                }
                return false;
            }

            if (txtEmail.Text.Trim() != "" && !AvilysGlobal.IsValidEmail(txtEmail.Text.Trim()))
            {
                MessageBox.Show(Msg_InvalidEmail, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (txtEmail.CanFocus)
                {
                    txtEmail.Focus();
                }
                return false;
            }

            // ValidatePassword shows its own message and sets focus, so nothing more is needed
            // here.
            if (!ValidatePassword())
            {
                return false;
            }

            // The raw texts are compared, not trimmed ones. So "abc " and "abc" count as a
            // mismatch even though saving trims the password.
            if (txtPassword.Text != txtRePassword.Text)
            {
                MessageBox.Show(Msg_PasswordsMismatch, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (txtPassword.CanFocus)
                {
                    txtPassword.Focus();
                }
                return false;
            }

            // Only for an existing record being set to non-admin. If it is the only admin, the box
            // is checked again and the save is refused. CurrentRecordIsLastAdmin can throw when no
            // grid row is current or the query fails.
            if (!newRecord && !chkIsAdmin.Checked && CurrentRecordIsLastAdmin())
            {
                MessageBox.Show(Msg_CannotRemoveLastAdmin, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                chkIsAdmin.Checked = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// After the base prepares a new record, it defaults the user to active, makes the admin
        /// box editable only for admin operators and selects the first tree node.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void btnAdd_Click(Object sender, EventArgs e)
        {
            base.btnAdd_Click(sender, e);

            chkIsActive.Checked = true;
            chkIsAdmin.Enabled = module.ModuleExecParam.UserParams.User.IsAdmin_Value;

            if (txtUsername.CanFocus)
            {
                txtUsername.Focus();
            }

            cbtreePersonPosition.SelectedIndex = 0;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void btnDelete_Click(Object sender, EventArgs e)
        {
            // Confirmation comes first, so the guards below run only after the user answers Yes.
            if (MessageBox.Show(Msg_DeleteUser, Msg_Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // Whether the record is an admin is read from chkIsAdmin, so it reflects the record
            // currently bound to the form.
            if (!module.ModuleExecParam.UserParams.User.IsAdmin_Value && CurrentRecordIsAdmin())
            {
                MessageBox.Show(Msg_CannotModifyAdmin, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (IsLoggedInUser())
            {
                MessageBox.Show(Msg_CannotDeleteLoggedInUser, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            base.btnDelete_Click(sender, e);
        }
        
        /// <summary>
        /// Returns false when dsMain has no rows or the current grid row index is past the table's
        /// rows. Otherwise it compares the selected id with the logged-in user's id.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private Boolean IsLoggedInUser()
        {
            if (dsMain == null || dsMain.Tables.Count <= 0 || dsMain.Tables[0].Rows.Count <= 0 || grdMain.CurrentRow == null ||
                dsMain.Tables[0].Rows.Count <= grdMain.CurrentRow.Index)
            {
                return false;
            }
            return GetCurrentId() == module.ModuleExecParam.UserParams.User.Id_Value;
        }

        /// <summary>
        /// Runs the base handling, then clears the password boxes. In edit mode, or without a valid
        /// current row inside dsMain, the controls are simply unbound and rebound. Otherwise the
        /// row is found by id, and an index of -1 (id not in dsMain) clears the temporary User and
        /// rebinds.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void MainList_SelectionChanged(Object sender, EventArgs e)
        {
            User currRowUser;
            Int32 i;
            Boolean suppressLoadDataEntity;

            base.MainList_SelectionChanged(sender, e);

            txtPassword.Text = "";
            txtRePassword.Text = "";

            if (!Saved || grdMain.DataSource == null || grdMain.Rows.Count <= 0 || GetGridCurrentRowIndex() <= -1 || dsMain == null || dsMain.Tables.Count <= 0 ||
                GetGridCurrentRowIndex() >= dsMain.Tables[0].Rows.Count)
            {
                UnbindControls();
                BindControls();
                return;
            }

            currRowUser = new User(dataManager);

            i = GetDataSetCurrentRowIndex(GetCurrentId(), GetIdFieldName());

            suppressLoadDataEntity = i <= -1;

            if (!suppressLoadDataEntity)
            {
                currRowUser.LoadFromDataSet(dsMain, i);
            }
            else
            {
                currRowUser.Clear();
                UnbindControls();
                BindControls();
            }
        }

        /// <summary>
        /// Non-admin operators cannot open an admin record for editing. After base editing starts,
        /// the admin box is editable only for admin operators.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void btnEdit_Click(Object sender, EventArgs e)
        {
            if (!module.ModuleExecParam.UserParams.User.IsAdmin_Value && CurrentRecordIsAdmin())
            {
                MessageBox.Show(Msg_CannotModifyAdmin, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            base.btnEdit_Click(sender, e);
            chkIsAdmin.Enabled = module.ModuleExecParam.UserParams.User.IsAdmin_Value;
        }

        /// <summary>
        /// Remembers the current row's first cell as the id to reselect after the save, because the
        /// save can reload the grid. A new record keeps a bookmark of 0, so the reselect lookup
        /// below normally finds no row and returns.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void btnSave_Click(Object sender, EventArgs e)
        {
            DataRow[] dataRows;

            bookMark = 0;

            if (!newRecord)
            {
                bookMark = grdMain.CurrentRow.Cells[0].Value;
            }

            try
            {
                base.btnSave_Click(sender, e);
            }
            catch (Exception er)
            {
                // The exception text is matched case-insensitively. If it names users_UserName or
                // UN_Users, the duplicate-username message is shown; anything else gets the
                // generic save message. Either way the method returns before reselecting.
                if (!er.Message.ToLower().Contains(("users_UserName").ToLower()) && !er.Message.ToLower().Contains(("UN_Users").ToLower()))
                {
                    MessageBox.Show(Msg_UnableToSaveProfile, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(Msg_DuplicateUsername, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                if (txtUsername.CanFocus)
                    txtUsername.Focus();
                return;
            }

            if (dsMain == null || dsMain.Tables.Count <= 0 || dsMain.Tables[0].Rows.Count <= 0)
            {
                return;
            }

            // For example, a bookmark of 17 gives the filter "ID = 17" on dsMain table 0.
            dataRows = dsMain.Tables[0].Select(string.Format("ID = {0}", bookMark.ToString()));
            if (dataRows.Length <= 0)
            {
                return;
            }

            // The row's position in the table is used as the grid row index, and the current cell
            // is moved to column 1 of that row. Any exception is ignored, leaving the selection as
            // the save left it.
            try
            {
                grdMain.Rows[dsMain.Tables[0].Rows.IndexOf(dataRows[0])].Selected = true;
                grdMain.CurrentCell = grdMain.SelectedRows[0].Cells[1];
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the admin checkbox, so the answer depends on the record bound to the form at that
        /// moment.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected virtual Boolean CurrentRecordIsAdmin()
        {
            return chkIsAdmin.Checked;
        }

        /// <summary>
        /// Throws when there is no current grid row within dsMain, and throws an Exception carrying
        /// ErrMsg when the admin query fails. It returns true only when exactly one admin row comes
        /// back and its ID equals the current row's first cell. For example, one admin with ID 5
        /// while row 5 is current gives true; two admins give false.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected virtual Boolean CurrentRecordIsLastAdmin()
        {
            List<AvilysDbParam> p; AvilysDbParam m; DataSet dsAdmins;

            if (dsMain == null || dsMain.Tables.Count <= 0 || dsMain.Tables[0].Rows.Count <= 0 || grdMain.CurrentRow == null ||
                dsMain.Tables[0].Rows.Count <= grdMain.CurrentRow.Index)
            {
                throw new NullReferenceException();
            }

            p = new List<AvilysDbParam>();
            m = new AvilysDbParam("@ApplicationID", AvilysDbType.SmallInt, module.ModuleExecParam.UserParams.User.PartnerId_Value);
            p.Add(m);
            dsAdmins = dataManager.Execute("043D3182-962E-4572-AF09-24ADE54A165D", DataCommandType.QueryByGuid, p, 0);

            if (!dataManager.Result)
            {
                throw new Exception(dataManager.ErrMsg);
            }

            if (dsAdmins == null || dsAdmins.Tables.Count <= 0 || dsAdmins.Tables[0].Rows.Count <= 0)
            {
                return false;
            }

            return dsAdmins.Tables[0].Rows.Count == 1 && Convert.ToInt32(dsAdmins.Tables[0].Rows[0].Field<Object>("ID")) == Convert.ToInt32(grdMain.CurrentRow.Cells[0].Value);
        }
        
        /// <summary>
        /// Starts another module with the selected user's id as its start value. The request is
        /// stored in the global variable list under its Id for the duration of ExecuteModule and
        /// removed afterwards. The wait cursor is shown during the call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected virtual void btnPrivileges_Click(Object sender, EventArgs e)
        {
            String key;
            String moduleUID;
            ModuleRequestParam request;

            this.Cursor = Cursors.AppStarting;
            key = new Guid("9EB93A5C-40B5-4903-BF54-C91B52F387A4").ToString();
            moduleUID = new Guid("7cd4403b-2555-4c7a-b1b6-86b56f919562").ToString();

            request = new ModuleRequestParam("Biller.UserMgmt.PrivilegeMgr.StartParam", key, moduleUID);
            request.StartParamValues.Add(Convert.ToInt32(grdMain.CurrentRow.Cells[0].Value));
            ((IAvilysModuleExecParamBase)module.ModuleExecParam).DataParams.GlobalVarList.Add(request.Id, request);
            ExecuteModule(moduleUID);

            ((IAvilysModuleExecParamBase)module.ModuleExecParam).DataParams.GlobalVarList.Remove(request.Id);
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Colours the password boxes by the saved flag, like the other bound fields, and sets the
        /// tree's text colour as well.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void SetDataBoundControlsColor()
        {
            base.SetDataBoundControlsColor();
            txtPassword.BackColor = GetDataColor(saved);
            txtRePassword.BackColor = GetDataColor(saved);
            SetTreeColor(cbtreePersonPosition);
        }

        /// <summary>
        /// The id comes from the ID cell of the first selected row, and -1 means no selection.
        /// EnableControls and IsLoggedInUser rely on that value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override Int32 GetCurrentId()
        {
            if (grdMain.SelectedRows.Count != 0)
                return Convert.ToInt32(grdMain.SelectedRows[0].Cells["ID"].Value);

            return -1;
        }

        /// <summary>
        /// Column name passed to GetDataSetCurrentRowIndex when looking up the current record's row
        /// in dsMain.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override String GetIdFieldName()
        {
            return "Id";
        }

        /// <summary>
        /// Forces the tree's background back to the data colour whenever something else changes it.
        /// The compare means the handler's own assignment causes at most one further call, which
        /// then finds the colours equal.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void cbtreePersonPosition_BackColorChanged(object sender, EventArgs e)
        {
            Color tpcolor;

            if (sender == null)
                return;

            tpcolor = this.GetDataColor(saved);

            if (tpcolor != (sender as ComboTree).BackColor)
            {
                (sender as ComboTree).BackColor = tpcolor;
            }
        }

        /// <summary>
        /// The text colour is reapplied on focus so the tree still shows the browse or edit state
        /// after getting focus.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void cbtreePersonPosition_GotFocus(Object sender, EventArgs e)
        {
            if (sender == null)
                return;

            SetTreeColor(sender);
        }

        /// <summary>
        /// Browsing (saved) uses grey text and editing uses normal text. The tree is refreshed only
        /// when the colour actually changes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void SetTreeColor(Object sender)
        {
            Color color;

            if (sender == null)
                return;

            if (saved)
                color = SystemColors.GrayText;
            else
                color = SystemColors.ControlText;

            if ((sender as ComboTree).ForeColor != color)
            {
                (sender as ComboTree).ForeColor = color;
                (sender as ComboTree).Refresh();
            }
        }

        /// <summary>
        /// A blank password is accepted, because it keeps the current one. Otherwise the minimum
        /// length starts at 4 and is replaced by the MinPasswordLength setting when that row exists
        /// and parses. A failed query shows the connection message and rejects. For example, a
        /// setting of "8" and the password "abc123" (6 characters) gives the too-short message with
        /// 8.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private Boolean ValidatePassword()
        {
            Int32 minLength;
            List<AvilysDbParam> p;
            DataSet dsSettings;

            if (txtPassword.Text.Trim().Length == 0)
                return true;

            minLength = 4;
            p = new List<AvilysDbParam>();
            p.Add(new AvilysDbParam("@Operator", AvilysDbType.SmallInt, (Object)module.ModuleExecParam.UserParams.User.PartnerId_Value));

            dsSettings = dataManager.Execute("DD76F4C0-75F7-4A51-BCA0-D502E72C856B", DataCommandType.QueryByGuid, p, 0);

            if (!dataManager.Result || dsSettings == null || dsSettings.Tables.Count <= 0)
            {
                MessageBox.Show(string.Format(Msg_UnableToConnect, dataManager.ErrMsg), Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (txtPassword.CanFocus)
                    txtPassword.Focus();
                return false;
            }

            if (dsSettings.Tables[0].Rows.Count > 0)
            {
                try
                {
                    // The setting is read as text and converted. A missing or non-numeric value
                    // throws, is ignored here, and leaves the default of 4.
                    minLength = Convert.ToInt32(dsSettings.Tables[0].Rows[0].Field<String>("MinPasswordLength"));
                }
                catch
                {
                }
            }

            if (txtPassword.Text.Trim().Length >= minLength)
                return true;

            MessageBox.Show(string.Format(Msg_PasswordTooShort, minLength.ToString()), Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (txtPassword.CanFocus)
                txtPassword.Focus();
            return false;
        }

        /// <summary>
        /// After the base switches language, the tooltips are attached again so they use the hint
        /// strings for the new language.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void Translator_LanguageChanged(String Language)
        {
            base.Translator_LanguageChanged(Language);
            this.AddSuperTooltip(gbUserType, "", Hint_gbUserType);
            this.AddSuperTooltip(txtUsername, "", Hint_txtUsername);
            this.AddSuperTooltip(txtTitle, "", Hint_txtTitle);
            this.AddSuperTooltip(txtFirstName, "", Hint_txtFirstName);
            this.AddSuperTooltip(txtLastName, "", Hint_txtLastName);
            this.AddSuperTooltip(txtEmail, "", Hint_txtEmail);
            this.AddSuperTooltip(cbtreePersonPosition, "", Hint_cbtreePersonPosition);
            this.AddSuperTooltip(txtPassword, "", Hint_txtPassword);
            this.AddSuperTooltip(txtRePassword, "", Hint_txtRePassword);
            this.AddSuperTooltip(dtpExpirationDate, "", Hint_dtpExpirationDate);
            this.AddSuperTooltip(chkIsActive, "", Hint_chkIsActive);
            this.AddSuperTooltip(chkIsAdmin, "", Hint_chkIsAdmin);
            this.AddSuperTooltip(btnPrivileges, "", Hint_btnPrivileges);
        }

        /// <summary>
        /// Enables the grid menu items by the operator's privilege level. Edit and Delete also need
        /// at least one row in dsMain.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ctxGridMain_Opening(Object sender, CancelEventArgs e)
        {
            mnuNew.Enabled = module.ModuleExecParam.UserParams.PrivilegeLevel == PrivilegeLevel.Administrator ||
                             module.ModuleExecParam.UserParams.PrivilegeLevel >= PrivilegeLevel.Insert;
            mnuEdit.Enabled = (module.ModuleExecParam.UserParams.PrivilegeLevel == PrivilegeLevel.Administrator ||
                               module.ModuleExecParam.UserParams.PrivilegeLevel >= PrivilegeLevel.Administrator) &&
                              dsMain != null && dsMain.Tables.Count > 0 &&
                              dsMain.Tables[0].Rows.Count > 0;
            mnuDelete.Enabled = (module.ModuleExecParam.UserParams.PrivilegeLevel == PrivilegeLevel.Administrator ||
                                 module.ModuleExecParam.UserParams.PrivilegeLevel >= PrivilegeLevel.InsertEditDelete) &&
                                dsMain != null && dsMain.Tables.Count > 0 &&
                                dsMain.Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// Colours each row by its IsActive value, read from the dsMain row with the same index.
        /// Active rows get normal system text colours. Inactive rows get grey text and a red
        /// selection background. Header cells (row -1) are skipped, and any failure falls back to
        /// default painting.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void grdMain_CellPainting(Object sender, DataGridViewCellPaintingEventArgs e)
        {
            Boolean isActive;

            try
            {
                if (dsMain == null || e.RowIndex == -1)
                    return;

                isActive = dsMain.Tables[0].Rows[e.RowIndex].Field<bool>(dsMain.Tables[0].Columns["IsActive"]);

                if (isActive)
                {
                    e.CellStyle.ForeColor = SystemColors.WindowText;
                    e.CellStyle.SelectionForeColor = SystemColors.HighlightText;
                }
                else
                {
                    e.CellStyle.ForeColor = Color.Gray;
                    e.CellStyle.SelectionBackColor = Color.Red;
                    e.CellStyle.SelectionForeColor = Color.Gray;
                }
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Keeps the expiration date in step with the admin box, as EnableControls does. It has no
        /// effect while the box is disabled.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void chkIsAdmin_CheckedChanged(Object sender, EventArgs e)
        {
            if (!chkIsAdmin.Enabled)
                return;

            dtpExpirationDate.Enabled = lblExpirationDate.Enabled = !chkIsAdmin.Checked;
        }
        
        /// <summary>
        /// Disposes the designer component container when disposing, then lets the base form
        /// release the rest.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
