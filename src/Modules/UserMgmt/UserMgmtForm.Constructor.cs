using Jalvorio.Oblenex.Module;

namespace UserMgmt
{
    public partial class UserMgmtForm
    {
        public UserMgmtForm(AvilysModuleBase module)
            : base(module)
        {
            InitializeComponent();

            Msg_UsernameNeeded = "Please enter a user name.";
            Msg_PasswordNeeded = "Please enter a password.";
            Msg_PasswordTooShort = "The password must have at least {0} characters.";
            Msg_PasswordsMismatch = "The two passwords do not match.";
            Msg_UnableToSaveProfile = "The user could not be saved.";
            Msg_Confirm = "Confirm";
            Msg_DeleteUser = "Do you want to delete the selected user?";
            Msg_CannotDeleteLoggedInUser = "The user you are logged in with cannot be deleted.";
            Msg_DuplicateUsername = "This user name is already in use.";
            Msg_CannotRemoveLastAdmin = "This is the last administrator: the user must stay an administrator.";
            Msg_CannotModifyAdmin = "Only an administrator can change an administrator.";
            Msg_EmailMandatoryForAdmins = "An administrator needs an e-mail address.";
            Msg_InvalidEmail = "The e-mail address is not valid.";
            Msg_UnableToConnect = "The password settings could not be read: {0}";

            // The fields of the user record; the password boxes are handled on their own.
            dataBoundControlList.Add(txtUsername);
            dataBoundControlList.Add(txtTitle);
            dataBoundControlList.Add(txtFirstName);
            dataBoundControlList.Add(txtLastName);
            dataBoundControlList.Add(txtEmail);
            dataBoundControlList.Add(cbtreePersonPosition);
            dataBoundControlList.Add(dtpExpirationDate);
            dataBoundControlList.Add(chkIsActive);
            dataBoundControlList.Add(chkIsAdmin);
        }
    }
}
