using System;
using System.IO;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.KeyMaker;

namespace Jalvorio.Oblenex
{
    /// <summary>
    /// Answers the licence requests of the modules (a module's "Get license", the module manager's
    /// "Download my licenses"), which reach the main program through the module host: asks the
    /// KeyMaker service for a licence of the module for this computer, with the user's web-store
    /// login. A licence the service sends is written beside the module (&lt;module&gt;.license, where
    /// AvilysLicenseStatus reads it); a refusal comes back in errMsg. When all of the module's
    /// licences are in use on other computers, InactivateOldInstallationsForm lists them, so that
    /// one can be freed or more licences bought.
    /// </summary>
    public class LicenseRequestHandler
    {
        private AvilysManager avilysManager;

        public LicenseRequestHandler(AvilysManager avilysManager)
        {
            this.avilysManager = avilysManager;
            avilysManager.ModuleHost.OnLicenseRequestedEx += new LicenseRequestedEventHandlerEx(ModuleHost_OnLicenseRequestedEx);
        }

        /// <summary>
        /// silent only keeps messages back (the caller reports errMsg); the list of licensed
        /// computers is a choice the user has to make, so it is shown either way.
        /// </summary>
        private LicenseRequestResultType ModuleHost_OnLicenseRequestedEx(Guid moduleId, bool silent, ref string errMsg)
        {
            ClientModuleLicenseStatus status = new ClientModuleLicenseStatus();
            status.ModuleGuid = moduleId;
            status.ClientPartneId = avilysManager.User.PartnerId_Value;
            status.RequestedUserId = avilysManager.User.Id_Value;
            status.RequestedHWFingerprint = AvilysLicenseStatus.MachineHardwareId();
            status.RequestedComputerName = Environment.MachineName;
            status.RequestedUserName = avilysManager.AvilysUserSettings.ModuleStoreUserName;
            status.RequestedUserPass = avilysManager.AvilysUserSettings.ModuleStorePassword;
            status.GenerateIfAllowed = true;

            KeyMaker.KeyMaker km = new KeyMaker.KeyMaker(avilysManager.ModuleManager.KeyMakerURL, avilysManager.ModuleManager.KeyMakerConnectionStr);
            AvilysWebStoreUserAccountStatus accountStatus = AvilysWebStoreUserAccountStatus.NotFound;
            string message = "";
            if (km.GetLicenseDetail(ref message, avilysManager.MultiLanguage.SelectedLanguage, ref status, ref accountStatus)
                && status.GeneratedLicense != null)
            {
                AvilysClientModule clientModule = avilysManager.ModuleHost.Modules.Find(m => m.Module.Id == moduleId);
                if (clientModule != null)
                {
                    File.WriteAllBytes(Path.ChangeExtension(clientModule.ModulePath, ".license"), status.GeneratedLicense);
                    return LicenseRequestResultType.LicenseGenerated;
                }
            }
            errMsg = message;

            if (status.MaxLicenseCount > 0 && status.CurrentLicenseCount >= status.MaxLicenseCount &&
                status.LicensedComputers != null && status.LicensedComputers.Length > 0)
            {
                using (InactivateOldInstallationsForm form = new InactivateOldInstallationsForm(avilysManager))
                {
                    form.dlgLicenseStatus = status;
                    switch (form.ShowDialog())
                    {
                        case DialogResult.OK:
                            return LicenseRequestResultType.InactivateOldLicense;
                        case DialogResult.Retry:
                            return LicenseRequestResultType.BuyAdditionalLicenses;
                    }
                }
                return LicenseRequestResultType.LicenseLimitExceeded;
            }
            return LicenseRequestResultType.NoUserLicense;
        }
    }
}
