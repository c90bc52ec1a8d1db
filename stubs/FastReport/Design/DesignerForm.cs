// Stand-in for the FastReport .NET report engine, written from its callers. Not the vendor's library.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FastReport.Design
{
    /// <summary>
    /// What Report.Design opens in place of a designer: the template (.frx text) to edit,
    /// save to a file, or take back into the report with OK.
    /// </summary>
    internal class DesignerForm : Form
    {
        private readonly Report report;
        private readonly TextBox txtTemplate = new TextBox();

        public DesignerForm(Report report)
        {
            this.report = report;

            DesignerSettings settings = Config.DesignerSettings;
            Text = string.IsNullOrEmpty(settings.Text) ? "Report template" : settings.Text;
            if (settings.Icon != null) Icon = settings.Icon;
            ClientSize = new Size(800, 600);
            StartPosition = FormStartPosition.CenterParent;

            txtTemplate.Multiline = true;
            txtTemplate.ScrollBars = ScrollBars.Both;
            txtTemplate.WordWrap = false;
            txtTemplate.AcceptsTab = true;
            txtTemplate.Font = new Font(FontFamily.GenericMonospace, settings.DefaultFont.Size);
            txtTemplate.Dock = DockStyle.Fill;
            // This stub edits the template as .frx text in a text box, whereas FastReport opens
            // its visual report designer here.
            txtTemplate.Text = report.SaveToString();

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;

            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            Button btnOk = new Button();
            btnOk.Text = "OK";
            btnOk.Click += btnOk_Click;
            Button btnSave = new Button();
            btnSave.Text = "Save as...";
            btnSave.Click += btnSave_Click;
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk, btnSave });

            Controls.Add(txtTemplate);
            Controls.Add(buttons);
            CancelButton = btnCancel;
            Shown += (s, e) => txtTemplate.Select(0, 0);
        }

        private bool ApplyTemplate()
        {
            try
            {
                report.LoadFromString(txtTemplate.Text);

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (ApplyTemplate())
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!ApplyTemplate()) return;

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Report template (*.frx)|*.frx";
                dialog.FileName = report.FileName;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    report.Save(dialog.FileName);
                    report.FileName = dialog.FileName;
                }
            }
        }
    }
}
