/*
 * Threading modes; SingleThreaded is 0 and therefore the default.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum AvilysThreading
    {
        SingleThreaded = 0,
        MultiThreaded = 1
    }
}
