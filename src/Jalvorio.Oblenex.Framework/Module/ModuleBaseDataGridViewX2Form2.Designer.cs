namespace Jalvorio.Oblenex.Module
{
    partial class ModuleBaseDataGridViewX2Form2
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
            this.grdMain = new Jalvorio.Oblenex.Common.InheritableDataGridViewX();
            this.pnlDataListContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDataListContainer
            // 
            this.pnlDataListContainer.Controls.Add(this.grdMain);
            this.pnlDataListContainer.Controls.SetChildIndex(this.pnlProgress, 0);
            this.pnlDataListContainer.Controls.SetChildIndex(this.tbErrors, 0);
            this.pnlDataListContainer.Controls.SetChildIndex(this.grdMain, 0);
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.AllowUserToResizeRows = false;
            this.grdMain.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.Location = new System.Drawing.Point(0, 88);
            this.grdMain.MultiSelect = false;
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdMain.Size = new System.Drawing.Size(314, 302);
            this.grdMain.TabIndex = 1;
            this.grdMain.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellDoubleClick);
            // 
            // ModuleBaseDataGridViewX2Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Name = "ModuleBaseDataGridViewX2Form2";
            this.Text = "ModuleBaseDataGridViewX2Form2";
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.pnlDataListContainer.ResumeLayout(false);
            this.pnlDataListContainer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected Jalvorio.Oblenex.Common.InheritableDataGridViewX grdMain;
    }
}
