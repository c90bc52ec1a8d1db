namespace Jalvorio.Oblenex.Common
{
    /// <summary>
    /// Names of values passed between modules, used as global variable names and as the matching
    /// procedure parameter names.
    /// </summary>
    public static class AvilysGlobalVarConstants
    {
        public const string USERID_GLOBALVAR = "p_user_id";
        public const string USERGROUP_ID_GLOBALVAR = "p_usergroup_id";
    }
}
