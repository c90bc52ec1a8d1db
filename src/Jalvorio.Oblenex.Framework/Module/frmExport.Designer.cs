using System.Windows.Forms;
namespace Jalvorio.Oblenex.Module
{
	partial class frmExport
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExport));
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.gpPreview = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.txtPreview = new System.Windows.Forms.TextBox();
			this.lblErrors = new DevComponents.DotNetBar.LabelX();
			this.panel2 = new System.Windows.Forms.Panel();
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
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.tbTableName = new DevComponents.DotNetBar.Controls.MaskedTextBoxAdv();
			this.lbxTable = new DevComponents.DotNetBar.LabelX();
			this.cmbCharSet = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.comboItem1 = new DevComponents.Editors.ComboItem();
			this.cbHasHeaders = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lbxCharset = new DevComponents.DotNetBar.LabelX();
			this.txtFilename = new DevComponents.DotNetBar.Controls.MaskedTextBoxAdv();
			this.lbxFileName = new DevComponents.DotNetBar.LabelX();
			this.sfdExport = new System.Windows.Forms.SaveFileDialog();
			this.timerSelectFile = new System.Windows.Forms.Timer(this.components);
			this.pnlButtonsRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).BeginInit();
			this.panelEx1.SuspendLayout();
			this.gpPreview.SuspendLayout();
			this.pnCenter.SuspendLayout();
			this.gpDelimiter.SuspendLayout();
			this.gpSeparator.SuspendLayout();
			this.groupPanel1.SuspendLayout();
			this.SuspendLayout();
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
			this.btnClose.Visible = false;
			// 
			// pbModuleImage
			// 
			this.pbModuleImage.ErrorImage = null;
			this.pbModuleImage.Image = ((System.Drawing.Image)(resources.GetObject("pbModuleImage.Image")));
			// 
			// btnSave
			// 
			this.btnSave.Text = "Export";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click_1);
			// 
			// btnCancel
			// 
			this.btnCancel.Enabled = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
			// 
			// lblToolTipLabel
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
			this.panelEx1.CanvasColor = System.Drawing.Color.Transparent;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.panelEx1.Controls.Add(this.gpPreview);
			this.panelEx1.Controls.Add(this.lblErrors);
			this.panelEx1.Controls.Add(this.panel2);
			this.panelEx1.Controls.Add(this.splitter2);
			this.panelEx1.Controls.Add(this.pnCenter);
			this.panelEx1.Controls.Add(this.groupPanel1);
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Location = new System.Drawing.Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Padding = new System.Windows.Forms.Padding(8);
			this.panelEx1.Size = new System.Drawing.Size(683, 564);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 15;
			// 
			// gpPreview
			// 
			this.gpPreview.AutoScroll = true;
			this.gpPreview.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.gpPreview.CanvasColor = System.Drawing.Color.Transparent;
			this.gpPreview.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpPreview.Controls.Add(this.txtPreview);
			this.gpPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gpPreview.Location = new System.Drawing.Point(8, 265);
			this.gpPreview.Name = "gpPreview";
			this.gpPreview.Size = new System.Drawing.Size(667, 257);
			// 
			// 
			// 
			this.gpPreview.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpPreview.Style.BackColorGradientAngle = 90;
			this.gpPreview.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpPreview.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpPreview.Style.BorderBottomWidth = 1;
			this.gpPreview.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpPreview.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpPreview.Style.BorderLeftWidth = 1;
			this.gpPreview.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpPreview.Style.BorderRightWidth = 1;
			this.gpPreview.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpPreview.Style.BorderTopWidth = 1;
			this.gpPreview.Style.CornerDiameter = 4;
			this.gpPreview.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpPreview.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpPreview.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpPreview.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gpPreview.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gpPreview.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpPreview.TabIndex = 8;
			this.gpPreview.Text = "CSV Preview (first 10 lines)";
			// 
			// txtPreview
			// 
			this.txtPreview.Dock = System.Windows.Forms.DockStyle.Left;
			this.txtPreview.Location = new System.Drawing.Point(0, 0);
			this.txtPreview.MaxLength = 0;
			this.txtPreview.Multiline = true;
			this.txtPreview.Name = "txtPreview";
			this.txtPreview.Size = new System.Drawing.Size(364, 236);
			this.txtPreview.TabIndex = 10;
			this.txtPreview.WordWrap = false;
			// 
			// lblErrors
			// 
			this.lblErrors.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblErrors.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblErrors.Location = new System.Drawing.Point(8, 522);
			this.lblErrors.Name = "lblErrors";
			this.lblErrors.Size = new System.Drawing.Size(667, 34);
			this.lblErrors.TabIndex = 6;
			this.lblErrors.WordWrap = true;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(8, 257);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(667, 8);
			this.panel2.TabIndex = 4;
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
			this.gpDelimiter.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpDelimiter.Style.BackColorGradientAngle = 90;
			this.gpDelimiter.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpDelimiter.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpDelimiter.Style.BorderBottomWidth = 1;
			this.gpDelimiter.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpDelimiter.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpDelimiter.Style.BorderLeftWidth = 1;
			this.gpDelimiter.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpDelimiter.Style.BorderRightWidth = 1;
			this.gpDelimiter.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpDelimiter.Style.BorderTopWidth = 1;
			this.gpDelimiter.Style.CornerDiameter = 4;
			this.gpDelimiter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpDelimiter.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpDelimiter.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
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
			this.rbdquote.CheckedChanged += new System.EventHandler(this.cmbCharSet_SelectionChangeCommitted);
			// 
			// txtOtherDelimiter
			// 
			this.txtOtherDelimiter.Location = new System.Drawing.Point(60, 71);
			this.txtOtherDelimiter.Name = "txtOtherDelimiter";
			this.txtOtherDelimiter.Size = new System.Drawing.Size(20, 20);
			this.txtOtherDelimiter.TabIndex = 14;
			this.txtOtherDelimiter.Text = "\"";
			this.txtOtherDelimiter.TextChanged += new System.EventHandler(this.cmbCharSet_SelectionChangeCommitted);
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
			this.rbOtherDelimiter.CheckedChanged += new System.EventHandler(this.cmbCharSet_SelectionChangeCommitted);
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
			this.rbQuote.CheckedChanged += new System.EventHandler(this.cmbCharSet_SelectionChangeCommitted);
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
			this.rbNone.CheckedChanged += new System.EventHandler(this.cmbCharSet_SelectionChangeCommitted);
			// 
			// pnsplitter
			// 
			this.pnsplitter.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnsplitter.Location = new System.Drawing.Point(350, 6);
			this.pnsplitter.Name = "pnsplitter";
			this.pnsplitter.Size = new System.Drawing.Size(6, 137);
			this.pnsplitter.TabIndex = 3;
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
			this.gpSeparator.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpSeparator.Style.BackColorGradientAngle = 90;
			this.gpSeparator.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpSeparator.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSeparator.Style.BorderBottomWidth = 1;
			this.gpSeparator.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpSeparator.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSeparator.Style.BorderLeftWidth = 1;
			this.gpSeparator.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSeparator.Style.BorderRightWidth = 1;
			this.gpSeparator.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSeparator.Style.BorderTopWidth = 1;
			this.gpSeparator.Style.CornerDiameter = 4;
			this.gpSeparator.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpSeparator.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.gpSeparator.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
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
			this.txtOther.TextChanged += new System.EventHandler(this.cmbCharSet_SelectionChangeCommitted);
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
			this.rbOther.CheckedChanged += new System.EventHandler(this.cmbCharSet_SelectionChangeCommitted);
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
			this.rbSpace.CheckedChanged += new System.EventHandler(this.cmbCharSet_SelectionChangeCommitted);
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
			this.rbComma.CheckedChanged += new System.EventHandler(this.cmbCharSet_SelectionChangeCommitted);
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
			this.rbSemicolon.CheckedChanged += new System.EventHandler(this.cmbCharSet_SelectionChangeCommitted);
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
			this.rbTab.CheckedChanged += new System.EventHandler(this.cmbCharSet_SelectionChangeCommitted);
			// 
			// groupPanel1
			// 
			this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.groupPanel1.CanvasColor = System.Drawing.Color.Transparent;
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel1.Controls.Add(this.tbTableName);
			this.groupPanel1.Controls.Add(this.lbxTable);
			this.groupPanel1.Controls.Add(this.cmbCharSet);
			this.groupPanel1.Controls.Add(this.cbHasHeaders);
			this.groupPanel1.Controls.Add(this.lbxCharset);
			this.groupPanel1.Controls.Add(this.txtFilename);
			this.groupPanel1.Controls.Add(this.lbxFileName);
			this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupPanel1.Location = new System.Drawing.Point(8, 8);
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Size = new System.Drawing.Size(667, 103);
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
			this.groupPanel1.TabIndex = 0;
			this.groupPanel1.Text = "Export";
			// 
			// tbTableName
			// 
			this.tbTableName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
			this.tbTableName.TabIndex = 10;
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
			this.lbxTable.TabIndex = 9;
			this.lbxTable.Text = "Exporting table ";
			this.lbxTable.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// cmbCharSet
			// 
			this.cmbCharSet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
			this.cmbCharSet.SelectionChangeCommitted += new System.EventHandler(this.cmbCharSet_SelectionChangeCommitted);
			// 
			// comboItem1
			// 
			this.comboItem1.Text = "comboItem1";
			// 
			// cbHasHeaders
			// 
			this.cbHasHeaders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cbHasHeaders.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.cbHasHeaders.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbHasHeaders.CheckBoxPosition = DevComponents.DotNetBar.eCheckBoxPosition.Right;
			this.cbHasHeaders.Checked = true;
			this.cbHasHeaders.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbHasHeaders.CheckValue = "Y";
			this.cbHasHeaders.Location = new System.Drawing.Point(476, 3);
			this.cbHasHeaders.Name = "cbHasHeaders";
			this.cbHasHeaders.Size = new System.Drawing.Size(172, 23);
			this.cbHasHeaders.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.cbHasHeaders.TabIndex = 2;
			this.cbHasHeaders.Text = "Include column headers";
			this.cbHasHeaders.CheckedChanged += new System.EventHandler(this.cmbCharSet_SelectionChangeCommitted);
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
			// txtFilename
			// 
			this.txtFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			// 
			// 
			// 
			this.txtFilename.BackgroundStyle.Class = "TextBoxBorder";
			this.txtFilename.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.txtFilename.ButtonCustom.Visible = true;
			this.txtFilename.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.IncludeLiterals;
			this.txtFilename.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Default;
			this.txtFilename.Location = new System.Drawing.Point(140, 31);
			this.txtFilename.Name = "txtFilename";
			this.txtFilename.Size = new System.Drawing.Size(509, 20);
			this.txtFilename.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.txtFilename.TabIndex = 8;
			this.txtFilename.Text = "";
			this.txtFilename.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtFilename.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludeLiterals;
			this.txtFilename.WatermarkEnabled = false;
			this.txtFilename.ButtonCustomClick += new System.EventHandler(this.txtFilename_ButtonCustomClick);
			this.txtFilename.TextChanged += new System.EventHandler(this.txtFilename_TextChanged);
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
			this.lbxFileName.TabIndex = 7;
			this.lbxFileName.Text = "File Name";
			this.lbxFileName.TextAlignment = System.Drawing.StringAlignment.Far;
			// 
			// sfdExport
			// 
			this.sfdExport.CheckPathExists = false;
			this.sfdExport.DefaultExt = "*.csv";
			this.sfdExport.Filter = "Comma Separated Values|*.csv|All files|*.*";
			// 
			// timerSelectFile
			// 
			this.timerSelectFile.Tick += new System.EventHandler(this.timerSelectFile_Tick);
			// 
			// frmExport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(784, 564);
			this.Controls.Add(this.panelEx1);
			this.Name = "frmExport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CSV file export";
			this.Load += new System.EventHandler(this.frmExport_Load);
			this.Shown += new System.EventHandler(this.frmExport_Shown);
			this.StyleChanged += new System.EventHandler(this.frmExport_StyleChanged);
			this.Controls.SetChildIndex(this.pnlButtonsRight, 0);
			this.Controls.SetChildIndex(this.panelEx1, 0);
			this.pnlButtonsRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).EndInit();
			this.panelEx1.ResumeLayout(false);
			this.gpPreview.ResumeLayout(false);
			this.gpPreview.PerformLayout();
			this.pnCenter.ResumeLayout(false);
			this.gpDelimiter.ResumeLayout(false);
			this.gpDelimiter.PerformLayout();
			this.gpSeparator.ResumeLayout(false);
			this.gpSeparator.PerformLayout();
			this.groupPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevComponents.DotNetBar.PanelEx panelEx1;
		private DevComponents.DotNetBar.LabelX lblErrors;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Panel pnCenter;
		private DevComponents.DotNetBar.Controls.GroupPanel gpDelimiter;
		private System.Windows.Forms.RadioButton rbdquote;
		private System.Windows.Forms.TextBox txtOtherDelimiter;
		private System.Windows.Forms.RadioButton rbOtherDelimiter;
		private System.Windows.Forms.RadioButton rbQuote;
		private System.Windows.Forms.RadioButton rbNone;
		private DevComponents.DotNetBar.Controls.GroupPanel gpSeparator;
		private System.Windows.Forms.TextBox txtOther;
		private System.Windows.Forms.RadioButton rbOther;
		private System.Windows.Forms.RadioButton rbSpace;
		private System.Windows.Forms.RadioButton rbComma;
		private System.Windows.Forms.RadioButton rbSemicolon;
		private System.Windows.Forms.RadioButton rbTab;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbCharSet;
        private DevComponents.Editors.ComboItem comboItem1;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbHasHeaders;
		private DevComponents.DotNetBar.LabelX lbxCharset;
		private DevComponents.DotNetBar.Controls.MaskedTextBoxAdv txtFilename;
		private DevComponents.DotNetBar.LabelX lbxFileName;
		private System.Windows.Forms.SaveFileDialog sfdExport;
        private Timer timerSelectFile;
		private System.Windows.Forms.Panel pnsplitter;
		private DevComponents.DotNetBar.Controls.MaskedTextBoxAdv tbTableName;
		private DevComponents.DotNetBar.LabelX lbxTable;
		private DevComponents.DotNetBar.Controls.GroupPanel gpPreview;
		private System.Windows.Forms.TextBox txtPreview;
	}
}
