using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvorio.Oblenex.Module
{
    //This class is used when you are developing grids which either data bind
    //A list of an object type, a datatable or a dataview
    [Designer(typeof(System.Windows.Forms.Design.ControlDesigner))]
    public class InheritableDataGridView : System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="InheritableDataGridView"/> class.
        /// </summary>
        public InheritableDataGridView()
        {
            // This creates the components container, so Dispose always has something to release.
            InitializeComponent();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, never from the
            // finalizer, before the base grid releases its resources.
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
