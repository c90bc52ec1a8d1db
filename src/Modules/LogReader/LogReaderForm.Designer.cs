using System;

namespace LogReader
{
    partial class LogReaderForm
    {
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

        /// <summary>
        /// Back to the filters the form opens with: no search text, no module, user or action
        /// type, no date bounds; then the list is read again.
        /// </summary>
        private void ResetSearch()
        {
            txtSearch.Clear();
            cmbModule.SelectedIndex = -1;
            cmbModule.Text = String.Empty;
            cmbUsers.SelectedIndex = -1;
            cmbUsers.Text = String.Empty;
            cmbActionType.SelectedIndex = -1;
            cmbActionType.Text = String.Empty;
            dtpBegin.Value = DateTime.MinValue;
            dtpEnd.Value = DateTime.MinValue;

            RefreshData();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmsForGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiExport = new System.Windows.Forms.ToolStripMenuItem();
            this.txtAbbr = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lbxModuleName = new DevComponents.DotNetBar.LabelX();
            this.cmbModule = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lbxUserName = new DevComponents.DotNetBar.LabelX();
            this.cmbUsers = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lbxActionType = new DevComponents.DotNetBar.LabelX();
            this.cmbActionType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblFrom = new DevComponents.DotNetBar.LabelX();
            this.dtpBegin = new Jalvorio.DateTimePickerNullable();
            this.lblTo = new DevComponents.DotNetBar.LabelX();
            this.dtpEnd = new Jalvorio.DateTimePickerNullable();
            this.btnReset = new System.Windows.Forms.Button();
            this.colUTC_DATEOF = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUSERACTION = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDESCRIPTION = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMODULEGUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMODULENAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUSERNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFIRSTNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLASTNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.pnlDataListContainer.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.cmsForGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdMain
            // 
            this.grdMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colUTC_DATEOF,
            this.colUSERACTION,
            this.colDESCRIPTION,
            this.colMODULEGUID,
            this.colMODULENAME,
            this.colUSERNAME,
            this.colFIRSTNAME,
            this.colLASTNAME});
            this.grdMain.ContextMenuStrip = this.cmsForGrid;
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.lbxModuleName);
            this.pnlSearch.Controls.Add(this.cmbModule);
            this.pnlSearch.Controls.Add(this.lbxUserName);
            this.pnlSearch.Controls.Add(this.cmbUsers);
            this.pnlSearch.Controls.Add(this.lbxActionType);
            this.pnlSearch.Controls.Add(this.cmbActionType);
            this.pnlSearch.Controls.Add(this.lblFrom);
            this.pnlSearch.Controls.Add(this.dtpBegin);
            this.pnlSearch.Controls.Add(this.lblTo);
            this.pnlSearch.Controls.Add(this.dtpEnd);
            this.pnlSearch.Controls.Add(this.btnReset);
            this.pnlSearch.Size = new System.Drawing.Size(314, 220);
            // 
            // txtSearch
            // 
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Visible = false;
            // 
            // btnDelete
            // 
            this.btnDelete.Visible = false;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.txtAbbr);
            // 
            // cmsForGrid
            // 
            this.cmsForGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExport});
            this.cmsForGrid.Name = "cmsForGrid";
            this.cmsForGrid.Size = new System.Drawing.Size(108, 26);
            // 
            // tsmiExport
            // 
            this.tsmiExport.Name = "tsmiExport";
            this.tsmiExport.Size = new System.Drawing.Size(107, 22);
            this.tsmiExport.Text = "Export";
            this.tsmiExport.Click += new System.EventHandler(this.tsmiExport_Click);
            // 
            // txtAbbr
            // 
            this.txtAbbr.Location = new System.Drawing.Point(13, 13);
            this.txtAbbr.Name = "txtAbbr";
            this.txtAbbr.Size = new System.Drawing.Size(100, 20);
            this.txtAbbr.TabIndex = 0;
            this.txtAbbr.Visible = false;
            // 
            // lbxModuleName
            // 
            this.lbxModuleName.BackColor = System.Drawing.Color.Transparent;
            this.lbxModuleName.Location = new System.Drawing.Point(17, 80);
            this.lbxModuleName.Name = "lbxModuleName";
            this.lbxModuleName.Size = new System.Drawing.Size(70, 20);
            this.lbxModuleName.TabIndex = 4;
            this.lbxModuleName.Text = "Modul";
            // 
            // cmbModule
            // 
            this.cmbModule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbModule.Location = new System.Drawing.Point(90, 80);
            this.cmbModule.Name = "cmbModule";
            this.cmbModule.Size = new System.Drawing.Size(210, 21);
            this.cmbModule.TabIndex = 5;
            this.cmbModule.DropDown += new System.EventHandler(this.cmbModule_DropDown);
            this.cmbModule.TextChanged += new System.EventHandler(this.cmbModule_TextChanged);
            this.cmbModule.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbActionType_KeyDown);
            // 
            // lbxUserName
            // 
            this.lbxUserName.BackColor = System.Drawing.Color.Transparent;
            this.lbxUserName.Location = new System.Drawing.Point(17, 107);
            this.lbxUserName.Name = "lbxUserName";
            this.lbxUserName.Size = new System.Drawing.Size(70, 20);
            this.lbxUserName.TabIndex = 6;
            this.lbxUserName.Text = "Užívateľ";
            // 
            // cmbUsers
            // 
            this.cmbUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbUsers.Location = new System.Drawing.Point(90, 107);
            this.cmbUsers.Name = "cmbUsers";
            this.cmbUsers.Size = new System.Drawing.Size(210, 21);
            this.cmbUsers.TabIndex = 7;
            this.cmbUsers.DropDown += new System.EventHandler(this.cmbUsers_DropDown);
            this.cmbUsers.TextChanged += new System.EventHandler(this.cmbUsers_TextChanged);
            this.cmbUsers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbActionType_KeyDown);
            // 
            // lbxActionType
            // 
            this.lbxActionType.BackColor = System.Drawing.Color.Transparent;
            this.lbxActionType.Location = new System.Drawing.Point(17, 134);
            this.lbxActionType.Name = "lbxActionType";
            this.lbxActionType.Size = new System.Drawing.Size(70, 20);
            this.lbxActionType.TabIndex = 8;
            this.lbxActionType.Text = "Typ akcie";
            // 
            // cmbActionType
            // 
            this.cmbActionType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbActionType.Location = new System.Drawing.Point(90, 134);
            this.cmbActionType.Name = "cmbActionType";
            this.cmbActionType.Size = new System.Drawing.Size(210, 21);
            this.cmbActionType.TabIndex = 9;
            this.cmbActionType.DropDown += new System.EventHandler(this.cmbActionType_DropDown);
            this.cmbActionType.TextChanged += new System.EventHandler(this.cmbActionType_TextChanged);
            this.cmbActionType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbActionType_KeyDown);
            // 
            // lblFrom
            // 
            this.lblFrom.BackColor = System.Drawing.Color.Transparent;
            this.lblFrom.Location = new System.Drawing.Point(17, 161);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(25, 20);
            this.lblFrom.TabIndex = 10;
            this.lblFrom.Text = "Od";
            // 
            // dtpBegin
            // 
            this.dtpBegin.Location = new System.Drawing.Point(45, 161);
            this.dtpBegin.Name = "dtpBegin";
            this.dtpBegin.Size = new System.Drawing.Size(100, 20);
            this.dtpBegin.TabIndex = 11;
            this.dtpBegin.ValueChanged += new System.EventHandler(this.dtpBegin_ValueChanged);
            // 
            // lblTo
            // 
            this.lblTo.BackColor = System.Drawing.Color.Transparent;
            this.lblTo.Location = new System.Drawing.Point(160, 161);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(25, 20);
            this.lblTo.TabIndex = 12;
            this.lblTo.Text = "Do";
            // 
            // dtpEnd
            // 
            this.dtpEnd.Location = new System.Drawing.Point(188, 161);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(100, 20);
            this.dtpEnd.TabIndex = 13;
            this.dtpEnd.ValueChanged += new System.EventHandler(this.dtpEnd_ValueChanged);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(225, 188);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 14;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // colUTC_DATEOF
            // 
            this.colUTC_DATEOF.DataPropertyName = "UTC_DATEOF";
            this.colUTC_DATEOF.HeaderText = "Dátum";
            this.colUTC_DATEOF.Name = "colUTC_DATEOF";
            this.colUTC_DATEOF.ReadOnly = true;
            this.colUTC_DATEOF.Width = 120;
            // 
            // colUSERACTION
            // 
            this.colUSERACTION.DataPropertyName = "USERACTION";
            this.colUSERACTION.HeaderText = "Typ akcie";
            this.colUSERACTION.Name = "colUSERACTION";
            this.colUSERACTION.ReadOnly = true;
            this.colUSERACTION.Width = 80;
            // 
            // colDESCRIPTION
            // 
            this.colDESCRIPTION.DataPropertyName = "DESCRIPTION";
            this.colDESCRIPTION.HeaderText = "Popis";
            this.colDESCRIPTION.Name = "colDESCRIPTION";
            this.colDESCRIPTION.ReadOnly = true;
            this.colDESCRIPTION.Width = 250;
            // 
            // colMODULEGUID
            // 
            this.colMODULEGUID.DataPropertyName = "MODULEGUID";
            this.colMODULEGUID.HeaderText = "GUID modulu";
            this.colMODULEGUID.Name = "colMODULEGUID";
            this.colMODULEGUID.ReadOnly = true;
            this.colMODULEGUID.Visible = false;
            // 
            // colMODULENAME
            // 
            this.colMODULENAME.DataPropertyName = "MODULENAME";
            this.colMODULENAME.HeaderText = "Názov modulu";
            this.colMODULENAME.Name = "colMODULENAME";
            this.colMODULENAME.ReadOnly = true;
            this.colMODULENAME.Width = 110;
            // 
            // colUSERNAME
            // 
            this.colUSERNAME.DataPropertyName = "USERNAME";
            this.colUSERNAME.HeaderText = "Užívateľ";
            this.colUSERNAME.Name = "colUSERNAME";
            this.colUSERNAME.ReadOnly = true;
            this.colUSERNAME.Width = 80;
            // 
            // colFIRSTNAME
            // 
            this.colFIRSTNAME.DataPropertyName = "FIRSTNAME";
            this.colFIRSTNAME.HeaderText = "Meno";
            this.colFIRSTNAME.Name = "colFIRSTNAME";
            this.colFIRSTNAME.ReadOnly = true;
            this.colFIRSTNAME.Visible = false;
            // 
            // colLASTNAME
            // 
            this.colLASTNAME.DataPropertyName = "LASTNAME";
            this.colLASTNAME.HeaderText = "Priezvisko";
            this.colLASTNAME.Name = "colLASTNAME";
            this.colLASTNAME.ReadOnly = true;
            this.colLASTNAME.Visible = false;
            // 
            // LogReaderForm
            // 
            this.Name = "LogReaderForm";
            this.Text = "LogReader";
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.pnlDataListContainer.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            this.cmsForGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
