/*
 * Export flag values; None is 0 and therefore the default.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum MultiLangExportFlag
    {
        None = 0,
        Exportable = 1,
        NotExportable = 2,
    }
}
