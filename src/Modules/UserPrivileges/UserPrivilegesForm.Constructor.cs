using System.Collections.Generic;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;

namespace UserPrivileges
{
    public partial class UserPrivilegesForm
    {
        public UserPrivilegesForm(AvilysModuleBase module)
            : base(module)
        {
            InitializeComponent();

            Msg_UnableToSave = "The privileges of the user could not be saved.";
            TT_PrivMeter = "Click to set the user's own privilege level for this module.";
            TT_PrivArrow = "Privilege level the user has through the user groups";

            userGroupList = new List<UserGroup>();
            checkStateList = new List<bool>();

            // One privilege meter per module of the host. The host loaded its modules from the
            // folder this module comes from, and already allowed them to load.
            ModuleHost = new AvilysModuleHost(AvilysGlobal.RelativeAssemblyFolder(module.GetType()), typeof(IAvilysModule),
                () => true, null, null, AvilysThreading.SingleThreaded, "");
            BuildPrivilegeDisplayList();
        }
    }
}
