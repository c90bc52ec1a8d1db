/*
 * Outcomes returned by the LicenseRequested delegates. NoWebserviceConnection is 0, so it is also
 * the default.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum LicenseRequestResultType
    {
        NoWebserviceConnection = 0,
        BadUserLogin,
        NoUserLicense,
        BuyAdditionalLicenses,
        InactivateOldLicense,
        LicenseLimitExceeded,
        LicenseGenerated,
        LicenseReActivated,
        LicenseReActivationError,
        UndefinedError,
        RegisterNewUser
    }
}
