using System;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Licensing;
using Jalvorio.Oblenex.MessageBox;

namespace Jalvorio.Oblenex
{
    /// <summary>
    /// The login window. It lists the connection profiles (*.erpx); OK selects the chosen one
    /// (AvilysManager.SelectDatabase connects and creates or upgrades the schema), runs the
    /// registration of the first company and its administrator when the database has none, and
    /// logs the user in by user name and password. It ends with DialogResult.OK once a user is
    /// logged in, or at once when NoLoginNeeded is set (no profile exists).
    /// </summary>
    public class EnhLoginForm : Form
    {
        #region Translatable members

        [Translatable]
        public string Msg_Error = "Error";
        [Translatable]
        public string Msg_SelectDatabase = "Please select a database!";
        [Translatable]
        public string Msg_EnterUserName = "Please enter your user name!";
        [Translatable]
        public string Msg_EnterPassword = "Please enter your password!";
        [Translatable]
        public string Msg_InvalidUsernameOrPassword = "Invalid Username or Password!";

        #endregion

        private AvilysManager avilysManager;
        private bool noLoginNeeded = false;
        /// <summary>
        /// The profile the manager is connected to; -1 until a selection has succeeded.
        /// </summary>
        private int selectedDbIndex = -1;

        private Label lblDatabase;
        private ComboBox cbDatabase;
        private Label lblUserName;
        private TextBox txtUserName;
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;

        public EnhLoginForm(AvilysManager avilysManager)
        {
            this.avilysManager = avilysManager;
            InitializeComponent();
        }

        /// <summary>
        /// Set when there is no connection profile: the window then closes with OK at once.
        /// </summary>
        public bool NoLoginNeeded
        {
            get { return noLoginNeeded; }
            set { noLoginNeeded = value; }
        }

        private void EnhLoginForm_Load(object sender, EventArgs e)
        {
            // Load reads this flag, so it must be set before ShowDialog. Setting DialogResult here
            // closes the dialog with OK as soon as it is shown, without registering translations.
            if (noLoginNeeded)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            // Unlike DialogBaseForm, this form needs a manager with MultiLanguage.
            avilysManager.MultiLanguage.RegisterForm(this);
            this.Text = AvilysGlobal.AppName;
            foreach (KeyInfo keyInfo in avilysManager.KeyInfoList.Items)
            {
                // A profile without a display name is listed by its database name. The item index
                // must stay equal to the KeyInfoList index, since SelectDatabase is given
                // SelectedIndex.
                cbDatabase.Items.Add(string.IsNullOrWhiteSpace(keyInfo.DatabaseInfo.DisplayName) ? keyInfo.DatabaseInfo.DatabaseName : keyInfo.DatabaseInfo.DisplayName);
            }
            if (cbDatabase.Items.Count > 0)
            {
                // With no profiles, nothing is selected and OK stops at "Please select a
                // database!".
                cbDatabase.SelectedIndex = 0;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cbDatabase.SelectedIndex < 0)
            {
                MessageBoxAvilys.Show(Msg_SelectDatabase, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Connecting, the schema update and the check for a first company run once per
            // chosen profile. A company is registered together with its administrator, so a
            // database without a company is one without an administrator too. (AdminAccountsExist
            // cannot tell before a login: its command counts the administrators of @PartnerId,
            // which it is not given.)
            try
            {
                Cursor = Cursors.WaitCursor;
                if (cbDatabase.SelectedIndex != selectedDbIndex)
                {
                    // The index is cleared first, so a failed selection leaves no stale index and
                    // the next OK tries to connect again.
                    selectedDbIndex = -1;
                    avilysManager.SelectDatabase(cbDatabase.SelectedIndex);
                    selectedDbIndex = cbDatabase.SelectedIndex;
                }
                if (!avilysManager.PartnersExist())
                {
                    // Cancelling the wizard returns without a message, and the form stays open.
                    if (!RegisterFirstPartner())
                        return;
                }
            }
            catch (Exception ex)
            {
                MessageBoxAvilys.Show(Resources.Msg_FailedToSetupSession + Environment.NewLine + ex.Message, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            // The user name and password are checked only after registration, because the wizard
            // may have just filled both boxes.
            if (txtUserName.Text.Trim() == "")
            {
                MessageBoxAvilys.Show(Msg_EnterUserName, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtUserName.Focus();
                return;
            }
            // The password is not trimmed: leading and trailing spaces are part of it.
            if (txtPassword.Text == "")
            {
                MessageBoxAvilys.Show(Msg_EnterPassword, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtPassword.Focus();
                return;
            }

            bool loggedIn;
            try
            {
                // An exception means the session failed and is reported as such. false means the
                // credentials were wrong.
                loggedIn = avilysManager.User.Login(txtUserName.Text.Trim(), txtPassword.Text);
            }
            catch (Exception ex)
            {
                MessageBoxAvilys.Show(Resources.Msg_FailedToSetupSession + Environment.NewLine + ex.Message, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!loggedIn)
            {
                MessageBoxAvilys.Show(Msg_InvalidUsernameOrPassword, Msg_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The wrong password is selected, so typing replaces it.
                txtPassword.SelectAll();
                txtPassword.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The database has no company or no administrator yet: the registration wizard creates
        /// them, starting from what was typed here, and the new administrator is then logged in.
        /// </summary>
        private bool RegisterFirstPartner()
        {
            using (PartnerRegistrationForm registration = new PartnerRegistrationForm(avilysManager))
            {
                // The wizard starts from what the user typed here, even when the boxes are empty.
                registration.defaultusername = txtUserName.Text.Trim();
                registration.defaultpass = txtPassword.Text;
                if (registration.ShowDialog(this) != DialogResult.OK)
                    return false;
                // The new administrator's credentials are copied back here, so the login after
                // this method uses them.
                txtUserName.Text = registration.txtUserName.Text.Trim();
                txtPassword.Text = registration.txtPassword.Text;
            }
            return true;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblDatabase = new System.Windows.Forms.Label();
            this.cbDatabase = new System.Windows.Forms.ComboBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Location = new System.Drawing.Point(12, 15);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Text = "Database";
            // 
            // cbDatabase
            // 
            this.cbDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDatabase.Location = new System.Drawing.Point(100, 12);
            this.cbDatabase.Name = "cbDatabase";
            this.cbDatabase.Size = new System.Drawing.Size(220, 21);
            this.cbDatabase.TabIndex = 0;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(12, 45);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "User name";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(100, 42);
            this.txtUserName.MaxLength = 32;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(220, 20);
            this.txtUserName.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 74);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(100, 71);
            this.txtPassword.MaxLength = 32;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(220, 20);
            this.txtPassword.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(164, 106);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(245, 106);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // EnhLoginForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(334, 141);
            this.Controls.Add(this.lblDatabase);
            this.Controls.Add(this.cbDatabase);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnhLoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.Load += new System.EventHandler(this.EnhLoginForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
