namespace Jalvorio.Oblenex.Module
{
    partial class ModuleBaseAdvTreeFormX2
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleBaseAdvTreeFormX2));
            this.treeMain = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.pnlDataListContainer.SuspendLayout();
            this.pnlDataListButtons.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.pnlButtonsRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeMain)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDataListContainer
            // 
            this.pnlDataListContainer.Controls.Add(this.treeMain);
            this.pnlDataListContainer.Controls.SetChildIndex(this.pnlProgress, 0);
            this.pnlDataListContainer.Controls.SetChildIndex(this.tbErrors, 0);
            this.pnlDataListContainer.Controls.SetChildIndex(this.treeMain, 0);
            // 
            // pnlSearch
            // 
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
            // 
            // lblSearchText
            // 
            this.lblSearchText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSearchText.Size = new System.Drawing.Size(62, 15);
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
            // 
            // pnlRight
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
            this.lblLastRefreshDate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnExport
            // 
            this.btnExport.Tag = ((short)(0));
            // 
            // btnImport
            // 
            this.btnImport.Tag = ((short)(0));
            // 
            // btnAbortImport
            // 
            this.stModuleBaseX.SetSuperTooltip(this.btnAbortImport, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "Aborts current import in progress. Already imported data will be kept in database.", null, null, DevComponents.DotNetBar.eTooltipColor.Green));
            // 
            // progressBar
            // 
            this.progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblImportInProgress
            // 
            this.lblImportInProgress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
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
            // treeMain
            // 
            this.treeMain.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeMain.AllowDrop = true;
            this.treeMain.BackColor = System.Drawing.SystemColors.Window;
            this.treeMain.BackgroundStyle.Class = "TreeBorderKey";
            this.treeMain.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.treeMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeMain.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.treeMain.Location = new System.Drawing.Point(0, 88);
            this.treeMain.Name = "treeMain";
            this.treeMain.NodesConnector = this.nodeConnector1;
            this.treeMain.NodeStyle = this.elementStyle1;
            this.treeMain.PathSeparator = ";";
            this.treeMain.Size = new System.Drawing.Size(314, 302);
            this.treeMain.Styles.Add(this.elementStyle1);
            this.treeMain.TabIndex = 1;
            this.treeMain.DoubleClick += new System.EventHandler(this.treeMain_DoubleClick);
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
            // ModuleBaseAdvTreeFormX2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Name = "ModuleBaseAdvTreeFormX2";
            this.Saved = true;
            this.Text = "ModuleBaseAdvTreeFormX2";
            this.pnlDataListContainer.ResumeLayout(false);
            this.pnlDataListContainer.PerformLayout();
            this.pnlDataListButtons.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlProgress.ResumeLayout(false);
            this.pnlButtonsRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeMain)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        protected DevComponents.AdvTree.AdvTree treeMain;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
    }
}
