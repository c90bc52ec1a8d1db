using System;
using System.Collections.Generic;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common.Interfaces
{
    /// <summary>
    /// What the host needs of every loaded module, with or without UI: identity, module info,
    /// closing, language change and the license members. Implemented by AvilysModuleBase (through
    /// IAvilysModule) and by the virtual modules of the data access provider and the manager.
    /// </summary>
    public interface IAvilysModuleBase
    {
        Guid Id { get; }
        IAvilysModuleInfo ModuleInfo { get; }

        void Close();
        void LanguageChanged(string newLanguage);

        bool IsValidLicenseAvailable();
        HashSet<AvilysModuleLicenseLimitation> GetLicenseLimitations();
        void GetTrialDays(ref int totalDays, ref int leftDays);
        void GetRuntimeMinutes(ref int totalMinutes, ref int leftMinutes);
        void GetNumberOfUses(ref int totalUses, ref int leftUses);
        DateTime GetExpirationDate();
        int GetMaxInstances();
        string GetCustomLicenseStateText();
        string GetHardwareID();
        string InvalidateLicense(int licid);
        LicenseRequestResultType LicenseRequestedEx(ref string errMsg, bool silent);

        event LicenseRequestedEventHandler OnLicenseRequested;
        event LicenseRequestedEventHandlerEx OnLicenseRequestedEx;
        event HelpRequestedEventHandler OnHelpRequested;
    }
}
