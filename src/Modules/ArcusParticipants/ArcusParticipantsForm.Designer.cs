namespace ArcusParticipants
{
    partial class ArcusParticipantsForm : Jalvorio.Oblenex.Module.ModuleBaseDataGridViewX2Form2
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArcusParticipantsForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.avilysLayoutPanel1 = new Jalvorio.Oblenex.AvilysLayoutPanel.AvilysLayoutPanel(this.components);
            this.cbCategory = new System.Windows.Forms.ComboBox();
            this.cbDivision = new System.Windows.Forms.ComboBox();
            this.txtMail = new System.Windows.Forms.TextBox();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.txtCounty = new System.Windows.Forms.TextBox();
            this.lblID = new DevComponents.DotNetBar.LabelX();
            this.lblIDText = new DevComponents.DotNetBar.LabelX();
            this.lblSex = new DevComponents.DotNetBar.LabelX();
            this.lblName = new DevComponents.DotNetBar.LabelX();
            this.lblCounty = new DevComponents.DotNetBar.LabelX();
            this.lblCity = new DevComponents.DotNetBar.LabelX();
            this.lblPhone = new DevComponents.DotNetBar.LabelX();
            this.lblMail = new DevComponents.DotNetBar.LabelX();
            this.lblDivision = new DevComponents.DotNetBar.LabelX();
            this.lblCategory = new DevComponents.DotNetBar.LabelX();
            this.txtName = new System.Windows.Forms.TextBox();
            this.cbSex = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnPrint = new System.Windows.Forms.Button();
            this.cbStatus = new System.Windows.Forms.ComboBox();
            this.cbLocation = new System.Windows.Forms.ComboBox();
            this.lblLocation = new DevComponents.DotNetBar.LabelX();
            this.lblStatus = new DevComponents.DotNetBar.LabelX();
            this.txtClub = new System.Windows.Forms.TextBox();
            this.lblClub = new DevComponents.DotNetBar.LabelX();
            this.lblResult = new DevComponents.DotNetBar.LabelX();
            this.cbCountry = new System.Windows.Forms.ComboBox();
            this.lblContest = new DevComponents.DotNetBar.LabelX();
            this.cbContest = new System.Windows.Forms.ComboBox();
            this.cmsGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiChangeStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChangeRegistered = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChangePaid = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChangeCheckedIn = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrintAllSheets = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrintScoreSheets = new System.Windows.Forms.ToolStripMenuItem();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Club = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.tsmiExportToExcel = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.pnlDataListContainer.SuspendLayout();
            this.pnlDataListButtons.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.pnlButtonsRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).BeginInit();
            this.avilysLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.cmsGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdMain
            // 
            this.grdMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.colName,
            this.Club});
            this.grdMain.ContextMenuStrip = this.cmsGrid;
            this.grdMain.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.grdMain.Location = new System.Drawing.Point(0, 88);
            this.grdMain.RowTemplate.Height = 20;
            this.grdMain.Size = new System.Drawing.Size(314, 292);
            // 
            // pnlDataListContainer
            // 
            this.pnlDataListContainer.Location = new System.Drawing.Point(13, 149);
            this.pnlDataListContainer.Size = new System.Drawing.Size(314, 380);
            // 
            // pnlDataListButtons
            // 
            this.pnlDataListButtons.Location = new System.Drawing.Point(13, 111);
            this.pnlDataListButtons.Visible = false;
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.btnRefresh);
            this.pnlSearch.Controls.Add(this.cbContest);
            this.pnlSearch.Controls.Add(this.lblContest);
            this.pnlSearch.Size = new System.Drawing.Size(314, 98);
            // 
            // 
            // 
            this.pnlSearch.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSearch.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSearch.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlSearch.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSearch.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlSearch.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlSearch.Style.GradientAngle = 90;
            // 
            // 
            // 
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
            this.pnlSearch.Controls.SetChildIndex(this.lblContest, 0);
            this.pnlSearch.Controls.SetChildIndex(this.cbContest, 0);
            this.pnlSearch.Controls.SetChildIndex(this.btnRefresh, 0);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(225, 66);
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(81, 68);
            this.txtSearch.Size = new System.Drawing.Size(140, 20);
            // 
            // lblSearchText
            // 
            // 
            // 
            // 
            this.lblSearchText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSearchText.Location = new System.Drawing.Point(6, 70);
            this.lblSearchText.Size = new System.Drawing.Size(58, 15);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlLeft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlLeft.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlLeft.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlLeft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlLeft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlLeft.Style.GradientAngle = 90;
            this.pnlLeft.Controls.SetChildIndex(this.pnlSearch, 0);
            this.pnlLeft.Controls.SetChildIndex(this.pnlDataListButtons, 0);
            this.pnlLeft.Controls.SetChildIndex(this.pnlDataListContainer, 0);
            this.pnlLeft.Controls.SetChildIndex(this.lblLastRefreshDate, 0);
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.avilysLayoutPanel1);
            // 
            // 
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
            // lblLastRefreshDate
            // 
            // 
            // 
            // 
            this.lblLastRefreshDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // stModuleBaseX
            // 
            this.stModuleBaseX.SetSuperTooltip(this.btnAbortImport, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "Aborts current import in progress. Already imported data will be kept in databas" +
                        "e.", null, null, DevComponents.DotNetBar.eTooltipColor.Office));
            // 
            // progressBar
            // 
            // 
            // 
            // 
            this.progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblImportInProgress
            // 
            // 
            // 
            // 
            this.lblImportInProgress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tbErrors
            // 
            this.tbErrors.Size = new System.Drawing.Size(314, 292);
            // 
            // pnlButtonsRight
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.lblToolTipLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // avilysLayoutPanel1
            // 
            this.avilysLayoutPanel1.ColumnCount = 2;
            this.avilysLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.avilysLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.avilysLayoutPanel1.Controls.Add(this.cbCategory, 1, 10);
            this.avilysLayoutPanel1.Controls.Add(this.cbDivision, 0, 10);
            this.avilysLayoutPanel1.Controls.Add(this.txtMail, 1, 6);
            this.avilysLayoutPanel1.Controls.Add(this.txtPhone, 0, 6);
            this.avilysLayoutPanel1.Controls.Add(this.txtCity, 1, 4);
            this.avilysLayoutPanel1.Controls.Add(this.txtCounty, 0, 4);
            this.avilysLayoutPanel1.Controls.Add(this.lblID, 1, 0);
            this.avilysLayoutPanel1.Controls.Add(this.lblIDText, 0, 0);
            this.avilysLayoutPanel1.Controls.Add(this.lblSex, 1, 1);
            this.avilysLayoutPanel1.Controls.Add(this.lblName, 0, 1);
            this.avilysLayoutPanel1.Controls.Add(this.lblCounty, 0, 3);
            this.avilysLayoutPanel1.Controls.Add(this.lblCity, 1, 3);
            this.avilysLayoutPanel1.Controls.Add(this.lblPhone, 0, 5);
            this.avilysLayoutPanel1.Controls.Add(this.lblMail, 1, 5);
            this.avilysLayoutPanel1.Controls.Add(this.lblDivision, 0, 9);
            this.avilysLayoutPanel1.Controls.Add(this.lblCategory, 1, 9);
            this.avilysLayoutPanel1.Controls.Add(this.txtName, 0, 2);
            this.avilysLayoutPanel1.Controls.Add(this.cbSex, 1, 2);
            this.avilysLayoutPanel1.Controls.Add(this.panel1, 0, 13);
            this.avilysLayoutPanel1.Controls.Add(this.cbStatus, 1, 12);
            this.avilysLayoutPanel1.Controls.Add(this.cbLocation, 0, 12);
            this.avilysLayoutPanel1.Controls.Add(this.lblLocation, 0, 11);
            this.avilysLayoutPanel1.Controls.Add(this.lblStatus, 1, 11);
            this.avilysLayoutPanel1.Controls.Add(this.txtClub, 1, 8);
            this.avilysLayoutPanel1.Controls.Add(this.lblClub, 1, 7);
            this.avilysLayoutPanel1.Controls.Add(this.lblResult, 0, 7);
            this.avilysLayoutPanel1.Controls.Add(this.cbCountry, 0, 8);
            this.avilysLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.avilysLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.avilysLayoutPanel1.Name = "avilysLayoutPanel1";
            this.avilysLayoutPanel1.RowCount = 14;
            this.avilysLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.avilysLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.avilysLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.avilysLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.avilysLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.avilysLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.avilysLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.avilysLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.avilysLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.avilysLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.avilysLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.avilysLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.692307F));
            this.avilysLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.avilysLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.avilysLayoutPanel1.Size = new System.Drawing.Size(337, 394);
            this.avilysLayoutPanel1.TabIndex = 0;
            // 
            // cbCategory
            // 
            this.cbCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCategory.FormattingEnabled = true;
            this.cbCategory.Location = new System.Drawing.Point(171, 283);
            this.cbCategory.Name = "cbCategory";
            this.cbCategory.Size = new System.Drawing.Size(163, 21);
            this.cbCategory.TabIndex = 10;
            this.cbCategory.Tag = "CATEGORY";
            // 
            // cbDivision
            // 
            this.cbDivision.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbDivision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDivision.FormattingEnabled = true;
            this.cbDivision.Location = new System.Drawing.Point(3, 283);
            this.cbDivision.Name = "cbDivision";
            this.cbDivision.Size = new System.Drawing.Size(162, 21);
            this.cbDivision.TabIndex = 9;
            this.cbDivision.Tag = "DIVISIONID";
            // 
            // txtMail
            // 
            this.txtMail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMail.Location = new System.Drawing.Point(171, 171);
            this.txtMail.MaxLength = 50;
            this.txtMail.Name = "txtMail";
            this.txtMail.Size = new System.Drawing.Size(163, 20);
            this.txtMail.TabIndex = 6;
            this.txtMail.Tag = "MAIL";
            // 
            // txtPhone
            // 
            this.txtPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPhone.Location = new System.Drawing.Point(3, 171);
            this.txtPhone.MaxLength = 50;
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(162, 20);
            this.txtPhone.TabIndex = 5;
            this.txtPhone.Tag = "PHONE";
            // 
            // txtCity
            // 
            this.txtCity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCity.Location = new System.Drawing.Point(171, 115);
            this.txtCity.MaxLength = 50;
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(163, 20);
            this.txtCity.TabIndex = 4;
            this.txtCity.Tag = "CITY";
            // 
            // txtCounty
            // 
            this.txtCounty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCounty.Location = new System.Drawing.Point(3, 115);
            this.txtCounty.MaxLength = 50;
            this.txtCounty.Name = "txtCounty";
            this.txtCounty.Size = new System.Drawing.Size(162, 20);
            this.txtCounty.TabIndex = 3;
            this.txtCounty.Tag = "COUNTY";
            // 
            // lblID
            // 
            this.lblID.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblID.Location = new System.Drawing.Point(171, 3);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(141, 22);
            this.lblID.TabIndex = 15;
            this.lblID.Tag = "ID";
            // 
            // lblIDText
            // 
            this.lblIDText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblIDText.Location = new System.Drawing.Point(3, 3);
            this.lblIDText.Name = "lblIDText";
            this.lblIDText.Size = new System.Drawing.Size(141, 22);
            this.lblIDText.TabIndex = 12;
            this.lblIDText.Text = "Participant ID";
            // 
            // lblSex
            // 
            this.lblSex.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSex.Location = new System.Drawing.Point(171, 31);
            this.lblSex.Name = "lblSex";
            this.lblSex.PaddingBottom = 1;
            this.lblSex.Size = new System.Drawing.Size(163, 22);
            this.lblSex.TabIndex = 1;
            this.lblSex.Text = "Gender";
            this.lblSex.TextLineAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblName
            // 
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Location = new System.Drawing.Point(3, 31);
            this.lblName.Name = "lblName";
            this.lblName.PaddingBottom = 1;
            this.lblName.Size = new System.Drawing.Size(162, 22);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "First and Family name";
            this.lblName.TextLineAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblCounty
            // 
            this.lblCounty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCounty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCounty.Location = new System.Drawing.Point(3, 87);
            this.lblCounty.Name = "lblCounty";
            this.lblCounty.PaddingBottom = 1;
            this.lblCounty.Size = new System.Drawing.Size(162, 22);
            this.lblCounty.TabIndex = 2;
            this.lblCounty.Text = "County";
            this.lblCounty.TextLineAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblCity
            // 
            this.lblCity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCity.Location = new System.Drawing.Point(171, 87);
            this.lblCity.Name = "lblCity";
            this.lblCity.PaddingBottom = 1;
            this.lblCity.Size = new System.Drawing.Size(163, 22);
            this.lblCity.TabIndex = 3;
            this.lblCity.Text = "City";
            this.lblCity.TextLineAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblPhone
            // 
            this.lblPhone.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPhone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPhone.Location = new System.Drawing.Point(3, 143);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.PaddingBottom = 1;
            this.lblPhone.Size = new System.Drawing.Size(162, 22);
            this.lblPhone.TabIndex = 4;
            this.lblPhone.Text = "Phone";
            this.lblPhone.TextLineAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblMail
            // 
            this.lblMail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMail.Location = new System.Drawing.Point(171, 143);
            this.lblMail.Name = "lblMail";
            this.lblMail.PaddingBottom = 1;
            this.lblMail.Size = new System.Drawing.Size(163, 22);
            this.lblMail.TabIndex = 5;
            this.lblMail.Text = "E-mail";
            this.lblMail.TextLineAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblDivision
            // 
            this.lblDivision.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDivision.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDivision.Location = new System.Drawing.Point(3, 255);
            this.lblDivision.Name = "lblDivision";
            this.lblDivision.PaddingBottom = 1;
            this.lblDivision.Size = new System.Drawing.Size(162, 22);
            this.lblDivision.TabIndex = 8;
            this.lblDivision.Text = "Division";
            this.lblDivision.TextLineAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblCategory
            // 
            this.lblCategory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCategory.Location = new System.Drawing.Point(171, 255);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.PaddingBottom = 1;
            this.lblCategory.Size = new System.Drawing.Size(163, 22);
            this.lblCategory.TabIndex = 9;
            this.lblCategory.Text = "Category";
            this.lblCategory.TextLineAlignment = System.Drawing.StringAlignment.Far;
            // 
            // txtName
            // 
            this.txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtName.Location = new System.Drawing.Point(3, 59);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(162, 20);
            this.txtName.TabIndex = 1;
            this.txtName.Tag = "NAME";
            // 
            // cbSex
            // 
            this.cbSex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSex.FormattingEnabled = true;
            this.cbSex.Location = new System.Drawing.Point(171, 59);
            this.cbSex.Name = "cbSex";
            this.cbSex.Size = new System.Drawing.Size(163, 21);
            this.cbSex.TabIndex = 2;
            this.cbSex.Tag = "SEX";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 364);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(168, 30);
            this.panel1.TabIndex = 27;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(21, 4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(122, 23);
            this.btnPrint.TabIndex = 12;
            this.btnPrint.Text = "Participant sheet";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // cbStatus
            // 
            this.cbStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStatus.FormattingEnabled = true;
            this.cbStatus.Location = new System.Drawing.Point(171, 339);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Size = new System.Drawing.Size(163, 21);
            this.cbStatus.TabIndex = 11;
            this.cbStatus.Tag = "STATUS";
            // 
            // cbLocation
            // 
            this.cbLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLocation.FormattingEnabled = true;
            this.cbLocation.Location = new System.Drawing.Point(3, 339);
            this.cbLocation.Name = "cbLocation";
            this.cbLocation.Size = new System.Drawing.Size(162, 21);
            this.cbLocation.TabIndex = 8;
            this.cbLocation.Tag = "LOCATIONID";
            this.cbLocation.SelectedValueChanged += new System.EventHandler(this.cbLocation_SelectedValueChanged);
            // 
            // lblLocation
            // 
            this.lblLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLocation.Location = new System.Drawing.Point(3, 311);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.PaddingBottom = 1;
            this.lblLocation.Size = new System.Drawing.Size(162, 22);
            this.lblLocation.TabIndex = 7;
            this.lblLocation.Text = "Location";
            this.lblLocation.TextLineAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblStatus
            // 
            // 
            // 
            // 
            this.lblStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Location = new System.Drawing.Point(171, 311);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.PaddingBottom = 1;
            this.lblStatus.Size = new System.Drawing.Size(163, 22);
            this.lblStatus.TabIndex = 10;
            this.lblStatus.Text = "Status";
            this.lblStatus.TextLineAlignment = System.Drawing.StringAlignment.Far;
            // 
            // txtClub
            // 
            this.txtClub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtClub.Location = new System.Drawing.Point(171, 227);
            this.txtClub.MaxLength = 50;
            this.txtClub.Name = "txtClub";
            this.txtClub.Size = new System.Drawing.Size(163, 20);
            this.txtClub.TabIndex = 7;
            this.txtClub.Tag = "CLUB";
            // 
            // lblClub
            // 
            // 
            // 
            // 
            this.lblClub.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblClub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblClub.Location = new System.Drawing.Point(171, 199);
            this.lblClub.Name = "lblClub";
            this.lblClub.PaddingBottom = 1;
            this.lblClub.Size = new System.Drawing.Size(163, 22);
            this.lblClub.TabIndex = 6;
            this.lblClub.Text = "Club";
            this.lblClub.TextLineAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblResult
            // 
            // 
            // 
            // 
            this.lblResult.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResult.Location = new System.Drawing.Point(3, 199);
            this.lblResult.Name = "lblResult";
            this.lblResult.PaddingBottom = 1;
            this.lblResult.Size = new System.Drawing.Size(162, 22);
            this.lblResult.TabIndex = 11;
            this.lblResult.Text = "Country";
            this.lblResult.TextLineAlignment = System.Drawing.StringAlignment.Far;
            // 
            // cbCountry
            // 
            this.cbCountry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCountry.FormattingEnabled = true;
            this.cbCountry.Location = new System.Drawing.Point(3, 227);
            this.cbCountry.Name = "cbCountry";
            this.cbCountry.Size = new System.Drawing.Size(162, 21);
            this.cbCountry.TabIndex = 28;
            // 
            // lblContest
            // 
            this.lblContest.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblContest.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblContest.Location = new System.Drawing.Point(6, 34);
            this.lblContest.Name = "lblContest";
            this.lblContest.Size = new System.Drawing.Size(69, 23);
            this.lblContest.TabIndex = 4;
            this.lblContest.Text = "Contest";
            // 
            // cbContest
            // 
            this.cbContest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbContest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbContest.FormattingEnabled = true;
            this.cbContest.Location = new System.Drawing.Point(81, 34);
            this.cbContest.Name = "cbContest";
            this.cbContest.Size = new System.Drawing.Size(140, 21);
            this.cbContest.TabIndex = 5;
            this.cbContest.SelectedIndexChanged += new System.EventHandler(this.cbContest_SelectedIndexChanged);
            // 
            // cmsGrid
            // 
            this.cmsGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.editToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator1,
            this.tsmiExport,
            this.tsmiExportToExcel,
            this.toolStripSeparator2,
            this.tsmiChangeStatus,
            this.tsmiPrintAllSheets,
            this.tsmiPrintScoreSheets});
            this.cmsGrid.Name = "cmsGrid";
            this.cmsGrid.Size = new System.Drawing.Size(202, 214);
            this.cmsGrid.Opening += new System.ComponentModel.CancelEventHandler(this.cmsGrid_Opening);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.addToolStripMenuItem.Text = "Add";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(198, 6);
            // 
            // tsmiExport
            // 
            this.tsmiExport.Name = "tsmiExport";
            this.tsmiExport.Size = new System.Drawing.Size(201, 22);
            this.tsmiExport.Text = "Export";
            this.tsmiExport.Click += new System.EventHandler(this.tsmiExport_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(198, 6);
            // 
            // tsmiChangeStatus
            // 
            this.tsmiChangeStatus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiChangeRegistered,
            this.tsmiChangePaid,
            this.tsmiChangeCheckedIn});
            this.tsmiChangeStatus.Name = "tsmiChangeStatus";
            this.tsmiChangeStatus.Size = new System.Drawing.Size(201, 22);
            this.tsmiChangeStatus.Text = "Change All Status";
            this.tsmiChangeStatus.Click += new System.EventHandler(this.tsmiChangeStatus_Click);
            // 
            // tsmiChangeRegistered
            // 
            this.tsmiChangeRegistered.Name = "tsmiChangeRegistered";
            this.tsmiChangeRegistered.Size = new System.Drawing.Size(147, 22);
            this.tsmiChangeRegistered.Text = "to Registered";
            this.tsmiChangeRegistered.Click += new System.EventHandler(this.tsmiChangeRegistered_Click);
            // 
            // tsmiChangePaid
            // 
            this.tsmiChangePaid.Name = "tsmiChangePaid";
            this.tsmiChangePaid.Size = new System.Drawing.Size(147, 22);
            this.tsmiChangePaid.Text = "to Paid";
            this.tsmiChangePaid.Click += new System.EventHandler(this.tsmiChangePaid_Click);
            // 
            // tsmiChangeCheckedIn
            // 
            this.tsmiChangeCheckedIn.Name = "tsmiChangeCheckedIn";
            this.tsmiChangeCheckedIn.Size = new System.Drawing.Size(147, 22);
            this.tsmiChangeCheckedIn.Text = "to Checked In";
            this.tsmiChangeCheckedIn.Click += new System.EventHandler(this.tsmiChangeCheckedIn_Click);
            // 
            // tsmiPrintAllSheets
            // 
            this.tsmiPrintAllSheets.Name = "tsmiPrintAllSheets";
            this.tsmiPrintAllSheets.Size = new System.Drawing.Size(201, 22);
            this.tsmiPrintAllSheets.Text = "Print Participants Sheets";
            this.tsmiPrintAllSheets.Click += new System.EventHandler(this.tsmiPrintAllSheets_Click);
            // 
            // tsmiPrintScoreSheets
            // 
            this.tsmiPrintScoreSheets.Name = "tsmiPrintScoreSheets";
            this.tsmiPrintScoreSheets.Size = new System.Drawing.Size(201, 22);
            this.tsmiPrintScoreSheets.Text = "Print Score Sheets";
            this.tsmiPrintScoreSheets.Click += new System.EventHandler(this.tsmiPrintScoreSheets_Click);
            // 
            // ID
            // 
            this.ID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ID.DataPropertyName = "ID";
            dataGridViewCellStyle1.Format = "D6";
            this.ID.DefaultCellStyle = dataGridViewCellStyle1;
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "NAME";
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // Club
            // 
            this.Club.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Club.DataPropertyName = "CLUB";
            this.Club.HeaderText = "Club";
            this.Club.Name = "Club";
            this.Club.ReadOnly = true;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Location = new System.Drawing.Point(225, 33);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 6;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // tsmiExportToExcel
            // 
            this.tsmiExportToExcel.Name = "tsmiExportToExcel";
            this.tsmiExportToExcel.Size = new System.Drawing.Size(201, 22);
            this.tsmiExportToExcel.Text = "Export to excel";
            this.tsmiExportToExcel.Click += new System.EventHandler(this.tsmiExportToExcel_click);
            // 
            // ArcusParticipantsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Name = "ArcusParticipantsForm";
            this.Opacity = 1D;
            this.Text = "Participants Management";
            this.Load += new System.EventHandler(this.ArcusParticipantsForm_Load);
            this.Shown += new System.EventHandler(this.ArcusParticipantsForm_Shown);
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
            this.avilysLayoutPanel1.ResumeLayout(false);
            this.avilysLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.cmsGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private Jalvorio.Oblenex.AvilysLayoutPanel.AvilysLayoutPanel avilysLayoutPanel1;
        private System.Windows.Forms.ComboBox cbStatus;
        private System.Windows.Forms.TextBox txtClub;
        private System.Windows.Forms.ComboBox cbCategory;
        private System.Windows.Forms.ComboBox cbDivision;
        private System.Windows.Forms.ComboBox cbLocation;
        private System.Windows.Forms.TextBox txtMail;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtCounty;
        private DevComponents.DotNetBar.LabelX lblID;
        private DevComponents.DotNetBar.LabelX lblIDText;
        private DevComponents.DotNetBar.LabelX lblSex;
        private DevComponents.DotNetBar.LabelX lblName;
        private DevComponents.DotNetBar.LabelX lblCounty;
        private DevComponents.DotNetBar.LabelX lblCity;
        private DevComponents.DotNetBar.LabelX lblPhone;
        private DevComponents.DotNetBar.LabelX lblMail;
        private DevComponents.DotNetBar.LabelX lblClub;
        private DevComponents.DotNetBar.LabelX lblLocation;
        private DevComponents.DotNetBar.LabelX lblDivision;
        private DevComponents.DotNetBar.LabelX lblCategory;
        private DevComponents.DotNetBar.LabelX lblStatus;
        private DevComponents.DotNetBar.LabelX lblResult;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.ComboBox cbSex;
        private System.Windows.Forms.ContextMenuStrip cmsGrid;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Club;        
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiExport;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.ComboBox cbCountry;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiChangeStatus;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrintAllSheets;
        private System.Windows.Forms.ToolStripMenuItem tsmiPrintScoreSheets;
        private System.Windows.Forms.ToolStripMenuItem tsmiChangePaid;
        private System.Windows.Forms.ToolStripMenuItem tsmiChangeCheckedIn;
        private System.Windows.Forms.ToolStripMenuItem tsmiChangeRegistered;
        private System.Windows.Forms.ToolStripMenuItem tsmiExportToExcel;
        private DevComponents.DotNetBar.LabelX lblContest;
        private System.Windows.Forms.ComboBox cbContest;
        #endregion
    }
}
