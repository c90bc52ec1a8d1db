/*
 * Certification kinds; None is 0 and therefore the default.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum JalvorioCertification
    {
        None = 0,
        JalvorioCertified,
        SignedByDll,
        SignedBySource,
        JalvorioTool
    }
}
