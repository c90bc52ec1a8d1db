/*
 * User part of a module's start parameters: the user object and the privilege level granted to it,
 * each kept as set, with no check that the two agree.
 */
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Module
{
    public class ModuleUserParams : IModuleUserParams
    {
        private IUser user;

        public IUser User
        {
            get
            {
                return this.user;
            }
            set
            {
                this.user = value;
            }
        }

        private PrivilegeLevel privilegeLevel;

        public PrivilegeLevel PrivilegeLevel
        {
            get
            {
                return this.privilegeLevel;
            }
            set
            {
                this.privilegeLevel = value;
            }
        }

        /// <summary>
        /// Leaves the user null and the privilege level at the enum's default value.
        /// </summary>
        public ModuleUserParams()
        {
        }

        public ModuleUserParams(IUser user, PrivilegeLevel privilegeLevel)
        {
            this.user = user;
            this.privilegeLevel = privilegeLevel;
        }
    }
}
