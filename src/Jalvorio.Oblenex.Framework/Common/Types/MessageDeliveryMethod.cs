/*
 * Delivery methods. Each Direct HTML variant equals its HTML value plus EmailDirect's 2; for
 * example, 0x100 + 2 = 0x102.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum MessageDeliveryMethod
    {
        Email = 0,
        TextSms,
        EmailDirect,
        EmailHtml = 0x000100,
        EmailDirectHtml = 0x000102,
        EmailHtmlAndText = 0x000200,
        EmailDirectHtmlAndText = 0x000202
    }
}
