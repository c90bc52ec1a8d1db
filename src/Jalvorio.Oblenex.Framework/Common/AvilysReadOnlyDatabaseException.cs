using System;
using Jalvorio.Oblenex.Common.Interfaces;

namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// Thrown when the selected database can be read but not written, so its schema cannot be
    /// brought up to date.
    /// </summary>
    public class AvilysReadOnlyDatabaseException : Exception
    {
        public AvilysReadOnlyDatabaseException(IAvilysDataMgr dataManager, string databaseName)
            : base("The database '" + databaseName + "' is read-only.")
        {
        }
    }
}
