/*
 * Certification-state choices; NotSelected is 0 and therefore the default.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum ModuleCertifiedStateChoice
    {
        NotSelected = 0,
        CertifiedOnly = 1,
        All = 2
    }
}
