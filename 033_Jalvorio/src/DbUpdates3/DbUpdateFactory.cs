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
            // Adds two INT columns with no default, so existing privilege rows get NULL in both.
            _DbScript.MiscDbUpdateScriptMsSql =
                @"ALTER TABLE dbo.PRIVILEGE_ITEM ADD INITIAL_LEVEL INT                ,SECONDARY_LEVEL INT";
            // The same script text is used for both database engines.
            _DbScript.MiscDbUpdateScriptMySql = _DbScript.MiscDbUpdateScriptMsSql;
            // Ties this change to revision 1 of the module's database updates.
            _DbScript.ExecuteAtRevisionNo = 1;
            return _DbScript;
        }
    }
}
