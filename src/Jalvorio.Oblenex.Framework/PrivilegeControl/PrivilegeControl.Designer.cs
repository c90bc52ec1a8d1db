namespace PrivilegeControl
{
    partial class PrivilegeControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.lblName = new System.Windows.Forms.Label();
            this.meter = new MeterPanel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pbIcon
            // 
            this.pbIcon.Location = new System.Drawing.Point(4, 4);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(32, 32);
            this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbIcon.TabIndex = 0;
            this.pbIcon.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblName.AutoEllipsis = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Location = new System.Drawing.Point(40, 2);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(212, 15);
            this.lblName.TabIndex = 1;
            // 
            // meter
            // 
            this.meter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.meter.BackColor = System.Drawing.Color.Transparent;
            this.meter.Location = new System.Drawing.Point(40, 17);
            this.meter.Name = "meter";
            this.meter.Size = new System.Drawing.Size(212, 21);
            this.meter.TabIndex = 2;
            this.meter.Paint += new System.Windows.Forms.PaintEventHandler(this.meter_Paint);
            this.meter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.meter_MouseDown);
            this.meter.MouseMove += new System.Windows.Forms.MouseEventHandler(this.meter_MouseMove);
            // 
            // PrivilegeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.meter);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.pbIcon);
            this.Name = "PrivilegeControl";
            this.Size = new System.Drawing.Size(256, 40);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label lblName;
        private MeterPanel meter;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
