namespace Jalvorio.Oblenex.Common.Interfaces
{
    /// <summary>
    /// The logged-in user as the host, the privilege manager and the modules see it
    /// (a record of table avilysusers).
    /// </summary>
    public interface IUser
    {
        int Id_Value { get; }
        int PartnerId_Value { get; }
        int LocationPartnerId_Value { get; }
        string UserName_Value { get; }
        string FirstName_Value { get; }
        string LastName_Value { get; }
        bool IsAdmin_Value { get; }
        /// <summary>
        /// False for a stand-in user that has no record in the database.
        /// </summary>
        bool RealUser { get; }
    }
}
