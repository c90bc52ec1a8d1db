/*
 * Update sources: the web, which is 0, or a local folder, which is 1.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum UpdateSource
    {
        Web = 0,
        LocalFolder = 1
    }
}
