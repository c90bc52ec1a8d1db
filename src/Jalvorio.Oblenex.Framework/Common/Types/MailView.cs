/*
 * Mail body formats: Html, which is 0, Text, or Both.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum MailView
    {
        Html = 0,
        Text,
        Both
    }
}
