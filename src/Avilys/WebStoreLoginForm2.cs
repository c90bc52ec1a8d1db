/*
 * Runs a multi-step web store dialog on one tab control whose tabs are hidden. The user enters an
 * email, the service reports that account's state, and the form moves to the login, register,
 * activate or password reset page; after a successful login it asks for a billing partner and
 * sends the licence purchase. Setting FormMode is the switch: it stores formMode and shows the
 * matching panel, heading, OK caption and focus, and btnOK_Click then dispatches on formMode. The
 * address typed on the main page is copied into the other pages' disabled email boxes, so every
 * service call sends the same address. Each call builds a fresh KeyMaker client and reports back
 * through a ref error text and account status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Common.Settings;
using DevComponents.DotNetBar;
using Jalvorio.Oblenex.KeyMaker;
using Jalvorio.Oblenex.MessageBox;
using AvilysDbParam = Jalvorio.Oblenex.Common.Types.AvilysDbParam;
using AvilysDbType = Jalvorio.Oblenex.Common.Types.AvilysDbType;
using DataCommandType = Jalvorio.Oblenex.Common.Types.DataCommandType;

namespace Jalvorio.Oblenex
{
    public partial class WebStoreLoginForm2 : DialogBaseForm
    {
        /// <summary>
        /// The getter trims the disabled login email box. The setter writes both the login box and
        /// the main box, and the main box's TextChanged handler then copies the value into the
        /// change and reset password boxes, so one assignment fills the address on every page.
        /// </summary>
        public string LoginUser { get { return this.txtLoginEmail.Text.Trim(); } set { this.txtLoginEmail.Text = value; this.txtMainEmail.Text = value; } }
        /// <summary>
        /// Trimmed on read, so "  abcd " comes back as "abcd". This trimmed value is what
        /// SelectPartner sends with the purchase.
        /// </summary>
        public string LoginPassword { get { return this.txtLoginPassword.Text.Trim(); } set { this.txtLoginPassword.Text = value; } }
        /// <summary>
        /// Partner rows loaded by the constructor. It stays null when there is no data manager or
        /// the query returns nothing. SelectPartner reads its first table through the ID primary
        /// key that the constructor sets.
        /// </summary>
        public DataSet dsMain;
        /// <summary>
        /// Tree value of the confirmed partner, written on the Partner step just before
        /// SelectPartner looks up its row by this key.
        /// </summary>
        public int selectedPartner;
        /// <summary>
        /// The order the purchase sends: one row per module, its id and the number of licences.
        /// The caller fills it before the dialog is shown.
        /// </summary>
        public DataSet dsLicenses = new DataSet();

        #region Local Variables

        /// <summary>
        /// Every caption and message the dialog shows comes from these public fields. The count of
        /// 4 in Msg_PassMinLength matches the limit hard-coded in ValidatePasswordLength, so the
        /// two must change together.
        /// </summary>
        [Translatable]
        public string Msg_Email = "Email";
        [Translatable]
        public string Msg_Password = "Password";
        [Translatable]
        public string Msg_RePassword = "Re-enter password";
        [Translatable]
        public string Msg_OldPassword = "Old password";
        [Translatable]
        public string Msg_TempPassword = "Temporary password";
        [Translatable]
        public string Msg_NewPassword = "New password";
        [Translatable]
        public string Msg_ReNewPassword = "Re-enter new password";

        [Translatable]
        public string Msg_ActivationKey = "Activation key";

        [Translatable]
        public string Msg_ValidEmailNeeded = "Please provide a valid email address in order to log in to the module store!";
        [Translatable]
        public string Msg_PassAndRePassDoNotMatch = "The two passwords you provided do not match, please check them!";
        [Translatable]
        public string Msg_PassMinLength = "The password should have at least 4 characters without spaces!";
        [Translatable]
        public string Msg_Error = "Error";
        [Translatable]
        public string Msg_Confirm = "Confirm";
        [Translatable]
        public string Msg_NoUserOrPass = "You need to provide the email address and the password you registered with in order to log in to the module store and buy modules/generate licenses!";
        [Translatable]
        public string Msg_NewUser = "New to ModuleStore?";
        [Translatable]
        public string Msg_Register = "Register";
        [Translatable]
        public string Msg_NextStep = "Next >>";
        [Translatable]
        public string Msg_Login = "Login";
        [Translatable]
        public string Msg_Submit = "Submit";
        [Translatable]
        public string Msg_Activate = "Activate";

        [Translatable]
        public string Msg_PasswordsNoMatch = "The two passwords do not match!";

        [Translatable]
        public string Msg_ChangePassword = "Change password";

        [Translatable]
        public string Msg_ResetPassword = "Reset password";

        [Translatable]
        public string Msg_ActivateAccount = "Activate account";
        [Translatable]
        public string Msg_RegisterAccount = "Register account";

        [Translatable]
        public string Msg_ConfirmPasswordReset = "Are you sure you want to reset your password?";
        [Translatable]
        public string Msg_PasswordResetKeySent = "You will receive an email with your password reset key. Please use that key to reset your password.";

        [Translatable]
        public string Msg_LoginSuccessfull = "Login successful!";
        [Translatable]
        public string Msg_PasswordSuccessfull = "Password change successful!";

        [Translatable]
        public string Msg_ActivationSuccess = "Activation was successful!";

        [Translatable]
        public string Msg_RegistrationSuccess = "Your account has been registered. You will receive an email with your account activation key. Please use that key to activate your account before trying to log in!";

        [Translatable]
        public string Msg_ConnectionError = "Couldn't connect to the service!";

        [Translatable]
        public string Msg_ActivationKeyReSent = "You will receive an email with your account activation key. Please use that key to activate your account before trying to log in";

        [Translatable]
        public string Msg_AccountLockedByAdmin = "Your account has been locked. Please contact Avilys support to have your account reactivated.";

        /// <summary>
        /// Shown when the login call fails with no text from the service and no connection error.
        /// </summary>
        [Translatable]
        public string Msg_LoginFailed = "Invalid password!";

        [Translatable]
        public string Msg_ColumnName = "Name";

        [Translatable]
        public string Msg_SelectPartner = "Please select your company for billing!";

        /// <summary>
        /// Page currently shown; btnOK_Click dispatches on it. It starts at Main, which matches the
        /// page that Load shows through GotoMainPage, a call that bypasses the property.
        /// </summary>
        private WebStoreLoginFormMode formMode = WebStoreLoginFormMode.Main;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the controls only. It passes no manager to the base and loads no partner list, so
        /// paths that reach avilysManager or dsMain need the other constructor.
        /// </summary>
        public WebStoreLoginForm2()
        {
            InitializeComponent();
        }

        public WebStoreLoginForm2(AvilysManager avilysManager)
            : base(avilysManager)
        {
            InitializeComponent();
            // Moves both buttons below the tab control. Their designer top of 211 falls inside the
            // band that stcMain covers, from 28 to 293 (top 28 plus height 265).
            this.btnOK.Top = 299;
            this.btnCancel.Top = 299;
            // Prefills the saved store credentials. Through LoginUser this also reaches the main
            // email box and, through its TextChanged handler, the change and reset boxes.
            this.LoginUser = this.avilysManager.AvilysUserSettings.ModuleStoreUserName;
            this.LoginPassword = this.avilysManager.AvilysUserSettings.ModuleStorePassword;
            
            // The partner list is loaded only when a data manager exists. Otherwise dsMain stays
            // null and the Partner page shows an empty tree.
            if (this.avilysManager.AvilysDataManager != null)
            {
                this.dsMain = new DataSet();
                List<AvilysDbParam> parameters = new List<AvilysDbParam>();
                // Three named parameters are passed to the stored query identified by the string
                // below. The partner id comes from the user's settings, and IsActive is passed as
                // 1.
                AvilysDbParam prmSearchText = new AvilysDbParam("SearchText", AvilysDbType.NVarChar, "%%");
                AvilysDbParam prmPartnerId = new AvilysDbParam("PartnerId", AvilysDbType.BigInt, this.avilysManager.AvilysUserSettings.PartnerId);
                AvilysDbParam prmIsActive = new AvilysDbParam("IsActive", AvilysDbType.BigInt, 1);

                parameters.Add(prmSearchText);
                parameters.Add(prmPartnerId);
                parameters.Add(prmIsActive);

                this.dsMain = this.avilysManager.AvilysDataManager.Execute("2CB3C16D-3A7C-41FD-96B0-1498D13CE3C3", DataCommandType.QueryByGuid, parameters, 0);
                // Execute may return null or an empty set; in that case the tree is left unbound.
                if (this.dsMain != null && this.dsMain.Tables.Count > 0)
                {
                    // The primary key on ID is what lets SelectPartner call
                    // Rows.Find(selectedPartner). DataRowCollection.Find throws when a table has
                    // no primary key.
                    this.dsMain.Tables[0].PrimaryKey = new DataColumn[] { dsMain.Tables[0].Columns["ID"] };  
                    // A computed column used as the tree's display text. NAME "Alpha" with CODE
                    // "A1" shows "Alpha (A1)", and the same name with a null CODE shows "Alpha
                    // (-)".
                    DataColumn dc = new DataColumn("FullName", typeof(string), "NAME+' ('+ISNULL(CODE, '-')+')'");
                    this.dsMain.Tables[0].Columns.Add(dc);
                    this.advTreePartner.DataSource = this.dsMain.Tables[0];
                    this.advTreePartner.ValueMember = "ID";
                    this.advTreePartner.DisplayMembers = "FullName";
                    // Each row is nested under the row whose ID equals its PARENTID. ExpandAll
                    // then opens the whole hierarchy so every partner is visible at once.
                    this.advTreePartner.ParentFieldNames = "ID,PARENTID";
                    this.advTreePartner.ExpandAll();
                    // The column caption is replaced only when binding has created columns.
                    if (this.advTreePartner.Columns.Count > 0)
                    {
                        this.advTreePartner.Columns[0].Text = Msg_ColumnName;
                    }
                }
            }
        }

        #endregion

        #region Methods

        protected void GetPartnerGroupList()
        {
        }

        /// <summary>
        /// The main page has an empty heading and the Next caption. Load also calls this directly,
        /// without going through FormMode.
        /// </summary>
        private void GotoMainPage()
        {
            this.lblFormMode.Text = "";
            this.stcMain.SelectedPanel = this.stcpMain;
            this.btnOK.Text = this.Msg_NextStep;
            this.txtMainEmail.Focus();
        }

        private void GotoLoginPage()
        {
            this.lblFormMode.Text = this.Msg_Login;
            this.stcMain.SelectedPanel = this.stcpLogin;
            this.btnOK.Text = this.Msg_Login;
            // Focus goes to the password because the email box on this page is disabled and
            // already filled.
            this.txtLoginPassword.Focus();
        }

        private void GotoChangePasswordPage()
        {
            this.lblFormMode.Text = this.Msg_ChangePassword;
            this.stcMain.SelectedPanel = this.stcpChangePassword;
            this.btnOK.Text = this.Msg_Submit;
            this.txtChangePasswordCurrentPassword.Focus();
        }

        private void GotoResetPasswordPage()
        {
            this.lblFormMode.Text = this.Msg_ResetPassword;
            this.stcMain.SelectedPanel = this.stcpResetPassword;
            this.btnOK.Text = this.Msg_Submit;
            this.txtResetPasswordPasswordResetKey.Focus();
        }

        private void GotoActivatePage()
        {
            this.lblFormMode.Text = this.Msg_ActivateAccount;

            // Keeps an address that was set earlier, for example by a login failure or a
            // registration. Only a blank box is filled, first from the login box and then from the
            // main box.
            if (string.IsNullOrWhiteSpace(this.txtActivateEmail.Text))
                this.txtActivateEmail.Text = this.txtLoginEmail.Text.Trim();
            if (string.IsNullOrWhiteSpace(this.txtActivateEmail.Text))
                this.txtActivateEmail.Text = this.txtMainEmail.Text.Trim();

            this.stcMain.SelectedPanel = this.stcpActivate;
            this.btnOK.Text = this.Msg_Activate;
            this.txtActivateActivationKey.Focus();
        }

        /// <summary>
        /// The register email box is filled by the FormMode setter before this method runs, not
        /// here.
        /// </summary>
        private void GotoRegisterPage()
        {
            this.lblFormMode.Text = this.Msg_RegisterAccount;
            this.stcMain.SelectedPanel = this.stcpRegister;
            this.btnOK.Text = this.Msg_Register;
            this.txtRegisterNewPassword.Focus();
        }

        private void GotoPartnerPage()
        {
            this.lblFormMode.Text = this.Msg_SelectPartner;
            this.stcMain.SelectedPanel = this.stcpPartner;
            this.btnOK.Text = this.Msg_Confirm;
            this.advTreePartner.Focus();
        }

        /// <summary>
        /// Any assignment, even to the current value, re-runs the page method, so the heading, OK
        /// caption and focus are reset. The service handlers move between pages only through this
        /// property.
        /// </summary>
        public Jalvorio.Oblenex.WebStoreLoginFormMode FormMode
        {
            get { return formMode; }
            set
            {
                this.formMode = value;

                switch (value)
                {
                    case WebStoreLoginFormMode.Main:
                        {
                            this.GotoMainPage();
                            break;
                        }
                    case WebStoreLoginFormMode.Login:
                        {
                            this.GotoLoginPage();
                            break;
                        }
                    case WebStoreLoginFormMode.ChangePassword:
                        {
                            this.GotoChangePasswordPage();
                            break;
                        }
                    case WebStoreLoginFormMode.ResetPassword:
                        {
                            this.GotoResetPasswordPage();
                            break;
                        }
                    case WebStoreLoginFormMode.Activate:
                        {
                            this.GotoActivatePage();
                            break;
                        }
                    case WebStoreLoginFormMode.Register:
                        {
                            // Overwritten from the trimmed login email every time the Register
                            // page is entered.
                            this.txtRegisterEmail.Text = this.txtLoginEmail.Text.Trim();
                            this.GotoRegisterPage();
                            break;
                        }
                    case WebStoreLoginFormMode.Partner:
                        {
                            this.GotoPartnerPage();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Asks the service for the account state of the address in the main email box and moves to
        /// the page for that state. When the account is locked, it closes the dialog with Cancel.
        /// Any other status leaves the page as it is. When the call fails (no connection, or the
        /// service's own error) the error is shown, the page stays and false is returned.
        /// </summary>
        private bool CheckUser()
        {
            // A new client is built from the module manager's URL and connection string on each
            // call; nothing is kept between calls.
            KeyMaker.KeyMaker wsKeyMaker = new KeyMaker.KeyMaker(avilysManager.ModuleManager.KeyMakerURL, avilysManager.ModuleManager.KeyMakerConnectionStr);

            string errorMessage = "";
            AvilysWSHeader header = new AvilysWSHeader();
            AvilysWebStoreUserAccountStatus status = AvilysWebStoreUserAccountStatus.NotFound;

            // Sends the main box's text as it stands. On the Main step IsValidEmail has already
            // trimmed it in place.
            wsKeyMaker.FindAvilysWebStoreUser(
                ref errorMessage,
                ref header,
                avilysManager.MultiLanguage.SelectedLanguage,
                this.txtMainEmail.Text,
                ref status);

            // Any non-empty text counts as a failure, whatever status came back.
            if (errorMessage != "")
            {
                MessageBoxAvilys.Show(errorMessage, Msg_ConnectionError);
                return false;
            }

            switch (status)
            {
                case AvilysWebStoreUserAccountStatus.Active:
                    {
                        // For a user already on the Login or ChangePassword page, this re-selects
                        // the Login page and resets its focus.
                        this.FormMode = WebStoreLoginFormMode.Login;
                        break;
                    }
                case AvilysWebStoreUserAccountStatus.ActivationPending:
                    {
                        this.FormMode = WebStoreLoginFormMode.Activate;
                        break;
                    }
                case AvilysWebStoreUserAccountStatus.LockedByAdmin:
                    {
                        MessageBoxAvilys.Show(this.Msg_AccountLockedByAdmin);
                        // On a modal form, setting DialogResult closes the dialog.
                        this.DialogResult = DialogResult.Cancel;
                        break;
                    }
                case AvilysWebStoreUserAccountStatus.NotFound:
                    {
                        this.FormMode = WebStoreLoginFormMode.Register;
                        break;
                    }
                case AvilysWebStoreUserAccountStatus.PasswordResetPending:
                    {
                        this.FormMode = WebStoreLoginFormMode.ResetPassword;
                        break;
                    }
            }
            return true;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// OK handler. It is also reached by pressing Enter in the main email, login password,
        /// re-entered password, activation key and partner tree boxes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            switch (this.formMode)
            {
                case WebStoreLoginFormMode.Main:
                    {
                        // An invalid address shows the main error and stops. A valid one asks the
                        // service which page comes next.
                        if (this.ValidateMainEmail()) { this.CheckUser(); }

                        break;
                    }
                case WebStoreLoginFormMode.Login:
                    {
                        // The account state is checked again before logging in. A failed lookup
                        // stops here; a status other than Active has already switched the page
                        // before LoginWebStoreUser sends the login boxes.
                        if (!this.CheckUser()) { break; }

                        if (this.LoginWebStoreUser())
                        {
                            if (this.cbLoginSaveCredentials.Checked)
                            {
                                // With the box checked, the trimmed address and password are
                                // stored and saved through the data manager.
                                this.avilysManager.AvilysUserSettings.ModuleStoreUserName = this.txtLoginEmail.Text.Trim();
                                this.avilysManager.AvilysUserSettings.ModuleStorePassword = this.txtLoginPassword.Text.Trim();
                                this.avilysManager.AvilysUserSettings.IsModified = true;
                                this.avilysManager.AvilysUserSettings.SaveValues(avilysManager.AvilysDataManager);
                            }
                            else
                            {
                                // With the box unchecked, the stored pair is cleared and saved, so
                                // the next dialog opens with empty boxes.
                                this.avilysManager.AvilysUserSettings.ModuleStoreUserName = "";
                                this.avilysManager.AvilysUserSettings.ModuleStorePassword = "";
                                this.avilysManager.AvilysUserSettings.IsModified = true;
                                this.avilysManager.AvilysUserSettings.SaveValues(avilysManager.AvilysDataManager);
                            }

                            // Only a login that returns true reaches the partner step.
                            this.FormMode = WebStoreLoginFormMode.Partner;
                        }
                        break;
                    }
                case WebStoreLoginFormMode.ChangePassword:
                    {
                        // For an Active account CheckUser switches to Login. The check that
                        // follows puts the change password page back, so the submit still runs
                        // against that page's boxes.
                        this.CheckUser();
                        if (this.formMode == WebStoreLoginFormMode.Login)
                        {
                            this.FormMode = WebStoreLoginFormMode.ChangePassword;
                        }

                        // The result is not read. A successful change has already moved the page
                        // to Login inside the method.
                        if (this.ChangeWebStoreUserPassword()) { } break;
                    }
                case WebStoreLoginFormMode.ResetPassword:
                    {
                        // The state lookup may switch pages before the reset is sent with whatever
                        // the reset boxes hold.
                        this.CheckUser();

                        if (this.ResetWebStoreUserPassword()) { } break;
                    }
                case WebStoreLoginFormMode.Activate:
                    {
                        this.CheckUser();

                        if (this.ActivateWebStoreUser()) { } break;
                    }
                case WebStoreLoginFormMode.Register:
                    {
                        this.CheckUser();

                        if (this.RegisterWebStoreUser()) { } break;
                    }
                case WebStoreLoginFormMode.Partner:
                    {
                        // With no selected node, or a value that does not convert, the dialog
                        // stays on this page.
                        if (GetCurrentId() == -1) { return; }
                        selectedPartner = GetCurrentId();
                        this.SelectPartner();

                        // Closes the modal dialog with OK after the purchase call; any failure
                        // text from that call has already been shown.
                        this.DialogResult = DialogResult.OK;
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns -1 when there is no usable selection. Integer, long and numeric string values
        /// convert, so a long 42 becomes 42, while a value outside the int range makes
        /// Convert.ToInt32 throw OverflowException.
        /// </summary>
        protected int GetCurrentId()
        {
            if (this.advTreePartner.SelectedValue == null) return -1;
            if (this.advTreePartner.SelectedValue is IConvertible) return Convert.ToInt32(this.advTreePartner.SelectedValue);
            return -1;
        }

        private bool IsValidEmail()
        {
            // Writing the trimmed text back fires TextChanged. That hides the error label and
            // copies the trimmed address to the other pages, which is why the error is made
            // visible only after this line.
            this.txtMainEmail.Text = this.txtMainEmail.Text.Trim();

            if (!AvilysGlobal.IsValidEmail(this.txtMainEmail.Text))
            {
                this.lblMainError.Visible = true;
                if (this.txtMainEmail.CanFocus)
                {
                    this.txtMainEmail.Focus();
                }
                return false;
            }

            return true;
        }

        private bool ValidatePasswordLength(TextBox txtPassword)
        {
            // A trimmed length under 4 fails: "  abc  " trims to "abc", which has 3 characters.
            // Focus moves only when the box can take it, and no message is set here.
            if (txtPassword.Text.Trim().Length < 4)
            {
                if (txtPassword.CanFocus)
                {
                    txtPassword.Focus();
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Also writes the minimum length text into the given label. The label therefore shows
        /// whichever check failed last.
        /// </summary>
        private bool ValidatePasswordLength(TextBox txtPassword, LabelX lblError)
        {
            if (!this.ValidatePasswordLength(txtPassword))
            {
                lblError.Text = this.Msg_PassMinLength;
                lblError.Visible = true;
                return false;
            }

            return true;
        }

        private bool ValidatePasswordMatch(TextBox txtPassword, TextBox txtRePassword, LabelX lblError)
        {
            if (!ValidatePasswordLength(txtPassword, lblError))
            {
                return false;
            }
            // The match compares the untrimmed text, so "abcd " and "abcd" fail here even though
            // both would be sent as "abcd".
            if (txtPassword.Text != txtRePassword.Text)
            {
                lblError.Text = this.Msg_PasswordsNoMatch;
                lblError.Visible = true;
                if (txtPassword.CanFocus)
                {
                    txtPassword.Focus();
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Thin wrapper over IsValidEmail. The label it shows on failure is already visible by
        /// then.
        /// </summary>
        private bool ValidateMainEmail()
        {
            if (!this.IsValidEmail())
            {
                this.lblMainError.Visible = true;
                return false;
            }

            return true;
        }

        private bool LoginWebStoreUser()
        {
            if (!ValidatePasswordLength(this.txtLoginPassword))
            {
                // The error label keeps whatever text it currently holds, because this overload
                // sets none, and no service call is made.
                this.lblLoginError.Visible = true;
                return false;
            }

            KeyMaker.KeyMaker wsKeyMaker = new KeyMaker.KeyMaker(avilysManager.ModuleManager.KeyMakerURL, avilysManager.ModuleManager.KeyMakerConnectionStr);

            string errorMessage = "";
            AvilysWSHeader header = new AvilysWSHeader();
            AvilysWebStoreUserAccountStatus status = AvilysWebStoreUserAccountStatus.NotFound;

            if (!wsKeyMaker.LoginAvilysWebStoreUser(
                ref errorMessage,
                ref header,
                avilysManager.MultiLanguage.SelectedLanguage,
                this.txtLoginEmail.Text.Trim(),
                this.txtLoginPassword.Text.Trim(),
                ref status))
            {
                // A connection failure is checked before the returned text, so it takes precedence
                // over any message.
                if (wsKeyMaker.ResultCode == AvilysDataResultCode.WebServiceConnectError)
                {
                    MessageBoxAvilys.Show(Msg_ConnectionError);
                    return false;
                }

                if (errorMessage != "")
                {
                    MessageBoxAvilys.Show(errorMessage);
                    // After showing the text, moves to the page for the reported status. Each
                    // branch first copies the trimmed login email into that page's email box.
                    switch (status)
                    {
                        case AvilysWebStoreUserAccountStatus.ActivationPending:
                            {
                                this.txtActivateEmail.Text = this.txtLoginEmail.Text.Trim();
                                this.FormMode = WebStoreLoginFormMode.Activate;
                                break;
                            }
                        case AvilysWebStoreUserAccountStatus.NotFound:
                            {
                                this.txtRegisterEmail.Text = this.txtLoginEmail.Text.Trim();
                                this.FormMode = WebStoreLoginFormMode.Register;
                                break;
                            }
                        case AvilysWebStoreUserAccountStatus.LockedByAdmin:
                            {
                                // For a locked account the text is shown a second time with the
                                // error caption, and the page stays on Login.
                                MessageBoxAvilys.Show(errorMessage, Msg_Error);
                                break;
                            }
                        case AvilysWebStoreUserAccountStatus.PasswordResetPending:
                            {
                                this.txtResetPasswordEmail.Text = this.txtLoginEmail.Text.Trim();
                                this.FormMode = WebStoreLoginFormMode.ResetPassword;
                                break;
                            }
                    }
                }
                else
                {
                    MessageBoxAvilys.Show(Msg_LoginFailed);
                }

                return false;
            }
            else
            {
                // Success needs both a true call and the Active status. A true call with any other
                // status returns false without a message.
                if (AvilysWebStoreUserAccountStatus.Active == status)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks only the new and re-entered passwords; the current password is sent without a
        /// local check. Every path returns false, and success shows up as a message plus a switch
        /// back to Login so the user logs in with the new password.
        /// </summary>
        private bool ChangeWebStoreUserPassword()
        {
            if (!ValidatePasswordMatch(this.txtChangePasswordNewPassword, this.txtChangePasswordReNewPassword, this.lblChangePasswordError))
            {
                return false;
            }

            KeyMaker.KeyMaker wsKeyMaker = new KeyMaker.KeyMaker(avilysManager.ModuleManager.KeyMakerURL, avilysManager.ModuleManager.KeyMakerConnectionStr);

            string errorMessage = "";
            AvilysWSHeader header = new AvilysWSHeader();
            AvilysWebStoreUserAccountStatus status = AvilysWebStoreUserAccountStatus.NotFound;

            if (!wsKeyMaker.ChangeAvilysWebStoreUserPassword(
                ref errorMessage,
                ref header,
                avilysManager.MultiLanguage.SelectedLanguage,
                this.txtChangePasswordEmail.Text.Trim(),
                this.txtChangePasswordCurrentPassword.Text.Trim(),
                this.txtChangePasswordNewPassword.Text.Trim(),
                ref status))
            {
                // A failed call shows the service's text as it came back.
                MessageBoxAvilys.Show(errorMessage);
                return false;
            }
            else
            {
                // A call that returns true with non-empty text is treated as an error reported by
                // the service.
                if (errorMessage == "")
                {
                    MessageBoxAvilys.Show(Msg_PasswordSuccessfull);
                    this.FormMode = WebStoreLoginFormMode.Login;
                    return false;
                }
                else
                {
                    MessageBoxAvilys.Show(errorMessage, Msg_Error);
                    return false;
                }
            }
        }

        /// <summary>
        /// Sends the address, the reset key and the new password. The address box was filled from
        /// the main email. Every path returns false, and success moves the page back to Login.
        /// </summary>
        private bool ResetWebStoreUserPassword()
        {
            if (!ValidatePasswordMatch(this.txtResetPasswordNewPassword, this.txtResetPasswordReNewPassword, this.lblResetPasswordError))
            {
                return false;
            }

            KeyMaker.KeyMaker wsKeyMaker = new KeyMaker.KeyMaker(avilysManager.ModuleManager.KeyMakerURL, avilysManager.ModuleManager.KeyMakerConnectionStr);

            string errorMessage = "";
            AvilysWSHeader header = new AvilysWSHeader();
            AvilysWebStoreUserAccountStatus status = AvilysWebStoreUserAccountStatus.NotFound;

            if (!wsKeyMaker.ResetAvilysWebStoreUserPassword(
                ref errorMessage,
                ref header,
                avilysManager.MultiLanguage.SelectedLanguage,
                this.txtResetPasswordEmail.Text.Trim(),
                this.txtResetPasswordPasswordResetKey.Text.Trim(),
                this.txtResetPasswordNewPassword.Text.Trim(),
                ref status))
            {
                MessageBoxAvilys.Show(errorMessage);
                return false;
            }
            else
            {
                if (errorMessage == "")
                {
                    MessageBoxAvilys.Show(string.Format(Msg_PasswordSuccessfull));
                    this.FormMode = WebStoreLoginFormMode.Login;
                    return false;
                }
                else
                {
                    MessageBoxAvilys.Show(errorMessage, Msg_Error);
                    return false;
                }
            }
        }

        /// <summary>
        /// No local check is made on the key, so an empty key goes to the service as it is. Success
        /// moves the page to Login, and every path returns false.
        /// </summary>
        private bool ActivateWebStoreUser()
        {

            KeyMaker.KeyMaker wsKeyMaker = new KeyMaker.KeyMaker(avilysManager.ModuleManager.KeyMakerURL, avilysManager.ModuleManager.KeyMakerConnectionStr);

            string errorMessage = "";
            AvilysWSHeader header = new AvilysWSHeader();
            AvilysWebStoreUserAccountStatus status = AvilysWebStoreUserAccountStatus.NotFound;

            if (!wsKeyMaker.ActivateAvilysWebStoreUser(
                ref errorMessage,
                ref header,
                avilysManager.MultiLanguage.SelectedLanguage,
                this.txtActivateEmail.Text.Trim(),
                this.txtActivateActivationKey.Text.Trim(),
                ref status))
            {
                MessageBoxAvilys.Show(errorMessage);
                return false;
            }
            else
            {
                if (errorMessage == "")
                {
                    MessageBoxAvilys.Show(this.Msg_ActivationSuccess);
                    this.FormMode = WebStoreLoginFormMode.Login;
                    return false;
                }
                else
                {
                    MessageBoxAvilys.Show(errorMessage, Msg_Error);
                    return false;
                }
            }
        }

        private bool SelectPartner()
        {
            KeyMaker.KeyMaker wsKeyMaker = new KeyMaker.KeyMaker(avilysManager.ModuleManager.KeyMakerURL, avilysManager.ModuleManager.KeyMakerConnectionStr);

            string errorMessage = "";
            AvilysWSHeader header = new AvilysWSHeader();
            AvilysWebStoreUserAccountStatus status = AvilysWebStoreUserAccountStatus.NotFound;

            int partnerId = -1;
            // Clone copies the table layout, including the ID key and the FullName column, but no
            // rows. The selected row is then copied in, so only that one partner is sent. Find
            // returns null for an id that is not in dsMain, so selectedPartner must come from this
            // table.
            DataSet DsPartner = dsMain.Clone();
            DsPartner.Tables[0].Rows.Add(dsMain.Tables[0].Rows.Find(selectedPartner).ItemArray);
            DataSet rsltDSLicense = this.dsLicenses;
            // Sends the order held in dsLicenses, with the trimmed login pair as credentials,
            // together with the one-row partner set.
            bool bl = wsKeyMaker.PurchaseLicenses(
                ref errorMessage,
                ref header,
                avilysManager.MultiLanguage.SelectedLanguage,
                rsltDSLicense,
                LoginUser,
                LoginPassword,
                ref partnerId,
                ref status,
                DsPartner);
            // An order that is not completed (e.g. not paid) comes back with the service's text.
            if (!bl)
            {
                MessageBoxAvilys.Show(errorMessage);
            }
            return bl;
        }

        /// <summary>
        /// The register email box was filled from the login email when the page was entered. Every
        /// path returns false; success moves the page on to activation.
        /// </summary>
        private bool RegisterWebStoreUser()
        {
            if (!ValidatePasswordMatch(this.txtRegisterNewPassword, this.txtRegisterReNewPassword, this.lblRegisterError))
            {
                return false;
            }

            KeyMaker.KeyMaker wsKeyMaker = new KeyMaker.KeyMaker(avilysManager.ModuleManager.KeyMakerURL, avilysManager.ModuleManager.KeyMakerConnectionStr);

            string errorMessage = "";
            AvilysWSHeader header = new AvilysWSHeader();
            AvilysWebStoreUserAccountStatus status = AvilysWebStoreUserAccountStatus.NotFound;

            if (!wsKeyMaker.RegisterAvilysWebStoreUser(
                ref errorMessage,
                ref header,
                avilysManager.MultiLanguage.SelectedLanguage,
                this.txtRegisterEmail.Text.Trim(),
                this.txtRegisterNewPassword.Text.Trim(),
                ref status))
            {
                MessageBoxAvilys.Show(errorMessage);
                return false;
            }
            else
            {
                if (errorMessage == "")
                {
                    MessageBoxAvilys.Show(this.Msg_RegistrationSuccess);
                    // The activation email is taken from the login box. It holds the registered
                    // address because both boxes are fed from the main email.
                    this.txtActivateEmail.Text = this.txtLoginEmail.Text.Trim();
                    this.FormMode = WebStoreLoginFormMode.Activate;
                    return false;
                }
                else
                {
                    MessageBoxAvilys.Show(errorMessage, Msg_Error);
                    return false;
                }
            }

        }

        private void txtMainEmail_TextChanged(object sender, EventArgs e)
        {
            // Any edit hides the error and mirrors the raw text into the login, change and reset
            // boxes. The register box is filled only when its page is entered, and the activate
            // box only when it is blank or a handler sets it.
            lblMainError.Visible = false;
            this.txtLoginEmail.Text = this.txtMainEmail.Text;
            this.txtChangePasswordEmail.Text = this.txtMainEmail.Text;
            this.txtResetPasswordEmail.Text = this.txtMainEmail.Text;
        }

        private void txtMainEmail_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter ('\r') acts as a click on OK for the current page.
            if (e.KeyChar == '\r')
            {
                btnOK_Click(sender, new EventArgs());
            }
        }

        private void WebStoreLoginForm2_Load(object sender, EventArgs e)
        {
            this.GotoMainPage();
            // The timer starts here because focusing the box while the form is loading may not
            // take effect before the form is shown.
            this.tmrFocus.Enabled = true;
        }

        /// <summary>
        /// Tries every 300 ms until the main email box can take focus, then stops the timer so that
        /// later page changes keep their own focus.
        /// </summary>
        private void tmrFocus_Tick(object sender, EventArgs e)
        {
            if (this.txtMainEmail.CanFocus)
            {
                this.txtMainEmail.Focus();
                this.tmrFocus.Enabled = false;
            }
        }

        private void txtLoginPassword_TextChanged(object sender, EventArgs e)
        {
            // Hides a stale login error as soon as the password is edited.
            this.lblLoginError.Visible = false;
        }

        private void lblLoginChangePassword_Click(object sender, EventArgs e)
        {
            this.FormMode = WebStoreLoginFormMode.ChangePassword;
        }

        private void lblLoginResetPassword_Click(object sender, EventArgs e)
        {

            // After a Yes, asks the service for a reset key for the address in the reset page's
            // box.
            if (MessageBoxAvilys.Show(Msg_ConfirmPasswordReset, Msg_Confirm, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {

                KeyMaker.KeyMaker wsKeyMaker = new KeyMaker.KeyMaker(avilysManager.ModuleManager.KeyMakerURL, avilysManager.ModuleManager.KeyMakerConnectionStr);

                string errorMessage = "";
                AvilysWSHeader header = new AvilysWSHeader();
                AvilysWebStoreUserAccountStatus status = AvilysWebStoreUserAccountStatus.NotFound;

                if (wsKeyMaker.RequestAvilysWebStoreUserPasswordReset(
                    ref errorMessage,
                    ref header,
                    avilysManager.MultiLanguage.SelectedLanguage,
                    this.txtResetPasswordEmail.Text.Trim(),
                    ref status))
                {
                    if (errorMessage == "")
                    {
                        // The address is inserted only if the translated message contains a {0}
                        // placeholder; the default text has none and is shown unchanged.
                        MessageBoxAvilys.Show(string.Format(this.Msg_PasswordResetKeySent, this.txtMainEmail.Text));
                        // Moves to the reset page, where the emailed key is entered.
                        this.FormMode = WebStoreLoginFormMode.ResetPassword;
                    }
                    else
                    {
                        MessageBoxAvilys.Show(errorMessage, Msg_Error);
                    }
                }
                else
                {
                    MessageBoxAvilys.Show(errorMessage);
                }
            }
        }

        /// <summary>
        /// The same reset request as the login page link, but without the confirmation, so it can
        /// be sent again from the reset page.
        /// </summary>
        private void lblResetPasswordResendResetPasswordKey_Click(object sender, EventArgs e)
        {
            KeyMaker.KeyMaker wsKeyMaker = new KeyMaker.KeyMaker(avilysManager.ModuleManager.KeyMakerURL, avilysManager.ModuleManager.KeyMakerConnectionStr);

            string errorMessage = "";
            AvilysWSHeader header = new AvilysWSHeader();
            AvilysWebStoreUserAccountStatus status = AvilysWebStoreUserAccountStatus.NotFound;

            if (wsKeyMaker.RequestAvilysWebStoreUserPasswordReset(
                ref errorMessage,
                ref header,
                avilysManager.MultiLanguage.SelectedLanguage,
                this.txtResetPasswordEmail.Text.Trim(),
                ref status))
            {
                if (errorMessage == "")
                {
                    MessageBoxAvilys.Show(string.Format(this.Msg_PasswordResetKeySent, this.txtMainEmail.Text));
                    this.FormMode = WebStoreLoginFormMode.ResetPassword;
                }
                else
                {
                    MessageBoxAvilys.Show(errorMessage, Msg_Error);
                }
            }
            else
            {
                MessageBoxAvilys.Show(errorMessage);
            }
        }

        private void txtLoginPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Passes null for the sender and the arguments; btnOK_Click reads neither.
                btnOK_Click(null, null);
            }
        }

        private void lblActivateResendActivationKey_Click(object sender, EventArgs e)
        {
            KeyMaker.KeyMaker wsKeyMaker = new KeyMaker.KeyMaker(avilysManager.ModuleManager.KeyMakerURL, avilysManager.ModuleManager.KeyMakerConnectionStr);

            string errorMessage = "";
            AvilysWSHeader header = new AvilysWSHeader();
            AvilysWebStoreUserAccountStatus status = AvilysWebStoreUserAccountStatus.NotFound;

            // Asks the service to send the activation key again for the address on the activate
            // page.
            if (wsKeyMaker.ResendActivationAvilysWebStoreUser(
                ref errorMessage,
                ref header,
                avilysManager.MultiLanguage.SelectedLanguage,
                this.txtActivateEmail.Text.Trim(),
                ref status))
            {
                if (errorMessage == "")
                {
                    MessageBoxAvilys.Show(string.Format(this.Msg_ActivationKeyReSent, this.txtActivateEmail.Text));
                    this.FormMode = WebStoreLoginFormMode.Activate;
                }
                else
                {
                    MessageBoxAvilys.Show(errorMessage, Msg_Error);
                }
            }
            else
            {
                // When the call fails with no text, the activate page is still reselected, which
                // resets its focus to the key box.
                if (errorMessage == "")
                {
                    this.FormMode = WebStoreLoginFormMode.Activate;
                }
                else
                {
                    MessageBoxAvilys.Show(errorMessage, Msg_Error);
                }
            }
        }

        private void txtRegisterReNewPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Enter in the re-entered password runs the registration for the current page.
                this.btnOK_Click(sender, new EventArgs());
            }
        }

        private void txtChangePasswordReNewPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.btnOK_Click(sender, new EventArgs());
            }
        }

        private void txtResetPasswordReNewPassword_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtActivateActivationKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.btnOK_Click(sender, new EventArgs());
            }
        }

        private void txtResetPasswordReNewPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.btnOK_Click(sender, new EventArgs());
            }
        }

        private void advTreePartner_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Enter on the tree confirms the selected partner in the same way as the OK
                // button.
                this.btnOK_Click(sender, new EventArgs());
            }
        }

        #endregion

    }
}
