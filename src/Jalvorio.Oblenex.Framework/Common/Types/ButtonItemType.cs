/*
 * Button size styles; BigButton is member 0 and therefore the default.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum ButtonItemType
    {
        BigButton,
        SmallButton,
        AutoSizedButton,
        CustomSizedButton
    }
}
