/*
 * Kinds of limit a module license can carry, numbered 0 to 5.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum AvilysModuleLicenseLimitation
    {
        TrialDays = 0,

        RuntimeMinutes = 1,
        ExpirationDate = 2,
        NumberOfUses = 3,
        NumberOfInstances = 4,
        Custom = 5
    }
}
