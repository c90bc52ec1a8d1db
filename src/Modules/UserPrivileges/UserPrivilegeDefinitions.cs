namespace UserPrivileges
{
    /// <summary>
    /// The ids other modules address the privilege editor by.
    /// </summary>
    internal static class UserPrivilegeDefinitions
    {
        /// <summary>
        /// The user privileges module (UserPrivilegesModule); user management sends its request
        /// for the privileges of a user to this id.
        /// </summary>
        internal static class UserPrivilege
        {
            public const string Guid = "7cd4403b-2555-4c7a-b1b6-86b56f919562";
        }
    }
}
