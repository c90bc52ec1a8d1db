/*
 * Declares the privilege manager contract: caching privileges, looking up module levels and
 * swapping the managed user.
 */
using System.Collections.Generic;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Common.Interfaces;

namespace Jalvorio.Oblenex.Privileges
{
    public interface IAvilysUserPrivilegeMgr
    {
        void GrantPrivilege(IPrivilege privilege);
        void UpdatePrivilege(IPrivilege privilege);
        PrivilegeLevel GetPrivilege(string moduleId);

        /// <summary>
        /// The shown implementation reloads its cached privileges when this is set.
        /// </summary>
        IUser User { get; set; }
        List<IPrivilege> PrivilegeList { get; set; }
    }
}
