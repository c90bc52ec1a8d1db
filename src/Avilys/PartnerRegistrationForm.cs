/*
 * Shows a one-page wizard that collects a user name, password, e-mail address, a company-or-person
 * choice and a tax number, and registers a new partner together with its administrator user. Each
 * edit in the input boxes recomputes whether Finish is enabled. Pressing Finish first runs
 * ValidateUserInput, which asks the manager whether the name or tax number is already taken and
 * then checks the local input. It then builds a Partner and a User and hands both to
 * RegisterPartner. A successful save attempts a confirmation e-mail and closes the dialog with OK,
 * while a validation or save failure shows a message and cancels the click.
 */
using System;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.MessageBox;

namespace Jalvorio.Oblenex
{
    /// <summary>
    /// Form used to register a new partner and its administrator user
    ///</summary>
    public class PartnerRegistrationForm : DialogBaseForm
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public PartnerRegistrationForm()
        {
            // Unlike the constructor that takes a manager, this one leaves the designer's header
            // height of 90 in place.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor with AvilysManager
        /// </summary>
        public PartnerRegistrationForm(AvilysManager avilysManager)
            : base(avilysManager)
        {
            InitializeComponent();
            // The designer's header height is remembered and then set to 0, so this form shows no
            // wizard header.
            wizardHeaderHeight = wizPartnerRegistration.HeaderHeight;
            wizPartnerRegistration.HeaderHeight = 0;
        }
        #endregion

        #region User-defined variables
        /// <summary>
        /// Assigned in the manager constructor from the designer value before the header is set to
        /// 0.
        /// </summary>
        private int wizardHeaderHeight;
        /// <summary>
        /// In the messages below, the code fills every {0} it formats with Environment.NewLine, so
        /// the text breaks onto a new line at that point.
        /// </summary>
        [Translatable]
        public string Msg_WizardInfo = "This wizard will guide you through the Partner Registration steps. {0} During this process you will be able to set up a new account (for a company or a person).";
        [Translatable]
        public string Msg_PartnerAlreadyRegistered = "You may be using a database that stores multiple companies as a company with this name has already been registered.{0}Please enter a different name for your company to continue.";
        [Translatable]
        public string Msg_UserAlreadyRegistered = "You may be using a database that stores multiple users as a user with this username has already been registered.{0}Please enter a different username to continue.";
        /// <summary>
        /// {1} receives the exception message. This text is used for a failed save and for a failed
        /// user or tax-number lookup.
        /// </summary>
        [Translatable]
        public string Msg_UnableToSavePartner = "Cannot save the Company information. {0} {1}";
        [Translatable]
        public string Msg_PasswordTooShort = "Password must be at least 4 characters long!";
        [Translatable]
        public string Msg_InvalidUsernameOrPassword = "Invalid Username or Password!";
        [Translatable]
        public string Msg_PasswordsMismatch = "The two passwords do not match! Please try again...";
        [Translatable]
        public string Msg_UnableToSaveProfile = "Cannot save the user profile. {0} {1}";
        [Translatable]
        public string Msg_CompanyInfoTitle = "Company/Person info";
        [Translatable]
        public string Msg_CompanyContactTitle = "Contact info";
        [Translatable]
        public string Msg_AdministratorTitle = "Administrator info";
        [Translatable]
        public string Msg_AdministratorAccountTitle = "Administrator account";
        [Translatable]
        public string Msg_InvalidEmail = "The specified email address is invalid!";
        [Translatable]
        public string Txt_MyNewCompanyName = "My new company without a name";
        /// <summary>
        /// {0} is the new user name and {1} is the application name chosen in the Finish handler.
        /// For example, "bob" and "MyApp" give "A new user bob has been registered on MyApp."
        /// </summary>
        [Translatable]
        public string Reg_NewCompany_Email = "A new user {0} has been registered on {1}.";
        [Translatable]
        public string Reg_NewCompany_Subject = "New user registration";
        #endregion

        #region Events
        /// <summary>
        /// The page title is set after the base load has run, so the translatable text replaces the
        /// designer's title.
        /// </summary>
        protected override void DialogBaseForm_Load(object sender, EventArgs e)
        {
            base.DialogBaseForm_Load(sender, e);
            wizardPage5.PageTitle = Msg_AdministratorAccountTitle;
        }

        /// <summary>
        /// Puts the cursor in the user name box when the page appears. CanFocus skips the call
        /// while the box is hidden or disabled.
        /// </summary>
        private void wizardPage5_AfterPageDisplayed(object sender, DevComponents.DotNetBar.WizardPageChangeEventArgs e)
        {
            if (txtUserName.CanFocus)
            {
                txtUserName.Focus();
            }
        }

        /// <summary>
        /// Validates the input, builds the partner and user records from the boxes, saves them
        /// through the manager, tries to send the confirmation e-mail and then closes the dialog
        /// with OK.
        /// </summary>
        private void wizardPage5_NextButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs for both the page's Next button and the wizard's Finish button; Next is hidden
            // on this page, so in practice it runs on Finish. Setting e.Cancel keeps the wizard
            // open, so the user can correct the input and try again.
            e.Cancel = ValidateUserInput() == false;
            // Past this point, e.Cancel changes only if the save throws.
            if (e.Cancel == false)
            {
                // Both records are bound to the same data manager and are saved together by a
                // single RegisterPartner call.
                Partner avilysPartner = new Partner(this.avilysManager.AvilysDataManager);
                User avilysUser = new User(this.avilysManager.AvilysDataManager);

                // The partner is saved under a fixed placeholder name; its e-mail is the
                // administrator's e-mail.
                avilysPartner.Name = Txt_MyNewCompanyName;
                // The two radio buttons share wizardPage5, so exactly one is checked. Choosing the
                // person button leaves this false.
                avilysPartner.IsBusiness = rbIsCompany.Checked;
                avilysPartner.Email = txtAdminEmail.Text.Trim();
                // The first partner is stored with Lft 0 and Rgt 1 and code 1000, fixed values
                // that do not depend on any input.
                avilysPartner.Lft = 0;
                avilysPartner.Rgt = 1;
                avilysPartner.VatNr = txtVATNr.Text.Trim();
                avilysPartner.Code = 1000;

                // The name is trimmed here just as it is for the UserRegistered check, so the name
                // that was checked is the name that is stored.
                avilysUser.UserName = (txtUserName.Text.Trim());
                // The password is kept as typed, without trimming, so leading and trailing spaces
                // count towards it and towards the match with the confirmation.
                avilysUser.PasswordString = (txtPassword.Text);
                // This is the same trimmed text that IsValidEmail accepted.
                avilysUser.Email = (txtAdminEmail.Text.Trim());
                // No first name is asked for, so it is filled with the user name.
                avilysUser.FirstName = avilysUser.UserName;

                try
                {
                    // An exception from this call goes to the outer catch. It skips the e-mail and
                    // leaves DialogResult unset.
                    avilysManager.RegisterPartner(avilysPartner, avilysUser);
                    #region Send an email to the new user that the registration is done
                    string body = Reg_NewCompany_Email;
                    string msgSubject = Reg_NewCompany_Subject;

                    // SendNow fills this by ref. Nothing here reads it afterwards.
                    string logMessage = string.Empty;
                    string appName = string.Empty;
                    // The e-mail names the application from the start-up handler, falling back to
                    // the Windows Forms product name when that is null, empty or whitespace.
                    if (string.IsNullOrWhiteSpace(avilysManager.AvilysStartUpHandler.ApplicationName))
                    {
                        appName = Application.ProductName;
                    }
                    else
                    {
                        appName = avilysManager.AvilysStartUpHandler.ApplicationName;
                    }

                    // A failed confirmation e-mail must not undo or block a registration that has
                    // already been saved. Every exception from sending is swallowed, and the
                    // delivery status is not examined.
                    try
                    {
                        Jalvorio.Oblenex.Messenger.OblenexMessageMgr msgMgr =
                            new Jalvorio.Oblenex.Messenger.OblenexMessageMgr(avilysManager.AvilysDataManager);
                        // The recipient is the new user's Email_Value, and the body is the
                        // formatted registration text.
                        MessageDeliveryStatus msgDelStatus = msgMgr.SendNow(0,
                                                                               MessageDeliveryMethod.Email,
                                                                               MailView.Text,
                                                                               avilysUser.Email_Value,
                                                                               string.Empty,
                                                                               string.Empty,
                                                                               msgSubject,
                                                                               string.Format(body, avilysUser.UserName, appName),
                                                                               DateTime.Now,
                                                                               DateTime.Now,
                                                                               0,
                                                                               ref logMessage);
                    }
                    catch
                    {
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Cancelling keeps the wizard on this page with the typed values intact.
                    e.Cancel = true;
                    // A duplicate that slips past the pre-checks only shows up when the save
                    // fails, and it is recognised by the database error text alone. Both phrases
                    // are matched in lower case, and such a failure is always reported as a taken
                    // user name.
                    if ((ex.Message.ToLower().Contains("unique index")) || (ex.Message.ToLower().Contains("duplicate entry")))
                    {
                        // After the message, the user name is selected so the next keystroke
                        // replaces it.
                        DialogResult drRes = MessageBoxAvilys.Show(string.Format(Msg_UserAlreadyRegistered, Environment.NewLine), Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        if (txtUserName.CanFocus)
                        {
                            txtUserName.Focus();
                            txtUserName.SelectAll();
                        }
                        return;
                    }
                    else
                    {
                        // Any other failure shows the raw exception text as {1}. The user name is
                        // not refocused.
                        DialogResult drRes = MessageBoxAvilys.Show(string.Format(Msg_UnableToSavePartner, Environment.NewLine, ex.Message), Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                // Reached only after a successful save; every failure path returns with e.Cancel
                // set instead.
                this.DialogResult = DialogResult.OK;
            }
        }
        
        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, showing one message: user
        /// name taken, tax number taken, e-mail invalid, password shorter than 4, passwords
        /// different. The two database checks run before the local ones, so a lookup error is
        /// reported even when the local input is also wrong.
        /// </summary>
        private bool ValidateUserInput()
        {
            // A single variable shared by both catch blocks. It holds whichever lookup exception
            // is being reported.
            Exception ex;
            // check if a user has already been registered with this user name
            try
            {
                // The user name is trimmed here, the same way it is trimmed when saved, so " bob "
                // and "bob" count as the same name.
                if (avilysManager.UserRegistered(txtUserName.Text.Trim()))
                {
                    DialogResult drRes = MessageBoxAvilys.Show(string.Format(Msg_UserAlreadyRegistered, Environment.NewLine), Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (Exception exc)
            {
                // A lookup error is reported with the save-failure text and blocks Finish, just as
                // a taken name does.
                ex = exc;
                DialogResult drRes = MessageBoxAvilys.Show(string.Format(Msg_UnableToSavePartner, Environment.NewLine, ex.Message), Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                // The tax number is passed untrimmed here, although it is saved trimmed.
                if (avilysManager.PartnerRegistered(txtVATNr.Text))
                {
                    DialogResult drRes = MessageBoxAvilys.Show(string.Format(Msg_PartnerAlreadyRegistered, Environment.NewLine), Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (Exception exc)
            {
                ex = exc;
                DialogResult drRes = MessageBoxAvilys.Show(string.Format(Msg_UnableToSavePartner, Environment.NewLine, ex.Message), Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // check the email, the password length and that password and re-password are the same
            if (AvilysGlobal.IsValidEmail(txtAdminEmail.Text.Trim()) == false)
            {
                DialogResult drRes = MessageBoxAvilys.Show(Msg_InvalidEmail, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (txtAdminEmail.CanFocus)
                {
                    txtAdminEmail.Focus();
                }
                return false;
            }
            else if (txtPassword.Text.Length < 4)
            {
                DialogResult drRes = MessageBoxAvilys.Show(Msg_PasswordTooShort, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (txtPassword.CanFocus)
                {
                    txtPassword.Focus();
                }
                return false;
            }
            else if (txtPassword.Text != txtRePassword.Text)
            {
                DialogResult drRes = MessageBoxAvilys.Show(Msg_PasswordsMismatch, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (txtPassword.CanFocus)
                {
                    txtPassword.Focus();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shared TextChanged handler for every input box and for the company/person switch. It
        /// enables Finish only when the user name and e-mail are non-blank, the password has at
        /// least 4 characters and both passwords match. The tax number is not required, and the
        /// e-mail format is only checked on Finish.
        /// </summary>
        private void txtUserName_TextChanged(object sender, EventArgs e)
        {
            // Example: user "bob", password "abcd", confirmation "abcd" and e-mail "x" enable
            // Finish. Changing the confirmation to "abce", or blanking the e-mail, disables it.
            // ValidateUserInput repeats the length and match checks because this state only
            // reflects the last edit.
            wizardPage5.FinishButtonEnabled = (txtUserName.Text.Trim() != "" && txtPassword.Text.Length >= 4 && txtPassword.Text == txtRePassword.Text && txtAdminEmail.Text.Trim() != "") ? DevComponents.DotNetBar.eWizardButtonState.True : DevComponents.DotNetBar.eWizardButtonState.False;
        }

        /// <summary>
        /// Closes the dialog with OK without running any validation or save.
        /// </summary>
        private void wizardPage6_FinishButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // This handler closes the dialog without calling ValidateUserInput or RegisterPartner.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The same label position shows either "VAT Number" or "Social Security Number" depending
        /// on the choice; both are entered in txtVATNr and saved as VatNr.
        /// </summary>
        private void rbIsCompany_CheckedChanged(object sender, EventArgs e)
        {
            // Switching the choice raises CheckedChanged on both buttons, so this runs twice. Both
            // runs read rbIsCompany and give the same result.
            lblVATnr.Visible = rbIsCompany.Checked;
            lblSocSecNr.Visible = !rbIsCompany.Checked;
            // Re-evaluates the Finish button after the company/person switch.
            txtUserName_TextChanged(sender, e);
        }
        /// <summary>
        /// Copied into the user name box by PartnerRegistrationForm_Load. The default empty string
        /// leaves the box empty.
        /// </summary>
        public string defaultusername = String.Empty;
        /// <summary>
        /// Copied into the password box only. The confirmation box stays empty, so Finish stays
        /// disabled until the user retypes the password.
        /// </summary>
        public string defaultpass = String.Empty;
        /// <summary>
        /// Pre-fills the login from defaultusername and defaultpass, so a caller must set them
        /// before the form loads; setting them afterwards has no effect. The assignments raise
        /// TextChanged, so the Finish state reflects the pre-filled values.
        /// </summary>
        private void PartnerRegistrationForm_Load(object sender, EventArgs e)
        {
            txtUserName.Text = defaultusername;
            txtPassword.Text = defaultpass;
        }
        #endregion

        #region Dispose method
        /// <summary>
        /// Releases the designer container when disposing and then lets the base form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartnerRegistrationForm));
            this.wizPartnerRegistration = new DevComponents.DotNetBar.Wizard();
            this.wizardPage5 = new DevComponents.DotNetBar.WizardPage();
            this.rbIsPerson = new System.Windows.Forms.RadioButton();
            this.txtVATNr = new System.Windows.Forms.TextBox();
            this.rbIsCompany = new System.Windows.Forms.RadioButton();
            this.txtAdminEmail = new System.Windows.Forms.TextBox();
            this.lblAdminEmail = new System.Windows.Forms.Label();
            this.txtRePassword = new System.Windows.Forms.TextBox();
            this.lblRePassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblUserLoginInfoHead = new System.Windows.Forms.Label();
            this.lblRegisteringInfo = new System.Windows.Forms.Label();
            this.lblSocSecNr = new System.Windows.Forms.Label();
            this.lblVATnr = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.wizPartnerRegistration.SuspendLayout();
            this.wizardPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(24, 5013);
            this.panel1.Size = new System.Drawing.Size(7658, 1);
            this.panel1.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(155, 5032);
            this.btnOK.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(255, 5032);
            this.btnCancel.TabStop = false;
            this.btnCancel.Visible = false;            
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.wizPartnerRegistration);
            this.pnlMain.Size = new System.Drawing.Size(670, 494);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.Controls.SetChildIndex(this.wizPartnerRegistration, 0);            
            this.pnlMain.Controls.SetChildIndex(this.panel1, 0);
            this.pnlMain.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlMain.Controls.SetChildIndex(this.btnOK, 0);
            // 
            // wizPartnerRegistration
            // 
            this.wizPartnerRegistration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(229)))), ((int)(((byte)(253)))));
            this.wizPartnerRegistration.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("wizPartnerRegistration.BackgroundImage")));
            this.wizPartnerRegistration.ButtonStyle = DevComponents.DotNetBar.eWizardStyle.Office2007;
            this.wizPartnerRegistration.CancelButtonText = "Cancel";
            this.wizPartnerRegistration.Cursor = System.Windows.Forms.Cursors.Default;
            this.wizPartnerRegistration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizPartnerRegistration.FinishButtonTabIndex = 3;
            this.wizPartnerRegistration.FooterStyle.BackColor = System.Drawing.Color.Transparent;
            this.wizPartnerRegistration.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizPartnerRegistration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(57)))), ((int)(((byte)(129)))));
            this.wizPartnerRegistration.HeaderCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.wizPartnerRegistration.HeaderDescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizPartnerRegistration.HeaderDescriptionIndent = 62;
            this.wizPartnerRegistration.HeaderDescriptionVisible = false;
            this.wizPartnerRegistration.HeaderHeight = 90;
            this.wizPartnerRegistration.HeaderImageAlignment = DevComponents.DotNetBar.eWizardTitleImageAlignment.Left;
            this.wizPartnerRegistration.HeaderStyle.BackColor = System.Drawing.Color.Transparent;
            this.wizPartnerRegistration.HeaderStyle.BackColorGradientAngle = 90;
            this.wizPartnerRegistration.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.wizPartnerRegistration.HeaderStyle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(157)))), ((int)(((byte)(182)))));
            this.wizPartnerRegistration.HeaderStyle.BorderBottomWidth = 1;
            this.wizPartnerRegistration.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizPartnerRegistration.HeaderStyle.BorderLeftWidth = 1;
            this.wizPartnerRegistration.HeaderStyle.BorderRightWidth = 1;
            this.wizPartnerRegistration.HeaderStyle.BorderTopWidth = 1;
            this.wizPartnerRegistration.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizPartnerRegistration.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizPartnerRegistration.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.wizPartnerRegistration.HeaderTitleIndent = 62;
            this.wizPartnerRegistration.HelpButtonVisible = false;
            this.wizPartnerRegistration.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.wizPartnerRegistration.Location = new System.Drawing.Point(0, 0);
            this.wizPartnerRegistration.Name = "wizPartnerRegistration";
            this.wizPartnerRegistration.Size = new System.Drawing.Size(670, 494);
            this.wizPartnerRegistration.TabIndex = 3;
            this.wizPartnerRegistration.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.wizardPage5});
            this.wizPartnerRegistration.FinishButtonClick += new System.ComponentModel.CancelEventHandler(this.wizardPage5_NextButtonClick);
            // 
            // wizardPage5
            // 
            this.wizardPage5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPage5.AntiAlias = false;
            this.wizardPage5.BackButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wizardPage5.BackButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wizardPage5.BackColor = System.Drawing.Color.Transparent;
            this.wizardPage5.Controls.Add(this.rbIsPerson);
            this.wizardPage5.Controls.Add(this.txtVATNr);
            this.wizardPage5.Controls.Add(this.rbIsCompany);
            this.wizardPage5.Controls.Add(this.txtAdminEmail);
            this.wizardPage5.Controls.Add(this.lblAdminEmail);
            this.wizardPage5.Controls.Add(this.txtRePassword);
            this.wizardPage5.Controls.Add(this.lblRePassword);
            this.wizardPage5.Controls.Add(this.txtPassword);
            this.wizardPage5.Controls.Add(this.lblPassword);
            this.wizardPage5.Controls.Add(this.txtUserName);
            this.wizardPage5.Controls.Add(this.lblUsername);
            this.wizardPage5.Controls.Add(this.lblUserLoginInfoHead);
            this.wizardPage5.Controls.Add(this.lblRegisteringInfo);
            this.wizardPage5.Controls.Add(this.lblSocSecNr);
            this.wizardPage5.Controls.Add(this.lblVATnr);
            this.wizardPage5.FinishButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wizardPage5.Location = new System.Drawing.Point(7, 102);
            this.wizardPage5.Name = "wizardPage5";            
            this.wizardPage5.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wizardPage5.NextButtonVisible = DevComponents.DotNetBar.eWizardButtonState.False;
            this.wizardPage5.PageDescription = "< Step 4 of 4 >";
            this.wizardPage5.PageTitle = "Administrator account";
            this.wizardPage5.Size = new System.Drawing.Size(656, 334);
            this.wizardPage5.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPage5.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPage5.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPage5.TabIndex = 11;
            this.wizardPage5.AfterPageDisplayed += new DevComponents.DotNetBar.WizardPageChangeEventHandler(this.wizardPage5_AfterPageDisplayed);
            this.wizardPage5.NextButtonClick += new System.ComponentModel.CancelEventHandler(this.wizardPage5_NextButtonClick);
            // 
            // rbIsPerson
            // 
            this.rbIsPerson.AutoSize = true;
            this.rbIsPerson.Location = new System.Drawing.Point(203, 64);
            this.rbIsPerson.Name = "rbIsPerson";
            this.rbIsPerson.Size = new System.Drawing.Size(134, 17);
            this.rbIsPerson.TabIndex = 2;
            this.rbIsPerson.Text = "I\'m registering a Person";
            this.rbIsPerson.UseVisualStyleBackColor = true;
            this.rbIsPerson.CheckedChanged += new System.EventHandler(this.rbIsCompany_CheckedChanged);
            // 
            // txtVATNr
            // 
            this.txtVATNr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVATNr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(57)))), ((int)(((byte)(129)))));
            this.txtVATNr.Location = new System.Drawing.Point(203, 314);
            this.txtVATNr.MaxLength = 32;
            this.txtVATNr.Name = "txtVATNr";
            this.txtVATNr.Size = new System.Drawing.Size(250, 20);
            this.txtVATNr.TabIndex = 7;
            this.txtVATNr.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            // 
            // rbIsCompany
            // 
            this.rbIsCompany.AutoSize = true;
            this.rbIsCompany.Checked = true;
            this.rbIsCompany.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(57)))), ((int)(((byte)(129)))));
            this.rbIsCompany.Location = new System.Drawing.Point(203, 40);
            this.rbIsCompany.Name = "rbIsCompany";
            this.rbIsCompany.Size = new System.Drawing.Size(145, 17);
            this.rbIsCompany.TabIndex = 1;
            this.rbIsCompany.TabStop = true;
            this.rbIsCompany.Text = "I\'m registering a Company";
            this.rbIsCompany.UseVisualStyleBackColor = true;
            this.rbIsCompany.CheckedChanged += new System.EventHandler(this.rbIsCompany_CheckedChanged);
            // 
            // txtAdminEmail
            // 
            this.txtAdminEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAdminEmail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(57)))), ((int)(((byte)(129)))));
            this.txtAdminEmail.Location = new System.Drawing.Point(203, 143);
            this.txtAdminEmail.Name = "txtAdminEmail";
            this.txtAdminEmail.Size = new System.Drawing.Size(250, 20);
            this.txtAdminEmail.TabIndex = 4;
            this.txtAdminEmail.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            // 
            // lblAdminEmail
            // 
            this.lblAdminEmail.AutoSize = true;            
            this.lblAdminEmail.Location = new System.Drawing.Point(200, 127);
            this.lblAdminEmail.Name = "lblAdminEmail";
            this.lblAdminEmail.Size = new System.Drawing.Size(228, 13);
            this.lblAdminEmail.TabIndex = 1017;
            this.lblAdminEmail.Text = "Email* (for identification and password retrieval)";
            // 
            // txtRePassword
            // 
            this.txtRePassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRePassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(57)))), ((int)(((byte)(129)))));
            this.txtRePassword.Location = new System.Drawing.Point(203, 249);
            this.txtRePassword.MaxLength = 32;
            this.txtRePassword.Name = "txtRePassword";
            this.txtRePassword.PasswordChar = '*';
            this.txtRePassword.Size = new System.Drawing.Size(250, 20);
            this.txtRePassword.TabIndex = 6;
            this.txtRePassword.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            // 
            // lblRePassword
            // 
            this.lblRePassword.AutoSize = true;            
            this.lblRePassword.Location = new System.Drawing.Point(200, 233);
            this.lblRePassword.Name = "lblRePassword";
            this.lblRePassword.Size = new System.Drawing.Size(95, 13);
            this.lblRePassword.TabIndex = 1015;
            this.lblRePassword.Text = "Confirm Password*";
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(57)))), ((int)(((byte)(129)))));
            this.txtPassword.Location = new System.Drawing.Point(203, 210);
            this.txtPassword.MaxLength = 32;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(250, 20);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;            
            this.lblPassword.Location = new System.Drawing.Point(200, 193);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(225, 13);
            this.lblPassword.TabIndex = 1013;
            this.lblPassword.Text = "Password* (must be at least 4 characters long)";
            // 
            // txtUserName
            // 
            this.txtUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(57)))), ((int)(((byte)(129)))));
            this.txtUserName.Location = new System.Drawing.Point(203, 103);
            this.txtUserName.MaxLength = 32;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(250, 20);
            this.txtUserName.TabIndex = 3;
            this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;            
            this.lblUsername.Location = new System.Drawing.Point(200, 87);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(59, 13);
            this.lblUsername.TabIndex = 1011;
            this.lblUsername.Text = "Username*";
            // 
            // lblUserLoginInfoHead
            // 
            this.lblUserLoginInfoHead.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserLoginInfoHead.Location = new System.Drawing.Point(139, 0);
            this.lblUserLoginInfoHead.Name = "lblUserLoginInfoHead";
            this.lblUserLoginInfoHead.Size = new System.Drawing.Size(379, 37);
            this.lblUserLoginInfoHead.TabIndex = 1010;
            this.lblUserLoginInfoHead.Text = "Please choose a Username and a Password to finish the registration";
            // 
            // lblRegisteringInfo
            // 
            this.lblRegisteringInfo.ForeColor = System.Drawing.Color.Red;            
            this.lblRegisteringInfo.Location = new System.Drawing.Point(114, 349);
            this.lblRegisteringInfo.Name = "lblRegisteringInfo";
            this.lblRegisteringInfo.Size = new System.Drawing.Size(436, 43);
            this.lblRegisteringInfo.TabIndex = 1021;
            this.lblRegisteringInfo.Text = resources.GetString("lblRegisteringInfo.Text");
            // 
            // lblSocSecNr
            // 
            this.lblSocSecNr.Location = new System.Drawing.Point(200, 298);
            this.lblSocSecNr.Name = "lblSocSecNr";
            this.lblSocSecNr.Size = new System.Drawing.Size(253, 13);
            this.lblSocSecNr.TabIndex = 1009;
            this.lblSocSecNr.Text = "Social Security Number";
            this.lblSocSecNr.Visible = false;
            // 
            // lblVATnr
            // 
            this.lblVATnr.Location = new System.Drawing.Point(200, 298);
            this.lblVATnr.Name = "lblVATnr";
            this.lblVATnr.Size = new System.Drawing.Size(253, 13);
            this.lblVATnr.TabIndex = 1021;
            this.lblVATnr.Text = "VAT Number";            
            // 
            // PartnerRegistrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(670, 494);
            this.Name = "PartnerRegistrationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Partner Registration Wizard";
            this.Load += new System.EventHandler(this.PartnerRegistrationForm_Load);
            this.pnlMain.ResumeLayout(false);
            this.wizPartnerRegistration.ResumeLayout(false);
            this.wizardPage5.ResumeLayout(false);
            this.wizardPage5.PerformLayout();            
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Holds wizardPage5 as its only page. Its Finish click is routed to
        /// wizardPage5_NextButtonClick.
        /// </summary>
        private DevComponents.DotNetBar.Wizard wizPartnerRegistration;
        /// <summary>
        /// Its FinishButtonEnabled starts as False and is then driven by txtUserName_TextChanged.
        /// Back and Next are hidden.
        /// </summary>
        private DevComponents.DotNetBar.WizardPage wizardPage5;                 
        private System.Windows.Forms.Label lblSocSecNr;        
        private System.Windows.Forms.Label lblVATnr;
        private System.Windows.Forms.RadioButton rbIsPerson;
        /// <summary>
        /// Holds either a VAT number or a social security number, depending on the radio choice.
        /// The box takes at most 32 characters.
        /// </summary>
        private System.Windows.Forms.TextBox txtVATNr;
        private System.Windows.Forms.RadioButton rbIsCompany;
        private System.Windows.Forms.Label lblAdminEmail;
        private System.Windows.Forms.TextBox txtRePassword;
        private System.Windows.Forms.Label lblRePassword;        
        private System.Windows.Forms.Label lblPassword;        
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.Label lblUserLoginInfoHead;
        private System.Windows.Forms.Label lblRegisteringInfo;
        /// <summary>
        /// Public, unlike the other input boxes. Its text is trimmed for both the duplicate check
        /// and the save.
        /// </summary>
        public System.Windows.Forms.TextBox txtUserName;
        /// <summary>
        /// Public as well. Its text is never trimmed, and it must equal txtRePassword exactly.
        /// </summary>
        public System.Windows.Forms.TextBox txtPassword; 
        /// <summary>
        /// Its trimmed text is checked by IsValidEmail and becomes the e-mail of both the partner
        /// and the user.
        /// </summary>
        private System.Windows.Forms.TextBox txtAdminEmail;       
    }
}
