using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using DevComponents.DotNetBar;
using System.ComponentModel.Design;
using DevComponents.DotNetBar.Controls;

namespace Jalvorio.Oblenex.Common
{
    //This class is used when you are developing grids which either data bind
    //A list of an object type, a datatable or a dataview
    [Designer(typeof(System.Windows.Forms.Design.ControlDesigner))]
    public class InheritableDataGridViewX : DataGridViewX
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="InheritableDataGridViewX"/> class.
        /// </summary>
        public InheritableDataGridViewX()
        {
            // This creates the components container, which Dispose releases when the control is
            // disposed explicitly.
            InitializeComponent();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true, and always before
            // the base DataGridViewX releases its own resources.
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
        }
        #endregion
    }
}
