/*
 * Result codes for data operations, with Success at 0 and the others numbered upward from 1 in
 * declaration order.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum AvilysDataResultCode
    {
        Success = 0,
        Fail,
        InvalidRequest,
        RequestTimeout,
        NotSupported,
        None,
        DataCommandError,
        DatabaseConnectError,
        WebServiceConnectError,
        ServerSideProcessorInvokeError
    }
}
