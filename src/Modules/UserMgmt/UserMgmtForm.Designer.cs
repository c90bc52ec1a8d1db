namespace UserMgmt
{
    partial class UserMgmtForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbUserType = new System.Windows.Forms.GroupBox();
            this.rbUserType1 = new System.Windows.Forms.RadioButton();
            this.rbUserType2 = new System.Windows.Forms.RadioButton();
            this.rbUserType3 = new System.Windows.Forms.RadioButton();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ctxGridMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lblLastName = new System.Windows.Forms.Label();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblPersonPosition = new System.Windows.Forms.Label();
            this.cbtreePersonPosition = new DevComponents.DotNetBar.Controls.ComboTree();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblRePassword = new System.Windows.Forms.Label();
            this.txtRePassword = new System.Windows.Forms.TextBox();
            this.lblExpirationDate = new System.Windows.Forms.Label();
            this.dtpExpirationDate = new Jalvorio.DateTimePickerNullable();
            this.chkIsActive = new System.Windows.Forms.CheckBox();
            this.chkIsAdmin = new System.Windows.Forms.CheckBox();
            this.btnPrivileges = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.pnlDataListContainer.SuspendLayout();
            this.pnlDataListButtons.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlButtonsRight.SuspendLayout();
            this.gbUserType.SuspendLayout();
            this.ctxGridMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdMain
            // 
            this.grdMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewCheckBoxColumn1});
            this.grdMain.ContextMenuStrip = this.ctxGridMain;
            this.grdMain.RowTemplate.Height = 18;
            this.grdMain.Size = new System.Drawing.Size(356, 290);
            this.grdMain.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.grdMain_CellPainting);
            // 
            // pnlDataListContainer
            // 
            this.pnlDataListContainer.Location = new System.Drawing.Point(13, 187);
            this.pnlDataListContainer.Size = new System.Drawing.Size(356, 290);
            // 
            // pnlDataListButtons
            // 
            this.pnlDataListButtons.Location = new System.Drawing.Point(13, 149);
            this.pnlDataListButtons.Size = new System.Drawing.Size(356, 38);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(331, 6);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(299, 6);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(267, 6);
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.gbUserType);
            this.pnlSearch.Size = new System.Drawing.Size(356, 136);
            this.pnlSearch.Controls.SetChildIndex(this.lblSearchText, 0);
            this.pnlSearch.Controls.SetChildIndex(this.txtSearch, 0);
            this.pnlSearch.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlSearch.Controls.SetChildIndex(this.gbUserType, 0);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(269, 104);
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(17, 107);
            this.txtSearch.Size = new System.Drawing.Size(244, 20);
            // 
            // lblSearchText
            // 
            this.lblSearchText.BackColor = System.Drawing.Color.Transparent;
            this.lblSearchText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSearchText.Location = new System.Drawing.Point(14, 90);
            this.lblSearchText.Size = new System.Drawing.Size(62, 15);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Size = new System.Drawing.Size(382, 512);
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.btnPrivileges);
            this.pnlRight.Controls.Add(this.chkIsAdmin);
            this.pnlRight.Controls.Add(this.chkIsActive);
            this.pnlRight.Controls.Add(this.dtpExpirationDate);
            this.pnlRight.Controls.Add(this.lblExpirationDate);
            this.pnlRight.Controls.Add(this.txtRePassword);
            this.pnlRight.Controls.Add(this.lblRePassword);
            this.pnlRight.Controls.Add(this.txtPassword);
            this.pnlRight.Controls.Add(this.lblPassword);
            this.pnlRight.Controls.Add(this.cbtreePersonPosition);
            this.pnlRight.Controls.Add(this.lblPersonPosition);
            this.pnlRight.Controls.Add(this.txtEmail);
            this.pnlRight.Controls.Add(this.lblEmail);
            this.pnlRight.Controls.Add(this.txtLastName);
            this.pnlRight.Controls.Add(this.lblLastName);
            this.pnlRight.Controls.Add(this.txtFirstName);
            this.pnlRight.Controls.Add(this.lblFirstName);
            this.pnlRight.Controls.Add(this.txtTitle);
            this.pnlRight.Controls.Add(this.lblTitle);
            this.pnlRight.Controls.Add(this.txtUsername);
            this.pnlRight.Controls.Add(this.lblUsername);
            this.pnlRight.Location = new System.Drawing.Point(388, 0);
            this.pnlRight.Size = new System.Drawing.Size(295, 512);
            // 
            // lblLastRefreshDate
            // 
            this.lblLastRefreshDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLastRefreshDate.Location = new System.Drawing.Point(13, 482);
            // 
            // splLeft
            // 
            this.splLeft.Location = new System.Drawing.Point(382, 0);
            this.splLeft.Size = new System.Drawing.Size(6, 512);
            // 
            // pnlButtonsRight
            // 
            this.pnlButtonsRight.Location = new System.Drawing.Point(683, 0);
            this.pnlButtonsRight.Size = new System.Drawing.Size(101, 512);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(14, 477);
            // 
            // lblToolTipLabel
            // 
            this.lblToolTipLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gbUserType
            // 
            this.gbUserType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbUserType.BackColor = System.Drawing.Color.Transparent;
            this.gbUserType.Controls.Add(this.rbUserType1);
            this.gbUserType.Controls.Add(this.rbUserType2);
            this.gbUserType.Controls.Add(this.rbUserType3);
            this.gbUserType.Location = new System.Drawing.Point(17, 35);
            this.gbUserType.Name = "gbUserType";
            this.gbUserType.Size = new System.Drawing.Size(327, 44);
            this.gbUserType.TabIndex = 10;
            this.gbUserType.TabStop = false;
            this.gbUserType.Text = "User Type";
            // 
            // rbUserType1
            // 
            this.rbUserType1.AutoSize = true;
            this.rbUserType1.Checked = true;
            this.rbUserType1.Location = new System.Drawing.Point(7, 17);
            this.rbUserType1.Name = "rbUserType1";
            this.rbUserType1.Size = new System.Drawing.Size(36, 17);
            this.rbUserType1.TabIndex = 0;
            this.rbUserType1.TabStop = true;
            this.rbUserType1.Text = "All";
            this.rbUserType1.UseVisualStyleBackColor = true;
            // 
            // rbUserType2
            // 
            this.rbUserType2.AutoSize = true;
            this.rbUserType2.Location = new System.Drawing.Point(74, 17);
            this.rbUserType2.Name = "rbUserType2";
            this.rbUserType2.Size = new System.Drawing.Size(95, 17);
            this.rbUserType2.TabIndex = 1;
            this.rbUserType2.Text = "Administrators";
            this.rbUserType2.UseVisualStyleBackColor = true;
            // 
            // rbUserType3
            // 
            this.rbUserType3.AutoSize = true;
            this.rbUserType3.Location = new System.Drawing.Point(186, 17);
            this.rbUserType3.Name = "rbUserType3";
            this.rbUserType3.Size = new System.Drawing.Size(52, 17);
            this.rbUserType3.TabIndex = 2;
            this.rbUserType3.Text = "Users";
            this.rbUserType3.UseVisualStyleBackColor = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "ID";
            this.dataGridViewTextBoxColumn1.HeaderText = "Id";
            this.dataGridViewTextBoxColumn1.Name = "ID";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 40;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "FullName";
            this.dataGridViewTextBoxColumn2.HeaderText = "Name";
            this.dataGridViewTextBoxColumn2.Name = "FullName";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "LocationPartnerName";
            this.dataGridViewTextBoxColumn3.HeaderText = "Location";
            this.dataGridViewTextBoxColumn3.Name = "LocationPartnerName";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 110;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "USERNAME";
            this.dataGridViewTextBoxColumn4.HeaderText = "User Name";
            this.dataGridViewTextBoxColumn4.Name = "UserName";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Visible = false;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.DataPropertyName = "ISACTIVE";
            this.dataGridViewCheckBoxColumn1.HeaderText = "Active";
            this.dataGridViewCheckBoxColumn1.Name = "IsActive";
            this.dataGridViewCheckBoxColumn1.ReadOnly = true;
            this.dataGridViewCheckBoxColumn1.Visible = false;
            this.dataGridViewCheckBoxColumn1.Width = 40;
            // 
            // ctxGridMain
            // 
            this.ctxGridMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNew,
            this.mnuEdit,
            this.mnuDelete});
            this.ctxGridMain.Name = "ctxGridMain";
            this.ctxGridMain.Size = new System.Drawing.Size(108, 70);
            this.ctxGridMain.Opening += new System.ComponentModel.CancelEventHandler(this.ctxGridMain_Opening);
            // 
            // mnuNew
            // 
            this.mnuNew.Name = "mnuNew";
            this.mnuNew.Size = new System.Drawing.Size(107, 22);
            this.mnuNew.Text = "New";
            this.mnuNew.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(107, 22);
            this.mnuEdit.Text = "Edit";
            this.mnuEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Size = new System.Drawing.Size(107, 22);
            this.mnuDelete.Text = "Delete";
            this.mnuDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblUsername.Location = new System.Drawing.Point(13, 13);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(61, 13);
            this.lblUsername.TabIndex = 0;
            this.lblUsername.Text = "User name:";
            // 
            // txtUsername
            // 
            this.txtUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUsername.Location = new System.Drawing.Point(16, 29);
            this.txtUsername.MaxLength = 32;
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(256, 20);
            this.txtUsername.TabIndex = 1;
            this.txtUsername.Tag = "USERNAME";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblTitle.Location = new System.Drawing.Point(13, 55);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(30, 13);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Title:";
            // 
            // txtTitle
            // 
            this.txtTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTitle.Location = new System.Drawing.Point(16, 71);
            this.txtTitle.MaxLength = 32;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(256, 20);
            this.txtTitle.TabIndex = 3;
            this.txtTitle.Tag = "TITLE";
            // 
            // lblFirstName
            // 
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblFirstName.Location = new System.Drawing.Point(13, 97);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(58, 13);
            this.lblFirstName.TabIndex = 4;
            this.lblFirstName.Text = "First name:";
            // 
            // txtFirstName
            // 
            this.txtFirstName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFirstName.Location = new System.Drawing.Point(16, 113);
            this.txtFirstName.MaxLength = 64;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(256, 20);
            this.txtFirstName.TabIndex = 5;
            this.txtFirstName.Tag = "FIRSTNAME";
            // 
            // lblLastName
            // 
            this.lblLastName.AutoSize = true;
            this.lblLastName.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblLastName.Location = new System.Drawing.Point(13, 139);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(59, 13);
            this.lblLastName.TabIndex = 6;
            this.lblLastName.Text = "Last name:";
            // 
            // txtLastName
            // 
            this.txtLastName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLastName.Location = new System.Drawing.Point(16, 155);
            this.txtLastName.MaxLength = 64;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(256, 20);
            this.txtLastName.TabIndex = 7;
            this.txtLastName.Tag = "LASTNAME";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblEmail.Location = new System.Drawing.Point(13, 181);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(38, 13);
            this.lblEmail.TabIndex = 8;
            this.lblEmail.Text = "E-mail:";
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmail.Location = new System.Drawing.Point(16, 197);
            this.txtEmail.MaxLength = 128;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(256, 20);
            this.txtEmail.TabIndex = 9;
            this.txtEmail.Tag = "EMAIL";
            // 
            // lblPersonPosition
            // 
            this.lblPersonPosition.AutoSize = true;
            this.lblPersonPosition.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblPersonPosition.Location = new System.Drawing.Point(13, 223);
            this.lblPersonPosition.Name = "lblPersonPosition";
            this.lblPersonPosition.Size = new System.Drawing.Size(51, 13);
            this.lblPersonPosition.TabIndex = 10;
            this.lblPersonPosition.Text = "Location:";
            // 
            // cbtreePersonPosition
            // 
            this.cbtreePersonPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbtreePersonPosition.AdvTree.NodeStyle = this.elementStyle1;
            this.cbtreePersonPosition.AdvTree.Styles.Add(this.elementStyle1);
            this.cbtreePersonPosition.BackgroundStyle.Class = "TextBoxBorder";
            this.cbtreePersonPosition.ButtonDropDown.Visible = true;
            this.cbtreePersonPosition.Location = new System.Drawing.Point(16, 239);
            this.cbtreePersonPosition.Name = "cbtreePersonPosition";
            this.cbtreePersonPosition.Size = new System.Drawing.Size(256, 20);
            this.cbtreePersonPosition.TabIndex = 11;
            this.cbtreePersonPosition.Tag = "LOCATIONPARTNERID";
            this.cbtreePersonPosition.BackColorChanged += new System.EventHandler(this.cbtreePersonPosition_BackColorChanged);
            this.cbtreePersonPosition.GotFocus += new System.EventHandler(this.cbtreePersonPosition_GotFocus);
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblPassword.Location = new System.Drawing.Point(13, 265);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 12;
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.Location = new System.Drawing.Point(16, 281);
            this.txtPassword.MaxLength = 64;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(256, 20);
            this.txtPassword.TabIndex = 13;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lblRePassword
            // 
            this.lblRePassword.AutoSize = true;
            this.lblRePassword.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblRePassword.Location = new System.Drawing.Point(13, 307);
            this.lblRePassword.Name = "lblRePassword";
            this.lblRePassword.Size = new System.Drawing.Size(92, 13);
            this.lblRePassword.TabIndex = 14;
            this.lblRePassword.Text = "Retype password:";
            // 
            // txtRePassword
            // 
            this.txtRePassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRePassword.Location = new System.Drawing.Point(16, 323);
            this.txtRePassword.MaxLength = 64;
            this.txtRePassword.Name = "txtRePassword";
            this.txtRePassword.Size = new System.Drawing.Size(256, 20);
            this.txtRePassword.TabIndex = 15;
            this.txtRePassword.UseSystemPasswordChar = true;
            // 
            // lblExpirationDate
            // 
            this.lblExpirationDate.AutoSize = true;
            this.lblExpirationDate.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblExpirationDate.Location = new System.Drawing.Point(13, 349);
            this.lblExpirationDate.Name = "lblExpirationDate";
            this.lblExpirationDate.Size = new System.Drawing.Size(64, 13);
            this.lblExpirationDate.TabIndex = 16;
            this.lblExpirationDate.Text = "Expires on:";
            // 
            // dtpExpirationDate
            // 
            this.dtpExpirationDate.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dtpExpirationDate.ButtonClear.Visible = true;
            this.dtpExpirationDate.Format = DevComponents.Editors.DateTimeAdv.eDateTimePickerFormat.Short;
            this.dtpExpirationDate.Location = new System.Drawing.Point(16, 365);
            this.dtpExpirationDate.Name = "dtpExpirationDate";
            this.dtpExpirationDate.Size = new System.Drawing.Size(150, 20);
            this.dtpExpirationDate.TabIndex = 17;
            this.dtpExpirationDate.Tag = "UTC_EXPIRE";
            // 
            // chkIsActive
            // 
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.BackColor = System.Drawing.Color.Transparent;
            this.chkIsActive.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkIsActive.Location = new System.Drawing.Point(16, 397);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(56, 17);
            this.chkIsActive.TabIndex = 18;
            this.chkIsActive.Tag = "ISACTIVE";
            this.chkIsActive.Text = "Active";
            this.chkIsActive.UseVisualStyleBackColor = false;
            // 
            // chkIsAdmin
            // 
            this.chkIsAdmin.AutoSize = true;
            this.chkIsAdmin.BackColor = System.Drawing.Color.Transparent;
            this.chkIsAdmin.ForeColor = System.Drawing.Color.MidnightBlue;
            this.chkIsAdmin.Location = new System.Drawing.Point(120, 397);
            this.chkIsAdmin.Name = "chkIsAdmin";
            this.chkIsAdmin.Size = new System.Drawing.Size(86, 17);
            this.chkIsAdmin.TabIndex = 19;
            this.chkIsAdmin.Tag = "ISADMIN";
            this.chkIsAdmin.Text = "Administrator";
            this.chkIsAdmin.UseVisualStyleBackColor = false;
            this.chkIsAdmin.CheckedChanged += new System.EventHandler(this.chkIsAdmin_CheckedChanged);
            // 
            // btnPrivileges
            // 
            this.btnPrivileges.Location = new System.Drawing.Point(16, 427);
            this.btnPrivileges.Name = "btnPrivileges";
            this.btnPrivileges.Size = new System.Drawing.Size(120, 26);
            this.btnPrivileges.TabIndex = 20;
            this.btnPrivileges.Text = "Privileges...";
            this.btnPrivileges.UseVisualStyleBackColor = true;
            this.btnPrivileges.Click += new System.EventHandler(this.btnPrivileges_Click);
            // 
            // UserMgmtForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(784, 512);
            this.Name = "UserMgmtForm";
            this.Text = "User Management";
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.pnlDataListContainer.ResumeLayout(false);
            this.pnlDataListButtons.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            this.pnlButtonsRight.ResumeLayout(false);
            this.gbUserType.ResumeLayout(false);
            this.gbUserType.PerformLayout();
            this.ctxGridMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
