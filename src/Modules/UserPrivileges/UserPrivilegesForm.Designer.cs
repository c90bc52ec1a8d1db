namespace UserPrivileges
{
	partial class UserPrivilegesForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserPrivilegesForm));
			this.gbUserStatus = new System.Windows.Forms.GroupBox();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAll = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colBP1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.gbUserGroups = new System.Windows.Forms.GroupBox();
			this.clbUserGroups = new System.Windows.Forms.CheckedListBox();
			this.gbPrivileges = new System.Windows.Forms.GroupBox();
			this.pnlPrivileges = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
			this.pnlDataListContainer.SuspendLayout();
			this.pnlDataListButtons.SuspendLayout();
			this.pnlSearch.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlButtonsRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).BeginInit();
			this.gbUserStatus.SuspendLayout();
			this.gbUserGroups.SuspendLayout();
			this.gbPrivileges.SuspendLayout();
			this.SuspendLayout();
			// 
			// grdMain
			// 
			this.grdMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colId,
            this.colAll,
            this.colBP1,
            this.colCode,
            this.colName});
			this.grdMain.RowTemplate.Height = 18;
			this.grdMain.Size = new System.Drawing.Size(356, 290);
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
			this.btnAdd.Location = new System.Drawing.Point(267, 7);
			// 
			// pnlSearch
			// 
			this.pnlSearch.Controls.Add(this.gbUserStatus);
			this.pnlSearch.Size = new System.Drawing.Size(356, 136);
			this.pnlSearch.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlSearch.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlSearch.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlSearch.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlSearch.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.pnlSearch.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.pnlSearch.Style.GradientAngle = 90;
			this.pnlSearch.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlSearch.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlSearch.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlSearch.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
			this.pnlSearch.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlSearch.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlSearch.TitleStyle.GradientAngle = 90;
			this.pnlSearch.Controls.SetChildIndex(this.lblSearchText, 0);
			this.pnlSearch.Controls.SetChildIndex(this.txtSearch, 0);
			this.pnlSearch.Controls.SetChildIndex(this.btnSearch, 0);
			this.pnlSearch.Controls.SetChildIndex(this.gbUserStatus, 0);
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
			this.pnlLeft.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlLeft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlLeft.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlLeft.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlLeft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlLeft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlLeft.Style.GradientAngle = 90;
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.Add(this.gbPrivileges);
			this.pnlRight.Controls.Add(this.gbUserGroups);
			this.pnlRight.Location = new System.Drawing.Point(388, 0);
			this.pnlRight.Size = new System.Drawing.Size(295, 512);
			this.pnlRight.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlRight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlRight.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlRight.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlRight.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlRight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlRight.Style.GradientAngle = 90;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			// No image stream is shipped (no art in the tree): blank images keep the indexes named below.
			if (this.imageList1.Images.Count == 0) this.imageList1.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });
			this.imageList1.Images.SetKeyName(0, "Image0");
			this.imageList1.Images.SetKeyName(1, "Image1");
			this.imageList1.Images.SetKeyName(2, "Image2");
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
			this.pnlButtonsRight.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlButtonsRight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlButtonsRight.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlButtonsRight.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlButtonsRight.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlButtonsRight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlButtonsRight.Style.GradientAngle = 90;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(14, 477);
			// 
			// lblToolTipLabel
			// 
			this.lblToolTipLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// gbUserStatus
			// 
			this.gbUserStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.gbUserStatus.BackColor = System.Drawing.Color.Transparent;
			this.gbUserStatus.Controls.Add(this.radioButton1);
			this.gbUserStatus.Controls.Add(this.radioButton2);
			this.gbUserStatus.Controls.Add(this.radioButton3);
			this.gbUserStatus.Location = new System.Drawing.Point(17, 35);
			this.gbUserStatus.Name = "gbUserStatus";
			this.gbUserStatus.Size = new System.Drawing.Size(327, 44);
			this.gbUserStatus.TabIndex = 10;
			this.gbUserStatus.TabStop = false;
			this.gbUserStatus.Text = "User Status";
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Location = new System.Drawing.Point(7, 17);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(36, 17);
			this.radioButton1.TabIndex = 0;
			this.radioButton1.Text = "All";
			this.radioButton1.UseVisualStyleBackColor = true;
			// 
			// radioButton2
			// 
			this.radioButton2.AutoSize = true;
			this.radioButton2.Checked = true;
			this.radioButton2.Location = new System.Drawing.Point(74, 17);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(85, 17);
			this.radioButton2.TabIndex = 1;
			this.radioButton2.TabStop = true;
			this.radioButton2.Text = "Registered";
			this.radioButton2.UseVisualStyleBackColor = true;
			// 
			// radioButton3
			// 
			this.radioButton3.AutoSize = true;
			this.radioButton3.Location = new System.Drawing.Point(186, 17);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(93, 17);
			this.radioButton3.TabIndex = 2;
			this.radioButton3.Text = "Unregistered";
			this.radioButton3.UseVisualStyleBackColor = true;
			// 
			// colId
			// 
			this.colId.DataPropertyName = "Id";
			this.colId.Frozen = true;
			this.colId.HeaderText = "Id";
			this.colId.Name = "colId";
			this.colId.ReadOnly = true;
			this.colId.Visible = false;
			// 
			// colAll
			// 
			this.colAll.DataPropertyName = "ALL";
			this.colAll.HeaderText = "ALL";
			this.colAll.Name = "colAll";
			this.colAll.ReadOnly = true;
			this.colAll.Width = 40;
			// 
			// colBP1
			// 
			this.colBP1.DataPropertyName = "BP1";
			this.colBP1.HeaderText = "BP1";
			this.colBP1.Name = "colBP1";
			this.colBP1.ReadOnly = true;
			this.colBP1.Width = 80;
			// 
			// colCode
			// 
			this.colCode.DataPropertyName = "Code";
			this.colCode.HeaderText = "Code";
			this.colCode.Name = "colCode";
			this.colCode.ReadOnly = true;
			// 
			// colName
			// 
			this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colName.DataPropertyName = "Name";
			this.colName.HeaderText = "Name";
			this.colName.Name = "colName";
			this.colName.ReadOnly = true;
			// 
			// gbUserGroups
			// 
			this.gbUserGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.gbUserGroups.Controls.Add(this.clbUserGroups);
			this.gbUserGroups.ForeColor = System.Drawing.Color.MidnightBlue;
			this.gbUserGroups.Location = new System.Drawing.Point(17, 14);
			this.gbUserGroups.Name = "gbUserGroups";
			this.gbUserGroups.Size = new System.Drawing.Size(266, 138);
			this.gbUserGroups.TabIndex = 47;
			this.gbUserGroups.TabStop = false;
			this.gbUserGroups.Text = "User Groups";
			// 
			// clbUserGroups
			// 
			this.clbUserGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.clbUserGroups.CheckOnClick = true;
			this.clbUserGroups.FormattingEnabled = true;
			this.clbUserGroups.Location = new System.Drawing.Point(16, 23);
			this.clbUserGroups.Name = "clbUserGroups";
			this.clbUserGroups.Size = new System.Drawing.Size(233, 94);
			this.clbUserGroups.TabIndex = 0;
			// 
			// gbPrivileges
			// 
			this.gbPrivileges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.gbPrivileges.BackColor = System.Drawing.Color.Transparent;
			this.gbPrivileges.Controls.Add(this.pnlPrivileges);
			this.gbPrivileges.ForeColor = System.Drawing.Color.MidnightBlue;
			this.gbPrivileges.Location = new System.Drawing.Point(17, 164);
			this.gbPrivileges.Name = "gbPrivileges";
			this.gbPrivileges.Size = new System.Drawing.Size(266, 334);
			this.gbPrivileges.TabIndex = 48;
			this.gbPrivileges.TabStop = false;
			this.gbPrivileges.Text = "Privileges";
			// 
			// pnlPrivileges
			// 
			this.pnlPrivileges.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlPrivileges.AutoScroll = true;
			this.pnlPrivileges.BackColor = System.Drawing.Color.Transparent;
			this.pnlPrivileges.Location = new System.Drawing.Point(14, 18);
			this.pnlPrivileges.Name = "pnlPrivileges";
			this.pnlPrivileges.Size = new System.Drawing.Size(236, 298);
			this.pnlPrivileges.TabIndex = 0;
			// 
			// UserPrivilegesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(784, 512);
			this.Name = "UserPrivilegesForm";
			this.Text = "User Groups";
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
			this.pnlDataListContainer.ResumeLayout(false);
			this.pnlDataListButtons.ResumeLayout(false);
			this.pnlSearch.ResumeLayout(false);
			this.pnlSearch.PerformLayout();
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlButtonsRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).EndInit();
			this.gbUserStatus.ResumeLayout(false);
			this.gbUserStatus.PerformLayout();
			this.gbUserGroups.ResumeLayout(false);
			this.gbPrivileges.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
		private System.Windows.Forms.GroupBox gbUserStatus;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.DataGridViewTextBoxColumn colId;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colAll;
		private System.Windows.Forms.DataGridViewTextBoxColumn colBP1;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCode;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.GroupBox gbPrivileges;
		private System.Windows.Forms.Panel pnlPrivileges;
		private System.Windows.Forms.GroupBox gbUserGroups;
		private System.Windows.Forms.CheckedListBox clbUserGroups;
	}
}
