namespace Jalvorio.Oblenex.Privileges
{
    /// <summary>
    /// Keys of the stored privilege commands in avilysdbcommands (core database update, revision 1).
    /// </summary>
    public static class ProcDefinitions
    {
        /// <summary>
        /// INSERT INTO avilysuserprivileges (USERID, MODULEID, PRIVILEGELEVEL, ...).
        /// </summary>
        public const string InsertUserPrivilege = "BB3BB9F8-4F76-4802-AFFC-1EEE31E6DED4";

        /// <summary>
        /// UPDATE avilysuserprivileges SET PRIVILEGELEVEL by USERID and MODULEID.
        /// </summary>
        public const string EditUserPrivilege = "BA7E288D-7DCC-44FC-A1DA-83DD7A5778C3";
    }
}
