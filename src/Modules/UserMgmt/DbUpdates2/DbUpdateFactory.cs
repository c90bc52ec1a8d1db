using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Module;
using System.Windows.Forms;

namespace DbUpdates2
{
   internal static class DbUpdateFactory
    {
        public static IAvilysDbUpdate CreateInitialDbUpdate()
        {
            IAvilysDbUpdate newDbUpdate = new Jalvorio.Oblenex.Module.AvilysDbUpdate();

            // Runs at revision 1, before the security commands added at revision 24.
            newDbUpdate.ExecuteAtRevisionNo = 1;
            // The form's stored commands on the framework tables, each deleted before it is
            // inserted so that a rerun replaces it. The user list: the users of the operator's
            // partner whose location lies in the operator's location subtree, matching the filter
            // in user name, first or last name or e-mail; user type 0 all, 1 administrators, 2
            // the others. FullName falls back to the user name. No user of avilysusers is a
            // system user.
            newDbUpdate.MiscDbUpdateScriptMsSql =
                "DELETE FROM avilysdbcommands WHERE ID = '435FF6F6-43FC-4C2E-A5A5-4AE787998DB9'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('435FF6F6-43FC-4C2E-A5A5-4AE787998DB9', 'SELECT u.*, COALESCE(NULLIF(TRIM(CONCAT_WS('' '', u.FIRSTNAME, u.LASTNAME)), ''''), u.USERNAME) AS FullName, p.NAME AS LocationPartnerName, 0 AS IsSystemUser FROM avilysusers u LEFT JOIN avilyspartners p ON p.ID = u.LOCATIONPARTNERID WHERE u.PARTNERID = @Operator AND (u.USERNAME LIKE @Filter OR u.FIRSTNAME LIKE @Filter OR u.LASTNAME LIKE @Filter OR u.EMAIL LIKE @Filter) AND (@UserType <= 0 OR (@UserType = 1 AND u.ISADMIN = 1) OR (@UserType = 2 AND u.ISADMIN = 0)) AND u.LOCATIONPARTNERID IN (SELECT ID FROM avilyspartners WHERE PARTNERID = @Operator AND LFT BETWEEN (SELECT LFT FROM avilyspartners WHERE ID = @LocationPartnerID) AND (SELECT RGT FROM avilyspartners WHERE ID = @LocationPartnerID)) ORDER BY FullName');" +
                // The location tree: the partner's entries in the operator's location subtree,
                // keyed by their own ID.
                "DELETE FROM avilysdbcommands WHERE ID = 'D114504F-D7C5-4696-9FA0-B6BCEF299099'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('D114504F-D7C5-4696-9FA0-B6BCEF299099', 'SELECT ID AS PartnerID, PARENTID AS ParentID, NAME AS Name FROM avilyspartners WHERE PARTNERID = @filterName AND LFT BETWEEN (SELECT LFT FROM avilyspartners WHERE ID = @LocationPartnerID) AND (SELECT RGT FROM avilyspartners WHERE ID = @LocationPartnerID) ORDER BY LFT');";
            // One script serves both database types, so any edit must stay valid for each.
            newDbUpdate.MiscDbUpdateScriptMySql = newDbUpdate.MiscDbUpdateScriptMsSql;

            return newDbUpdate;

        }

        public static IAvilysDbUpdate CreateUpgradeDbUpdate()
        {

            IAvilysDbUpdate newDbUpdate = new Jalvorio.Oblenex.Module.AvilysDbUpdate();
            // Follows the initial update of revision 1.
            newDbUpdate.ExecuteAtRevisionNo = 24;
            // The security checks of the form: the active administrators of a partner, and the
            // partner's minimum password length, the general setting MinPassLength (no row: the
            // form keeps its default).
            newDbUpdate.MiscDbUpdateScriptMsSql =
                "DELETE FROM avilysdbcommands WHERE ID = '043D3182-962E-4572-AF09-24ADE54A165D'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('043D3182-962E-4572-AF09-24ADE54A165D', 'SELECT ID FROM avilysusers WHERE ISADMIN = 1 AND ISACTIVE = 1 AND PARTNERID = @ApplicationID');" +
                "DELETE FROM avilysdbcommands WHERE ID = 'DD76F4C0-75F7-4A51-BCA0-D502E72C856B'; INSERT INTO avilysdbcommands (ID, COMMANDTEXT) VALUES ('DD76F4C0-75F7-4A51-BCA0-D502E72C856B', 'SELECT VALUE AS MinPasswordLength FROM avilyssettings WHERE NAME = ''MinPassLength'' AND MODULEID = '''' AND USERID = 0 AND PARTNERID = @Operator');";
            // Shared with the MsSql script, as in the initial update.
            newDbUpdate.MiscDbUpdateScriptMySql = newDbUpdate.MiscDbUpdateScriptMsSql;

            return newDbUpdate;
        }
    }
}
