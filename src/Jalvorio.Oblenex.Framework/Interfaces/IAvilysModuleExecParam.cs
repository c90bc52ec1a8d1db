using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common.Interfaces
{
    /// <summary>
    /// The part common to the start parameters of all module kinds; the host sets Threading
    /// through it before the start.
    /// </summary>
    public interface IAvilysModuleExecParamBase
    {
        IModuleDataParams DataParams { get; set; }
        AvilysThreading Threading { get; set; }
    }

    /// <summary>
    /// Start parameters of a WinForms module.
    /// </summary>
    public interface IAvilysModuleExecParam : IAvilysModuleExecParamBase
    {
        IModuleUserParams UserParams { get; set; }
        IModuleUiParams UiParams { get; set; }
        AvilysModuleStartupMode StartUpMode { get; set; }
        bool LogUserActivity { get; set; }
    }

    /// <summary>
    /// Start parameters of a web module.
    /// </summary>
    public interface IAvilysWebModuleExecParam : IAvilysModuleExecParamBase
    {
    }

    /// <summary>
    /// Start parameters of a Windows service module.
    /// </summary>
    public interface IAvilysWinServiceModuleExecParam : IAvilysModuleExecParamBase
    {
    }
}
