/*
 * Module-level action kinds. Values 0 to 6 sit three below the matching AvilysActionLogType
 * members; for example, DataInsert is 0 here and 3 there.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum AvilysModuleActionLogType
    {
        DataInsert = 0,
        DataEdit = 1,
        DataDelete = 2,

        DataImport = 3,
        DataExport = 4,
        TableTruncate = 5,

        Other = 6,

        // Module life-cycle actions; Execute is logged as AvilysActionLogType.ModuleStart.
        Batch = 7,
        Close = 8,
        Execute = 9,
        Load = 10,
        Logoff = 11
    }
}
