 namespace Jalvorio.Oblenex.Common.Types
{
    /// <summary>
    /// Stored codes; the explicit values must not be renumbered.
    /// </summary>
    public enum AvilysActionLogType
    {
        BadAppLogin = 0,
        ApplicationLogin = 1,

        ModuleStart = 2,

        DataInsert = 3,
        DataEdit = 4,
        DataDelete = 5,

        DataImport = 6,
        DataExport = 7,
        TableTruncate = 8,

        Other = 9,

        // Module life-cycle actions mapped from AvilysModuleActionLogType (Batch, Close, Load, Logoff).
        RunningBatch = 10,
        Closing = 11,
        Loading = 12,
        LoggingOff = 13
    }
}
