/*
 * Privilege levels rise from None at 0 to 4, with Administrator at 99.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum PrivilegeLevel
    {
        None = 0,
        ReadOnly = 1,
        Insert = 2,
        InsertEdit = 3,
        InsertEditDelete = 4,
        Administrator = 99

    }
}
