using System.Collections.Generic;
using System;
using System.Linq;
using System.Data;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;


namespace Jalvorio.Oblenex.Privileges
{
    /// <summary>
    /// Class for managing user privileges.
    /// </summary>
    public class AvilysUserPrivilegeMgr : IAvilysUserPrivilegeMgr
    {
        //Fields
        private IAvilysDataMgr dataManager;
        /// <summary>
        /// Holds one entry per module for the current user; the load merge and GetPrivilege both
        /// assume a module appears at most once.
        /// </summary>
        private List<IPrivilege> privilegeList;
        private IUser user;

        /// <summary>
        /// Constructs the class with the user as the starting context.
        /// </summary>
        /// <param name="user">The user whose privileges are to be managed.</param>
        public AvilysUserPrivilegeMgr(IAvilysDataMgr dataManager, IUser user, bool loadPrivileges)
        {
            this.dataManager = dataManager;
            this.user = user;
            privilegeList = new List<IPrivilege>();
            
            // When loadPrivileges is false the list stays empty, so GetPrivilege returns None for
            // every module unless the user is an admin.
            if (loadPrivileges)
            {
                LoadPrivileges();
            }
        }

        //Methods
        private void LoadPrivileges()
        {
            if (privilegeList == null)
                privilegeList = new List<IPrivilege>();
            privilegeList.Clear();
            // Group rights must load before direct rights, because the merge below lets a direct
            // right override a group right but not the other way round.
            LoadPrivileges(PrivilegeType.Group, user.Id_Value);
            LoadPrivileges(PrivilegeType.User, user.Id_Value);            
        }

