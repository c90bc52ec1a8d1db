using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using System.ServiceModel;

namespace Jalvorio.Oblenex.Data
{
    #region exception
    /// <summary>
    /// Wraps the result code of a failed data operation and turns it into a short readable message
    /// through ToString.
    /// </summary>
    public class AvilysDataException : IAvilysDataException
    {
        AvilysDataResultCode errCode;
        public AvilysDataException(AvilysDataResultCode errCode)
        {
            this.errCode = errCode;
        }

        public override string ToString()
        {
            // Both Success and any code not listed below return an empty string, so an empty result
            // cannot tell success from an unrecognised code. Every newly added result code needs
            // its own case here to get a message.
            switch (errCode)
            {
                case AvilysDataResultCode.Success:
                    return "";
                // None is a code of its own and gets the text "None", not the empty text that Success
                // gets.
                case AvilysDataResultCode.None:
                    return "None";
                case AvilysDataResultCode.Fail:
                    return "Fail";
                case AvilysDataResultCode.InvalidRequest:
                    return "Invalid request";
                case AvilysDataResultCode.RequestTimeout:
                    return "Request timeout";
                case AvilysDataResultCode.NotSupported:
                    return "Not supported";
                case AvilysDataResultCode.DatabaseConnectError:
                    return "Database connect error";
                case AvilysDataResultCode.DataCommandError:
                    return "Data command error";
                case AvilysDataResultCode.ServerSideProcessorInvokeError:
                    return "Server side processor invoke error";
                case AvilysDataResultCode.WebServiceConnectError:
                    return "Web service connect error";
                default:
                    return "";
            }
        }
    }

    #endregion
}
