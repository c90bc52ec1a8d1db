namespace Jalvorio.Oblenex
{
    partial class WebStoreLoginForm2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.stcMain = new DevComponents.DotNetBar.SuperTabControl();
            this.stcpActivate = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.lblActivateError = new DevComponents.DotNetBar.LabelX();
            this.lblActivateResendActivationKey = new DevComponents.DotNetBar.LabelX();
            this.lblActivateEmail = new DevComponents.DotNetBar.LabelX();
            this.txtActivateEmail = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblActivateActivationKey = new DevComponents.DotNetBar.LabelX();
            this.txtActivateActivationKey = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.superTabItem5 = new DevComponents.DotNetBar.SuperTabItem();
            this.stcpResetPassword = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.lblResetPasswordResendResetPasswordKey = new DevComponents.DotNetBar.LabelX();
            this.lblResetPasswordPasswordResetKey = new DevComponents.DotNetBar.LabelX();
            this.txtResetPasswordPasswordResetKey = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblResetPasswordError = new DevComponents.DotNetBar.LabelX();
            this.lblResetPasswordRePassword = new DevComponents.DotNetBar.LabelX();
            this.lblResetPasswordEmail = new DevComponents.DotNetBar.LabelX();
            this.txtResetPasswordEmail = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblResetPasswordPassword = new DevComponents.DotNetBar.LabelX();
            this.txtResetPasswordReNewPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtResetPasswordNewPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.superTabItem4 = new DevComponents.DotNetBar.SuperTabItem();
            this.stcpChangePassword = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.lblChangePasswordError = new DevComponents.DotNetBar.LabelX();
            this.lblChangePasswordReNewPassword = new DevComponents.DotNetBar.LabelX();
            this.txtChangePasswordReNewPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblChangePasswordNewPassword = new DevComponents.DotNetBar.LabelX();
            this.lblChangePasswordEmail = new DevComponents.DotNetBar.LabelX();
            this.txtChangePasswordEmail = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblChangePasswordOldPassword = new DevComponents.DotNetBar.LabelX();
            this.txtChangePasswordNewPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtChangePasswordCurrentPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.superTabItem3 = new DevComponents.DotNetBar.SuperTabItem();
            this.stcpLogin = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.lblLoginError = new DevComponents.DotNetBar.LabelX();
            this.lblLoginResetPassword = new DevComponents.DotNetBar.LabelX();
            this.cbLoginSaveCredentials = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblLoginChangePassword = new DevComponents.DotNetBar.LabelX();
            this.lblLoginEmail = new DevComponents.DotNetBar.LabelX();
            this.txtLoginEmail = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblLoginPassword = new DevComponents.DotNetBar.LabelX();
            this.txtLoginPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.superTabItem2 = new DevComponents.DotNetBar.SuperTabItem();
            this.stcpMain = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.lblMainError = new DevComponents.DotNetBar.LabelX();
            this.lblMainEmail = new DevComponents.DotNetBar.LabelX();
            this.txtMainEmail = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.superTabItem1 = new DevComponents.DotNetBar.SuperTabItem();
            this.stcpPartner = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.advTreePartner = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.superTabItem7 = new DevComponents.DotNetBar.SuperTabItem();
            this.stcpRegister = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.lblRegisterError = new DevComponents.DotNetBar.LabelX();
            this.lblRegisterReNewPassword = new DevComponents.DotNetBar.LabelX();
            this.lblRegisterEmail = new DevComponents.DotNetBar.LabelX();
            this.txtRegisterEmail = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblRegisterNewPassword = new DevComponents.DotNetBar.LabelX();
            this.txtRegisterReNewPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtRegisterNewPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.superTabItem6 = new DevComponents.DotNetBar.SuperTabItem();
            this.tmrFocus = new System.Windows.Forms.Timer(this.components);
            this.lblFormMode = new DevComponents.DotNetBar.LabelX();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stcMain)).BeginInit();
            this.stcMain.SuspendLayout();
            this.stcpActivate.SuspendLayout();
            this.stcpResetPassword.SuspendLayout();
            this.stcpChangePassword.SuspendLayout();
            this.stcpLogin.SuspendLayout();
            this.stcpMain.SuspendLayout();
            this.stcpPartner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTreePartner)).BeginInit();
            this.stcpRegister.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(24, 303);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(302, 211);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(393, 211);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblFormMode);
            this.pnlMain.Controls.Add(this.stcMain);
            this.pnlMain.Size = new System.Drawing.Size(494, 328);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.Controls.SetChildIndex(this.panel1, 0);
            this.pnlMain.Controls.SetChildIndex(this.stcMain, 0);
            this.pnlMain.Controls.SetChildIndex(this.lblFormMode, 0);
            this.pnlMain.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlMain.Controls.SetChildIndex(this.btnCancel, 0);
            // 
            // stcMain
            // 
            this.stcMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.stcMain.ControlBox.CloseBox.Name = "";
            this.stcMain.ControlBox.MenuBox.Name = "";
            this.stcMain.ControlBox.Name = "";
            this.stcMain.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stcMain.ControlBox.MenuBox,
            this.stcMain.ControlBox.CloseBox});
            this.stcMain.Controls.Add(this.stcpPartner);
            this.stcMain.Controls.Add(this.stcpRegister);
            this.stcMain.Controls.Add(this.stcpActivate);
            this.stcMain.Controls.Add(this.stcpResetPassword);
            this.stcMain.Controls.Add(this.stcpChangePassword);
            this.stcMain.Controls.Add(this.stcpLogin);
            this.stcMain.Controls.Add(this.stcpMain);
            this.stcMain.Location = new System.Drawing.Point(12, 28);
            this.stcMain.Name = "stcMain";
            this.stcMain.ReorderTabsEnabled = true;
            this.stcMain.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.stcMain.SelectedTabIndex = 1;
            this.stcMain.Size = new System.Drawing.Size(470, 265);
            this.stcMain.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stcMain.TabIndex = 17;
            this.stcMain.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabItem1,
            this.superTabItem2,
            this.superTabItem3,
            this.superTabItem4,
            this.superTabItem5,
            this.superTabItem6,
            this.superTabItem7});
            this.stcMain.TabsVisible = false;
            this.stcMain.Text = "superTabControl1";
            // 
            // stcpActivate
            // 
            this.stcpActivate.Controls.Add(this.lblActivateError);
            this.stcpActivate.Controls.Add(this.lblActivateResendActivationKey);
            this.stcpActivate.Controls.Add(this.lblActivateEmail);
            this.stcpActivate.Controls.Add(this.txtActivateEmail);
            this.stcpActivate.Controls.Add(this.lblActivateActivationKey);
            this.stcpActivate.Controls.Add(this.txtActivateActivationKey);
            this.stcpActivate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpActivate.Location = new System.Drawing.Point(0, 25);
            this.stcpActivate.Name = "stcpActivate";
            this.stcpActivate.Size = new System.Drawing.Size(470, 240);
            this.stcpActivate.TabIndex = 0;
            this.stcpActivate.TabItem = this.superTabItem5;
            // 
            // lblActivateError
            // 
            this.lblActivateError.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblActivateError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActivateError.ForeColor = System.Drawing.Color.Red;
            this.lblActivateError.Location = new System.Drawing.Point(14, 130);
            this.lblActivateError.Name = "lblActivateError";
            this.lblActivateError.Size = new System.Drawing.Size(442, 97);
            this.lblActivateError.TabIndex = 25;
            this.lblActivateError.Text = "<b>Invalid password! Please try again.</b>";
            this.lblActivateError.TextLineAlignment = System.Drawing.StringAlignment.Far;
            this.lblActivateError.Visible = false;
            // 
            // lblActivateResendActivationKey
            // 
            this.lblActivateResendActivationKey.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblActivateResendActivationKey.AutoSize = true;
            this.lblActivateResendActivationKey.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActivateResendActivationKey.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblActivateResendActivationKey.Location = new System.Drawing.Point(347, 109);
            this.lblActivateResendActivationKey.Name = "lblActivateResendActivationKey";
            this.lblActivateResendActivationKey.Size = new System.Drawing.Size(109, 15);
            this.lblActivateResendActivationKey.TabIndex = 18;
            this.lblActivateResendActivationKey.Text = "<u>Resend activation key</u>";
            this.lblActivateResendActivationKey.Click += new System.EventHandler(this.lblActivateResendActivationKey_Click);
            // 
            // lblActivateEmail
            // 
            this.lblActivateEmail.AutoSize = true;
            this.lblActivateEmail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActivateEmail.Location = new System.Drawing.Point(14, 15);
            this.lblActivateEmail.Name = "lblActivateEmail";
            this.lblActivateEmail.Size = new System.Drawing.Size(34, 15);
            this.lblActivateEmail.TabIndex = 18;
            this.lblActivateEmail.Text = "E-mail";
            // 
            // txtActivateEmail
            // 
            this.txtActivateEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtActivateEmail.Border.Class = "TextBoxBorder";
            this.txtActivateEmail.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtActivateEmail.Enabled = false;
            this.txtActivateEmail.Location = new System.Drawing.Point(14, 36);
            this.txtActivateEmail.Name = "txtActivateEmail";
            this.txtActivateEmail.Size = new System.Drawing.Size(442, 20);
            this.txtActivateEmail.TabIndex = 16;
            // 
            // lblActivateActivationKey
            // 
            this.lblActivateActivationKey.AutoSize = true;
            this.lblActivateActivationKey.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblActivateActivationKey.Location = new System.Drawing.Point(14, 62);
            this.lblActivateActivationKey.Name = "lblActivateActivationKey";
            this.lblActivateActivationKey.Size = new System.Drawing.Size(98, 15);
            this.lblActivateActivationKey.TabIndex = 17;
            this.lblActivateActivationKey.Text = "Enter activation key";
            // 
            // txtActivateActivationKey
            // 
            this.txtActivateActivationKey.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtActivateActivationKey.Border.Class = "TextBoxBorder";
            this.txtActivateActivationKey.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtActivateActivationKey.Location = new System.Drawing.Point(14, 83);
            this.txtActivateActivationKey.Name = "txtActivateActivationKey";
            this.txtActivateActivationKey.Size = new System.Drawing.Size(442, 20);
            this.txtActivateActivationKey.TabIndex = 17;
            this.txtActivateActivationKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtActivateActivationKey_KeyPress);
            // 
            // superTabItem5
            // 
            this.superTabItem5.AttachedControl = this.stcpActivate;
            this.superTabItem5.GlobalItem = false;
            this.superTabItem5.Name = "superTabItem5";
            this.superTabItem5.Text = "superTabItem5";
            // 
            // stcpResetPassword
            // 
            this.stcpResetPassword.Controls.Add(this.lblResetPasswordResendResetPasswordKey);
            this.stcpResetPassword.Controls.Add(this.lblResetPasswordPasswordResetKey);
            this.stcpResetPassword.Controls.Add(this.txtResetPasswordPasswordResetKey);
            this.stcpResetPassword.Controls.Add(this.lblResetPasswordError);
            this.stcpResetPassword.Controls.Add(this.lblResetPasswordRePassword);
            this.stcpResetPassword.Controls.Add(this.lblResetPasswordEmail);
            this.stcpResetPassword.Controls.Add(this.txtResetPasswordEmail);
            this.stcpResetPassword.Controls.Add(this.lblResetPasswordPassword);
            this.stcpResetPassword.Controls.Add(this.txtResetPasswordReNewPassword);
            this.stcpResetPassword.Controls.Add(this.txtResetPasswordNewPassword);
            this.stcpResetPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpResetPassword.Location = new System.Drawing.Point(0, 25);
            this.stcpResetPassword.Name = "stcpResetPassword";
            this.stcpResetPassword.Size = new System.Drawing.Size(470, 240);
            this.stcpResetPassword.TabIndex = 0;
            this.stcpResetPassword.TabItem = this.superTabItem4;
            // 
            // lblResetPasswordResendResetPasswordKey
            // 
            this.lblResetPasswordResendResetPasswordKey.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblResetPasswordResendResetPasswordKey.AutoSize = true;
            this.lblResetPasswordResendResetPasswordKey.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblResetPasswordResendResetPasswordKey.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblResetPasswordResendResetPasswordKey.Location = new System.Drawing.Point(319, 203);
            this.lblResetPasswordResendResetPasswordKey.Name = "lblResetPasswordResendResetPasswordKey";
            this.lblResetPasswordResendResetPasswordKey.Size = new System.Drawing.Size(137, 15);
            this.lblResetPasswordResendResetPasswordKey.TabIndex = 15;
            this.lblResetPasswordResendResetPasswordKey.Text = "<u>Resend password reset key</u>";
            this.lblResetPasswordResendResetPasswordKey.Click += new System.EventHandler(this.lblResetPasswordResendResetPasswordKey_Click);
            // 
            // lblResetPasswordPasswordResetKey
            // 
            this.lblResetPasswordPasswordResetKey.AutoSize = true;
            this.lblResetPasswordPasswordResetKey.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblResetPasswordPasswordResetKey.Location = new System.Drawing.Point(14, 62);
            this.lblResetPasswordPasswordResetKey.Name = "lblResetPasswordPasswordResetKey";
            this.lblResetPasswordPasswordResetKey.Size = new System.Drawing.Size(98, 15);
            this.lblResetPasswordPasswordResetKey.TabIndex = 25;
            this.lblResetPasswordPasswordResetKey.Text = "Password reset key";
            // 
            // txtResetPasswordPasswordResetKey
            // 
            this.txtResetPasswordPasswordResetKey.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtResetPasswordPasswordResetKey.Border.Class = "TextBoxBorder";
            this.txtResetPasswordPasswordResetKey.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtResetPasswordPasswordResetKey.Location = new System.Drawing.Point(14, 83);
            this.txtResetPasswordPasswordResetKey.Name = "txtResetPasswordPasswordResetKey";
            this.txtResetPasswordPasswordResetKey.PasswordChar = '•';
            this.txtResetPasswordPasswordResetKey.Size = new System.Drawing.Size(442, 20);
            this.txtResetPasswordPasswordResetKey.TabIndex = 12;
            // 
            // lblResetPasswordError
            // 
            this.lblResetPasswordError.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblResetPasswordError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblResetPasswordError.ForeColor = System.Drawing.Color.Red;
            this.lblResetPasswordError.Location = new System.Drawing.Point(14, 218);
            this.lblResetPasswordError.Name = "lblResetPasswordError";
            this.lblResetPasswordError.Size = new System.Drawing.Size(442, 13);
            this.lblResetPasswordError.TabIndex = 24;
            this.lblResetPasswordError.Text = "<b>Invalid password! Please try again.</b>";
            this.lblResetPasswordError.TextLineAlignment = System.Drawing.StringAlignment.Far;
            this.lblResetPasswordError.Visible = false;
            // 
            // lblResetPasswordRePassword
            // 
            this.lblResetPasswordRePassword.AutoSize = true;
            this.lblResetPasswordRePassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblResetPasswordRePassword.Location = new System.Drawing.Point(14, 156);
            this.lblResetPasswordRePassword.Name = "lblResetPasswordRePassword";
            this.lblResetPasswordRePassword.Size = new System.Drawing.Size(118, 15);
            this.lblResetPasswordRePassword.TabIndex = 18;
            this.lblResetPasswordRePassword.Text = "Re-enter new password";
            // 
            // lblResetPasswordEmail
            // 
            this.lblResetPasswordEmail.AutoSize = true;
            this.lblResetPasswordEmail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblResetPasswordEmail.Location = new System.Drawing.Point(14, 15);
            this.lblResetPasswordEmail.Name = "lblResetPasswordEmail";
            this.lblResetPasswordEmail.Size = new System.Drawing.Size(34, 15);
            this.lblResetPasswordEmail.TabIndex = 14;
            this.lblResetPasswordEmail.Text = "E-mail";
            // 
            // txtResetPasswordEmail
            // 
            this.txtResetPasswordEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtResetPasswordEmail.Border.Class = "TextBoxBorder";
            this.txtResetPasswordEmail.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtResetPasswordEmail.Enabled = false;
            this.txtResetPasswordEmail.Location = new System.Drawing.Point(14, 36);
            this.txtResetPasswordEmail.Name = "txtResetPasswordEmail";
            this.txtResetPasswordEmail.Size = new System.Drawing.Size(442, 20);
            this.txtResetPasswordEmail.TabIndex = 11;
            // 
            // lblResetPasswordPassword
            // 
            this.lblResetPasswordPassword.AutoSize = true;
            this.lblResetPasswordPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblResetPasswordPassword.Location = new System.Drawing.Point(14, 109);
            this.lblResetPasswordPassword.Name = "lblResetPasswordPassword";
            this.lblResetPasswordPassword.Size = new System.Drawing.Size(75, 15);
            this.lblResetPasswordPassword.TabIndex = 13;
            this.lblResetPasswordPassword.Text = "New password";
            // 
            // txtResetPasswordReNewPassword
            // 
            this.txtResetPasswordReNewPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtResetPasswordReNewPassword.Border.Class = "TextBoxBorder";
            this.txtResetPasswordReNewPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtResetPasswordReNewPassword.Location = new System.Drawing.Point(14, 177);
            this.txtResetPasswordReNewPassword.Name = "txtResetPasswordReNewPassword";
            this.txtResetPasswordReNewPassword.PasswordChar = '•';
            this.txtResetPasswordReNewPassword.Size = new System.Drawing.Size(442, 20);
            this.txtResetPasswordReNewPassword.TabIndex = 14;
            this.txtResetPasswordReNewPassword.TextChanged += new System.EventHandler(this.txtResetPasswordReNewPassword_TextChanged);
            this.txtResetPasswordReNewPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtResetPasswordReNewPassword_KeyPress);
            // 
            // txtResetPasswordNewPassword
            // 
            this.txtResetPasswordNewPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtResetPasswordNewPassword.Border.Class = "TextBoxBorder";
            this.txtResetPasswordNewPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtResetPasswordNewPassword.Location = new System.Drawing.Point(14, 130);
            this.txtResetPasswordNewPassword.Name = "txtResetPasswordNewPassword";
            this.txtResetPasswordNewPassword.PasswordChar = '•';
            this.txtResetPasswordNewPassword.Size = new System.Drawing.Size(442, 20);
            this.txtResetPasswordNewPassword.TabIndex = 13;
            // 
            // superTabItem4
            // 
            this.superTabItem4.AttachedControl = this.stcpResetPassword;
            this.superTabItem4.GlobalItem = false;
            this.superTabItem4.Name = "superTabItem4";
            this.superTabItem4.Text = "superTabItem4";
            // 
            // stcpChangePassword
            // 
            this.stcpChangePassword.Controls.Add(this.lblChangePasswordError);
            this.stcpChangePassword.Controls.Add(this.lblChangePasswordReNewPassword);
            this.stcpChangePassword.Controls.Add(this.txtChangePasswordReNewPassword);
            this.stcpChangePassword.Controls.Add(this.lblChangePasswordNewPassword);
            this.stcpChangePassword.Controls.Add(this.lblChangePasswordEmail);
            this.stcpChangePassword.Controls.Add(this.txtChangePasswordEmail);
            this.stcpChangePassword.Controls.Add(this.lblChangePasswordOldPassword);
            this.stcpChangePassword.Controls.Add(this.txtChangePasswordNewPassword);
            this.stcpChangePassword.Controls.Add(this.txtChangePasswordCurrentPassword);
            this.stcpChangePassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpChangePassword.Location = new System.Drawing.Point(0, 25);
            this.stcpChangePassword.Name = "stcpChangePassword";
            this.stcpChangePassword.Size = new System.Drawing.Size(470, 240);
            this.stcpChangePassword.TabIndex = 0;
            this.stcpChangePassword.TabItem = this.superTabItem3;
            // 
            // lblChangePasswordError
            // 
            this.lblChangePasswordError.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblChangePasswordError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblChangePasswordError.ForeColor = System.Drawing.Color.Red;
            this.lblChangePasswordError.Location = new System.Drawing.Point(14, 203);
            this.lblChangePasswordError.Name = "lblChangePasswordError";
            this.lblChangePasswordError.Size = new System.Drawing.Size(442, 29);
            this.lblChangePasswordError.TabIndex = 23;
            this.lblChangePasswordError.Text = "<b>Invalid password! Please try again.</b>";
            this.lblChangePasswordError.TextLineAlignment = System.Drawing.StringAlignment.Far;
            this.lblChangePasswordError.Visible = false;
            // 
            // lblChangePasswordReNewPassword
            // 
            this.lblChangePasswordReNewPassword.AutoSize = true;
            this.lblChangePasswordReNewPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblChangePasswordReNewPassword.Location = new System.Drawing.Point(14, 156);
            this.lblChangePasswordReNewPassword.Name = "lblChangePasswordReNewPassword";
            this.lblChangePasswordReNewPassword.Size = new System.Drawing.Size(118, 15);
            this.lblChangePasswordReNewPassword.TabIndex = 22;
            this.lblChangePasswordReNewPassword.Text = "Re-enter new password";
            // 
            // txtChangePasswordReNewPassword
            // 
            this.txtChangePasswordReNewPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtChangePasswordReNewPassword.Border.Class = "TextBoxBorder";
            this.txtChangePasswordReNewPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtChangePasswordReNewPassword.Location = new System.Drawing.Point(14, 177);
            this.txtChangePasswordReNewPassword.Name = "txtChangePasswordReNewPassword";
            this.txtChangePasswordReNewPassword.PasswordChar = '•';
            this.txtChangePasswordReNewPassword.Size = new System.Drawing.Size(442, 20);
            this.txtChangePasswordReNewPassword.TabIndex = 10;
            this.txtChangePasswordReNewPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtChangePasswordReNewPassword_KeyPress);
            // 
            // lblChangePasswordNewPassword
            // 
            this.lblChangePasswordNewPassword.AutoSize = true;
            this.lblChangePasswordNewPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblChangePasswordNewPassword.Location = new System.Drawing.Point(14, 109);
            this.lblChangePasswordNewPassword.Name = "lblChangePasswordNewPassword";
            this.lblChangePasswordNewPassword.Size = new System.Drawing.Size(75, 15);
            this.lblChangePasswordNewPassword.TabIndex = 18;
            this.lblChangePasswordNewPassword.Text = "New password";
            // 
            // lblChangePasswordEmail
            // 
            this.lblChangePasswordEmail.AutoSize = true;
            this.lblChangePasswordEmail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblChangePasswordEmail.Location = new System.Drawing.Point(14, 15);
            this.lblChangePasswordEmail.Name = "lblChangePasswordEmail";
            this.lblChangePasswordEmail.Size = new System.Drawing.Size(34, 15);
            this.lblChangePasswordEmail.TabIndex = 14;
            this.lblChangePasswordEmail.Text = "E-mail";
            // 
            // txtChangePasswordEmail
            // 
            this.txtChangePasswordEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtChangePasswordEmail.Border.Class = "TextBoxBorder";
            this.txtChangePasswordEmail.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtChangePasswordEmail.Enabled = false;
            this.txtChangePasswordEmail.Location = new System.Drawing.Point(14, 36);
            this.txtChangePasswordEmail.Name = "txtChangePasswordEmail";
            this.txtChangePasswordEmail.Size = new System.Drawing.Size(442, 20);
            this.txtChangePasswordEmail.TabIndex = 7;
            // 
            // lblChangePasswordOldPassword
            // 
            this.lblChangePasswordOldPassword.AutoSize = true;
            this.lblChangePasswordOldPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblChangePasswordOldPassword.Location = new System.Drawing.Point(14, 62);
            this.lblChangePasswordOldPassword.Name = "lblChangePasswordOldPassword";
            this.lblChangePasswordOldPassword.Size = new System.Drawing.Size(89, 15);
            this.lblChangePasswordOldPassword.TabIndex = 13;
            this.lblChangePasswordOldPassword.Text = "Current password";
            // 
            // txtChangePasswordNewPassword
            // 
            this.txtChangePasswordNewPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtChangePasswordNewPassword.Border.Class = "TextBoxBorder";
            this.txtChangePasswordNewPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtChangePasswordNewPassword.Location = new System.Drawing.Point(14, 130);
            this.txtChangePasswordNewPassword.Name = "txtChangePasswordNewPassword";
            this.txtChangePasswordNewPassword.PasswordChar = '•';
            this.txtChangePasswordNewPassword.Size = new System.Drawing.Size(442, 20);
            this.txtChangePasswordNewPassword.TabIndex = 9;
            // 
            // txtChangePasswordCurrentPassword
            // 
            this.txtChangePasswordCurrentPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtChangePasswordCurrentPassword.Border.Class = "TextBoxBorder";
            this.txtChangePasswordCurrentPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtChangePasswordCurrentPassword.Location = new System.Drawing.Point(14, 83);
            this.txtChangePasswordCurrentPassword.Name = "txtChangePasswordCurrentPassword";
            this.txtChangePasswordCurrentPassword.PasswordChar = '•';
            this.txtChangePasswordCurrentPassword.Size = new System.Drawing.Size(442, 20);
            this.txtChangePasswordCurrentPassword.TabIndex = 8;
            // 
            // superTabItem3
            // 
            this.superTabItem3.AttachedControl = this.stcpChangePassword;
            this.superTabItem3.GlobalItem = false;
            this.superTabItem3.Name = "superTabItem3";
            this.superTabItem3.Text = "superTabItem3";
            // 
            // stcpLogin
            // 
            this.stcpLogin.Controls.Add(this.lblLoginError);
            this.stcpLogin.Controls.Add(this.lblLoginResetPassword);
            this.stcpLogin.Controls.Add(this.cbLoginSaveCredentials);
            this.stcpLogin.Controls.Add(this.lblLoginChangePassword);
            this.stcpLogin.Controls.Add(this.lblLoginEmail);
            this.stcpLogin.Controls.Add(this.txtLoginEmail);
            this.stcpLogin.Controls.Add(this.lblLoginPassword);
            this.stcpLogin.Controls.Add(this.txtLoginPassword);
            this.stcpLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpLogin.Location = new System.Drawing.Point(0, 25);
            this.stcpLogin.Name = "stcpLogin";
            this.stcpLogin.Size = new System.Drawing.Size(470, 240);
            this.stcpLogin.TabIndex = 0;
            this.stcpLogin.TabItem = this.superTabItem2;
            // 
            // lblLoginError
            // 
            this.lblLoginError.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblLoginError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLoginError.ForeColor = System.Drawing.Color.Red;
            this.lblLoginError.Location = new System.Drawing.Point(14, 151);
            this.lblLoginError.Name = "lblLoginError";
            this.lblLoginError.Size = new System.Drawing.Size(442, 77);
            this.lblLoginError.TabIndex = 19;
            this.lblLoginError.Text = "<b>Invalid password! Please try again.</b>";
            this.lblLoginError.TextLineAlignment = System.Drawing.StringAlignment.Far;
            this.lblLoginError.Visible = false;
            // 
            // lblLoginResetPassword
            // 
            this.lblLoginResetPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblLoginResetPassword.AutoSize = true;
            this.lblLoginResetPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLoginResetPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLoginResetPassword.Location = new System.Drawing.Point(371, 130);
            this.lblLoginResetPassword.Name = "lblLoginResetPassword";
            this.lblLoginResetPassword.Size = new System.Drawing.Size(83, 15);
            this.lblLoginResetPassword.TabIndex = 6;
            this.lblLoginResetPassword.Text = "<u>Reset password.</u>";
            this.lblLoginResetPassword.Click += new System.EventHandler(this.lblLoginResetPassword_Click);
            // 
            // cbLoginSaveCredentials
            // 
            this.cbLoginSaveCredentials.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbLoginSaveCredentials.Checked = true;
            this.cbLoginSaveCredentials.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLoginSaveCredentials.CheckValue = "Y";
            this.cbLoginSaveCredentials.Location = new System.Drawing.Point(14, 105);
            this.cbLoginSaveCredentials.Name = "cbLoginSaveCredentials";
            this.cbLoginSaveCredentials.Size = new System.Drawing.Size(129, 23);
            this.cbLoginSaveCredentials.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbLoginSaveCredentials.TabIndex = 4;
            this.cbLoginSaveCredentials.Text = "Save my credentials";
            // 
            // lblLoginChangePassword
            // 
            this.lblLoginChangePassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblLoginChangePassword.AutoSize = true;
            this.lblLoginChangePassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLoginChangePassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLoginChangePassword.Location = new System.Drawing.Point(364, 109);
            this.lblLoginChangePassword.Name = "lblLoginChangePassword";
            this.lblLoginChangePassword.Size = new System.Drawing.Size(90, 15);
            this.lblLoginChangePassword.TabIndex = 5;
            this.lblLoginChangePassword.Text = "<u>Change password</u>";
            this.lblLoginChangePassword.Click += new System.EventHandler(this.lblLoginChangePassword_Click);
            // 
            // lblLoginEmail
            // 
            this.lblLoginEmail.AutoSize = true;
            this.lblLoginEmail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLoginEmail.Location = new System.Drawing.Point(14, 15);
            this.lblLoginEmail.Name = "lblLoginEmail";
            this.lblLoginEmail.Size = new System.Drawing.Size(34, 15);
            this.lblLoginEmail.TabIndex = 12;
            this.lblLoginEmail.Text = "E-mail";
            // 
            // txtLoginEmail
            // 
            this.txtLoginEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtLoginEmail.Border.Class = "TextBoxBorder";
            this.txtLoginEmail.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtLoginEmail.Enabled = false;
            this.txtLoginEmail.Location = new System.Drawing.Point(14, 36);
            this.txtLoginEmail.Name = "txtLoginEmail";
            this.txtLoginEmail.Size = new System.Drawing.Size(442, 20);
            this.txtLoginEmail.TabIndex = 2;
            // 
            // lblLoginPassword
            // 
            this.lblLoginPassword.AutoSize = true;
            this.lblLoginPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLoginPassword.Location = new System.Drawing.Point(14, 62);
            this.lblLoginPassword.Name = "lblLoginPassword";
            this.lblLoginPassword.Size = new System.Drawing.Size(51, 15);
            this.lblLoginPassword.TabIndex = 11;
            this.lblLoginPassword.Text = "Password";
            // 
            // txtLoginPassword
            // 
            this.txtLoginPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtLoginPassword.Border.Class = "TextBoxBorder";
            this.txtLoginPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtLoginPassword.Location = new System.Drawing.Point(14, 83);
            this.txtLoginPassword.Name = "txtLoginPassword";
            this.txtLoginPassword.PasswordChar = '•';
            this.txtLoginPassword.Size = new System.Drawing.Size(442, 20);
            this.txtLoginPassword.TabIndex = 3;
            this.txtLoginPassword.TextChanged += new System.EventHandler(this.txtLoginPassword_TextChanged);
            this.txtLoginPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLoginPassword_KeyPress);
            // 
            // superTabItem2
            // 
            this.superTabItem2.AttachedControl = this.stcpLogin;
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.Name = "superTabItem2";
            this.superTabItem2.Text = "superTabItem2";
            // 
            // stcpMain
            // 
            this.stcpMain.CanvasColor = System.Drawing.Color.Transparent;
            this.stcpMain.Controls.Add(this.lblMainError);
            this.stcpMain.Controls.Add(this.lblMainEmail);
            this.stcpMain.Controls.Add(this.txtMainEmail);
            this.stcpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpMain.Location = new System.Drawing.Point(0, 25);
            this.stcpMain.Name = "stcpMain";
            this.stcpMain.Size = new System.Drawing.Size(470, 240);
            this.stcpMain.TabIndex = 1;
            this.stcpMain.TabItem = this.superTabItem1;
            // 
            // lblMainError
            // 
            this.lblMainError.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblMainError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMainError.ForeColor = System.Drawing.Color.Red;
            this.lblMainError.Location = new System.Drawing.Point(14, 62);
            this.lblMainError.Name = "lblMainError";
            this.lblMainError.Size = new System.Drawing.Size(442, 164);
            this.lblMainError.TabIndex = 13;
            this.lblMainError.Text = "<b>Invalid email address! Please enter a valid email address to continue.</b>";
            this.lblMainError.TextLineAlignment = System.Drawing.StringAlignment.Far;
            this.lblMainError.Visible = false;
            // 
            // lblMainEmail
            // 
            this.lblMainEmail.AutoSize = true;
            this.lblMainEmail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMainEmail.Location = new System.Drawing.Point(14, 15);
            this.lblMainEmail.Name = "lblMainEmail";
            this.lblMainEmail.Size = new System.Drawing.Size(125, 15);
            this.lblMainEmail.TabIndex = 11;
            this.lblMainEmail.Text = "Enter your email address";
            // 
            // txtMainEmail
            // 
            this.txtMainEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtMainEmail.Border.Class = "TextBoxBorder";
            this.txtMainEmail.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtMainEmail.Location = new System.Drawing.Point(14, 36);
            this.txtMainEmail.Name = "txtMainEmail";
            this.txtMainEmail.Size = new System.Drawing.Size(442, 20);
            this.txtMainEmail.TabIndex = 1;
            this.txtMainEmail.TextChanged += new System.EventHandler(this.txtMainEmail_TextChanged);
            this.txtMainEmail.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMainEmail_KeyPress);
            // 
            // superTabItem1
            // 
            this.superTabItem1.AttachedControl = this.stcpMain;
            this.superTabItem1.GlobalItem = false;
            this.superTabItem1.Name = "superTabItem1";
            this.superTabItem1.Text = "superTabItem1";
            // 
            // stcpPartner
            // 
            this.stcpPartner.Controls.Add(this.advTreePartner);
            this.stcpPartner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpPartner.Location = new System.Drawing.Point(0, 25);
            this.stcpPartner.Name = "stcpPartner";
            this.stcpPartner.Size = new System.Drawing.Size(470, 240);
            this.stcpPartner.TabIndex = 0;
            this.stcpPartner.TabItem = this.superTabItem7;
            // 
            // advTreePartner
            // 
            this.advTreePartner.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTreePartner.AllowDrop = true;
            this.advTreePartner.BackColor = System.Drawing.SystemColors.Window;
            this.advTreePartner.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreePartner.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTreePartner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTreePartner.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.advTreePartner.Location = new System.Drawing.Point(0, 0);
            this.advTreePartner.Name = "advTreePartner";
            this.advTreePartner.NodesConnector = this.nodeConnector1;
            this.advTreePartner.NodeStyle = this.elementStyle1;
            this.advTreePartner.PathSeparator = ";";
            this.advTreePartner.Size = new System.Drawing.Size(470, 240);
            this.advTreePartner.Styles.Add(this.elementStyle1);
            this.advTreePartner.TabIndex = 0;
            this.advTreePartner.Text = "advTree1";
            this.advTreePartner.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.advTreePartner_KeyPress);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // superTabItem7
            // 
            this.superTabItem7.AttachedControl = this.stcpPartner;
            this.superTabItem7.GlobalItem = false;
            this.superTabItem7.Name = "superTabItem7";
            this.superTabItem7.Text = "superTabItem7";
            // 
            // stcpRegister
            // 
            this.stcpRegister.Controls.Add(this.lblRegisterError);
            this.stcpRegister.Controls.Add(this.lblRegisterReNewPassword);
            this.stcpRegister.Controls.Add(this.lblRegisterEmail);
            this.stcpRegister.Controls.Add(this.txtRegisterEmail);
            this.stcpRegister.Controls.Add(this.lblRegisterNewPassword);
            this.stcpRegister.Controls.Add(this.txtRegisterReNewPassword);
            this.stcpRegister.Controls.Add(this.txtRegisterNewPassword);
            this.stcpRegister.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stcpRegister.Location = new System.Drawing.Point(0, 25);
            this.stcpRegister.Name = "stcpRegister";
            this.stcpRegister.Size = new System.Drawing.Size(470, 240);
            this.stcpRegister.TabIndex = 0;
            this.stcpRegister.TabItem = this.superTabItem6;
            // 
            // lblRegisterError
            // 
            this.lblRegisterError.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblRegisterError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRegisterError.ForeColor = System.Drawing.Color.Red;
            this.lblRegisterError.Location = new System.Drawing.Point(14, 200);
            this.lblRegisterError.Name = "lblRegisterError";
            this.lblRegisterError.Size = new System.Drawing.Size(442, 29);
            this.lblRegisterError.TabIndex = 32;
            this.lblRegisterError.Text = "<b>Invalid password! Please try again.</b>";
            this.lblRegisterError.TextLineAlignment = System.Drawing.StringAlignment.Far;
            this.lblRegisterError.Visible = false;
            // 
            // lblRegisterReNewPassword
            // 
            this.lblRegisterReNewPassword.AutoSize = true;
            this.lblRegisterReNewPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRegisterReNewPassword.Location = new System.Drawing.Point(14, 106);
            this.lblRegisterReNewPassword.Name = "lblRegisterReNewPassword";
            this.lblRegisterReNewPassword.Size = new System.Drawing.Size(118, 15);
            this.lblRegisterReNewPassword.TabIndex = 29;
            this.lblRegisterReNewPassword.Text = "Re-enter new password";
            // 
            // lblRegisterEmail
            // 
            this.lblRegisterEmail.AutoSize = true;
            this.lblRegisterEmail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRegisterEmail.Location = new System.Drawing.Point(14, 12);
            this.lblRegisterEmail.Name = "lblRegisterEmail";
            this.lblRegisterEmail.Size = new System.Drawing.Size(34, 15);
            this.lblRegisterEmail.TabIndex = 25;
            this.lblRegisterEmail.Text = "E-mail";
            // 
            // txtRegisterEmail
            // 
            this.txtRegisterEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtRegisterEmail.Border.Class = "TextBoxBorder";
            this.txtRegisterEmail.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtRegisterEmail.Enabled = false;
            this.txtRegisterEmail.Location = new System.Drawing.Point(14, 33);
            this.txtRegisterEmail.Name = "txtRegisterEmail";
            this.txtRegisterEmail.Size = new System.Drawing.Size(442, 20);
            this.txtRegisterEmail.TabIndex = 19;
            // 
            // lblRegisterNewPassword
            // 
            this.lblRegisterNewPassword.AutoSize = true;
            this.lblRegisterNewPassword.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRegisterNewPassword.Location = new System.Drawing.Point(14, 59);
            this.lblRegisterNewPassword.Name = "lblRegisterNewPassword";
            this.lblRegisterNewPassword.Size = new System.Drawing.Size(75, 15);
            this.lblRegisterNewPassword.TabIndex = 24;
            this.lblRegisterNewPassword.Text = "New password";
            // 
            // txtRegisterReNewPassword
            // 
            this.txtRegisterReNewPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtRegisterReNewPassword.Border.Class = "TextBoxBorder";
            this.txtRegisterReNewPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtRegisterReNewPassword.Location = new System.Drawing.Point(14, 127);
            this.txtRegisterReNewPassword.Name = "txtRegisterReNewPassword";
            this.txtRegisterReNewPassword.PasswordChar = '•';
            this.txtRegisterReNewPassword.Size = new System.Drawing.Size(442, 20);
            this.txtRegisterReNewPassword.TabIndex = 21;
            this.txtRegisterReNewPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRegisterReNewPassword_KeyPress);
            // 
            // txtRegisterNewPassword
            // 
            this.txtRegisterNewPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtRegisterNewPassword.Border.Class = "TextBoxBorder";
            this.txtRegisterNewPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtRegisterNewPassword.Location = new System.Drawing.Point(14, 80);
            this.txtRegisterNewPassword.Name = "txtRegisterNewPassword";
            this.txtRegisterNewPassword.PasswordChar = '•';
            this.txtRegisterNewPassword.Size = new System.Drawing.Size(442, 20);
            this.txtRegisterNewPassword.TabIndex = 20;
            // 
            // superTabItem6
            // 
            this.superTabItem6.AttachedControl = this.stcpRegister;
            this.superTabItem6.GlobalItem = false;
            this.superTabItem6.Name = "superTabItem6";
            this.superTabItem6.Text = "superTabItem6";
            // 
            // tmrFocus
            // 
            this.tmrFocus.Interval = 300;
            this.tmrFocus.Tick += new System.EventHandler(this.tmrFocus_Tick);
            // 
            // lblFormMode
            // 
            this.lblFormMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblFormMode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFormMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFormMode.Location = new System.Drawing.Point(12, 4);
            this.lblFormMode.Name = "lblFormMode";
            this.lblFormMode.Size = new System.Drawing.Size(470, 19);
            this.lblFormMode.TabIndex = 18;
            this.lblFormMode.Text = "Enter your email address";
            this.lblFormMode.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // WebStoreLoginForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 328);
            this.Name = "WebStoreLoginForm2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Web store credentials";
            this.Load += new System.EventHandler(this.WebStoreLoginForm2_Load);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stcMain)).EndInit();
            this.stcMain.ResumeLayout(false);
            this.stcpActivate.ResumeLayout(false);
            this.stcpActivate.PerformLayout();
            this.stcpResetPassword.ResumeLayout(false);
            this.stcpResetPassword.PerformLayout();
            this.stcpChangePassword.ResumeLayout(false);
            this.stcpChangePassword.PerformLayout();
            this.stcpLogin.ResumeLayout(false);
            this.stcpLogin.PerformLayout();
            this.stcpMain.ResumeLayout(false);
            this.stcpMain.PerformLayout();
            this.stcpPartner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advTreePartner)).EndInit();
            this.stcpRegister.ResumeLayout(false);
            this.stcpRegister.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.SuperTabControl stcMain;
        private DevComponents.DotNetBar.SuperTabControlPanel stcpLogin;
        private DevComponents.DotNetBar.SuperTabItem superTabItem2;
        private DevComponents.DotNetBar.SuperTabControlPanel stcpMain;
        private DevComponents.DotNetBar.SuperTabItem superTabItem1;
        private DevComponents.DotNetBar.LabelX lblMainEmail;
        private DevComponents.DotNetBar.Controls.TextBoxX txtMainEmail;
        private DevComponents.DotNetBar.LabelX lblLoginEmail;
        private DevComponents.DotNetBar.Controls.TextBoxX txtLoginEmail;
        private DevComponents.DotNetBar.LabelX lblLoginPassword;
        private DevComponents.DotNetBar.Controls.TextBoxX txtLoginPassword;
        private DevComponents.DotNetBar.LabelX lblLoginChangePassword;
        private DevComponents.DotNetBar.LabelX lblLoginResetPassword;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbLoginSaveCredentials;
        private DevComponents.DotNetBar.SuperTabControlPanel stcpChangePassword;
        private DevComponents.DotNetBar.SuperTabItem superTabItem3;
        private DevComponents.DotNetBar.LabelX lblChangePasswordNewPassword;
        private DevComponents.DotNetBar.LabelX lblChangePasswordEmail;
        private DevComponents.DotNetBar.Controls.TextBoxX txtChangePasswordEmail;
        private DevComponents.DotNetBar.LabelX lblChangePasswordOldPassword;
        private DevComponents.DotNetBar.Controls.TextBoxX txtChangePasswordNewPassword;
        private DevComponents.DotNetBar.Controls.TextBoxX txtChangePasswordCurrentPassword;
        private DevComponents.DotNetBar.LabelX lblChangePasswordReNewPassword;
        private DevComponents.DotNetBar.Controls.TextBoxX txtChangePasswordReNewPassword;
        private DevComponents.DotNetBar.SuperTabControlPanel stcpResetPassword;
        private DevComponents.DotNetBar.LabelX lblResetPasswordRePassword;
        private DevComponents.DotNetBar.LabelX lblResetPasswordEmail;
        private DevComponents.DotNetBar.Controls.TextBoxX txtResetPasswordEmail;
        private DevComponents.DotNetBar.LabelX lblResetPasswordPassword;
        private DevComponents.DotNetBar.Controls.TextBoxX txtResetPasswordReNewPassword;
        private DevComponents.DotNetBar.Controls.TextBoxX txtResetPasswordNewPassword;
        private DevComponents.DotNetBar.SuperTabItem superTabItem4;
        private DevComponents.DotNetBar.SuperTabControlPanel stcpActivate;
        private DevComponents.DotNetBar.LabelX lblActivateResendActivationKey;
        private DevComponents.DotNetBar.LabelX lblActivateEmail;
        private DevComponents.DotNetBar.Controls.TextBoxX txtActivateEmail;
        private DevComponents.DotNetBar.LabelX lblActivateActivationKey;
        private DevComponents.DotNetBar.Controls.TextBoxX txtActivateActivationKey;
        private DevComponents.DotNetBar.SuperTabItem superTabItem5;
        private System.Windows.Forms.Timer tmrFocus;
        private DevComponents.DotNetBar.LabelX lblMainError;
        private DevComponents.DotNetBar.LabelX lblLoginError;
        private DevComponents.DotNetBar.LabelX lblChangePasswordError;
        private DevComponents.DotNetBar.LabelX lblResetPasswordError;
        private DevComponents.DotNetBar.LabelX lblActivateError;
        private DevComponents.DotNetBar.LabelX lblResetPasswordPasswordResetKey;
        private DevComponents.DotNetBar.Controls.TextBoxX txtResetPasswordPasswordResetKey;
        private DevComponents.DotNetBar.SuperTabControlPanel stcpRegister;
        private DevComponents.DotNetBar.SuperTabItem superTabItem6;
        private DevComponents.DotNetBar.LabelX lblRegisterError;
        private DevComponents.DotNetBar.LabelX lblRegisterReNewPassword;
        private DevComponents.DotNetBar.LabelX lblRegisterEmail;
        private DevComponents.DotNetBar.Controls.TextBoxX txtRegisterEmail;
        private DevComponents.DotNetBar.LabelX lblRegisterNewPassword;
        private DevComponents.DotNetBar.Controls.TextBoxX txtRegisterReNewPassword;
        private DevComponents.DotNetBar.Controls.TextBoxX txtRegisterNewPassword;
        private DevComponents.DotNetBar.LabelX lblFormMode;
        private DevComponents.DotNetBar.LabelX lblResetPasswordResendResetPasswordKey;
        private DevComponents.DotNetBar.SuperTabControlPanel stcpPartner;
        private DevComponents.DotNetBar.SuperTabItem superTabItem7;
        private DevComponents.AdvTree.AdvTree advTreePartner;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
    }
}
