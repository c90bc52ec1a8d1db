/*
 * Lists users and shows, for the selected one, the user groups they belong to and a privilege
 * level per client module, then writes changes back through the data manager. GetData fills the
 * grid, and every selection change runs DisplayPrivilegeValues. That method resets the
 * PrivilegeControls, builds a new privilege manager for the user, ticks the user's groups, then
 * applies group levels and user levels. Clicking Edit snapshots the group check states. Save
 * compares the check boxes with that snapshot to change memberships, then writes each module's
 * level. clbUserGroups items and userGroupList must stay index-aligned, because checks are mapped
 * to groups by position.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Privileges;
using Jalvorio.Oblenex.Module;
using Jalvorio.Oblenex.Common.Interfaces;


namespace UserPrivileges
{
    public partial class UserPrivilegesForm : ModuleBaseDataGridViewX2Form2
    {
        #region Messages
        /// <summary>
        /// Heading of the error box in btnSave_Click; the exception message follows after a blank
        /// line.
        /// </summary>
        [Translatable]
        public string Msg_UnableToSave;
        #endregion

        #region Tooltips
        /// <summary>
        /// Given to each PrivilegeControl as the tooltip of its meter in BuildPrivilegeDisplayList.
        /// </summary>
        [Translatable]
        public string TT_PrivMeter;
        [Translatable]
        public string TT_PrivArrow;
        #endregion

        #region Hints
        /// <summary>
        /// Attached to gbUserStatus as a super tooltip whenever the language changes.
        /// </summary>
        [Translatable]
        public string Hint_gbUserStatus;
        [Translatable]
        public string Hint_clbGroupPrivileges;
        #endregion

        /// <summary>
        /// Its Modules collection decides which PrivilegeControls exist: one per client module.
        /// </summary>
        private AvilysModuleHost ModuleHost;

        /// <summary>
        /// User Privilege Manager 
        /// </summary>
        private AvilysUserPrivilegeMgr privMgr;
        /// <summary>
        /// Filled in the same order as clbUserGroups items, so list-box index i is group
        /// userGroupList[i].
        /// </summary>
        private List<UserGroup> userGroupList;
        /// <summary>
        /// Check states captured when Edit is clicked; UpdateUserGroup writes only the groups whose
        /// box differs from this snapshot.
        /// </summary>
        private List<bool> checkStateList;
        /// <summary>
        /// Id of the selected grid row, or 0 when no valid row is selected; SaveUserPrivilegeLevel
        /// saves for this user.
        /// </summary>
        private int selectedUserId;

        //Events
        protected override void MainList_SelectionChanged(object sender, EventArgs e)
        {
            base.MainList_SelectionChanged(sender, e);

            // The Id cell is read only when the current row index lies inside the loaded table's
            // rows; otherwise the id falls back to 0.
            if ((grdMain.SelectedRows.Count > 0) && (dsMain.Tables.Count > 0) && (GetGridCurrentRowIndex() > -1)
                && (dsMain.Tables[0].Rows.Count > GetGridCurrentRowIndex()))
            {
                // Cell 0 is colId, the first designer column, bound to "Id".
                selectedUserId = Convert.ToInt32(grdMain.SelectedRows[0].Cells[0].Value);
            }
            else
            {
                selectedUserId = 0;
            }

            // Runs on every selection change, so with id 0 the privilege controls end up reset and
            // all group boxes unticked.
            DisplayPrivilegeValues(selectedUserId);
        }

        //Data Initialize
        protected override void GetData()
        {
            if (dataManager == null)
            {
                return;
            }

            List<AvilysDbParam> parameters = new List<AvilysDbParam>();
            ModuleRequestParam mrParam = new ModuleRequestParam();
            string commandText = "";
            // When a request aimed at this module is found among the global variables, its first
            // start value is used as a user id and the list shows that user; the search box and
            // status filter are then not used.
            if (GetInstanceRequestParam(ref mrParam))
            {
                // The first start value must hold a boxed int; the cast throws for any other type.
                AvilysDbParam param = new AvilysDbParam(AvilysGlobalVarConstants.USERID_GLOBALVAR, AvilysDbType.Int, (int)mrParam.StartParamValues[0]);
                parameters.Add(param);
                commandText = "A08AA551-FF3F-41AE-B9DF-54AEC7CB344E";
            }
            else
            {
                // The trimmed search text is wrapped in % wildcards, so "ann " becomes "%ann%" and
                // an empty box gives "%%".
                AvilysDbParam param1 = new AvilysDbParam("filter_string", AvilysDbType.VarChar, "%" + txtSearch.Text.Trim() + "%");
                AvilysDbParam param2 = new AvilysDbParam("user_status", AvilysDbType.Int, GetSelectedRadioButton(gbUserStatus));
                // qry_type receives the running user's PartnerId_Value, and loc_partner_id
                // receives their LocationPartnerId_Value.
                AvilysDbParam param3 = new AvilysDbParam("qry_type", AvilysDbType.Int, module.ModuleExecParam.UserParams.User.PartnerId_Value);
                AvilysDbParam param4 = new AvilysDbParam("loc_partner_id", AvilysDbType.Int, module.ModuleExecParam.UserParams.User.LocationPartnerId_Value);

                parameters.Add(param1);
                parameters.Add(param2);
                parameters.Add(param3);
                parameters.Add(param4);

                commandText = "F98AED34-7930-4D99-AC0A-AA6D0AEFD936";
            }

            dsMain = dataManager.Execute(commandText, DataCommandType.QueryByGuid, parameters, 0);

            // A null result or an empty table set returns before binding, so the grid keeps its
            // previous data source.
            bool hideObject = (dsMain == null) ? true : (dsMain.Tables.Count <= 0);
            if (hideObject)
            {
                return;
            }

            grdMain.DataSource = dsMain.Tables[0];
            foreach (DataGridViewColumn col in grdMain.Columns)
            {
                // Only columns bound to Id, PartnerName, DepartmentName or Name stay visible. This
                // hides ALL, BP1 and Code and shows the Id column, which the designer hides.
                col.Visible = (col.DataPropertyName == "Id" || col.DataPropertyName == "PartnerName" || col.DataPropertyName == "DepartmentName" || col.DataPropertyName == "Name");
            }

            // Controls are rebound only in the saved, non-editing state.
            if (saved)
            {
                BindControls();
            }
        }

        /// <summary>
        /// Rebuilds userGroupList and the list-box items together so their indices match; without a
        /// data manager both are left empty.
        /// </summary>
        protected virtual void FillUserGroups()
        {
            userGroupList.Clear();
            clbUserGroups.Items.Clear();

            if (dataManager == null)
            {
                return;
            }

            // Needs privMgr, which ModuleBaseForm_Load creates before calling this method.
            DataSet grpDs = privMgr.GetUserGroups();
            if (grpDs != null && grpDs.Tables.Count > 0)
            {
                foreach (DataRow row in grpDs.Tables[0].Rows)
                {
                    UserGroup usrGrp = new UserGroup(dataManager);
                    // Convert.ToInt32 on the boxed field accepts whichever integer type the column
                    // holds.
                    usrGrp.Id = Convert.ToInt32(row.Field<object>("Id"));
                    usrGrp.Name_Value = row.Field<string>("Name");

                    userGroupList.Add(usrGrp);
                    clbUserGroups.Items.Add(usrGrp.Name_Value);
                }
            }

        }

        /// <summary>
        /// All boxes are unticked first, so any early return leaves no group checked. The user id
        /// is taken from the grid's selected row.
        /// </summary>
        protected virtual void CheckSelectedUserGroups(int userId)
        {
            DataSet selUsrGrpDs = null;

            //clear first the check state of the user group listbox
            ClearUserGroupsListboxCheckState();

            if (grdMain.SelectedRows.Count <= 0)
            {
                return;
            }

            // Returns when no table is loaded or the selected row index is past the table's last
            // row.
            if (dsMain.Tables.Count > 0 ? dsMain.Tables[0].Rows.Count <= grdMain.SelectedRows[0].Index : true)
            {
                return;
            }

            selUsrGrpDs = privMgr.GetSelectedUserGroups(Convert.ToInt32(grdMain.SelectedRows[0].Cells[0].Value));

            if (selUsrGrpDs != null && selUsrGrpDs.Tables.Count > 0 && selUsrGrpDs.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in selUsrGrpDs.Tables[0].Rows)
                {
                    // List indices line up with userGroupList because FillUserGroups adds to both
                    // in the same order; a group id the user holds that is not in the list is
                    // ignored. The rows are memberships, so the group is in USERGROUPID.
                    int index = userGroupList.FindIndex(ug => ug.Id_Value == Convert.ToInt32(row.Field<object>("UserGroupId")));
                    if (index > -1)
                    {
                        clbUserGroups.SetItemChecked(index, true);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the panel's contents with one PrivilegeControl per host module, each docked to
        /// the top.
        /// </summary>
        protected virtual void BuildPrivilegeDisplayList()
        {
            bool wasVisible = pnlPrivileges.Visible;
            // Hides the panel while it is emptied and refilled; it is shown again only if it was
            // visible before.
            if (wasVisible)
            {
                pnlPrivileges.Visible = false;
            }

            foreach (Control ctrl in pnlPrivileges.Controls)
                ctrl.Dispose();

            pnlPrivileges.Controls.Clear();

            foreach (AvilysClientModule cm in ModuleHost.Modules)
            {
                PrivilegeControl.PrivilegeControl priv = new PrivilegeControl.PrivilegeControl();
                // The string form of the module Id is the key that SearchPriviligeControl and
                // SaveUserPrivilegeLevel match on.
                priv.ModuleId = cm.Module.Id.ToString();

                // get module name from translator
                priv.DisplayName = module.ModuleExecParam.UiParams.Translator.Translate(cm.Module.GetType(), 
                                        ((IAvilysModule)cm.Module).Placement.ButtonPlacement.ButtonName, 
                                        ((IAvilysModule)cm.Module).Placement.ButtonPlacement.ButtonText,
                                        false);

                priv.ModuleIcon = ((IAvilysModule)cm.Module).Placement.ButtonPlacement.ButtonImage;

                priv.EditingColor = GetDataColor(false);
                priv.ForeColor = Color.MidnightBlue;
                priv.MeterToolTip = TT_PrivMeter;
                priv.ArrowToolTip = TT_PrivArrow;

                pnlPrivileges.Controls.Add(priv);

                priv.Dock = DockStyle.Top;
            }

            if (!wasVisible)
            {
                return;
            }

            pnlPrivileges.Visible = true;
        }

        /// <summary>
        /// Resets each PrivilegeControl and skips any other control in the panel.
        /// </summary>
        protected virtual void InitPrivilegeValues()
        {
            foreach (Control ctrl in pnlPrivileges.Controls)
            {
                if (ctrl is PrivilegeControl.PrivilegeControl)
                {
                    ((PrivilegeControl.PrivilegeControl)ctrl).Reset();
                }
            }
        }

        protected virtual void DisplayPrivilegeValues(int userId)
        {
            // The order is reset, new manager for this user, then group ticks. An id of 0 stops
            // after these steps with blank controls.
            InitPrivilegeValues();
            InitPrivilegeManager(userId);
            CheckSelectedUserGroups(userId);

            if (userId <= 0)
            {
                return;
            }

            // Group levels are applied first and switch on overriding. The user pass then reloads
            // PrivilegeList and sets user levels on top. Privileges whose module has no control
            // are ignored.
            privMgr.LoadPrivileges(PrivilegeType.Group, userId);
            foreach (IPrivilege priv in privMgr.PrivilegeList)
            {
                PrivilegeControl.PrivilegeControl ctrl = SearchPriviligeControl(priv.ModuleId_Value);
                if (ctrl != null)
                {
                    ctrl.UseOverriding = true;
                    ctrl.GroupPrivilegeLevel = (int)priv.PrivilegeLevel_Value;
                }
            }


            privMgr.LoadPrivileges(PrivilegeType.User, userId);
            foreach (IPrivilege priv in privMgr.PrivilegeList)
            {
                PrivilegeControl.PrivilegeControl ctrl = SearchPriviligeControl(priv.ModuleId_Value);

                if (ctrl != null)
                {
                    ctrl.UserPrivilegeLevel = (int)priv.PrivilegeLevel_Value;
                }
            }
        }

        protected override void EnableControls()
        {
            base.EnableControls();

            // The privilege controls and group list can be edited only while not saved, that is,
            // in edit mode.
            foreach (Control ctrl in pnlPrivileges.Controls)
            {
                ctrl.Enabled = (!saved);
            }

            clbUserGroups.Enabled = (!saved);
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            // The snapshot is taken before the base handler enters edit mode, so it records the
            // stored memberships.
            SaveUserGroupCheckState();
            base.btnEdit_Click(sender, e);
        }

        protected override void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Memberships are written before levels. Saved is set and the display is reloaded
                // from the database only if both succeed. After an exception Saved keeps its
                // value, so EnableControls leaves the editors unlocked.
                UpdateUserGroup();
                SaveUserPrivilegeLevel();
                Saved = true;

                MainList_SelectionChanged(this, e);
            }
            catch (Exception x)
            {
                MessageBox.Show(Msg_UnableToSave + Environment.NewLine + Environment.NewLine + x.Message, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            this.EnableControls();
        }

        protected override void btnCancel_Click(object sender, EventArgs e)
        {
            // Re-running the selection handler replaces unsaved ticks and levels with the stored
            // ones.
            base.btnCancel_Click(sender, e);
            MainList_SelectionChanged(this, e);
        }

        protected override void ModuleBaseForm_Load(object sender, EventArgs e)
        {
            base.ModuleBaseForm_Load(sender, e);
            // Built for the module's own user so that FillUserGroups can query groups;
            // InitPrivilegeManager later replaces it per selected user.
            privMgr = new AvilysUserPrivilegeMgr(dataManager, moduleUserParams.User, false);
            FillUserGroups();
        }

        protected override void ModuleBaseForm_Shown(object sender, EventArgs e)
        {
            base.ModuleBaseForm_Shown(sender, e);
            // Gives the first selected row its group ticks and privilege levels once the form is
            // shown.
            MainList_SelectionChanged(this, e);
        }

        private void ClearUserGroupsListboxCheckState()
        {
            for (int i = 0; i < clbUserGroups.Items.Count; i++)
            {
                clbUserGroups.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// For example, three groups with only index 1 checked yield [false, true, false].
        /// </summary>
        private void SaveUserGroupCheckState()
        {
            checkStateList.Clear();

            for (int i = 0; i < clbUserGroups.Items.Count; i++)
            {
                checkStateList.Add(false);
            }

            foreach (int index in clbUserGroups.CheckedIndices)
            {
                checkStateList[index] = true;
            }
        }
        private void UpdateUserGroup()
        {
            // Relies on checkStateList having one entry per item, which holds when Edit was
            // clicked after the groups were filled. Snapshot [false, true, false] and boxes [true,
            // true, false] yield one call, adding group 0.
            for (int i = 0; i < clbUserGroups.Items.Count; i++)
            {
                if (clbUserGroups.GetItemChecked(i) != checkStateList[i])
                {
                    if (grdMain.SelectedRows.Count > 0 && dsMain.Tables.Count > 0 ? dsMain.Tables[0].Rows.Count > grdMain.SelectedRows[0].Index : false)
                    {
                        privMgr.SetGroupPrivilege(Convert.ToInt32(grdMain.SelectedRows[0].Cells[0].Value), userGroupList[i].Id_Value, clbUserGroups.GetItemChecked(i));
                    }
                }
            }
        }

        private void SaveUserPrivilegeLevel()
        {
            // Group privileges are reloaded so each control's level can be compared with what the
            // groups grant.
            InitPrivilegeManager(selectedUserId);
            privMgr.LoadPrivileges(PrivilegeType.Group, selectedUserId);

            // One parameter list is shared; only the module id and level values change per
            // control.
            List<AvilysDbParam> parameters = new List<AvilysDbParam>();
            AvilysDbParam paramUserId = new AvilysDbParam("UserId", AvilysDbType.Int, selectedUserId);
            AvilysDbParam paramModuleId = new AvilysDbParam("ModuleId", AvilysDbType.VarChar, "");
            AvilysDbParam paramPrivilegeLevel = new AvilysDbParam("PrivilegeLevel", AvilysDbType.Int, 0);
            string strProc;

            parameters.Add(paramUserId);
            parameters.Add(paramModuleId);
            parameters.Add(paramPrivilegeLevel);

            foreach (Control ctrl in pnlPrivileges.Controls)
            {
                if (ctrl is PrivilegeControl.PrivilegeControl)
                {
                    paramModuleId.Value = ((PrivilegeControl.PrivilegeControl)ctrl).ModuleId;
                    paramPrivilegeLevel.Value = ((PrivilegeControl.PrivilegeControl)ctrl).PrivilegeLevel;

                    IPrivilege groupPriv = privMgr.PrivilegeList.Find(p => p.ModuleId_Value == ((PrivilegeControl.PrivilegeControl)ctrl).ModuleId);

                    // The GUID command runs in two cases and the loop then moves on. First, a
                    // group grants the module and the control's level equals both that group level
                    // and its GroupPrivilegeLevel (for example 2, 2 and 2). Second, no group
                    // grants the module and the level is 0.
                    if (groupPriv != null ? 
                        (((int)groupPriv.PrivilegeLevel_Value) == ((PrivilegeControl.PrivilegeControl)ctrl).PrivilegeLevel) && ((PrivilegeControl.PrivilegeControl)ctrl).PrivilegeLevel == ((PrivilegeControl.PrivilegeControl)ctrl).GroupPrivilegeLevel
                        : ((PrivilegeControl.PrivilegeControl)ctrl).PrivilegeLevel == 0)
                    {
                        strProc = "E7F9AB92-D708-408A-9AC8-35C4C96CA373";
                        dataManager.Execute(strProc, DataCommandType.NonQueryByGuid, parameters, 0);
                        continue;
                    }

                    // Reached with a level of 0 or less only when a group level exists and
                    // differs; nothing is written then.
                    if (((PrivilegeControl.PrivilegeControl)ctrl).PrivilegeLevel <= 0)
                    {
                        continue;    
                    }

                    strProc = "";
                    // If the lookup query returns rows, the row is edited; otherwise it is
                    // inserted. For example, group level 2 with control level 3 ends here.
                    DataSet ds = dataManager.Execute("4989DE42-5A66-4D9E-81B4-AF2DD102CF31", DataCommandType.QueryByGuid, parameters, 0);
                    if (ds != null && ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count > 0 : false)
                    {
                        strProc = ProcDefinitions.EditUserPrivilege;
                    }
                    else
                    {
                        strProc = ProcDefinitions.InsertUserPrivilege;
                    }
                    dataManager.Execute(strProc, DataCommandType.NonQueryByGuid, parameters, 0);
                }
            }
        }

        /// <summary>
        /// Linear scan returning the first control whose ModuleId matches, or null when none does.
        /// </summary>
        private PrivilegeControl.PrivilegeControl SearchPriviligeControl(string privilegeModuleId)
        {
            foreach (Control ctrl in pnlPrivileges.Controls)
            {
                if (ctrl is PrivilegeControl.PrivilegeControl)
                {
                    if (((PrivilegeControl.PrivilegeControl)ctrl).ModuleId == privilegeModuleId)
                    {
                        return (PrivilegeControl.PrivilegeControl)ctrl;
                    }
                }
            }

            return null;
        }

        private void InitPrivilegeManager(int userId)
        {
            // A User with only Id set is enough for the manager. Each call replaces privMgr and
            // clears its PrivilegeList.
            User user = new User(dataManager);
            user.Id = userId;

            privMgr = new AvilysUserPrivilegeMgr(dataManager, user, false);
            privMgr.PrivilegeList.Clear();
        }

        private bool GetInstanceRequestParam(ref ModuleRequestParam requestParam)
        {
            // Takes the first ModuleRequestParam addressed to this module; requestParam is left
            // unchanged when none matches.
            foreach (object g_v in module.ModuleExecParam.DataParams.GlobalVarList.Values)
            {
                if ((g_v is ModuleRequestParam))
                {
                    // Guid.ToString() yields the lowercase hyphenated form, and == is
                    // case-sensitive, so DestinationModuleId must be stored in that form.
                    if (((ModuleRequestParam)g_v).DestinationModuleId == new Guid(UserPrivilegeDefinitions.UserPrivilege.Guid).ToString())
                    {
                        requestParam = (ModuleRequestParam)g_v;
                        return true;
                    }
                }
            }
            return false;
        }

        protected override void Translator_LanguageChanged(string Language)
        {
            base.Translator_LanguageChanged(Language);

            // Re-attached after the base translation so that the hints use the newly translated
            // texts; the titles are empty.
            AddSuperTooltip(gbUserStatus, "", Hint_gbUserStatus);
            AddSuperTooltip(clbUserGroups, "", Hint_clbGroupPrivileges);
        }
    }
}
