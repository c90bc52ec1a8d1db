namespace Jalvorio.Oblenex.Module
{
    partial class ModuleBaseDataX2Form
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleBaseDataX2Form));
			this.pnlLeft = new DevComponents.DotNetBar.PanelEx();
			this.lblLastRefreshDate = new DevComponents.DotNetBar.LabelX();
			this.pnlDataListContainer = new System.Windows.Forms.Panel();
			this.tbErrors = new System.Windows.Forms.TextBox();
			this.pnlProgress = new System.Windows.Forms.Panel();
			this.btnAbortImport = new System.Windows.Forms.Button();
			this.progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
			this.lblImportInProgress = new DevComponents.DotNetBar.LabelX();
			this.pnlDataListButtons = new System.Windows.Forms.Panel();
			this.btnImport = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.pnlSearch = new DevComponents.DotNetBar.ExpandablePanel();
			this.btnSearch = new System.Windows.Forms.Button();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.lblSearchText = new DevComponents.DotNetBar.LabelX();
			this.splLeft = new DevComponents.DotNetBar.ExpandableSplitter();
			this.pnlRight = new DevComponents.DotNetBar.PanelEx();
			this.pnlButtonsRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).BeginInit();
			this.pnlLeft.SuspendLayout();
			this.pnlDataListContainer.SuspendLayout();
			this.pnlProgress.SuspendLayout();
			this.pnlDataListButtons.SuspendLayout();
			this.pnlSearch.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButtonsRight
			// 
			this.pnlButtonsRight.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlButtonsRight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlButtonsRight.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlButtonsRight.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlButtonsRight.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlButtonsRight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlButtonsRight.Style.GradientAngle = 90;
			// 
			// lblToolTipLabel
			// 
			this.lblToolTipLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// pnlLeft
			// 
			this.pnlLeft.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlLeft.Controls.Add(this.lblLastRefreshDate);
			this.pnlLeft.Controls.Add(this.pnlDataListContainer);
			this.pnlLeft.Controls.Add(this.pnlDataListButtons);
			this.pnlLeft.Controls.Add(this.pnlSearch);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Padding = new System.Windows.Forms.Padding(13, 13, 13, 35);
			this.pnlLeft.Size = new System.Drawing.Size(340, 564);
			this.pnlLeft.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlLeft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlLeft.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlLeft.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlLeft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlLeft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlLeft.Style.GradientAngle = 90;
			this.pnlLeft.TabIndex = 0;
			// 
			// lblLastRefreshDate
			// 
			this.lblLastRefreshDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			// 
			// 
			// 
			this.lblLastRefreshDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblLastRefreshDate.Location = new System.Drawing.Point(13, 534);
			this.lblLastRefreshDate.Name = "lblLastRefreshDate";
			this.lblLastRefreshDate.Size = new System.Drawing.Size(312, 13);
			this.lblLastRefreshDate.TabIndex = 0;
			// 
			// pnlDataListContainer
			// 
			this.pnlDataListContainer.BackColor = System.Drawing.Color.LightSteelBlue;
			this.pnlDataListContainer.Controls.Add(this.tbErrors);
			this.pnlDataListContainer.Controls.Add(this.pnlProgress);
			this.pnlDataListContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDataListContainer.Location = new System.Drawing.Point(13, 139);
			this.pnlDataListContainer.Name = "pnlDataListContainer";
			this.pnlDataListContainer.Size = new System.Drawing.Size(314, 390);
			this.pnlDataListContainer.TabIndex = 1;
			// 
			// tbErrors
			// 
			this.tbErrors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbErrors.Location = new System.Drawing.Point(0, 88);
			this.tbErrors.Multiline = true;
			this.tbErrors.Name = "tbErrors";
			this.tbErrors.Size = new System.Drawing.Size(314, 302);
			this.tbErrors.TabIndex = 15;
			this.tbErrors.Visible = false;
			// 
			// pnlProgress
			// 
			this.pnlProgress.Controls.Add(this.btnAbortImport);
			this.pnlProgress.Controls.Add(this.progressBar);
			this.pnlProgress.Controls.Add(this.lblImportInProgress);
			this.pnlProgress.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlProgress.Location = new System.Drawing.Point(0, 0);
			this.pnlProgress.Name = "pnlProgress";
			this.pnlProgress.Size = new System.Drawing.Size(314, 88);
			this.pnlProgress.TabIndex = 14;
			this.pnlProgress.Visible = false;
			// 
			// btnAbortImport
			// 
			this.btnAbortImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAbortImport.Location = new System.Drawing.Point(225, 47);
			this.btnAbortImport.Name = "btnAbortImport";
			this.btnAbortImport.Size = new System.Drawing.Size(75, 23);
			this.btnAbortImport.TabIndex = 15;
			this.btnAbortImport.Text = "Abort";
			this.btnAbortImport.UseVisualStyleBackColor = true;
			this.btnAbortImport.Click += new System.EventHandler(this.btnAbortImport_Click);
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			// 
			// 
			// 
			this.progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.progressBar.Location = new System.Drawing.Point(17, 47);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(202, 23);
			this.progressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.progressBar.TabIndex = 14;
			this.progressBar.TextVisible = true;
			// 
			// lblImportInProgress
			// 
			// 
			// 
			// 
			this.lblImportInProgress.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblImportInProgress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblImportInProgress.Location = new System.Drawing.Point(17, 15);
			this.lblImportInProgress.Name = "lblImportInProgress";
			this.lblImportInProgress.Size = new System.Drawing.Size(283, 27);
			this.lblImportInProgress.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.lblImportInProgress.TabIndex = 13;
			this.lblImportInProgress.Text = "Import in progress";
			// 
			// pnlDataListButtons
			// 
			this.pnlDataListButtons.Controls.Add(this.btnImport);
			this.pnlDataListButtons.Controls.Add(this.btnExport);
			this.pnlDataListButtons.Controls.Add(this.btnDelete);
			this.pnlDataListButtons.Controls.Add(this.btnEdit);
			this.pnlDataListButtons.Controls.Add(this.btnAdd);
			this.pnlDataListButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDataListButtons.Location = new System.Drawing.Point(13, 101);
			this.pnlDataListButtons.Name = "pnlDataListButtons";
			this.pnlDataListButtons.Size = new System.Drawing.Size(314, 38);
			this.pnlDataListButtons.TabIndex = 0;
			// 
			// btnImport
			// 
			this.btnImport.Image = ((System.Drawing.Image)(resources.GetObject("btnImport.Image")));
			this.btnImport.Location = new System.Drawing.Point(48, 6);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(25, 25);
			this.btnImport.TabIndex = 4;
			this.btnImport.UseVisualStyleBackColor = true;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// btnExport
			// 
			this.btnExport.Image = ((System.Drawing.Image)(resources.GetObject("btnExport.Image")));
			this.btnExport.Location = new System.Drawing.Point(17, 6);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(25, 25);
			this.btnExport.TabIndex = 3;
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.ImageIndex = 2;
			this.btnDelete.ImageList = this.imageList1;
			this.btnDelete.Location = new System.Drawing.Point(275, 6);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(25, 25);
			this.btnDelete.TabIndex = 2;
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// No image stream is shipped (no art in the tree): blank images keep the indexes named below.
			if (this.imageList1.Images.Count == 0) this.imageList1.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });
			this.imageList1.Images.SetKeyName(0, "Add.ico");
			this.imageList1.Images.SetKeyName(1, "Edit.ico");
			this.imageList1.Images.SetKeyName(2, "Delete.ico");
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit.ImageIndex = 1;
			this.btnEdit.ImageList = this.imageList1;
			this.btnEdit.Location = new System.Drawing.Point(243, 6);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(25, 25);
			this.btnEdit.TabIndex = 1;
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAdd.ImageIndex = 0;
			this.btnAdd.ImageList = this.imageList1;
			this.btnAdd.Location = new System.Drawing.Point(211, 6);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(25, 25);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// pnlSearch
			// 
			this.pnlSearch.CanvasColor = System.Drawing.Color.Transparent;
			this.pnlSearch.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlSearch.Controls.Add(this.btnSearch);
			this.pnlSearch.Controls.Add(this.txtSearch);
			this.pnlSearch.Controls.Add(this.lblSearchText);
			this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSearch.ExpandOnTitleClick = true;
			this.pnlSearch.Location = new System.Drawing.Point(13, 13);
			this.pnlSearch.Name = "pnlSearch";
			this.pnlSearch.Size = new System.Drawing.Size(314, 88);
			this.pnlSearch.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlSearch.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlSearch.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlSearch.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlSearch.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.pnlSearch.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.pnlSearch.Style.GradientAngle = 90;
			this.pnlSearch.TabIndex = 0;
			this.pnlSearch.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlSearch.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlSearch.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlSearch.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
			this.pnlSearch.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlSearch.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlSearch.TitleStyle.GradientAngle = 90;
			this.pnlSearch.TitleText = "Search...";
			// 
			// btnSearch
			// 
			this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearch.Location = new System.Drawing.Point(225, 49);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(75, 23);
			this.btnSearch.TabIndex = 3;
			this.btnSearch.Text = "Search";
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// txtSearch
			// 
			this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSearch.Location = new System.Drawing.Point(17, 51);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(202, 20);
			this.txtSearch.TabIndex = 2;
			this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
			// 
			// lblSearchText
			// 
			this.lblSearchText.AutoSize = true;
			this.lblSearchText.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblSearchText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblSearchText.Location = new System.Drawing.Point(17, 30);
			this.lblSearchText.Name = "lblSearchText";
			this.lblSearchText.Size = new System.Drawing.Size(62, 15);
			this.lblSearchText.TabIndex = 1;
			this.lblSearchText.Text = "Search text";
			// 
			// splLeft
			// 
			this.splLeft.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.splLeft.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.splLeft.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.splLeft.ExpandableControl = this.pnlLeft;
			this.splLeft.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.splLeft.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.splLeft.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.splLeft.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.splLeft.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.splLeft.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.splLeft.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.splLeft.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.splLeft.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
			this.splLeft.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
			this.splLeft.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.splLeft.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
			this.splLeft.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.splLeft.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.splLeft.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.splLeft.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.splLeft.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.splLeft.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.splLeft.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.splLeft.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.splLeft.Location = new System.Drawing.Point(340, 0);
			this.splLeft.Name = "splLeft";
			this.splLeft.Size = new System.Drawing.Size(6, 564);
			this.splLeft.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
			this.splLeft.TabIndex = 45;
			this.splLeft.TabStop = false;
			this.splLeft.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splLeft_SplitterMoved);
			// 
			// pnlRight
			// 
			this.pnlRight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRight.Location = new System.Drawing.Point(346, 0);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(337, 564);
			this.pnlRight.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlRight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlRight.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlRight.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlRight.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlRight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlRight.Style.GradientAngle = 90;
			this.pnlRight.TabIndex = 46;
			this.pnlRight.Visible = false;
			this.pnlRight.DoubleClick += new System.EventHandler(this.pnlRight_DoubleClick);
			// 
			// ModuleBaseDataX2Form
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 564);
			this.Controls.Add(this.pnlRight);
			this.Controls.Add(this.splLeft);
			this.Controls.Add(this.pnlLeft);
			this.Name = "ModuleBaseDataX2Form";
			this.Opacity = 0D;
			this.Text = "ModuleBaseDataX2Form";
			this.Load += new System.EventHandler(this.ModuleBaseDataX2Form_Load);
			this.Shown += new System.EventHandler(this.ModuleBaseDataX2Form_Shown);
			this.ResizeBegin += new System.EventHandler(this.ModuleBaseDataX2Form_ResizeBegin);
			this.ResizeEnd += new System.EventHandler(this.ModuleBaseDataX2Form_ResizeEnd);
			this.SizeChanged += new System.EventHandler(this.ModuleBaseDataX2Form_SizeChanged);
			this.Controls.SetChildIndex(this.pnlButtonsRight, 0);
			this.Controls.SetChildIndex(this.pnlLeft, 0);
			this.Controls.SetChildIndex(this.splLeft, 0);
			this.Controls.SetChildIndex(this.pnlRight, 0);
			this.pnlButtonsRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).EndInit();
			this.pnlLeft.ResumeLayout(false);
			this.pnlDataListContainer.ResumeLayout(false);
			this.pnlDataListContainer.PerformLayout();
			this.pnlProgress.ResumeLayout(false);
			this.pnlDataListButtons.ResumeLayout(false);
			this.pnlSearch.ResumeLayout(false);
			this.pnlSearch.PerformLayout();
			this.ResumeLayout(false);

        }
        #endregion
    }
}
