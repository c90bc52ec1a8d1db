/*
 * Creates a new database update object on each call, gives MySQL the same script text as MS SQL by
 * copying that string, and marks the update for revision 1.
 */
using Jalvorio.Oblenex.Common.Interfaces;

namespace DbUpdates
{
    static class DbUpdateBuilder
    {
        #region PUBLIC
        public static IAvilysDbUpdate GetDbObject()
        {
            IAvilysDbUpdate dbObject;
            dbObject = new Jalvorio.Oblenex.Module.AvilysDbUpdate();

            string scriptMsSql = @"";
            dbObject.MiscDbUpdateScriptMsSql = scriptMsSql;
            dbObject.MiscDbUpdateScriptMySql = dbObject.MiscDbUpdateScriptMsSql;

            dbObject.ExecuteAtRevisionNo = 1;
            return dbObject;
        }
        #endregion
    }
}
