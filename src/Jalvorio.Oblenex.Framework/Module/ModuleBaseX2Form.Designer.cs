namespace Jalvorio.Oblenex.Module
{
    partial class ModuleBaseX2Form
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
            this.pnlButtonsRight = new DevComponents.DotNetBar.PanelEx();
            this.btnGetLicense = new System.Windows.Forms.Button();
            this.lblToolTipLabel = new DevComponents.DotNetBar.LabelX();
            this.btnClose = new System.Windows.Forms.Button();
            this.pbModuleImage = new System.Windows.Forms.PictureBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblIsInternalPublish = new System.Windows.Forms.Label();
            this.stModuleBaseX = new DevComponents.DotNetBar.SuperTooltip();
            this.pnlButtonsRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButtonsRight
            // 
            this.pnlButtonsRight.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlButtonsRight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlButtonsRight.Controls.Add(this.btnGetLicense);
            this.pnlButtonsRight.Controls.Add(this.lblToolTipLabel);
            this.pnlButtonsRight.Controls.Add(this.btnClose);
            this.pnlButtonsRight.Controls.Add(this.pbModuleImage);
            this.pnlButtonsRight.Controls.Add(this.btnSave);
            this.pnlButtonsRight.Controls.Add(this.btnCancel);
            this.pnlButtonsRight.Controls.Add(this.lblIsInternalPublish);
            this.pnlButtonsRight.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlButtonsRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButtonsRight.Location = new System.Drawing.Point(683, 0);
            this.pnlButtonsRight.Name = "pnlButtonsRight";
            this.pnlButtonsRight.Size = new System.Drawing.Size(101, 564);
            this.pnlButtonsRight.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlButtonsRight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlButtonsRight.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlButtonsRight.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlButtonsRight.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelDockingBorder;
            this.pnlButtonsRight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlButtonsRight.Style.GradientAngle = 90;
            this.pnlButtonsRight.TabIndex = 13;
            // 
            // btnGetLicense
            // 
            this.btnGetLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGetLicense.Location = new System.Drawing.Point(12, 500);
            this.btnGetLicense.Name = "btnGetLicense";
            this.btnGetLicense.Size = new System.Drawing.Size(75, 23);
            this.btnGetLicense.TabIndex = 26;
            this.btnGetLicense.Text = "About";
            this.btnGetLicense.UseVisualStyleBackColor = true;
            this.btnGetLicense.Click += new System.EventHandler(this.btnGetLicense_Click);
            // 
            // lblToolTipLabel
            // 
            this.lblToolTipLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblToolTipLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblToolTipLabel.Location = new System.Drawing.Point(7, 117);
            this.lblToolTipLabel.Name = "lblToolTipLabel";
            this.lblToolTipLabel.Size = new System.Drawing.Size(89, 375);
            this.lblToolTipLabel.TabIndex = 24;
            this.lblToolTipLabel.TextAlignment = System.Drawing.StringAlignment.Center;
            this.lblToolTipLabel.WordWrap = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); ;
            this.btnClose.Location = new System.Drawing.Point(12, 529);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 23;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pbModuleImage
            // 
            this.pbModuleImage.Location = new System.Drawing.Point(32, 12);
            this.pbModuleImage.Name = "pbModuleImage";
            this.pbModuleImage.Size = new System.Drawing.Size(32, 32);
            this.pbModuleImage.TabIndex = 22;
            this.pbModuleImage.TabStop = false;
            this.pbModuleImage.DoubleClick += new System.EventHandler(this.btnGetLicense_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(12, 59);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 20;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(12, 88);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblIsInternalPublish
            // 
            this.lblIsInternalPublish.BackColor = System.Drawing.Color.Red;
            this.lblIsInternalPublish.Location = new System.Drawing.Point(3, 0);
            this.lblIsInternalPublish.Name = "lblIsInternalPublish";
            this.lblIsInternalPublish.Size = new System.Drawing.Size(93, 56);
            this.lblIsInternalPublish.TabIndex = 27;
            this.lblIsInternalPublish.Visible = false;
            // 
            // stModuleBaseX
            // 
            this.stModuleBaseX.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2007);
            this.stModuleBaseX.IgnoreFormActiveState = true;
            this.stModuleBaseX.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.stModuleBaseX.PositionBelowControl = false;
            this.stModuleBaseX.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(this.stModuleBaseX_BeforeTooltipDisplay);
            // 
            // ModuleBaseX2Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.Controls.Add(this.pnlButtonsRight);
            this.Name = "ModuleBaseX2Form";
            this.Text = "ModuleBaseX2Form";
            this.Shown += new System.EventHandler(this.ModuleBaseX2Form_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ModuleBaseX2Form_KeyPress);
            this.pnlButtonsRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbModuleImage)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
