using System.Drawing;
using System.Windows.Forms;

namespace AvilysLauncher
{
    /// <summary>
    /// The launcher's splash window. It stays open while the launcher works; the program it starts
    /// closes it by sending WM_CLOSE to its handle, which a form answers by closing.
    /// </summary>
    public class AvilysLaunchercreatedbyixronix : Form
    {
        public AvilysLaunchercreatedbyixronix()
        {
            this.Text = "Avilys";
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.Size = new Size(360, 120);
            Label label = new Label();
            label.Text = "Avilys";
            label.Font = new Font(FontFamily.GenericSansSerif, 20F, FontStyle.Bold);
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Dock = DockStyle.Fill;
            this.Controls.Add(label);
        }
    }
}
