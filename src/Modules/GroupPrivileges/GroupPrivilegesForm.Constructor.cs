using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;

namespace GroupPrivileges
{
    public partial class GroupPrivilegesForm
    {
        public GroupPrivilegesForm(AvilysModuleBase module)
            : base(module)
        {
            InitializeComponent();

            Msg_GroupNameNeeded = "Please enter the name of the user group.";
            Msg_Confirm = "Confirm";
            Msg_DeleteUserGroup = "Do you want to delete the selected user group?";
            Msg_SaveError = "The privileges of the user group could not be saved.";
            TT_PrivMeter = "Click to set the privilege level of the group for this module.";
            TT_PrivArrow = "Privilege level of the group";

            // The group name is the bound field; the privilege levels are saved on their own.
            dataBoundControlList.Add(txtName);

            // One privilege meter per module of the host. The host loaded its modules from the
            // folder this module comes from, and already allowed them to load.
            mModuleHost = new AvilysModuleHost(AvilysGlobal.RelativeAssemblyFolder(module.GetType()), typeof(IAvilysModule),
                () => true, null, null, AvilysThreading.SingleThreaded, "");
            BuildPrivilegeDisplayList();

            // The levels of a saved group are loaded on every selection, from the first one on.
            isSelectionChanged = true;
        }
    }
}
