/*
 * Delivery states numbered 0 to 4, with Ready as the default.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum MessageDeliveryStatus
    {
        Ready = 0,
        Success = 1,
        Fail = 2,
        Hold = 3,
        Cancel = 4
    }
}
