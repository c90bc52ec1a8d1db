using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex
{
    /// <summary>
    /// Base of the program's dialogs. The main panel fills the window and holds an OK and a Cancel
    /// button above a separator line; each dialog places them (or hides them) in its designer code.
    /// On Load the window is registered with the manager's MultiLanguage, which translates its
    /// controls and [Translatable] fields whenever a language other than the default is selected.
    /// </summary>
    public class DialogBaseForm : Form
    {
        #region Translatable members

        [Translatable]
        public string Msg_Error = "Error";

        #endregion

        protected AvilysManager avilysManager;

        protected PanelEx pnlMain;
        protected Panel panel1;
        protected Button btnOK;
        protected Button btnCancel;
        private SuperTooltip stDialog;
        private IContainer components = null;

        #region Constructors

        /// <summary>
        /// Without a manager, Load registers nothing, so the texts stay as written in the designer
        /// code.
        /// </summary>
        public DialogBaseForm()
        {
            InitializeComponent();
        }

        public DialogBaseForm(AvilysManager avilysManager)
        {
            this.avilysManager = avilysManager;
            InitializeComponent();
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Overrides must call this method, and must do so before reading their [Translatable]
        /// fields, or those fields stay untranslated.
        /// </summary>
        protected virtual void DialogBaseForm_Load(object sender, EventArgs e)
        {
            // The designer runs Load too, and there is nothing to register with there.
            if (this.DesignMode || avilysManager == null || avilysManager.MultiLanguage == null)
                return;
            avilysManager.MultiLanguage.RegisterForm(this);
        }

        protected virtual void AddSuperTooltip(IComponent c, String headerText, String bodyText)
        {
            // The tooltip has no footer and no images.
            stDialog.SetSuperTooltip(c, new SuperTooltipInfo(headerText, "", bodyText, null, null, eTooltipColor.Office2007));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns stDialog, so disposing it also frees the tooltip.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.stDialog = new DevComponents.DotNetBar.SuperTooltip();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.panel1);
            this.pnlMain.Controls.Add(this.btnOK);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(384, 162);
            this.pnlMain.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel1.Location = new System.Drawing.Point(12, 115);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(360, 1);
            this.panel1.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(216, 127);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 127);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // stDialog
            // 
            this.stDialog.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2007);
            this.components.Add(this.stDialog);
            // 
            // DialogBaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 162);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogBaseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.DialogBaseForm_Load);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
