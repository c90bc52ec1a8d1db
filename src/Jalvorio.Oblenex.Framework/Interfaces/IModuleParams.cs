using System.Collections.Generic;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common.Interfaces
{
    /// <summary>
    /// The logged-in user and the privilege level the user has in the module.
    /// </summary>
    public interface IModuleUserParams
    {
        IUser User { get; set; }
        PrivilegeLevel PrivilegeLevel { get; set; }
    }

    /// <summary>
    /// The data manager a module works with and the application's global variables.
    /// </summary>
    public interface IModuleDataParams
    {
        IAvilysDataMgr DataManager { get; set; }
        Dictionary<string, object> GlobalVarList { get; set; }
    }

    /// <summary>
    /// The part common to the UI parameters of all module kinds.
    /// </summary>
    public interface IModuleUiParamsBase
    {
        IAvilysMultiLanguage Translator { get; set; }
    }

    /// <summary>
    /// UI parameters of a WinForms module.
    /// </summary>
    public interface IModuleUiParams : IModuleUiParamsBase
    {
        IAvilysUiSettings UiSettings { get; set; }
    }

    /// <summary>
    /// UI parameters of a web module.
    /// </summary>
    public interface IWebModuleUiParams : IModuleUiParamsBase
    {
    }

    /// <summary>
    /// UI parameters of a Windows service module.
    /// </summary>
    public interface IWinServiceModuleUiParams : IModuleUiParamsBase
    {
    }

    /// <summary>
    /// Window settings the host hands to a WinForms module.
    /// </summary>
    public interface IAvilysUiSettings
    {
        System.Windows.Forms.Form MdiParent { get; set; }
        bool ShowFormsInTaskbar { get; set; }
        System.Windows.Forms.FormWindowState WindowState { get; set; }
        bool InstantHelpAsTooltip { get; set; }
    }

    /// <summary>
    /// Page settings the host hands to a web module.
    /// </summary>
    public interface IAvilysWebUiSettings
    {
    }
}
