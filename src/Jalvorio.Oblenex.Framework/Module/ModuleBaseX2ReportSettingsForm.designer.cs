namespace Jalvorio.Oblenex.Module {
    partial class ModuleBaseX2ReportSettingsForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleBaseX2ReportSettingsForm));
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.updateReportTemplateStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cloneStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.setTemplateToBeUsedByDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblName = new DevComponents.DotNetBar.LabelX();
            this.txtDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblDescription = new DevComponents.DotNetBar.LabelX();
            this.txtOption1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblOption1 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblOption5 = new DevComponents.DotNetBar.LabelX();
            this.txtOption5 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblOption4 = new DevComponents.DotNetBar.LabelX();
            this.txtOption4 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblOption3 = new DevComponents.DotNetBar.LabelX();
            this.txtOption3 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblOption2 = new DevComponents.DotNetBar.LabelX();
            this.txtOption2 = new DevComponents.DotNetBar.Controls.TextBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.pnlDataListContainer.SuspendLayout();
            this.pnlDataListButtons.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.pnlButtonsRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).BeginInit();
            this.cmsMain.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdMain
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdMain.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdMain.ContextMenuStrip = this.cmsMain;
            this.grdMain.Location = new System.Drawing.Point(0, 88);
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdMain.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grdMain.RowTemplate.Height = 20;
            this.grdMain.Size = new System.Drawing.Size(366, 200);
            // 
            // pnlDataListContainer
            // 
            this.pnlDataListContainer.Size = new System.Drawing.Size(366, 288);
            // 
            // pnlDataListButtons
            // 
            this.pnlDataListButtons.Size = new System.Drawing.Size(366, 38);
            this.pnlDataListButtons.Visible = false;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(327, 6);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(295, 6);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(263, 6);
            // 
            // pnlSearch
            // 
            this.pnlSearch.Size = new System.Drawing.Size(366, 88);
            // 
            // pnlSearch.Style
            // 
            this.pnlSearch.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSearch.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSearch.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlSearch.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSearch.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlSearch.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlSearch.Style.GradientAngle = 90;
            // 
            // pnlSearch.TitleStyle
            // 
            this.pnlSearch.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSearch.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSearch.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlSearch.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.pnlSearch.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSearch.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSearch.TitleStyle.GradientAngle = 90;
            this.pnlSearch.Visible = false;
            this.pnlSearch.Controls.SetChildIndex(this.lblSearchText, 0);
            this.pnlSearch.Controls.SetChildIndex(this.txtSearch, 0);
            this.pnlSearch.Controls.SetChildIndex(this.btnSearch, 0);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(277, 49);
            // 
            // txtSearch
            // 
            this.txtSearch.Size = new System.Drawing.Size(254, 20);
            // 
            // 
            // 
            this.lblSearchText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSearchText.Size = new System.Drawing.Size(58, 15);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Size = new System.Drawing.Size(392, 462);
            // 
            // pnlLeft.Style
            // 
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
            this.pnlRight.Controls.Add(this.groupPanel1);
            this.pnlRight.Controls.Add(this.lblDescription);
            this.pnlRight.Controls.Add(this.txtDescription);
            this.pnlRight.Controls.Add(this.lblName);
            this.pnlRight.Controls.Add(this.txtName);
            this.pnlRight.Location = new System.Drawing.Point(398, 0);
            this.pnlRight.Size = new System.Drawing.Size(388, 462);
            // 
            // pnlRight.Style
            // 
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
            this.imageList1.Images.SetKeyName(0, "Add.ico");
            this.imageList1.Images.SetKeyName(1, "Edit.ico");
            this.imageList1.Images.SetKeyName(2, "Delete.ico");
            // 
            // 
            // 
            this.lblLastRefreshDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLastRefreshDate.Location = new System.Drawing.Point(13, 228);
            this.lblLastRefreshDate.Size = new System.Drawing.Size(364, 13);
            // 
            // splLeft
            // 
            this.splLeft.Location = new System.Drawing.Point(392, 0);
            this.splLeft.Size = new System.Drawing.Size(6, 462);
            // 
            // btnAbortImport
            // 
            this.btnAbortImport.Location = new System.Drawing.Point(277, 47);
            this.stModuleBaseX.SetSuperTooltip(this.btnAbortImport, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "Aborts current import in progress. Already imported data will be kept in databas" +
                    "e.", null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
            // 
            // 
            // 
            this.progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBar.Size = new System.Drawing.Size(254, 23);
            // 
            // 
            // 
            this.lblImportInProgress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // pnlProgress
            // 
            this.pnlProgress.Size = new System.Drawing.Size(366, 88);
            // 
            // tbErrors
            // 
            this.tbErrors.Size = new System.Drawing.Size(366, 200);
            // 
            // pnlButtonsRight
            // 
            this.pnlButtonsRight.Location = new System.Drawing.Point(786, 0);
            this.pnlButtonsRight.Size = new System.Drawing.Size(101, 462);
            // 
            // pnlButtonsRight.Style
            // 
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
            this.btnClose.Location = new System.Drawing.Point(12, 223);
            // 
            // 
            // 
            this.lblToolTipLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblToolTipLabel.Size = new System.Drawing.Size(89, 69);
            // 
            // btnGetLicense
            // 
            this.btnGetLicense.Location = new System.Drawing.Point(12, 194);
            // 
            // cmsMain
            // 
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.toolStripMenuItem2,
            this.deleteToolStripMenuItem,
            this.toolStripMenuItem1,
            this.updateReportTemplateStripMenuItem,
            this.cloneStripMenuItem,
            this.toolStripSeparator1,
            this.setTemplateToBeUsedByDefaultToolStripMenuItem});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(255, 170);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.addToolStripMenuItem.Text = "Add report template";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(254, 22);
            this.toolStripMenuItem2.Text = "Edit report template";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.deleteToolStripMenuItem.Text = "Delete report template";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(251, 6);
            // 
            // updateReportTemplateStripMenuItem
            // 
            this.updateReportTemplateStripMenuItem.Name = "updateReportTemplateStripMenuItem";
            this.updateReportTemplateStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.updateReportTemplateStripMenuItem.Text = "Update report template from file";
            this.updateReportTemplateStripMenuItem.Click += new System.EventHandler(this.updateReportTemplateStripMenuItem_Click);
            // 
            // cloneStripMenuItem
            // 
            this.cloneStripMenuItem.Name = "cloneStripMenuItem";
            this.cloneStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.cloneStripMenuItem.Text = "Clone selected report template";
            this.cloneStripMenuItem.Click += new System.EventHandler(this.cloneStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(251, 6);
            // 
            // setTemplateToBeUsedByDefaultToolStripMenuItem
            // 
            this.setTemplateToBeUsedByDefaultToolStripMenuItem.Name = "setTemplateToBeUsedByDefaultToolStripMenuItem";
            this.setTemplateToBeUsedByDefaultToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.setTemplateToBeUsedByDefaultToolStripMenuItem.Text = "Set template to be used by default";
            this.setTemplateToBeUsedByDefaultToolStripMenuItem.Click += new System.EventHandler(this.setTemplateToBeUsedByDefaultToolStripMenuItem_Click);
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtName.Border.Class = "TextBoxBorder";
            this.txtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtName.Location = new System.Drawing.Point(15, 33);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(357, 20);
            this.txtName.TabIndex = 4;
            this.txtName.Tag = "NAME";
            // 
            // lblName
            // 
            this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.Location = new System.Drawing.Point(15, 13);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(357, 14);
            this.lblName.TabIndex = 84;
            this.lblName.Text = "Name";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtDescription.Border.Class = "TextBoxBorder";
            this.txtDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtDescription.Location = new System.Drawing.Point(15, 79);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(357, 69);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.Tag = "DESCRIPTION";
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblDescription.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDescription.Location = new System.Drawing.Point(15, 59);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(357, 14);
            this.lblDescription.TabIndex = 84;
            this.lblDescription.Text = "Description";
            // 
            // txtOption1
            // 
            this.txtOption1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtOption1.Border.Class = "TextBoxBorder";
            this.txtOption1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtOption1.Location = new System.Drawing.Point(6, 23);
            this.txtOption1.Name = "txtOption1";
            this.txtOption1.Size = new System.Drawing.Size(345, 20);
            this.txtOption1.TabIndex = 4;
            this.txtOption1.Tag = "OPTION1";
            // 
            // lblOption1
            // 
            this.lblOption1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblOption1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOption1.Location = new System.Drawing.Point(6, 3);
            this.lblOption1.Name = "lblOption1";
            this.lblOption1.Size = new System.Drawing.Size(345, 14);
            this.lblOption1.TabIndex = 84;
            this.lblOption1.Text = "Option 1";
            // 
            // groupPanel1
            // 
            this.groupPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 6;
            this.groupPanel1.Text = "Special options";
            this.groupPanel1.Controls.Add(this.lblOption5);
            this.groupPanel1.Controls.Add(this.txtOption5);
            this.groupPanel1.Controls.Add(this.lblOption4);
            this.groupPanel1.Controls.Add(this.txtOption4);
            this.groupPanel1.Controls.Add(this.lblOption3);
            this.groupPanel1.Controls.Add(this.txtOption3);
            this.groupPanel1.Controls.Add(this.lblOption2);
            this.groupPanel1.Controls.Add(this.txtOption2);
            this.groupPanel1.Controls.Add(this.lblOption1);
            this.groupPanel1.Controls.Add(this.txtOption1);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point(6, 154);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(376, 273);
            // 
            // lblOption5
            // 
            this.lblOption5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblOption5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOption5.Location = new System.Drawing.Point(6, 187);
            this.lblOption5.Name = "lblOption5";
            this.lblOption5.Size = new System.Drawing.Size(345, 14);
            this.lblOption5.TabIndex = 84;
            this.lblOption5.Text = "Option 5";
            // 
            // txtOption5
            // 
            this.txtOption5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtOption5.Border.Class = "TextBoxBorder";
            this.txtOption5.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtOption5.Location = new System.Drawing.Point(6, 207);
            this.txtOption5.Name = "txtOption5";
            this.txtOption5.Size = new System.Drawing.Size(345, 20);
            this.txtOption5.TabIndex = 8;
            this.txtOption5.Tag = "OPTION5";
            // 
            // lblOption4
            // 
            this.lblOption4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblOption4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOption4.Location = new System.Drawing.Point(6, 141);
            this.lblOption4.Name = "lblOption4";
            this.lblOption4.Size = new System.Drawing.Size(345, 14);
            this.lblOption4.TabIndex = 84;
            this.lblOption4.Text = "Option 4";
            // 
            // txtOption4
            // 
            this.txtOption4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtOption4.Border.Class = "TextBoxBorder";
            this.txtOption4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtOption4.Location = new System.Drawing.Point(6, 161);
            this.txtOption4.Name = "txtOption4";
            this.txtOption4.Size = new System.Drawing.Size(345, 20);
            this.txtOption4.TabIndex = 7;
            this.txtOption4.Tag = "OPTION4";
            // 
            // lblOption3
            // 
            this.lblOption3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblOption3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOption3.Location = new System.Drawing.Point(6, 95);
            this.lblOption3.Name = "lblOption3";
            this.lblOption3.Size = new System.Drawing.Size(345, 14);
            this.lblOption3.TabIndex = 84;
            this.lblOption3.Text = "Option 3";
            // 
            // txtOption3
            // 
            this.txtOption3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtOption3.Border.Class = "TextBoxBorder";
            this.txtOption3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtOption3.Location = new System.Drawing.Point(6, 115);
            this.txtOption3.Name = "txtOption3";
            this.txtOption3.Size = new System.Drawing.Size(345, 20);
            this.txtOption3.TabIndex = 6;
            this.txtOption3.Tag = "OPTION3";
            // 
            // lblOption2
            // 
            this.lblOption2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lblOption2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOption2.Location = new System.Drawing.Point(6, 49);
            this.lblOption2.Name = "lblOption2";
            this.lblOption2.Size = new System.Drawing.Size(345, 14);
            this.lblOption2.TabIndex = 84;
            this.lblOption2.Text = "Option 2";
            // 
            // txtOption2
            // 
            this.txtOption2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtOption2.Border.Class = "TextBoxBorder";
            this.txtOption2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtOption2.Location = new System.Drawing.Point(6, 69);
            this.txtOption2.Name = "txtOption2";
            this.txtOption2.Size = new System.Drawing.Size(345, 20);
            this.txtOption2.TabIndex = 5;
            this.txtOption2.Tag = "OPTION2";
            // 
            // ModuleBaseX2ReportSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(887, 462);
            this.Name = "ModuleBaseX2ReportSettingsForm";
            this.Opacity = 1;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ModuleBaseX2ReportSettingsForm";
            this.Load += new System.EventHandler(this.ModuleBaseX2ReportSettingsForm_Load);
            this.Shown += new System.EventHandler(this.ModuleBaseX2ReportSettingsForm_Shown);
            this.Controls.SetChildIndex(this.pnlButtonsRight, 0);
            this.Controls.SetChildIndex(this.pnlLeft, 0);
            this.Controls.SetChildIndex(this.splLeft, 0);
            this.Controls.SetChildIndex(this.pnlRight, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.pnlDataListContainer.ResumeLayout(false);
            this.pnlDataListContainer.PerformLayout();
            this.pnlDataListButtons.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlProgress.ResumeLayout(false);
            this.pnlButtonsRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).EndInit();
            this.cmsMain.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem setTemplateToBeUsedByDefaultToolStripMenuItem;
        private DevComponents.DotNetBar.Controls.TextBoxX txtName;
        private DevComponents.DotNetBar.LabelX lblName;
        private DevComponents.DotNetBar.LabelX lblDescription;
        private DevComponents.DotNetBar.Controls.TextBoxX txtDescription;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.LabelX lblOption5;
        private DevComponents.DotNetBar.Controls.TextBoxX txtOption5;
        private DevComponents.DotNetBar.LabelX lblOption4;
        private DevComponents.DotNetBar.Controls.TextBoxX txtOption4;
        private DevComponents.DotNetBar.LabelX lblOption3;
        private DevComponents.DotNetBar.Controls.TextBoxX txtOption3;
        private DevComponents.DotNetBar.LabelX lblOption2;
        private DevComponents.DotNetBar.Controls.TextBoxX txtOption2;
        private DevComponents.DotNetBar.LabelX lblOption1;
        private DevComponents.DotNetBar.Controls.TextBoxX txtOption1;
		private System.Windows.Forms.ToolStripMenuItem updateReportTemplateStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cloneStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}