        /// <summary>
        /// Loads the group or direct privileges of the given user.
        /// </summary>
        public void LoadPrivileges(PrivilegeType privilegeType, int userId)
        {
            // An unlisted PrivilegeType leaves the procedure name empty, and the call below still
            // runs with it.
            string procedure = "";
            
            switch (privilegeType)
            {
                case PrivilegeType.Group:
                    procedure = "8CABA27A-19B1-4C25-9F87-360141CCECF7";
                    break;
                case PrivilegeType.User:
                    procedure = "358E9D9E-8FB1-410B-A7AF-7044ABB032DE";
                    break;
            }

            List<AvilysDbParam> addParameters = new List<AvilysDbParam>();
            AvilysDbParam userId_Param = new AvilysDbParam("UserId", AvilysDbType.Int, userId);
            addParameters.Add(userId_Param);
            
            DataSet ds = dataManager.Execute(procedure, DataCommandType.QueryByGuid, addParameters, 0);

            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // The match is on module only, not user, because a single load reads rows for
                    // a single user.
                    IPrivilege foundPrivilege = privilegeList.Find(delegate(IPrivilege p) { return (p.ModuleId_Value == row.Field<string>("ModuleId")); });
                    if (foundPrivilege != null)
                    {
                        // A group row only lowers an existing level, so of two groups the smaller
                        // level wins. A direct row replaces it whenever its level is above zero.
                        // Example: a group gives 3, a direct row gives 1, the result is 1; a
                        // direct row of 0 leaves the 3.
                        if ((int)foundPrivilege.PrivilegeLevel_Value > Convert.ToInt32(row.Field<object>("PrivilegeLevel")) || (privilegeType == PrivilegeType.User && Convert.ToInt32(row.Field<object>("PrivilegeLevel")) > 0))
                        {
                            foundPrivilege.PrivilegeLevel_Value = (PrivilegeLevel)Convert.ToInt32(row.Field<object>("PrivilegeLevel"));
                        }
                    }
                    else
                    {
                        privilegeList.Add(new Privilege(dataManager, userId, row.Field<string>("ModuleId"), (PrivilegeLevel)Convert.ToInt32(row.Field<object>("PrivilegeLevel"))));
                        // The row came from the database, so marking it not new keeps a later Save
                        // from inserting a duplicate.
                        privilegeList[privilegeList.Count - 1].IsNew = false;
                    }
                }
            }
        }


        /// <summary>
        /// Retrieves all the available user groups in the Avilys system.
        /// </summary>
        /// <returns>A DataSet containing the user groups.</returns>
        public DataSet GetUserGroups()
        {
            List<AvilysDbParam> addParameters = new List<AvilysDbParam>();
            // Groups are listed by the partner of the managed user, not by a user ID.
            addParameters.Add(new AvilysDbParam("PartnerId", AvilysDbType.Int, user.PartnerId_Value));
            DataSet ds = dataManager.Execute("95B9E27F-DAAE-434E-ADDD-F52886904589", DataCommandType.QueryByGuid, addParameters, 0);
            return ds;
        }

        /// <summary>
        /// Retrieves the user groups that are already assigned to the given user.
        /// </summary>
        /// <param name="userId">The user ID.</param>
        /// <returns>A dataset containing the user's user groups.</returns>
        public DataSet GetSelectedUserGroups(int userId)
        {
            List<AvilysDbParam> addParameters = new List<AvilysDbParam>();
            AvilysDbParam userId_Param = new AvilysDbParam("UserId", AvilysDbType.Int, userId);
            addParameters.Add(userId_Param);
            DataSet ds = dataManager.Execute("08EE52C1-C55C-44F5-8380-9BC6A325ED2F", DataCommandType.QueryByGuid, addParameters, 0);
            return ds;
        }

        /// <summary>
        /// Allows or prevents a group of privileges to be granted to the user.
        /// </summary>
        /// <param name="userId">The user ID.</param>
        /// <param name="userGroupId">The user group ID.</param>
        /// <param name="assign">Specifies whether to grant or revoke privileges from the user.</param>
        public void SetGroupPrivilege(int userId, int userGroupId, bool assign)
        {
            if (assign)
            {
                AssignGroupPrivileges(userId, userGroupId);
            }
            else
            {
                RevokeGroupPrivileges(userId, userGroupId);
            }
        }

        /// <summary>
        /// Assigns a preset of privileges to the user based on the passed in user group ID.
        /// </summary>
        /// <param name="userId">The user ID.</param>
        /// <param name="userGroupId">The user group ID.</param>
        public void AssignGroupPrivileges(int userId, int userGroupId)
        {
            List<AvilysDbParam> addParameters = new List<AvilysDbParam>();
            AvilysDbParam userId_Param = new AvilysDbParam("UserId", AvilysDbType.Int, userId);
            AvilysDbParam userGroupId_Param = new AvilysDbParam("UserGroupId", AvilysDbType.Int, userGroupId);

            addParameters.Add(userId_Param);
            addParameters.Add(userGroupId_Param);

            DataSet ds = dataManager.Execute("B7463E85-E252-418D-A0BC-083784CF76BC", DataCommandType.QueryByGuid, addParameters, 0);

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // RecCount of zero means the user does not yet have this group, so a repeat
                // assignment does nothing. An empty result also skips the insert.
                if (Convert.ToInt32(ds.Tables[0].Rows[0].Field<object>("RecCount")) == 0)
                {
                    dataManager.Execute("C164BC4A-2C5F-4C00-9D72-2B83B39222B4", DataCommandType.NonQueryByGuid, addParameters, 0);

                    if (!dataManager.Result)
                    {
                        // The data manager reports failure through Result and ErrMsg rather than
                        // by throwing, so it is turned into an exception here.
                        throw new Exception(dataManager.ErrMsg);
                    }
                }
            }
        }

        /// <summary>
        /// Removes a group of privileges from a user based on the passed in user group ID.
        /// </summary>
        /// <param name="userId">The user ID.</param>
        /// <param name="userGroupId">The user group ID.</param>
        public void RevokeGroupPrivileges(int userId, int userGroupId)
        {
            List<AvilysDbParam> addParameters = new List<AvilysDbParam>();
            AvilysDbParam userId_Param = new AvilysDbParam("UserId", AvilysDbType.Int, userId);
            AvilysDbParam userGroupId_Param = new AvilysDbParam("UserGroupId", AvilysDbType.Int, userGroupId);
            addParameters.Add(userId_Param);
            addParameters.Add(userGroupId_Param);

            dataManager.Execute("1EBF789E-78D1-411E-A109-FCA01899E958", DataCommandType.NonQueryByGuid, addParameters, 0);

            if (!dataManager.Result)
            {
                throw new Exception(dataManager.ErrMsg);
            }
        }

        /// <summary>
        /// Retrieves the PrivilegeLevel object for the passed in user's privilege to the passed in module ID.
        /// </summary>
        /// <param name="moduleId">The module to be checked.</param>
        /// <returns>The corresponding PrivilegeLevel object.</returns>
        public PrivilegeLevel GetPrivilege(string moduleId)
        {
            // Admins get FullAccess for every module, whatever the list holds or whether it was
            // loaded.
            if (user.IsAdmin_Value)
            {
                return PrivilegeLevel.Administrator;
            }

            // Entries whose user ID differs from the current user are ignored, so a list set from
            // outside for another user yields None.
            IPrivilege foundPrivilege = privilegeList.Find(delegate(IPrivilege p) { return (p.UserId_Value == user.Id_Value && p.ModuleId_Value == moduleId); });
            if (foundPrivilege != null)
            {
                return foundPrivilege.PrivilegeLevel_Value;
            }
            return PrivilegeLevel.None;
        }

        /// <summary>
        /// Retrieves all the privileges from the given user group.
        /// </summary>
        /// <param name="userId">The user ID.</param>
        /// <param name="userGroupId">The user group ID.</param>
        public List<Privilege> GetGroupPrivileges(int userId, int userGroupId)
        {
            // This local list hides the field; the returned privileges are built for the given
            // user and are neither saved nor cached.
            List<Privilege> privilegeList = new List<Privilege>();
            List<AvilysDbParam> addParameters = new List<AvilysDbParam>();
            AvilysDbParam userGroupId_Param = new AvilysDbParam("UserGroupId", AvilysDbType.Int, userGroupId);
            addParameters.Add(userGroupId_Param);
            DataSet ds = dataManager.Execute("276086FC-50AD-4BF7-80F4-BEE1645558BC", DataCommandType.QueryByGuid, addParameters, 0);

            // A failed call or an empty result gives an empty list, not null.
            if (dataManager.Result && ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                Privilege privilege;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    privilege = new Privilege(dataManager);
                    privilege.UserId_Value = userId;
                    privilege.ModuleId_Value = row.Field<string>("ModuleId");
                    privilege.PrivilegeLevel_Value = (PrivilegeLevel)Convert.ToInt32(row.Field<object>("PrivilegeLevel"));
                    privilegeList.Add(privilege);
                }
            }

            return privilegeList;
        }

        /// <summary>
        /// Grants access to a module based on the privilege passed in.
        /// </summary>
        /// <param name="privilege">The privilege to be granted.</param>
        public void GrantPrivilege(IPrivilege privilege)
        {
            privilege.Save();

            // Only privileges for the managed user are cached. One for a module already in the
            // list replaces the cached entry, so GetPrivilege returns the new level.
            if (privilege.UserId_Value == user.Id_Value)
            {
                privilegeList.RemoveAll(delegate(IPrivilege p) { return (p.UserId_Value == privilege.UserId_Value && p.ModuleId_Value == privilege.ModuleId_Value); });
                privilegeList.Add(privilege);
            }
        }

        /// <summary>
        /// Updates the privilege level for a user.
        /// </summary>
        /// <param name="privilege">The privilege to be updated.</param>
        public void UpdatePrivilege(IPrivilege privilege)
        {
            IPrivilege currentPrivilege = privilegeList.Find(delegate(IPrivilege p) { return (p.UserId_Value == privilege.UserId_Value && p.ModuleId_Value == privilege.ModuleId_Value); });
            if (currentPrivilege != null)
            {
                // The passed object replaces the cached entry but is not saved here. Nothing
                // happens if the module is not cached.
                privilegeList[privilegeList.IndexOf(currentPrivilege)] = privilege;
            }
        }

        /// <summary>
        /// Clears the privilege list.
        /// </summary>
        public void Clear()
        {
            privilegeList.Clear();
        }

        /// <summary>
        /// Clears the privilege list and reloads the user's privileges.
        /// </summary>
        public void Reload()
        {
            Clear();
            // Reload clears first, so with no data manager or a user that is not real the list
            // stays empty afterwards.
            if (dataManager != null)
                if (User.RealUser)
                    LoadPrivileges();
        }

        //Properties
        /// <summary>
        /// The user whose privileges are managed.
        /// </summary>
        public IUser User
        {
            get { return user; }
            set
            {
                user = value;
                // Setting the user always reloads, which drops any privileges added or updated in
                // memory.
                Reload();
            }
        }

        /// <summary>
        /// Returns the list of privileges available to the user.
        /// </summary>
        public List<IPrivilege> PrivilegeList
        {
            get { return privilegeList; }
            // A null assigned here makes the privilege lookups throw until Reload creates a new
            // list through LoadPrivileges.
            set { privilegeList = value; }
        }
    }
}
