using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevComponents.Editors;

namespace Jalvorio.Oblenex.Module
{
    partial class frmImport
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            #region
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImport));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.cbClearBeforeImport = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblErrors = new DevComponents.DotNetBar.LabelX();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.pnCenter = new System.Windows.Forms.Panel();
            this.gpDelimiter = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbdquote = new System.Windows.Forms.RadioButton();
            this.txtOtherDelimiter = new System.Windows.Forms.TextBox();
            this.rbOtherDelimiter = new System.Windows.Forms.RadioButton();
            this.rbQuote = new System.Windows.Forms.RadioButton();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.pnsplitter = new System.Windows.Forms.Panel();
            this.gpSeparator = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.txtOther = new System.Windows.Forms.TextBox();
            this.rbOther = new System.Windows.Forms.RadioButton();
            this.rbSpace = new System.Windows.Forms.RadioButton();
            this.rbComma = new System.Windows.Forms.RadioButton();
            this.rbSemicolon = new System.Windows.Forms.RadioButton();
            this.rbTab = new System.Windows.Forms.RadioButton();
            this.gpImport = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbTableName = new DevComponents.DotNetBar.Controls.MaskedTextBoxAdv();
            this.lbxTable = new DevComponents.DotNetBar.LabelX();
            this.cmbCharSet = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.lbxCharset = new DevComponents.DotNetBar.LabelX();
            this.cbHasHeaders = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lbxFileName = new DevComponents.DotNetBar.LabelX();
            this.txtFilename = new DevComponents.DotNetBar.Controls.MaskedTextBoxAdv();
            this.dsImport = new System.Data.DataSet();
            this.ofdImport = new System.Windows.Forms.OpenFileDialog();
            this.timerSelectFile = new System.Windows.Forms.Timer(this.components);
            this.pnPreview = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pn2Preview = new System.Windows.Forms.Panel();
            this.grdPreview = new System.Windows.Forms.DataGridView();
            this.lblImportInProgress = new DevComponents.DotNetBar.LabelX();
            this.pnSelector = new System.Windows.Forms.Panel();
            this.comboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cbColHeader = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pnlButtonsRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.pnCenter.SuspendLayout();
            this.gpDelimiter.SuspendLayout();
            this.gpSeparator.SuspendLayout();
            this.gpImport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsImport)).BeginInit();
            this.pnPreview.SuspendLayout();
            this.pn2Preview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPreview)).BeginInit();
            this.pnSelector.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtonsRight
            // 
            // 
            // 
            // 
            this.pnlButtonsRight.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlButtonsRight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlButtonsRight.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlButtonsRight.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlButtonsRight.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlButtonsRight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlButtonsRight.Style.GradientAngle = 90;
            this.btnClose.Visible = false;
            // 
            // pbModuleImage
            // 
            this.pbModuleImage.Image = ((System.Drawing.Image)(resources.GetObject("pbModuleImage.Image")));
            // 
            // btnSave
            // 
            this.btnSave.Enabled = true;
            this.btnSave.Text = "Import";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click_1);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Enabled = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
            // 
            // lblToolTipLabel
            // 
            // 
            // 
            // 
            this.lblToolTipLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblToolTipLabel.Size = new System.Drawing.Size(95, 375);
            // 
            // btnGetLicense
            // 
            this.btnGetLicense.Visible = false;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.pnPreview);
            this.panelEx1.Controls.Add(this.cbClearBeforeImport);
            this.panelEx1.Controls.Add(this.lblErrors);
            this.panelEx1.Controls.Add(this.splitter2);
            this.panelEx1.Controls.Add(this.pnCenter);
            this.panelEx1.Controls.Add(this.gpImport);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(8);
            this.panelEx1.Size = new System.Drawing.Size(683, 564);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 14;
            // 
            // cbCleadBeforeImport
            // 
            this.cbClearBeforeImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.cbClearBeforeImport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbClearBeforeImport.Location = new System.Drawing.Point(502, 528);
            this.cbClearBeforeImport.Name = "cbClearBeforeImport";
            this.cbClearBeforeImport.Size = new System.Drawing.Size(170, 23);
            this.cbClearBeforeImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbClearBeforeImport.TabIndex = 8;
            this.cbClearBeforeImport.Text = "Delete all data before import";
            this.cbClearBeforeImport.CheckedChanged += new System.EventHandler(this.cbCleadBeforeImport_CheckedChanged);
            // 
            // lblErrors
            // 
            // 
            // 
            // 
            this.lblErrors.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblErrors.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblErrors.Location = new System.Drawing.Point(8, 522);
            this.lblErrors.Name = "lblErrors";
            this.lblErrors.Size = new System.Drawing.Size(667, 34);
            this.lblErrors.TabIndex = 6;
            this.lblErrors.WordWrap = true;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(8, 254);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(667, 3);
            this.splitter2.TabIndex = 5;
            this.splitter2.TabStop = false;
            // 
            // pnCenter
            // 
            this.pnCenter.Controls.Add(this.gpDelimiter);
            this.pnCenter.Controls.Add(this.pnsplitter);
            this.pnCenter.Controls.Add(this.gpSeparator);
            this.pnCenter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnCenter.Location = new System.Drawing.Point(8, 111);
            this.pnCenter.Name = "pnCenter";
            this.pnCenter.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.pnCenter.Size = new System.Drawing.Size(667, 143);
            this.pnCenter.TabIndex = 3;
            this.pnCenter.SizeChanged += new System.EventHandler(this.pnCenter_SizeChanged);
            // 
            // gpDelimiter
            // 
            this.gpDelimiter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpDelimiter.CanvasColor = System.Drawing.Color.Transparent;
            this.gpDelimiter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpDelimiter.Controls.Add(this.rbdquote);
            this.gpDelimiter.Controls.Add(this.txtOtherDelimiter);
            this.gpDelimiter.Controls.Add(this.rbOtherDelimiter);
            this.gpDelimiter.Controls.Add(this.rbQuote);
            this.gpDelimiter.Controls.Add(this.rbNone);
            this.gpDelimiter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpDelimiter.Location = new System.Drawing.Point(356, 6);
            this.gpDelimiter.Name = "gpDelimiter";
            this.gpDelimiter.Size = new System.Drawing.Size(311, 137);
            // 
            // 
            // 
            this.gpDelimiter.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.gpDelimiter.Style.BackColorGradientAngle = 90;
            this.gpDelimiter.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.gpDelimiter.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDelimiter.Style.BorderBottomWidth = 1;
            this.gpDelimiter.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.gpDelimiter.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDelimiter.Style.BorderLeftWidth = 1;
            this.gpDelimiter.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDelimiter.Style.BorderRightWidth = 1;
            this.gpDelimiter.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDelimiter.Style.BorderTopWidth = 1;
            this.gpDelimiter.Style.CornerDiameter = 4;
            this.gpDelimiter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpDelimiter.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpDelimiter.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpDelimiter.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpDelimiter.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpDelimiter.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDelimiter.TabIndex = 0;
            this.gpDelimiter.Text = "Text delimiter";
            // 
            // rbdquote
            // 
            this.rbdquote.AutoSize = true;
            this.rbdquote.BackColor = System.Drawing.Color.Transparent;
            this.rbdquote.Checked = true;
            this.rbdquote.Location = new System.Drawing.Point(3, 49);
            this.rbdquote.Name = "rbdquote";
            this.rbdquote.Size = new System.Drawing.Size(105, 17);
            this.rbdquote.TabIndex = 15;
            this.rbdquote.TabStop = true;
            this.rbdquote.Text = "Double Quote (\")";
            this.rbdquote.UseVisualStyleBackColor = false;
            this.rbdquote.CheckedChanged += new System.EventHandler(this.rbTab_CheckedChanged);
            // 
            // txtOtherDelimiter
            // 
            this.txtOtherDelimiter.Location = new System.Drawing.Point(60, 71);
            this.txtOtherDelimiter.Name = "txtOtherDelimiter";
            this.txtOtherDelimiter.Size = new System.Drawing.Size(20, 20);
            this.txtOtherDelimiter.TabIndex = 14;
            this.txtOtherDelimiter.Text = "\"";
            this.txtOtherDelimiter.TextChanged += new System.EventHandler(this.rbTab_CheckedChanged);
            // 
            // rbOtherDelimiter
            // 
            this.rbOtherDelimiter.AutoSize = true;
            this.rbOtherDelimiter.BackColor = System.Drawing.Color.Transparent;
            this.rbOtherDelimiter.Location = new System.Drawing.Point(3, 72);
            this.rbOtherDelimiter.Name = "rbOtherDelimiter";
            this.rbOtherDelimiter.Size = new System.Drawing.Size(51, 17);
            this.rbOtherDelimiter.TabIndex = 13;
            this.rbOtherDelimiter.Text = "Other";
            this.rbOtherDelimiter.UseVisualStyleBackColor = false;
            this.rbOtherDelimiter.CheckedChanged += new System.EventHandler(this.rbTab_CheckedChanged);
            // 
            // rbQuote
            // 
            this.rbQuote.AutoSize = true;
            this.rbQuote.BackColor = System.Drawing.Color.Transparent;
            this.rbQuote.Location = new System.Drawing.Point(3, 26);
            this.rbQuote.Name = "rbQuote";
            this.rbQuote.Size = new System.Drawing.Size(95, 17);
            this.rbQuote.TabIndex = 12;
            this.rbQuote.Text = "Single quote (\')";
            this.rbQuote.UseVisualStyleBackColor = false;
            this.rbQuote.CheckedChanged += new System.EventHandler(this.rbTab_CheckedChanged);
            // 
            // rbNone
            // 
            this.rbNone.AutoSize = true;
            this.rbNone.BackColor = System.Drawing.Color.Transparent;
            this.rbNone.Location = new System.Drawing.Point(3, 3);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new System.Drawing.Size(51, 17);
            this.rbNone.TabIndex = 11;
            this.rbNone.Text = "None";
            this.rbNone.UseVisualStyleBackColor = false;
            this.rbNone.CheckedChanged += new System.EventHandler(this.rbTab_CheckedChanged);
            // 
            // pnsplitter
            // 
            this.pnsplitter.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnsplitter.Location = new System.Drawing.Point(350, 6);
            this.pnsplitter.Name = "pnsplitter";
            this.pnsplitter.Size = new System.Drawing.Size(6, 137);
            this.pnsplitter.TabIndex = 17;
            // 
            // gpSeparator
            // 
            this.gpSeparator.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpSeparator.CanvasColor = System.Drawing.Color.Transparent;
            this.gpSeparator.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpSeparator.Controls.Add(this.txtOther);
            this.gpSeparator.Controls.Add(this.rbOther);
            this.gpSeparator.Controls.Add(this.rbSpace);
            this.gpSeparator.Controls.Add(this.rbComma);
            this.gpSeparator.Controls.Add(this.rbSemicolon);
            this.gpSeparator.Controls.Add(this.rbTab);
            this.gpSeparator.Dock = System.Windows.Forms.DockStyle.Left;
            this.gpSeparator.Location = new System.Drawing.Point(0, 6);
            this.gpSeparator.Name = "gpSeparator";
            this.gpSeparator.Size = new System.Drawing.Size(350, 137);
            // 
            // 
            // 
            this.gpSeparator.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.gpSeparator.Style.BackColorGradientAngle = 90;
            this.gpSeparator.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.gpSeparator.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSeparator.Style.BorderBottomWidth = 1;
            this.gpSeparator.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.gpSeparator.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSeparator.Style.BorderLeftWidth = 1;
            this.gpSeparator.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSeparator.Style.BorderRightWidth = 1;
            this.gpSeparator.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpSeparator.Style.BorderTopWidth = 1;
            this.gpSeparator.Style.CornerDiameter = 4;
            this.gpSeparator.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpSeparator.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpSeparator.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpSeparator.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpSeparator.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpSeparator.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpSeparator.TabIndex = 2;
            this.gpSeparator.Text = "Field separator";
            // 
            // txtOther
            // 
            this.txtOther.Location = new System.Drawing.Point(60, 94);
            this.txtOther.Name = "txtOther";
            this.txtOther.Size = new System.Drawing.Size(20, 20);
            this.txtOther.TabIndex = 5;
            this.txtOther.Text = ",";
            this.txtOther.TextChanged += new System.EventHandler(this.rbTab_CheckedChanged);
            // 
            // rbOther
            // 
            this.rbOther.AutoSize = true;
            this.rbOther.BackColor = System.Drawing.Color.Transparent;
            this.rbOther.Location = new System.Drawing.Point(3, 95);
            this.rbOther.Name = "rbOther";
            this.rbOther.Size = new System.Drawing.Size(51, 17);
            this.rbOther.TabIndex = 4;
            this.rbOther.Text = "Other";
            this.rbOther.UseVisualStyleBackColor = false;
            this.rbOther.Click += new System.EventHandler(this.rbTab_CheckedChanged);
            // 
            // rbSpace
            // 
            this.rbSpace.AutoSize = true;
            this.rbSpace.BackColor = System.Drawing.Color.Transparent;
            this.rbSpace.Location = new System.Drawing.Point(3, 72);
            this.rbSpace.Name = "rbSpace";
            this.rbSpace.Size = new System.Drawing.Size(56, 17);
            this.rbSpace.TabIndex = 3;
            this.rbSpace.Text = "Space";
            this.rbSpace.UseVisualStyleBackColor = false;
            this.rbSpace.Click += new System.EventHandler(this.rbTab_CheckedChanged);
            // 
            // rbComma
            // 
            this.rbComma.AutoSize = true;
            this.rbComma.BackColor = System.Drawing.Color.Transparent;
            this.rbComma.Checked = true;
            this.rbComma.Location = new System.Drawing.Point(3, 49);
            this.rbComma.Name = "rbComma";
            this.rbComma.Size = new System.Drawing.Size(60, 17);
            this.rbComma.TabIndex = 2;
            this.rbComma.TabStop = true;
            this.rbComma.Text = "Comma";
            this.rbComma.UseVisualStyleBackColor = false;
            this.rbComma.Click += new System.EventHandler(this.rbTab_CheckedChanged);
            // 
            // rbSemicolon
            // 
            this.rbSemicolon.AutoSize = true;
            this.rbSemicolon.BackColor = System.Drawing.Color.Transparent;
            this.rbSemicolon.Location = new System.Drawing.Point(3, 26);
            this.rbSemicolon.Name = "rbSemicolon";
            this.rbSemicolon.Size = new System.Drawing.Size(74, 17);
            this.rbSemicolon.TabIndex = 1;
            this.rbSemicolon.Text = "Semicolon";
            this.rbSemicolon.UseVisualStyleBackColor = false;
            this.rbSemicolon.Click += new System.EventHandler(this.rbTab_CheckedChanged);
            // 
            // rbTab
            // 
            this.rbTab.AutoSize = true;
            this.rbTab.BackColor = System.Drawing.Color.Transparent;
            this.rbTab.Location = new System.Drawing.Point(3, 3);
            this.rbTab.Name = "rbTab";
            this.rbTab.Size = new System.Drawing.Size(44, 17);
            this.rbTab.TabIndex = 0;
            this.rbTab.Text = "Tab";
            this.rbTab.UseVisualStyleBackColor = false;
            this.rbTab.Click += new System.EventHandler(this.rbTab_CheckedChanged);
            // 
            // gpImport
            // 
            this.gpImport.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpImport.CanvasColor = System.Drawing.Color.Transparent;
            this.gpImport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpImport.Controls.Add(this.tbTableName);
            this.gpImport.Controls.Add(this.lbxTable);
            this.gpImport.Controls.Add(this.cmbCharSet);
            this.gpImport.Controls.Add(this.lbxCharset);
            this.gpImport.Controls.Add(this.cbHasHeaders);
            this.gpImport.Controls.Add(this.lbxFileName);
            this.gpImport.Controls.Add(this.txtFilename);
            this.gpImport.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpImport.Location = new System.Drawing.Point(8, 8);
            this.gpImport.Name = "gpImport";
            this.gpImport.Size = new System.Drawing.Size(667, 103);
            // 
            // 
            // 
            this.gpImport.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.gpImport.Style.BackColorGradientAngle = 90;
            this.gpImport.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.gpImport.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpImport.Style.BorderBottomWidth = 1;
            this.gpImport.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.gpImport.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpImport.Style.BorderLeftWidth = 1;
            this.gpImport.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpImport.Style.BorderRightWidth = 1;
            this.gpImport.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpImport.Style.BorderTopWidth = 1;
            this.gpImport.Style.CornerDiameter = 4;
            this.gpImport.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpImport.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpImport.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.gpImport.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpImport.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpImport.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpImport.TabIndex = 0;
            this.gpImport.Text = "Import";
            // 
            // tbTableName
            // 
            this.tbTableName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.tbTableName.BackgroundStyle.Class = "TextBoxBorder";
            this.tbTableName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbTableName.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.IncludeLiterals;
            this.tbTableName.Enabled = false;
            this.tbTableName.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Default;
            this.tbTableName.Location = new System.Drawing.Point(140, 6);
            this.tbTableName.Name = "tbTableName";
            this.tbTableName.Size = new System.Drawing.Size(330, 20);
            this.tbTableName.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tbTableName.TabIndex = 12;
            this.tbTableName.Text = "";
            this.tbTableName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbTableName.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludeLiterals;
            this.tbTableName.WatermarkEnabled = false;
            // 
            // lbxTable
            // 
            this.lbxTable.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbxTable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbxTable.Location = new System.Drawing.Point(0, 6);
            this.lbxTable.Name = "lbxTable";
            this.lbxTable.Size = new System.Drawing.Size(131, 23);
            this.lbxTable.TabIndex = 11;
            this.lbxTable.Text = "Importing table ";
            this.lbxTable.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // cmbCharSet
            // 
            this.cmbCharSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCharSet.DisplayMember = "Text";
            this.cmbCharSet.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCharSet.FormattingEnabled = true;
            this.cmbCharSet.ItemHeight = 14;
            this.cmbCharSet.Items.AddRange(new object[] {
            this.comboItem1});
            this.cmbCharSet.Location = new System.Drawing.Point(140, 58);
            this.cmbCharSet.Name = "cmbCharSet";
            this.cmbCharSet.Size = new System.Drawing.Size(509, 20);
            this.cmbCharSet.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cmbCharSet.TabIndex = 3;
            this.cmbCharSet.SelectedIndexChanged += new System.EventHandler(this.cmbCharSet_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "comboItem1";
            // 
            // lbxCharset
            // 
            this.lbxCharset.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbxCharset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbxCharset.Location = new System.Drawing.Point(0, 55);
            this.lbxCharset.Name = "lbxCharset";
            this.lbxCharset.Size = new System.Drawing.Size(131, 23);
            this.lbxCharset.TabIndex = 0;
            this.lbxCharset.Text = "Character set";
            this.lbxCharset.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // cbHasHeaders
            // 
            this.cbHasHeaders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbHasHeaders.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbHasHeaders.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.cbHasHeaders.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Right;
            this.cbHasHeaders.Checked = true;
            this.cbHasHeaders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbHasHeaders.CheckValue = "Y";
            this.cbHasHeaders.Location = new System.Drawing.Point(476, 3);
            this.cbHasHeaders.Name = "cbHasHeaders";
            this.cbHasHeaders.Size = new System.Drawing.Size(173, 23);
            this.cbHasHeaders.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbHasHeaders.TabIndex = 2;
            this.cbHasHeaders.Text = "Contains column headers";
            this.cbHasHeaders.CheckedChanged += new System.EventHandler(this.rbTab_CheckedChanged);
            // 
            // lbxFileName
            // 
            this.lbxFileName.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbxFileName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbxFileName.Location = new System.Drawing.Point(0, 29);
            this.lbxFileName.Name = "lbxFileName";
            this.lbxFileName.Size = new System.Drawing.Size(131, 23);
            this.lbxFileName.TabIndex = 5;
            this.lbxFileName.Text = "File Name";
            this.lbxFileName.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // txtFilename
            // 
            this.txtFilename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtFilename.BackgroundStyle.Class = "TextBoxBorder";
            this.txtFilename.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtFilename.ButtonCustom.Visible = true;
            this.txtFilename.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.IncludeLiterals;
            this.txtFilename.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Default;
            this.txtFilename.Location = new System.Drawing.Point(140, 31);
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new System.Drawing.Size(509, 20);
            this.txtFilename.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.txtFilename.TabIndex = 6;
            this.txtFilename.Text = "";
            this.txtFilename.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtFilename.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludeLiterals;
            this.txtFilename.WatermarkEnabled = false;
            this.txtFilename.ButtonCustomClick += new System.EventHandler(this.maskedTextBoxAdv1_ButtonCustomClick);
            this.txtFilename.TextChanged += new System.EventHandler(this.txtFilename_TextChanged);
            // 
            // dsImport
            // 
            this.dsImport.DataSetName = "NewDataSet";
            // 
            // ofdImport
            // 
            this.ofdImport.CheckPathExists = false;
            this.ofdImport.DefaultExt = "*.csv";
            this.ofdImport.Filter = "Comma Separated Values|*.csv|All files|*.*";
            // 
            // timerSelectFile
            // 
            this.timerSelectFile.Tick += new System.EventHandler(this.timerSelectFile_Tick);
            // 
            // pnPreview
            // 
            this.pnPreview.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.pnPreview.CanvasColor = System.Drawing.Color.Transparent;
            this.pnPreview.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnPreview.Controls.Add(this.pn2Preview);
            this.pnPreview.Controls.Add(this.cbColHeader);
            this.pnPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnPreview.Location = new System.Drawing.Point(8, 257);
            this.pnPreview.Name = "pnPreview";
            this.pnPreview.Size = new System.Drawing.Size(667, 265);
            // 
            // 
            // 
            this.pnPreview.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnPreview.Style.BackColorGradientAngle = 90;
            this.pnPreview.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnPreview.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnPreview.Style.BorderBottomWidth = 1;
            this.pnPreview.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnPreview.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnPreview.Style.BorderLeftWidth = 1;
            this.pnPreview.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnPreview.Style.BorderRightWidth = 1;
            this.pnPreview.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnPreview.Style.BorderTopWidth = 1;
            this.pnPreview.Style.CornerDiameter = 4;
            this.pnPreview.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnPreview.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.pnPreview.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnPreview.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.pnPreview.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.pnPreview.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnPreview.TabIndex = 9;
            this.pnPreview.Text = "Import preview (first 10 records)";
            // 
            // pn2Preview
            // 
            this.pn2Preview.AutoScroll = true;
            this.pn2Preview.BackColor = System.Drawing.Color.Transparent;
            this.pn2Preview.Controls.Add(this.grdPreview);
            this.pn2Preview.Controls.Add(this.lblImportInProgress);
            this.pn2Preview.Controls.Add(this.pnSelector);
            this.pn2Preview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn2Preview.Location = new System.Drawing.Point(0, 0);
            this.pn2Preview.Name = "pn2Preview";
            this.pn2Preview.Size = new System.Drawing.Size(661, 244);
            this.pn2Preview.TabIndex = 7;
            // 
            // grdPreview
            // 
            this.grdPreview.AllowUserToAddRows = false;
            this.grdPreview.AllowUserToOrderColumns = true;
            this.grdPreview.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.grdPreview.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.grdPreview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPreview.Dock = System.Windows.Forms.DockStyle.Left;
            this.grdPreview.Location = new System.Drawing.Point(0, 29);
            this.grdPreview.MultiSelect = false;
            this.grdPreview.Name = "grdPreview";
            this.grdPreview.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdPreview.Size = new System.Drawing.Size(504, 215);
            this.grdPreview.TabIndex = 6;
            // 
            // lblImportInProgress
            // 
            this.lblImportInProgress.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblImportInProgress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblImportInProgress.Location = new System.Drawing.Point(6, 35);
            this.lblImportInProgress.Name = "lblImportInProgress";
            this.lblImportInProgress.Size = new System.Drawing.Size(325, 27);
            this.lblImportInProgress.TabIndex = 9;
            this.lblImportInProgress.Text = "Data load in progress ...";
            // 
            // pnSelector
            // 
            this.pnSelector.Controls.Add(this.comboBoxEx);
            this.pnSelector.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnSelector.Location = new System.Drawing.Point(0, 0);
            this.pnSelector.Name = "pnSelector";
            this.pnSelector.Size = new System.Drawing.Size(661, 29);
            this.pnSelector.TabIndex = 7;
            // 
            // comboBoxEx
            // 
            this.comboBoxEx.DisplayMember = "Text";
            this.comboBoxEx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx.FormattingEnabled = true;
            this.comboBoxEx.ItemHeight = 14;
            this.comboBoxEx.Location = new System.Drawing.Point(23, 3);
            this.comboBoxEx.Name = "comboBoxEx";
            this.comboBoxEx.Size = new System.Drawing.Size(121, 20);
            this.comboBoxEx.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.comboBoxEx.TabIndex = 0;
            this.comboBoxEx.Visible = false;
            // 
            // cbColHeader
            // 
            // 
            // 
            // 
            this.cbColHeader.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbColHeader.Location = new System.Drawing.Point(3, 3);
            this.cbColHeader.Name = "cbColHeader";
            this.cbColHeader.Size = new System.Drawing.Size(100, 23);
            this.cbColHeader.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.cbColHeader.TabIndex = 6;
            this.cbColHeader.Text = "checkBoxX1";
            this.cbColHeader.Visible = false;
            // 
            // frmImport
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Controls.Add(this.panelEx1);
            this.Name = "frmImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CSV file import";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImport_FormClosed);
            this.Load += new System.EventHandler(this.frmImport_Load);
            this.Shown += new System.EventHandler(this.frmImport_Shown);
            this.Controls.SetChildIndex(this.pnlButtonsRight, 0);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlButtonsRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.pnCenter.ResumeLayout(false);
            this.gpDelimiter.ResumeLayout(false);
            this.gpDelimiter.PerformLayout();
            this.gpSeparator.ResumeLayout(false);
            this.gpSeparator.PerformLayout();
            this.gpImport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsImport)).EndInit();
            this.pnPreview.ResumeLayout(false);
            this.pn2Preview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPreview)).EndInit();
            this.pnSelector.ResumeLayout(false);
            this.ResumeLayout(false);
            #endregion
        }

        #endregion
    
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.GroupPanel gpImport;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbCharSet;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbHasHeaders;
        private DevComponents.DotNetBar.LabelX lbxCharset;
        private ComboItem comboItem1;
        public DataSet dsImport;
        private Panel pnCenter;
        private DevComponents.DotNetBar.Controls.GroupPanel gpDelimiter;
        private RadioButton rbdquote;
        private TextBox txtOtherDelimiter;
        private RadioButton rbOtherDelimiter;
        private RadioButton rbQuote;
        private RadioButton rbNone;
        private DevComponents.DotNetBar.Controls.GroupPanel gpSeparator;
        private TextBox txtOther;
        private RadioButton rbOther;
        private RadioButton rbSpace;
        private RadioButton rbComma;
        private RadioButton rbSemicolon;
        private RadioButton rbTab;
        private Splitter splitter2;
        private DevComponents.DotNetBar.LabelX lblErrors;
        private DevComponents.DotNetBar.LabelX lbxFileName;
        private DevComponents.DotNetBar.Controls.MaskedTextBoxAdv txtFilename;
        private OpenFileDialog ofdImport;
        private Timer timerSelectFile;
        private Panel pnsplitter;
        private DevComponents.DotNetBar.Controls.MaskedTextBoxAdv tbTableName;
        private DevComponents.DotNetBar.LabelX lbxTable;
        public DevComponents.DotNetBar.Controls.CheckBoxX cbClearBeforeImport;
        private DevComponents.DotNetBar.Controls.GroupPanel pnPreview;
        private Panel pn2Preview;
        private DataGridView grdPreview;
        private DevComponents.DotNetBar.LabelX lblImportInProgress;
        private Panel pnSelector;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbColHeader;
}
}
