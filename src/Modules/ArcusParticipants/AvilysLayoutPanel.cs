using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvorio.Oblenex.AvilysLayoutPanel
{
    /// <summary>
    /// The grid of labels and input fields on the participants form: a table layout panel that the
    /// designer adds to the form's component container.
    /// </summary>
    public class AvilysLayoutPanel : TableLayoutPanel
    {
        public AvilysLayoutPanel(IContainer container)
        {
            container.Add(this);
        }
    }
}
