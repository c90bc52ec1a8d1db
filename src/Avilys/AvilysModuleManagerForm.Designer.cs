namespace Jalvorio.Oblenex
{
    partial class AvilysModuleManagerForm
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
            this.treeUpdateModules = new DevComponents.AdvTree.AdvTree();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deselectAllModulesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.expandAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.collapseAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.textBoxX1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tcMain = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.BtnDownloadLicense = new System.Windows.Forms.Button();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.chbHideFinalLicense = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.treeModuleLicenses = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector3 = new DevComponents.AdvTree.NodeConnector();
            this.txtSearchModuleLicenses = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnBuy = new System.Windows.Forms.Button();
            this.lblTotalPrice = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.tiModulesLicense = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.chbHideUpToDate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.txtSearchUpdateModules = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tiUpdateModules = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.chbHideLocallyAvailable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.txtSearchNewModules = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.treeGetNewModules = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.tiGetNewModules = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel4 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
            this.chbHideWithoutMaintenance = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.treeModuleMaintenance = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector4 = new DevComponents.AdvTree.NodeConnector();
            this.btnBuyMaintenance = new System.Windows.Forms.Button();
            this.txtSearchModulesMaintenance = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tiModulesMaintenance = new DevComponents.DotNetBar.SuperTabItem();
            this.tmrLoadData = new System.Windows.Forms.Timer(this.components);
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.pnlPleaseWait = new System.Windows.Forms.Panel();
            this.lblPleaseWait = new DevComponents.DotNetBar.LabelX();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeUpdateModules)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
            this.tcMain.SuspendLayout();
            this.superTabControlPanel3.SuspendLayout();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeModuleLicenses)).BeginInit();
            this.superTabControlPanel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeGetNewModules)).BeginInit();
            this.superTabControlPanel4.SuspendLayout();
            this.panelEx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeModuleMaintenance)).BeginInit();
            this.pnlPleaseWait.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(12, 6777);
            this.panel1.Size = new System.Drawing.Size(10370, 1);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.Location = new System.Drawing.Point(319, 520);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(400, 520);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlPleaseWait);
            this.pnlMain.Controls.Add(this.tcMain);
            this.pnlMain.Size = new System.Drawing.Size(794, 568);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlMain.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlMain.Controls.SetChildIndex(this.panel1, 0);
            this.pnlMain.Controls.SetChildIndex(this.tcMain, 0);
            this.pnlMain.Controls.SetChildIndex(this.pnlPleaseWait, 0);
            // 
            // treeUpdateModules
            // 
            this.treeUpdateModules.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeUpdateModules.AllowDrop = true;
            this.treeUpdateModules.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeUpdateModules.BackColor = System.Drawing.SystemColors.Window;
            this.treeUpdateModules.BackgroundStyle.Class = "TreeBorderKey";
            this.treeUpdateModules.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeUpdateModules.ContextMenuStrip = this.contextMenuStrip1;
            this.treeUpdateModules.DragDropNodeCopyEnabled = false;
            this.treeUpdateModules.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            this.treeUpdateModules.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.treeUpdateModules.Location = new System.Drawing.Point(3, 23);
            this.treeUpdateModules.Name = "treeUpdateModules";
            this.treeUpdateModules.NodesConnector = this.nodeConnector1;
            this.treeUpdateModules.PathSeparator = ";";
            this.treeUpdateModules.Size = new System.Drawing.Size(592, 433);
            this.treeUpdateModules.TabIndex = 4;
            this.treeUpdateModules.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.treeUpdateModules_AfterCheck);
            this.treeUpdateModules.SelectionChanged += new System.EventHandler(this.treeUpdateModules_SelectionChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectAllToolStripMenuItem,
            this.deselectAllModulesToolStripMenuItem,
            this.toolStripMenuItem1,
            this.expandAllToolStripMenuItem,
            this.collapseAllToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(183, 98);
            this.contextMenuStrip1.Text = "Deselect all modules";
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.selectAllToolStripMenuItem.Text = "Select all modules";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // deselectAllModulesToolStripMenuItem
            // 
            this.deselectAllModulesToolStripMenuItem.Name = "deselectAllModulesToolStripMenuItem";
            this.deselectAllModulesToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.deselectAllModulesToolStripMenuItem.Text = "Deselect all modules";
            this.deselectAllModulesToolStripMenuItem.Click += new System.EventHandler(this.deselectAllModulesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(179, 6);
            // 
            // expandAllToolStripMenuItem
            // 
            this.expandAllToolStripMenuItem.Name = "expandAllToolStripMenuItem";
            this.expandAllToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.expandAllToolStripMenuItem.Text = "Expand All";
            this.expandAllToolStripMenuItem.Click += new System.EventHandler(this.expandAllToolStripMenuItem_Click);
            // 
            // collapseAllToolStripMenuItem
            // 
            this.collapseAllToolStripMenuItem.Name = "collapseAllToolStripMenuItem";
            this.collapseAllToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.collapseAllToolStripMenuItem.Text = "Collapse All";
            this.collapseAllToolStripMenuItem.Click += new System.EventHandler(this.collapseAllToolStripMenuItem_Click);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // textBoxX1
            // 
            this.textBoxX1.BackColor = System.Drawing.Color.Red;
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX1.Location = new System.Drawing.Point(50, 12);
            this.textBoxX1.Multiline = true;
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.Size = new System.Drawing.Size(294, 493);
            this.textBoxX1.TabIndex = 5;
            // 
            // tcMain
            // 
            this.tcMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            // 
            // 
            // 
            this.tcMain.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.tcMain.ControlBox.MenuBox.Name = "";
            this.tcMain.ControlBox.Name = "";
            this.tcMain.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tcMain.ControlBox.MenuBox,
            this.tcMain.ControlBox.CloseBox});
            this.tcMain.Controls.Add(this.superTabControlPanel1);
            this.tcMain.Controls.Add(this.superTabControlPanel3);
            this.tcMain.Controls.Add(this.superTabControlPanel2);
            this.tcMain.Controls.Add(this.superTabControlPanel4);
            this.tcMain.Location = new System.Drawing.Point(12, 12);
            this.tcMain.Name = "tcMain";
            this.tcMain.ReorderTabsEnabled = false;
            this.tcMain.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tcMain.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tcMain.SelectedTabIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(770, 487);
            this.tcMain.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tcMain.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcMain.TabIndex = 8;
            this.tcMain.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tiUpdateModules,
            this.tiGetNewModules,
            this.tiModulesLicense,
            this.tiModulesMaintenance});
            this.tcMain.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.Office2010BackstageBlue;
            this.tcMain.Text = "superTabControl1";
            this.tcMain.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.superTabControl1_SelectedTabChanged);
            // 
            // superTabControlPanel3
            // 
            this.superTabControlPanel3.Controls.Add(this.BtnDownloadLicense);
            this.superTabControlPanel3.Controls.Add(this.panelEx3);
            this.superTabControlPanel3.Controls.Add(this.treeModuleLicenses);
            this.superTabControlPanel3.Controls.Add(this.txtSearchModuleLicenses);
            this.superTabControlPanel3.Controls.Add(this.btnBuy);
            this.superTabControlPanel3.Controls.Add(this.lblTotalPrice);
            this.superTabControlPanel3.Controls.Add(this.lblTotal);
            this.superTabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel3.Location = new System.Drawing.Point(173, 0);
            this.superTabControlPanel3.Name = "superTabControlPanel3";
            this.superTabControlPanel3.Size = new System.Drawing.Size(597, 487);
            this.superTabControlPanel3.TabIndex = 3;
            this.superTabControlPanel3.TabItem = this.tiModulesLicense;
            // 
            // BtnDownloadLicense
            // 
            this.BtnDownloadLicense.Location = new System.Drawing.Point(348, 461);
            this.BtnDownloadLicense.Name = "BtnDownloadLicense";
            this.BtnDownloadLicense.Size = new System.Drawing.Size(130, 23);
            this.BtnDownloadLicense.TabIndex = 11;
            this.BtnDownloadLicense.Text = "Download my licenses";
            this.BtnDownloadLicense.UseVisualStyleBackColor = true;
            this.BtnDownloadLicense.Click += new System.EventHandler(this.BtnDownloadLicense_Click);
            // 
            // panelEx3
            // 
            this.panelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx3.CanvasColor = System.Drawing.Color.Transparent;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.Controls.Add(this.chbHideFinalLicense);
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Location = new System.Drawing.Point(3, 457);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(336, 28);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx3.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 10;
            // 
            // chbHideFinalLicense
            // 
            this.chbHideFinalLicense.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.chbHideFinalLicense.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbHideFinalLicense.Checked = true;
            this.chbHideFinalLicense.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbHideFinalLicense.CheckValue = "Y";
            this.chbHideFinalLicense.Location = new System.Drawing.Point(3, 4);
            this.chbHideFinalLicense.Name = "chbHideFinalLicense";
            this.chbHideFinalLicense.Size = new System.Drawing.Size(330, 23);
            this.chbHideFinalLicense.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbHideFinalLicense.TabIndex = 6;
            this.chbHideFinalLicense.Text = "Hide modules without license issues";
            this.chbHideFinalLicense.CheckedChanged += new System.EventHandler(this.chbHideFinalLicense_CheckedChanged);
            // 
            // treeModuleLicenses
            // 
            this.treeModuleLicenses.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeModuleLicenses.AllowDrop = true;
            this.treeModuleLicenses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeModuleLicenses.BackColor = System.Drawing.SystemColors.Window;
            this.treeModuleLicenses.BackgroundStyle.Class = "TreeBorderKey";
            this.treeModuleLicenses.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeModuleLicenses.ContextMenuStrip = this.contextMenuStrip1;
            this.treeModuleLicenses.DragDropNodeCopyEnabled = false;
            this.treeModuleLicenses.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            this.treeModuleLicenses.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.treeModuleLicenses.Location = new System.Drawing.Point(2, 23);
            this.treeModuleLicenses.Name = "treeModuleLicenses";
            this.treeModuleLicenses.NodesConnector = this.nodeConnector3;
            this.treeModuleLicenses.PathSeparator = ";";
            this.treeModuleLicenses.Size = new System.Drawing.Size(593, 395);
            this.treeModuleLicenses.TabIndex = 5;
            this.treeModuleLicenses.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.treeModuleLicenses_AfterCheck);
            this.treeModuleLicenses.SelectionChanged += new System.EventHandler(this.treeModuleLicenses_SelectionChanged);
            // 
            // nodeConnector3
            // 
            this.nodeConnector3.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // txtSearchModuleLicenses
            // 
            this.txtSearchModuleLicenses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtSearchModuleLicenses.Border.Class = "TextBoxBorder";
            this.txtSearchModuleLicenses.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSearchModuleLicenses.Location = new System.Drawing.Point(2, 2);
            this.txtSearchModuleLicenses.Name = "txtSearchModuleLicenses";
            this.txtSearchModuleLicenses.Size = new System.Drawing.Size(593, 20);
            this.txtSearchModuleLicenses.TabIndex = 4;
            this.txtSearchModuleLicenses.TextChanged += new System.EventHandler(this.txtSearchModuleLicenses_TextChanged);
            this.txtSearchModuleLicenses.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxX3_KeyUp);
            // 
            // btnBuy
            // 
            this.btnBuy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBuy.Location = new System.Drawing.Point(478, 461);
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new System.Drawing.Size(116, 23);
            this.btnBuy.TabIndex = 9;
            this.btnBuy.Text = "Buy licenses";
            this.btnBuy.UseVisualStyleBackColor = true;
            this.btnBuy.Click += new System.EventHandler(this.btnBuy_Click);
            // 
            // lblTotalPrice
            // 
            this.lblTotalPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F);
            this.lblTotalPrice.Location = new System.Drawing.Point(421, 419);
            this.lblTotalPrice.Name = "lblTotalPrice";
            this.lblTotalPrice.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblTotalPrice.Size = new System.Drawing.Size(177, 23);
            this.lblTotalPrice.TabIndex = 8;
            this.lblTotalPrice.Text = "     ";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(308, 429);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(34, 13);
            this.lblTotal.TabIndex = 7;
            this.lblTotal.Text = "Total:";
            // 
            // tiModulesLicense
            // 
            this.tiModulesLicense.AttachedControl = this.superTabControlPanel3;
            this.tiModulesLicense.GlobalItem = false;
            this.tiModulesLicense.Name = "tiModulesLicense";
            this.tiModulesLicense.Text = "Manage licenses";
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.CanvasColor = System.Drawing.Color.Maroon;
            this.superTabControlPanel1.Controls.Add(this.panelEx1);
            this.superTabControlPanel1.Controls.Add(this.txtSearchUpdateModules);
            this.superTabControlPanel1.Controls.Add(this.treeUpdateModules);
            this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel1.Location = new System.Drawing.Point(173, 0);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.Size = new System.Drawing.Size(597, 487);
            this.superTabControlPanel1.TabIndex = 1;
            this.superTabControlPanel1.TabItem = this.tiUpdateModules;
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx1.CanvasColor = System.Drawing.Color.Transparent;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.chbHideUpToDate);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Location = new System.Drawing.Point(3, 457);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(592, 28);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 7;
            // 
            // chbHideUpToDate
            // 
            this.chbHideUpToDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.chbHideUpToDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbHideUpToDate.Checked = true;
            this.chbHideUpToDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbHideUpToDate.CheckValue = "Y";
            this.chbHideUpToDate.Location = new System.Drawing.Point(3, 4);
            this.chbHideUpToDate.Name = "chbHideUpToDate";
            this.chbHideUpToDate.Size = new System.Drawing.Size(586, 23);
            this.chbHideUpToDate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbHideUpToDate.TabIndex = 6;
            this.chbHideUpToDate.Text = "Hide up-to-date modules from list";
            this.chbHideUpToDate.CheckedChanged += new System.EventHandler(this.chbHideUpToDate_CheckedChanged);
            // 
            // txtSearchUpdateModules
            // 
            this.txtSearchUpdateModules.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtSearchUpdateModules.Border.Class = "TextBoxBorder";
            this.txtSearchUpdateModules.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSearchUpdateModules.Location = new System.Drawing.Point(3, 2);
            this.txtSearchUpdateModules.Name = "txtSearchUpdateModules";
            this.txtSearchUpdateModules.Size = new System.Drawing.Size(592, 20);
            this.txtSearchUpdateModules.TabIndex = 3;
            this.txtSearchUpdateModules.TextChanged += new System.EventHandler(this.txtSearchUpdateModules_TextChanged);
            this.txtSearchUpdateModules.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearchUpdateModules_KeyUp);
            // 
            // tiUpdateModules
            // 
            this.tiUpdateModules.AttachedControl = this.superTabControlPanel1;
            this.tiUpdateModules.GlobalItem = false;
            this.tiUpdateModules.Name = "tiUpdateModules";
            this.tiUpdateModules.Text = "Check for updates";
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.panelEx2);
            this.superTabControlPanel2.Controls.Add(this.txtSearchNewModules);
            this.superTabControlPanel2.Controls.Add(this.treeGetNewModules);
            this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel2.Location = new System.Drawing.Point(167, 0);
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.Size = new System.Drawing.Size(603, 487);
            this.superTabControlPanel2.TabIndex = 2;
            this.superTabControlPanel2.TabItem = this.tiGetNewModules;
            // 
            // panelEx2
            // 
            this.panelEx2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx2.CanvasColor = System.Drawing.Color.Transparent;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.chbHideLocallyAvailable);
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Location = new System.Drawing.Point(3, 457);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(598, 28);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 8;
            // 
            // chbHideLocallyAvailable
            // 
            this.chbHideLocallyAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.chbHideLocallyAvailable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbHideLocallyAvailable.Checked = true;
            this.chbHideLocallyAvailable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbHideLocallyAvailable.CheckValue = "Y";
            this.chbHideLocallyAvailable.Location = new System.Drawing.Point(3, 4);
            this.chbHideLocallyAvailable.Name = "chbHideLocallyAvailable";
            this.chbHideLocallyAvailable.Size = new System.Drawing.Size(592, 23);
            this.chbHideLocallyAvailable.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbHideLocallyAvailable.TabIndex = 6;
            this.chbHideLocallyAvailable.Text = "Hide locally available modules";
            this.chbHideLocallyAvailable.CheckedChanged += new System.EventHandler(this.chbHideLocallyAvailable_CheckedChanged);
            // 
            // txtSearchNewModules
            // 
            this.txtSearchNewModules.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtSearchNewModules.Border.Class = "TextBoxBorder";
            this.txtSearchNewModules.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSearchNewModules.Location = new System.Drawing.Point(2, 2);
            this.txtSearchNewModules.Name = "txtSearchNewModules";
            this.txtSearchNewModules.Size = new System.Drawing.Size(599, 20);
            this.txtSearchNewModules.TabIndex = 4;
            this.txtSearchNewModules.TextChanged += new System.EventHandler(this.txtSearchNewModules_TextChanged);
            this.txtSearchNewModules.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearchNewModules_KeyUp);
            // 
            // treeGetNewModules
            // 
            this.treeGetNewModules.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeGetNewModules.AllowDrop = true;
            this.treeGetNewModules.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeGetNewModules.BackColor = System.Drawing.SystemColors.Window;
            this.treeGetNewModules.BackgroundStyle.Class = "TreeBorderKey";
            this.treeGetNewModules.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeGetNewModules.ContextMenuStrip = this.contextMenuStrip1;
            this.treeGetNewModules.DragDropNodeCopyEnabled = false;
            this.treeGetNewModules.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            this.treeGetNewModules.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.treeGetNewModules.Location = new System.Drawing.Point(2, 23);
            this.treeGetNewModules.Name = "treeGetNewModules";
            this.treeGetNewModules.NodesConnector = this.nodeConnector2;
            this.treeGetNewModules.PathSeparator = ";";
            this.treeGetNewModules.Size = new System.Drawing.Size(599, 433);
            this.treeGetNewModules.TabIndex = 5;
            this.treeGetNewModules.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.treeUpdateModules_AfterCheck);
            // 
            // nodeConnector2
            // 
            this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // tiGetNewModules
            // 
            this.tiGetNewModules.AttachedControl = this.superTabControlPanel2;
            this.tiGetNewModules.GlobalItem = false;
            this.tiGetNewModules.Name = "tiGetNewModules";
            this.tiGetNewModules.Text = "Get new modules";
            // 
            // superTabControlPanel4
            // 
            this.superTabControlPanel4.Controls.Add(this.panelEx4);
            this.superTabControlPanel4.Controls.Add(this.treeModuleMaintenance);
            this.superTabControlPanel4.Controls.Add(this.btnBuyMaintenance);
            this.superTabControlPanel4.Controls.Add(this.txtSearchModulesMaintenance);
            this.superTabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel4.Location = new System.Drawing.Point(167, 0);
            this.superTabControlPanel4.Name = "superTabControlPanel4";
            this.superTabControlPanel4.Size = new System.Drawing.Size(603, 487);
            this.superTabControlPanel4.TabIndex = 0;
            this.superTabControlPanel4.TabItem = this.tiModulesMaintenance;
            // 
            // panelEx4
            // 
            this.panelEx4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx4.CanvasColor = System.Drawing.Color.Transparent;
            this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx4.Controls.Add(this.chbHideWithoutMaintenance);
            this.panelEx4.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx4.Location = new System.Drawing.Point(3, 457);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(348, 28);
            this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx4.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.TabIndex = 14;
            // 
            // chbHideWithoutMaintenance
            // 
            this.chbHideWithoutMaintenance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.chbHideWithoutMaintenance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chbHideWithoutMaintenance.Checked = true;
            this.chbHideWithoutMaintenance.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbHideWithoutMaintenance.CheckValue = "Y";
            this.chbHideWithoutMaintenance.Location = new System.Drawing.Point(3, 4);
            this.chbHideWithoutMaintenance.Name = "chbHideWithoutMaintenance";
            this.chbHideWithoutMaintenance.Size = new System.Drawing.Size(342, 23);
            this.chbHideWithoutMaintenance.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbHideWithoutMaintenance.TabIndex = 6;
            this.chbHideWithoutMaintenance.Text = "Hide modules without maintenance issues";
            this.chbHideWithoutMaintenance.CheckedChanged += new System.EventHandler(this.chbHideWithoutMaintenance_CheckedChanged);
            // 
            // treeModuleMaintenance
            // 
            this.treeModuleMaintenance.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeModuleMaintenance.AllowDrop = true;
            this.treeModuleMaintenance.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeModuleMaintenance.BackColor = System.Drawing.SystemColors.Window;
            this.treeModuleMaintenance.BackgroundStyle.Class = "TreeBorderKey";
            this.treeModuleMaintenance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeModuleMaintenance.ContextMenuStrip = this.contextMenuStrip1;
            this.treeModuleMaintenance.DragDropNodeCopyEnabled = false;
            this.treeModuleMaintenance.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            this.treeModuleMaintenance.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.treeModuleMaintenance.Location = new System.Drawing.Point(2, 23);
            this.treeModuleMaintenance.Name = "treeModuleMaintenance";
            this.treeModuleMaintenance.NodesConnector = this.nodeConnector4;
            this.treeModuleMaintenance.PathSeparator = ";";
            this.treeModuleMaintenance.Size = new System.Drawing.Size(599, 395);
            this.treeModuleMaintenance.TabIndex = 11;
            this.treeModuleMaintenance.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.treeModuleMaintenance_AfterCheck);
            // 
            // nodeConnector4
            // 
            this.nodeConnector4.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // btnBuyMaintenance
            // 
            this.btnBuyMaintenance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBuyMaintenance.Location = new System.Drawing.Point(354, 461);
            this.btnBuyMaintenance.Name = "btnBuyMaintenance";
            this.btnBuyMaintenance.Size = new System.Drawing.Size(249, 23);
            this.btnBuyMaintenance.TabIndex = 13;
            this.btnBuyMaintenance.Text = "Extend maintenance period";
            this.btnBuyMaintenance.UseVisualStyleBackColor = true;
            this.btnBuyMaintenance.Click += new System.EventHandler(this.btnBuyMaintenance_Click);
            // 
            // txtSearchModulesMaintenance
            // 
            this.txtSearchModulesMaintenance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtSearchModulesMaintenance.Border.Class = "TextBoxBorder";
            this.txtSearchModulesMaintenance.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtSearchModulesMaintenance.Location = new System.Drawing.Point(2, 2);
            this.txtSearchModulesMaintenance.Name = "txtSearchModulesMaintenance";
            this.txtSearchModulesMaintenance.Size = new System.Drawing.Size(599, 20);
            this.txtSearchModulesMaintenance.TabIndex = 10;
            // 
            // tiModulesMaintenance
            // 
            this.tiModulesMaintenance.AttachedControl = this.superTabControlPanel4;
            this.tiModulesMaintenance.GlobalItem = false;
            this.tiModulesMaintenance.Name = "tiModulesMaintenance";
            this.tiModulesMaintenance.Text = "Manage maintenance periods";
            // 
            // tmrLoadData
            // 
            this.tmrLoadData.Interval = 10;
            this.tmrLoadData.Tick += new System.EventHandler(this.tmrLoadData_Tick);
            // 
            // circularProgress1
            // 
            // 
            // 
            // 
            this.circularProgress1.BackgroundStyle.BackgroundImageAlpha = ((byte)(64));
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.circularProgress1.FocusCuesEnabled = false;
            this.circularProgress1.Location = new System.Drawing.Point(0, 0);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.ProgressColor = System.Drawing.Color.YellowGreen;
            this.circularProgress1.ProgressTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.circularProgress1.ProgressTextFormat = "";
            this.circularProgress1.ProgressTextVisible = true;
            this.circularProgress1.Size = new System.Drawing.Size(339, 85);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.circularProgress1.TabIndex = 9;
            this.circularProgress1.Value = 100;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // pnlPleaseWait
            // 
            this.pnlPleaseWait.Controls.Add(this.circularProgress1);
            this.pnlPleaseWait.Controls.Add(this.lblPleaseWait);
            this.pnlPleaseWait.Location = new System.Drawing.Point(3, 441);
            this.pnlPleaseWait.Name = "pnlPleaseWait";
            this.pnlPleaseWait.Size = new System.Drawing.Size(339, 108);
            this.pnlPleaseWait.TabIndex = 10;
            // 
            // lblPleaseWait
            // 
            // 
            // 
            // 
            this.lblPleaseWait.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPleaseWait.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblPleaseWait.Location = new System.Drawing.Point(0, 85);
            this.lblPleaseWait.Name = "lblPleaseWait";
            this.lblPleaseWait.Size = new System.Drawing.Size(339, 23);
            this.lblPleaseWait.TabIndex = 10;
            this.lblPleaseWait.Text = "Please wait while module data is being loaded";
            this.lblPleaseWait.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // AvilysModuleManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(794, 568);
            this.Name = "AvilysModuleManagerForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Module manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AvilysModuleManagerForm_FormClosing);
            this.Load += new System.EventHandler(this.AvilysModuleManagerForm_Load);
            this.Shown += new System.EventHandler(this.AvilysModuleManagerForm_Shown);
            this.EnabledChanged += new System.EventHandler(this.AvilysModuleManagerForm_EnabledChanged);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeUpdateModules)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.superTabControlPanel3.ResumeLayout(false);
            this.superTabControlPanel3.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeModuleLicenses)).EndInit();
            this.superTabControlPanel1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeGetNewModules)).EndInit();
            this.superTabControlPanel4.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeModuleMaintenance)).EndInit();
            this.pnlPleaseWait.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX1;
        private DevComponents.AdvTree.AdvTree treeUpdateModules;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.SuperTabControl tcMain;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel3;
        private DevComponents.DotNetBar.SuperTabItem tiModulesLicense;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabItem tiUpdateModules;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabItem tiGetNewModules;
        private DevComponents.AdvTree.AdvTree treeModuleLicenses;
        private DevComponents.AdvTree.NodeConnector nodeConnector3;
        private DevComponents.AdvTree.AdvTree treeGetNewModules;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deselectAllModulesToolStripMenuItem;
        private System.Windows.Forms.Label lblTotalPrice;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Button btnBuy;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem expandAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem collapseAllToolStripMenuItem;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSearchNewModules;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSearchUpdateModules;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSearchModuleLicenses;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbHideUpToDate;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbHideLocallyAvailable;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbHideFinalLicense;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel4;
        private DevComponents.DotNetBar.SuperTabItem tiModulesMaintenance;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbHideWithoutMaintenance;
        private DevComponents.AdvTree.AdvTree treeModuleMaintenance;
        private DevComponents.AdvTree.NodeConnector nodeConnector4;
        private System.Windows.Forms.Button btnBuyMaintenance;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSearchModulesMaintenance;
        private System.Windows.Forms.Timer tmrLoadData;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Panel pnlPleaseWait;
        private DevComponents.DotNetBar.LabelX lblPleaseWait;
        private System.Windows.Forms.Button BtnDownloadLicense;
    }
}
