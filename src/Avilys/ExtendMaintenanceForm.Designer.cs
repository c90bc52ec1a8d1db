namespace Jalvorio.Oblenex
{
    partial class ExtendMaintenanceForm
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
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn3 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn4 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding1 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            this.sgModuleMaintenance = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(24, 505);
            this.panel1.Size = new System.Drawing.Size(742, 1);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(294, 524);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(401, 524);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.sgModuleMaintenance);
            this.pnlMain.Size = new System.Drawing.Size(794, 568);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            this.pnlMain.Controls.SetChildIndex(this.panel1, 0);
            this.pnlMain.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlMain.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlMain.Controls.SetChildIndex(this.sgModuleMaintenance, 0);
            // 
            // sgModuleMaintenance
            // 
            this.sgModuleMaintenance.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sgModuleMaintenance.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.sgModuleMaintenance.LicenseKey = "YOUR-SUPERGRID-LICENSE-KEY";
            this.sgModuleMaintenance.Location = new System.Drawing.Point(12, 3);
            this.sgModuleMaintenance.Name = "sgModuleMaintenance";
            // 
            // 
            // 
            gridColumn1.Name = "columnModuleId";
            gridColumn1.Visible = false;
            gridColumn2.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            gridColumn2.CellStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            gridColumn2.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl);
            gridColumn2.HeaderStyles.Default.ImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.BottomCenter;
            gridColumn2.HeaderText = "Extend";
            gridColumn2.Name = "columnSelected";
            gridColumn2.Width = 150;
            gridColumn3.CellStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            gridColumn3.HeaderText = "Module";
            gridColumn3.Name = "columnModuleName";
            gridColumn3.ReadOnly = true;
            gridColumn3.Width = 150;
            gridColumn4.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            gridColumn4.HeaderStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            gridColumn4.HeaderText = "Expires on";
            gridColumn4.InfoImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.NotSet;
            gridColumn4.Name = "columnMaintenanceExpDate";
            gridColumn4.ReadOnly = true;
            gridColumn4.Width = 200;
            this.sgModuleMaintenance.PrimaryGrid.Columns.Add(gridColumn1);
            this.sgModuleMaintenance.PrimaryGrid.Columns.Add(gridColumn2);
            this.sgModuleMaintenance.PrimaryGrid.Columns.Add(gridColumn3);
            this.sgModuleMaintenance.PrimaryGrid.Columns.Add(gridColumn4);
            this.sgModuleMaintenance.PrimaryGrid.DefaultRowHeight = 0;
            padding1.Bottom = 4;
            padding1.Left = 4;
            padding1.Right = 4;
            padding1.Top = 4;
            this.sgModuleMaintenance.PrimaryGrid.DefaultVisualStyles.ColumnHeaderStyles.Default.Margin = padding1;
            this.sgModuleMaintenance.PrimaryGrid.RowHeaderWidth = 0;
            this.sgModuleMaintenance.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Row;
            // 
            // 
            // 
            this.sgModuleMaintenance.PrimaryGrid.Title.RowHeaderVisibility = DevComponents.DotNetBar.SuperGrid.RowHeaderVisibility.Never;
            this.sgModuleMaintenance.Size = new System.Drawing.Size(770, 487);
            this.sgModuleMaintenance.TabIndex = 4;
            this.sgModuleMaintenance.Text = "superGridControl1";
            // 
            // ExtendMaintenanceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 568);
            this.Name = "ExtendMaintenanceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Extend module maintenance";
            this.Load += new System.EventHandler(this.ExtendMaintenanceForm_Load);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.SuperGrid.SuperGridControl sgModuleMaintenance;
    }
}
