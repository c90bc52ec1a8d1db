namespace Jalvorio.Oblenex.Module
{
    partial class ModuleBaseX2ReportForm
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
            components = new System.ComponentModel.Container();
            FastReport.Design.DesignerSettings designerSettings1 = new FastReport.Design.DesignerSettings();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleBaseX2ReportForm));
            FastReport.Design.DesignerRestrictions designerRestrictions1 = new FastReport.Design.DesignerRestrictions();
            FastReport.Export.Email.EmailSettings emailSettings1 = new FastReport.Export.Email.EmailSettings();
            FastReport.PreviewSettings previewSettings1 = new FastReport.PreviewSettings();
            FastReport.ReportSettings reportSettings1 = new FastReport.ReportSettings();
            this.epOptions = new DevComponents.DotNetBar.ExpandablePanel();
            this.fPreview = new FastReport.Preview.PreviewControl();
            this.stModuleBaseX = new DevComponents.DotNetBar.SuperTooltip();
            this.environmentSettings1 = new FastReport.EnvironmentSettings();
            this.barPreview = new DevComponents.DotNetBar.Bar();
            this.btnPrint = new DevComponents.DotNetBar.ButtonItem();
            this.btnSave = new DevComponents.DotNetBar.ButtonItem();
            this.btnSendByMail = new DevComponents.DotNetBar.ButtonItem();
            this.btnSearch = new DevComponents.DotNetBar.ButtonItem();
            this.btnOutline = new DevComponents.DotNetBar.ButtonItem();
            this.btnPageSetup = new DevComponents.DotNetBar.ButtonItem();
            this.btnWaterMark = new DevComponents.DotNetBar.ButtonItem();
            this.btnFirstPage = new DevComponents.DotNetBar.ButtonItem();
            this.btnPriorPage = new DevComponents.DotNetBar.ButtonItem();
            this.txtCurrentPage = new DevComponents.DotNetBar.TextBoxItem();
            this.btnNextPage = new DevComponents.DotNetBar.ButtonItem();
            this.btnLastPage = new DevComponents.DotNetBar.ButtonItem();
            this.btnEditReport = new DevComponents.DotNetBar.ButtonItem();
            this.btnReportSettings = new DevComponents.DotNetBar.ButtonItem();
            this.btnClose = new DevComponents.DotNetBar.ButtonItem();
            this.exportMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // epOptions
            // 
            this.epOptions.CanvasColor = System.Drawing.SystemColors.Control;
            this.epOptions.CollapseDirection = DevComponents.DotNetBar.eCollapseDirection.LeftToRight;
            this.epOptions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.epOptions.Dock = System.Windows.Forms.DockStyle.Right;
            this.epOptions.Expanded = false;
            this.epOptions.ExpandedBounds = new System.Drawing.Rectangle(728, 0, 200, 564);
            this.epOptions.ExpandOnTitleClick = true;
            this.epOptions.Location = new System.Drawing.Point(898, 0);
            this.epOptions.Name = "epOptions";
            this.epOptions.Size = new System.Drawing.Size(30, 564);
            this.epOptions.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.epOptions.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.epOptions.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.epOptions.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.epOptions.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.epOptions.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.epOptions.Style.GradientAngle = 90;
            this.epOptions.TabIndex = 0;
            this.epOptions.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.epOptions.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.epOptions.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.epOptions.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.epOptions.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.epOptions.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.epOptions.TitleStyle.GradientAngle = 90;
            this.epOptions.TitleText = "Options Bar";
            this.epOptions.Visible = false;
            this.epOptions.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.epOptions_ExpandedChanged);
            // 
            // fPreview
            // 
            this.fPreview.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.fPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fPreview.Font = new System.Drawing.Font("Tahoma", 8F);
            this.fPreview.Location = new System.Drawing.Point(0, 25);
            this.fPreview.Name = "fPreview";
            this.fPreview.PageOffset = new System.Drawing.Point(10, 10);
            this.fPreview.Size = new System.Drawing.Size(898, 539);
            this.fPreview.TabIndex = 1;
            this.fPreview.ToolbarVisible = false;
            this.fPreview.UIStyle = FastReport.Utils.UIStyle.Office2003;
            this.fPreview.PageChanged += new System.EventHandler(this.fPreview_PageChanged);
            // 
            // stModuleBaseX
            // 
            this.stModuleBaseX.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // environmentSettings1
            // 
            designerSettings1.ApplicationConnection = null;
            designerSettings1.DefaultFont = new System.Drawing.Font("Arial", 10F);
            designerSettings1.Icon = ((System.Drawing.Icon)(resources.GetObject("designerSettings1.Icon")));
            designerSettings1.Restrictions = designerRestrictions1;
            designerSettings1.Text = "";
            this.environmentSettings1.DesignerSettings = designerSettings1;
            emailSettings1.Address = "";
            emailSettings1.Host = "";
            emailSettings1.MessageTemplate = "";
            emailSettings1.Name = "";
            emailSettings1.Password = "";
            emailSettings1.UserName = "";
            this.environmentSettings1.EmailSettings = emailSettings1;
            previewSettings1.Icon = ((System.Drawing.Icon)(resources.GetObject("previewSettings1.Icon")));
            previewSettings1.Text = "";
            this.environmentSettings1.PreviewSettings = previewSettings1;
            this.environmentSettings1.ReportSettings = reportSettings1;
            this.environmentSettings1.UIStyle = FastReport.Utils.UIStyle.Office2007Black;
            // 
            // barPreview
            // 
            this.barPreview.AccessibleDescription = "bar1 (bar1)";
            this.barPreview.AccessibleName = "bar1";
            this.barPreview.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.barPreview.AntiAlias = true;
            this.barPreview.Dock = System.Windows.Forms.DockStyle.Top;
            this.barPreview.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.barPreview.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnPrint,
            this.btnSave,
            this.btnSendByMail,
            this.btnSearch,
            this.btnOutline,
            this.btnPageSetup,
            this.btnWaterMark,
            this.btnFirstPage,
            this.btnPriorPage,
            this.txtCurrentPage,
            this.btnNextPage,
            this.btnLastPage,
            this.btnEditReport,
            this.btnReportSettings,
            this.btnClose});
            this.barPreview.Location = new System.Drawing.Point(0, 0);
            this.barPreview.Name = "barPreview";
            this.barPreview.Size = new System.Drawing.Size(898, 25);
            this.barPreview.Stretch = true;
            this.barPreview.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barPreview.TabIndex = 2;
            this.barPreview.TabStop = false;
            // 
            // btnPrint
            // 
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnSave
            // 
            this.btnSave.AutoExpandOnClick = true;
            this.btnSave.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save File";
            // 
            // btnSendByMail
            // 
            this.btnSendByMail.Name = "btnSendByMail";
            this.btnSendByMail.Text = "Send by E-mail";
            this.btnSendByMail.Click += new System.EventHandler(this.btnSendByMail_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Text = "Find text";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnOutline
            // 
            this.btnOutline.AutoCheckOnClick = true;
            this.btnOutline.BeginGroup = true;
            this.btnOutline.Name = "btnOutline";
            this.btnOutline.Text = "Outline";
            this.btnOutline.Click += new System.EventHandler(this.btnOutline_Click);
            // 
            // btnPageSetup
            // 
            this.btnPageSetup.Name = "btnPageSetup";
            this.btnPageSetup.Text = "Page Setup";
            this.btnPageSetup.Click += new System.EventHandler(this.btnPageSetup_Click);
            // 
            // btnWaterMark
            // 
            this.btnWaterMark.Name = "btnWaterMark";
            this.btnWaterMark.Text = "Watermark";
            this.btnWaterMark.Click += new System.EventHandler(this.btnWaterMark_Click);
            // 
            // btnFirstPage
            // 
            this.btnFirstPage.BeginGroup = true;
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.Text = "First Page";
            this.btnFirstPage.Click += new System.EventHandler(this.btnFirstPage_Click);
            // 
            // btnPriorPage
            // 
            this.btnPriorPage.Name = "btnPriorPage";
            this.btnPriorPage.Text = "Prior Page";
            this.btnPriorPage.Click += new System.EventHandler(this.btnPriorPage_Click);
            // 
            // txtCurrentPage
            // 
            this.txtCurrentPage.Name = "txtCurrentPage";
            this.txtCurrentPage.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.txtCurrentPage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCurrentPage_KeyDown);
            // 
            // btnNextPage
            // 
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Text = "Next Page";
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // btnLastPage
            // 
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.Text = "Last Page";
            this.btnLastPage.Click += new System.EventHandler(this.btnLastPage_Click);
            // 
            // btnEditReport
            // 
            this.btnEditReport.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnEditReport.Name = "btnEditReport";
            this.btnEditReport.Text = "Modify report";
            this.btnEditReport.Visible = false;
            this.btnEditReport.Click += new System.EventHandler(this.btnEditReport_Click);
            // 
            // btnReportSettings
            // 
            this.btnReportSettings.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnReportSettings.Name = "btnReportSettings";
            this.btnReportSettings.Text = "Report settings";
            this.btnReportSettings.Click += new System.EventHandler(this.btnReportSettings_Click);
            // 
            // btnClose
            // 
            this.btnClose.BeginGroup = true;
            this.btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // exportMenu
            // 
            this.exportMenu.Name = "exportMenu";
            this.exportMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ModuleBaseX2ReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(928, 564);
            this.Controls.Add(this.fPreview);
            this.Controls.Add(this.barPreview);
            this.Controls.Add(this.epOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ModuleBaseX2ReportForm";
            this.Text = "";
            this.Shown += new System.EventHandler(this.ModuleBaseXReportForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.barPreview)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected DevComponents.DotNetBar.SuperTooltip stModuleBaseX;
        protected DevComponents.DotNetBar.ExpandablePanel epOptions;
        protected FastReport.Preview.PreviewControl fPreview;
        private DevComponents.DotNetBar.Bar barPreview;
        private DevComponents.DotNetBar.ButtonItem btnPrint;
        private DevComponents.DotNetBar.ButtonItem btnSave;
        private DevComponents.DotNetBar.ButtonItem btnSendByMail;
        private DevComponents.DotNetBar.ButtonItem btnSearch;
        private System.Windows.Forms.ContextMenuStrip exportMenu;
        private DevComponents.DotNetBar.ButtonItem btnOutline;
        private DevComponents.DotNetBar.ButtonItem btnPageSetup;
        private DevComponents.DotNetBar.ButtonItem btnWaterMark;
        private DevComponents.DotNetBar.ButtonItem btnFirstPage;
        private DevComponents.DotNetBar.ButtonItem btnPriorPage;
        private DevComponents.DotNetBar.TextBoxItem txtCurrentPage;
        private DevComponents.DotNetBar.ButtonItem btnNextPage;
        private DevComponents.DotNetBar.ButtonItem btnLastPage;
        private DevComponents.DotNetBar.ButtonItem btnClose;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.ButtonItem btnReportSettings;
        private DevComponents.DotNetBar.ButtonItem btnEditReport;
    }
}
