/*
 * Startup modes, numbered 0 to 2, with Normal as the default.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum AvilysModuleStartupMode
    {
        Normal=0,
        AutoStart=1,
        ReferencedCall=2
    }
}
