using Jalvorio.Oblenex.Common.Interfaces;

namespace DbUpdates
{
    /// <summary>
    /// The stored commands of the group privileges form, on the framework tables avilysusergroups,
    /// avilysgroupprivileges and avilysusergroupprivileges. The framework stores the group
    /// insert, update and delete and the read of all levels of a group; it has nothing that writes
    /// avilysgroupprivileges.
    /// </summary>
    static class GroupPrivilegesDbUpdate
    {
        #region PUBLIC
        public static IAvilysDbUpdate BuildDbUpdate2()
        {
            IAvilysDbUpdate dbObject = new Jalvorio.Oblenex.Module.AvilysDbUpdate();

            // Each command is deleted before it is inserted, so running the script again replaces
            // the text. The same text serves both servers.
            dbObject.MiscDbUpdateScriptMsSql =
                // The groups of a partner whose name matches the search text. UserGroupId repeats
                // the ID, since the form keys its list on that name.
                "DELETE FROM avilysdbcommands WHERE ID = '5FCA0182-3FC3-41FD-A4DA-510819EB6207'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('5FCA0182-3FC3-41FD-A4DA-510819EB6207', 'SELECT ID, ID AS UserGroupId, NAME AS Name, PARTNERID FROM avilysusergroups WHERE PARTNERID = @PartnerId AND NAME LIKE @SearchText ORDER BY NAME');" +
                // The level row of one module of a group.
                "DELETE FROM avilysdbcommands WHERE ID = 'A6156D54-367C-4EC4-ADA8-AC72054BEC06'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('A6156D54-367C-4EC4-ADA8-AC72054BEC06', 'SELECT ID, MODULEID, PRIVILEGELEVEL FROM avilysgroupprivileges WHERE USERGROUPID = @UserGroupId AND MODULEID = @ModuleId');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'C604B857-8559-4754-A6EF-BE1DBD16B880'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('C604B857-8559-4754-A6EF-BE1DBD16B880', 'INSERT INTO avilysgroupprivileges (USERGROUPID, MODULEID, PRIVILEGELEVEL) VALUES (@UserGroupId, @ModuleId, @PrivilegeLevel)');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'FE6A6F72-EE2B-465A-B457-8BE32151B743'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('FE6A6F72-EE2B-465A-B457-8BE32151B743', 'UPDATE avilysgroupprivileges SET PRIVILEGELEVEL = @PrivilegeLevel WHERE ID = @Id');" +
                // Before a group is deleted: its memberships and its levels, the rows that refer
                // to it.
                "DELETE FROM avilysdbcommands WHERE ID = 'D5881385-AB28-4DC5-A1F6-CD261361D0C4'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('D5881385-AB28-4DC5-A1F6-CD261361D0C4', 'DELETE FROM avilysusergroupprivileges WHERE USERGROUPID = @UserGroupId; DELETE FROM avilysgroupprivileges WHERE USERGROUPID = @UserGroupId');";
            dbObject.MiscDbUpdateScriptMySql = dbObject.MiscDbUpdateScriptMsSql;

            // After the (empty) update of revision 1.
            dbObject.ExecuteAtRevisionNo = 2;
            return dbObject;
        }
        #endregion
    }
}
