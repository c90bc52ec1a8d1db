using Jalvorio.Oblenex.Module;

public partial class UserPrivilegesModule
{
    /// <summary>
    /// The module works on the user and privilege tables, so the host offers it only with a
    /// database and a logged-in user.
    /// </summary>
    private static void InitModuleInfo(AvilysModuleBase module)
    {
        module.ModuleInfo.NeedsDatabase = true;
    }
}
