using Jalvorio.Oblenex.Module;
using Jalvorio.Oblenex.Common.Interfaces;

namespace LogReader
{
    class LogReaderDbUpdate
    {
        /// <summary>
        /// Builds the step run at database revision 11, with one script for MySQL and one for MS
        /// SQL.
        /// </summary>
        public static IAvilysDbUpdate BuildDbUpdate11()
        {
            IAvilysDbUpdate update = new AvilysDbUpdate();
            update.ExecuteAtRevisionNo = 11;
            update.MiscDbUpdateScriptMySql = @"
            ";
            update.MiscDbUpdateScriptMsSql = @"
            ";

            return update;
        }
    }
}
