using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace ArcusScore
{
    partial class ArcusScoreForm
    {
        private DevComponents.DotNetBar.Controls.DataGridViewX grdScore;
        private System.Windows.Forms.Button btnRefresh;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Round;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn Score;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn X;
        private System.Windows.Forms.DataGridViewTextBoxColumn ScoreID;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArcusScoreForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmsGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbContest = new System.Windows.Forms.ComboBox();
            this.cbLocation = new System.Windows.Forms.ComboBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdScore = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.Round = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Score = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
            this.X = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
            this.ScoreID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.pnlDataListContainer.SuspendLayout();
            this.pnlDataListButtons.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.pnlButtonsRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).BeginInit();
            this.cmsGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdScore)).BeginInit();
            this.SuspendLayout();
            // 
            // grdMain
            // 
            this.grdMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.NAME,
            this.ConId});
            this.grdMain.Location = new System.Drawing.Point(0, 88);
            this.grdMain.RowTemplate.Height = 20;
            this.grdMain.Size = new System.Drawing.Size(314, 270);
            // 
            // pnlDataListContainer
            // 
            this.pnlDataListContainer.Location = new System.Drawing.Point(13, 171);
            this.pnlDataListContainer.Size = new System.Drawing.Size(314, 358);
            // 
            // pnlDataListButtons
            // 
            this.pnlDataListButtons.Location = new System.Drawing.Point(13, 133);
            this.pnlDataListButtons.Visible = false;
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.btnRefresh);
            this.pnlSearch.Controls.Add(this.labelX2);
            this.pnlSearch.Controls.Add(this.labelX1);
            this.pnlSearch.Controls.Add(this.cbLocation);
            this.pnlSearch.Controls.Add(this.cbContest);
            this.pnlSearch.Size = new System.Drawing.Size(314, 120);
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
            this.pnlSearch.Controls.SetChildIndex(this.cbContest, 0);
            this.pnlSearch.Controls.SetChildIndex(this.cbLocation, 0);
            this.pnlSearch.Controls.SetChildIndex(this.labelX1, 0);
            this.pnlSearch.Controls.SetChildIndex(this.labelX2, 0);
            this.pnlSearch.Controls.SetChildIndex(this.btnRefresh, 0);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(225, 87);
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(71, 89);
            this.txtSearch.Size = new System.Drawing.Size(150, 20);
            // 
            // lblSearchText
            // 
            this.lblSearchText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSearchText.Location = new System.Drawing.Point(7, 91);
            this.lblSearchText.Size = new System.Drawing.Size(13, 15);
            this.lblSearchText.Text = "ID";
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
            this.pnlRight.Controls.Add(this.grdScore);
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
            // tbErrors
            // 
            this.tbErrors.Size = new System.Drawing.Size(314, 270);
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
            // cmsGrid
            // 
            this.cmsGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.editToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.cmsGrid.Name = "cmsGrid";
            this.cmsGrid.Size = new System.Drawing.Size(108, 70);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.addToolStripMenuItem.Text = "Add";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // cbContest
            // 
            this.cbContest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbContest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbContest.FormattingEnabled = true;
            this.cbContest.Location = new System.Drawing.Point(71, 34);
            this.cbContest.Name = "cbContest";
            this.cbContest.Size = new System.Drawing.Size(150, 21);
            this.cbContest.TabIndex = 4;
            this.cbContest.SelectedIndexChanged += new System.EventHandler(this.cbContest_SelectedIndexChanged);
            // 
            // cbLocation
            // 
            this.cbLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLocation.FormattingEnabled = true;
            this.cbLocation.Location = new System.Drawing.Point(71, 61);
            this.cbLocation.Name = "cbLocation";
            this.cbLocation.Size = new System.Drawing.Size(150, 21);
            this.cbLocation.TabIndex = 5;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(8, 34);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(54, 23);
            this.labelX1.TabIndex = 6;
            this.labelX1.Text = "Contest";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(8, 63);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(54, 23);
            this.labelX2.TabIndex = 7;
            this.labelX2.Text = "Location";
            // 
            // ID
            // 
            this.ID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ID.DataPropertyName = "ID";
            dataGridViewCellStyle2.Format = "D6";
            this.ID.DefaultCellStyle = dataGridViewCellStyle2;
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            // 
            // NAME
            // 
            this.NAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NAME.DataPropertyName = "NAME";
            this.NAME.HeaderText = "Name";
            this.NAME.Name = "NAME";
            this.NAME.ReadOnly = true;
            // 
            // ConId
            // 
            this.ConId.DataPropertyName = "CONTESTID";
            this.ConId.HeaderText = "contest";
            this.ConId.Name = "ConId";
            this.ConId.ReadOnly = true;
            this.ConId.Visible = false;
            // 
            // grdScore
            // 
            this.grdScore.AllowUserToAddRows = false;
            this.grdScore.AllowUserToDeleteRows = false;
            this.grdScore.AllowUserToResizeColumns = false;
            this.grdScore.AllowUserToResizeRows = false;
            this.grdScore.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdScore.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Round,
            this.Score,
            this.X,
            this.ScoreID});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdScore.DefaultCellStyle = dataGridViewCellStyle3;
            this.grdScore.Dock = System.Windows.Forms.DockStyle.Left;
            this.grdScore.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.grdScore.Location = new System.Drawing.Point(0, 0);
            this.grdScore.Name = "grdScore";
            this.grdScore.RowHeadersVisible = false;
            this.grdScore.Size = new System.Drawing.Size(331, 564);
            this.grdScore.TabIndex = 0;
            this.grdScore.EnabledChanged += new System.EventHandler(this.grdScore_EnabledChanged);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Location = new System.Drawing.Point(225, 33);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 54;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // Round
            // 
            this.Round.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Round.DataPropertyName = "ROUND";
            this.Round.HeaderText = "Series";
            this.Round.Name = "Round";
            this.Round.ReadOnly = true;
            this.Round.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Score
            // 
            this.Score.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // 
            // 
            this.Score.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.Score.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Score.DataPropertyName = "SCORE";
            this.Score.HeaderText = "Score";
            this.Score.Name = "Score";
            this.Score.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Score.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // X
            // 
            this.X.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            // 
            // 
            // 
            this.X.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.X.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.X.DataPropertyName = "X";
            this.X.HeaderText = "X";
            this.X.Name = "X";
            this.X.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.X.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ScoreID
            // 
            this.ScoreID.DataPropertyName = "ID";
            this.ScoreID.HeaderText = "ID";
            this.ScoreID.Name = "ScoreID";
            this.ScoreID.ReadOnly = true;
            this.ScoreID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ScoreID.Visible = false;
            // 
            // ArcusScoreForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Name = "ArcusScoreForm";
            this.Opacity = 1D;
            this.Text = "Score Management";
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
            this.cmsGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdScore)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
