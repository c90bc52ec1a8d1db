/*
 * Kinds of data command; Query is member 0 and therefore the default.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum DataCommandType
    {
        Query,
        QueryByGuid,
        NonQuery,
        NonQueryByGuid,
        ServerSideProcessing
    }
}
