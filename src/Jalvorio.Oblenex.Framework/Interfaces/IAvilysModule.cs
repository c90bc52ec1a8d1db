namespace Jalvorio.Oblenex.Common.Interfaces
{
    /// <summary>
    /// A WinForms module: placed on the host's toolbar, started with Execute and told about
    /// login, logout, window state and settings changes.
    /// </summary>
    public interface IAvilysModule : IAvilysModuleBase
    {
        IAvilysToolbarPlacement Placement { get; }

        void Execute(IAvilysModuleExecParam moduleExecParam);
        void AppMinimized();
        void AppRestored();
        void UserLoggedIn(IModuleUserParams moduleUserParams, IModuleDataParams moduleDataParams);
        void UserLoggedOut();
        void SettingsChanged(IAvilysUiSettings uiSettings);
    }

    /// <summary>
    /// A web module: placed like a WinForms module, started with its own parameter set.
    /// </summary>
    public interface IAvilysWebModule : IAvilysModuleBase
    {
        IAvilysToolbarPlacement Placement { get; }

        void Execute(IAvilysWebModuleExecParam moduleExecParam);
        void UserLoggedOut();
    }

    /// <summary>
    /// A Windows service module: no toolbar, started with its own parameter set.
    /// </summary>
    public interface IAvilysWinServiceModule : IAvilysModuleBase
    {
        void Execute(IAvilysWinServiceModuleExecParam moduleExecParam);
    }
}
