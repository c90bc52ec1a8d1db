namespace Jalvorio.Oblenex.Common.Types
{
    /// <summary>
    /// MySql is 0 and MsSql is 1; keep the order.
    /// </summary>
    public enum DatabaseProvider
    {
        MySql, MsSql,
        // Named by AvilysManager.GetMasterDbName; no connection string is built for it.
        PervasiveSql
    }
}
