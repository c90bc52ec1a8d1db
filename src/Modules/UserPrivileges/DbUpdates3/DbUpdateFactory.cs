using Jalvorio.Oblenex.Common.Interfaces;
using UserPrivileges;
using Jalvorio.Oblenex.Module;

namespace DbUpdates3
{
    internal static class DbUpdateFactory
    {
        public static IAvilysDbUpdate CreateDbUpdate()
        {
            IAvilysDbUpdate _DbScript = new AvilysDbUpdate();
            // The form's stored commands on the framework tables, each deleted before it is
            // inserted so that a rerun replaces it. The user list: the users of the operator's
            // partner whose location lies in the operator's location subtree, matching the filter
            // in user name, first or last name; status 0 all, 1 active, 2 inactive. Name is the
            // user name with the full name. The same columns for one user, asked for by id from
            // user management. A user's own level for a module: whether it is there, and its
            // removal (insert and update are the framework's commands).
            _DbScript.MiscDbUpdateScriptMsSql =
                "DELETE FROM avilysdbcommands WHERE ID = 'F98AED34-7930-4D99-AC0A-AA6D0AEFD936'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('F98AED34-7930-4D99-AC0A-AA6D0AEFD936', 'SELECT u.ID AS Id, CONCAT_WS('' '', u.USERNAME, CONCAT(''('', NULLIF(TRIM(CONCAT_WS('' '', u.FIRSTNAME, u.LASTNAME)), ''''), '')'')) AS Name, d.NAME AS DepartmentName FROM avilysusers u LEFT JOIN avilyspartners d ON d.ID = u.LOCATIONPARTNERID WHERE u.PARTNERID = @qry_type AND (u.USERNAME LIKE @filter_string OR u.FIRSTNAME LIKE @filter_string OR u.LASTNAME LIKE @filter_string) AND (@user_status <= 0 OR (@user_status = 1 AND u.ISACTIVE = 1) OR (@user_status = 2 AND u.ISACTIVE = 0)) AND u.LOCATIONPARTNERID IN (SELECT ID FROM avilyspartners WHERE PARTNERID = @qry_type AND LFT BETWEEN (SELECT LFT FROM avilyspartners WHERE ID = @loc_partner_id) AND (SELECT RGT FROM avilyspartners WHERE ID = @loc_partner_id)) ORDER BY u.USERNAME');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'A08AA551-FF3F-41AE-B9DF-54AEC7CB344E'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('A08AA551-FF3F-41AE-B9DF-54AEC7CB344E', 'SELECT u.ID AS Id, CONCAT_WS('' '', u.USERNAME, CONCAT(''('', NULLIF(TRIM(CONCAT_WS('' '', u.FIRSTNAME, u.LASTNAME)), ''''), '')'')) AS Name, d.NAME AS DepartmentName FROM avilysusers u LEFT JOIN avilyspartners d ON d.ID = u.LOCATIONPARTNERID WHERE u.ID = @p_user_id');" +
                "DELETE FROM avilysdbcommands WHERE ID = '4989DE42-5A66-4D9E-81B4-AF2DD102CF31'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('4989DE42-5A66-4D9E-81B4-AF2DD102CF31', 'SELECT ID FROM avilysuserprivileges WHERE USERID = @UserId AND MODULEID = @ModuleId');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'E7F9AB92-D708-408A-9AC8-35C4C96CA373'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('E7F9AB92-D708-408A-9AC8-35C4C96CA373', 'DELETE FROM avilysuserprivileges WHERE USERID = @UserId AND MODULEID = @ModuleId');";
            // The same script text is used for both database engines.
            _DbScript.MiscDbUpdateScriptMySql = _DbScript.MiscDbUpdateScriptMsSql;
            // Ties this change to revision 1 of the module's database updates.
            _DbScript.ExecuteAtRevisionNo = 1;
            return _DbScript;
        }
    }
}
