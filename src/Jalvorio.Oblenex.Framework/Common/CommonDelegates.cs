namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// Raised by User after a successful login, with the logged-in user.
    /// </summary>
    public delegate void UserLoggedInEventHandler(Jalvorio.Oblenex.Common.Interfaces.IUser user);

    /// <summary>
    /// Raised by User when the user logs out.
    /// </summary>
    public delegate void UserLoggedOutEventHandler();

    /// <summary>
    /// Raised before the database updates of a module are applied.
    /// </summary>
    public delegate void DbUpdateStartHandler(AvilysClientModule clientModule);

    /// <summary>
    /// Raised after the database updates of a module were applied.
    /// </summary>
    public delegate void DbUpdateEndHandler(AvilysClientModule clientModule);
}
