// Stand-in for the FastReport .NET report engine, written from its callers. Not the vendor's library.
using System.Drawing;
using System.Windows.Forms;

namespace FastReport.Preview
{
    /// <summary>
    /// The window Report.ShowPrepared opens when the report has no PreviewControl of its own.
    /// </summary>
    internal class PreviewForm : Form
    {
        public PreviewForm(Report report)
        {
            PreviewSettings settings = Config.PreviewSettings;
            Text = string.IsNullOrEmpty(settings.Text) ? "Preview" : settings.Text;
            if (settings.Icon != null) Icon = settings.Icon;
            ClientSize = new Size(800, 600);

            PreviewControl preview = new PreviewControl();
            preview.Dock = DockStyle.Fill;
            preview.BackColor = SystemColors.AppWorkspace;
            preview.PageOffset = new Point(10, 10);
            Controls.Add(preview);
            preview.ShowReport(report);
        }
    }
}
