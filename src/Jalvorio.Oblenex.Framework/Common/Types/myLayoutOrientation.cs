/*
 * Layout orientations; Horizontal is 0 and therefore the default.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum myLayoutOrientation
    {
        Horizontal = 0,
        Vertical = 1
    }
}
