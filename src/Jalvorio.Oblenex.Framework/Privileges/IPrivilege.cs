/*
 * Defines a privilege record that can be saved, one per user and module.
 */
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Privileges
{
    /// <summary>
    /// General privilege definition.
    /// </summary>
    public interface IPrivilege : IDataEntityEx
    {
        int UserId_Value { get; set; }
        /// <summary>
        /// Together with UserId_Value, this keys the manager's cached entries.
        /// </summary>
        string ModuleId_Value { get; set; }
        PrivilegeLevel PrivilegeLevel_Value { get; set; }
    }
}
