// Stand-in for the FastReport .NET report engine, written from its callers. Not the vendor's library.
using System.Drawing;
using System.Windows.Forms;

namespace FastReport.Utils
{
    /// <summary>
    /// A small dialog of labelled text fields (find text, watermark, e-mail).
    /// </summary>
    internal static class InputDialog
    {
        /// <summary>
        /// Shows the fields with their current values; false when cancelled.
        /// </summary>
        public static bool Show(IWin32Window owner, string title, string[] labels, string[] values)
        {
            using (Form form = new Form())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(360, labels.Length * 28 + 48);

                TextBox[] boxes = new TextBox[labels.Length];

                for (int i = 0; i < labels.Length; i++)
                {
                    Label label = new Label();
                    label.Text = labels[i];
                    label.SetBounds(8, 11 + i * 28, 90, 20);
                    boxes[i] = new TextBox();
                    boxes[i].Text = values[i];
                    boxes[i].SetBounds(100, 8 + i * 28, 250, 20);
                    form.Controls.Add(label);
                    form.Controls.Add(boxes[i]);
                }

                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(194, labels.Length * 28 + 14, 75, 25);
                Button cancel = new Button();
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(275, labels.Length * 28 + 14, 75, 25);
                form.Controls.Add(ok);
                form.Controls.Add(cancel);
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                if (form.ShowDialog(owner) != DialogResult.OK) return false;

                for (int i = 0; i < labels.Length; i++)
                {
                    values[i] = boxes[i].Text;
                }

                return true;
            }
        }
    }
}
