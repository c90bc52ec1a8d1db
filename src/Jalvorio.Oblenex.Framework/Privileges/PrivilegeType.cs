namespace Jalvorio.Oblenex.Privileges
{
    /// <summary>
    /// Ways a privilege is assigned to a user.
    /// </summary>
    public enum PrivilegeType
    {
        /// <summary>
        /// Group rights are merged first, and direct rights override them during loading.
        /// </summary>
        Group,     //User privilege is assigned through a user group
        User       //User privilege is assigned directly to the user
    }
}
