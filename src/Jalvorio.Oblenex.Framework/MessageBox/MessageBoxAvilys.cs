using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvorio.Oblenex.MessageBox
{
    /// <summary>
    /// The message box of the program: the overloads its callers use, shown through
    /// System.Windows.Forms.MessageBox. The overload with button texts shows the same box with
    /// the given captions on its buttons (for example "Agree" / "Deny" instead of Yes / No).
    /// </summary>
    public static class MessageBoxAvilys
    {
        public static DialogResult Show(string text)
        {
            return System.Windows.Forms.MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return System.Windows.Forms.MessageBox.Show(text, caption ?? string.Empty);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return System.Windows.Forms.MessageBox.Show(text, caption ?? string.Empty, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return System.Windows.Forms.MessageBox.Show(text, caption ?? string.Empty, buttons, icon);
        }

        /// <summary>
        /// buttonTexts holds one caption per button, in the order the buttons have in
        /// MessageBoxButtons (Yes, No, Cancel / OK, Cancel / Abort, Retry, Ignore ...). Missing
        /// or empty entries keep the usual caption. Without texts the plain message box is shown.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string[] buttonTexts)
        {
            if (buttonTexts == null || buttonTexts.Length == 0)
                return Show(text, caption, buttons, icon);

            // This order fixes which buttonTexts index belongs to which button, and which button
            // Enter presses.
            DialogResult[] results = GetResults(buttons);

            // Disposing after ShowDialog returns frees the form and every control added to it.
            using (Form dlg = new Form())
            {
                dlg.Text = caption ?? string.Empty;
                dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.MinimizeBox = false;
                dlg.MaximizeBox = false;
                dlg.ShowInTaskbar = false;
                dlg.AutoSize = true;
                dlg.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                dlg.Padding = new Padding(12);

                TableLayoutPanel layout = new TableLayoutPanel();
                layout.AutoSize = true;
                layout.ColumnCount = 2;
                layout.RowCount = 2;

                Icon sysIcon = GetIcon(icon);
                if (sysIcon != null)
                {
                    PictureBox pb = new PictureBox();
                    pb.Image = sysIcon.ToBitmap();
                    pb.Size = new Size(32, 32);
                    pb.Margin = new Padding(0, 0, 12, 12);
                    layout.Controls.Add(pb, 0, 0);
                }

                Label lbl = new Label();
                lbl.AutoSize = true;
                // Text wraps at 480 pixels wide, while a height of 0 leaves the height unlimited.
                lbl.MaximumSize = new Size(480, 0);
                lbl.Text = text;
                lbl.Margin = new Padding(0, 8, 0, 16);
                layout.Controls.Add(lbl, 1, 0);

                FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
                pnlButtons.AutoSize = true;
                pnlButtons.FlowDirection = FlowDirection.RightToLeft;
                pnlButtons.Dock = DockStyle.Fill;
                layout.Controls.Add(pnlButtons, 0, 1);
                // The button row spans both columns, so it sits under the icon and the text.
                layout.SetColumnSpan(pnlButtons, 2);

                // Added right to left, so the last result comes first.
                for (int i = results.Length - 1; i >= 0; i--)
                {
                    Button btn = new Button();
                    btn.AutoSize = true;
                    btn.MinimumSize = new Size(75, 23);
                    btn.DialogResult = results[i];
                    // A missing or empty entry falls back to the enum name. For example, YesNo
                    // with { "Agree" } shows "Agree" and "No".
                    btn.Text = (i < buttonTexts.Length && !string.IsNullOrEmpty(buttonTexts[i])) ? buttonTexts[i] : results[i].ToString();
                    pnlButtons.Controls.Add(btn);

                    // The first result in the order, such as Yes or OK, is the Enter button.
                    if (i == 0)
                        dlg.AcceptButton = btn;
                    // Escape maps to the last match the loop meets. Since the loop runs backwards,
                    // YesNoCancel ends with No, not Cancel, as the cancel button. A lone OK button
                    // takes Escape too, while AbortRetryIgnore gets no cancel button at all.
                    if (results[i] == DialogResult.Cancel || results[i] == DialogResult.No || results.Length == 1)
                        dlg.CancelButton = btn;
                }

                dlg.Controls.Add(layout);

                return dlg.ShowDialog(Form.ActiveForm);
            }
        }

        private static DialogResult[] GetResults(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore:
                    return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel:
                    return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo:
                    return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel:
                    return new[] { DialogResult.Retry, DialogResult.Cancel };
                // MessageBoxButtons.OK and any unlisted value give a single OK button.
                default:
                    return new[] { DialogResult.OK };
            }
        }

        private static Icon GetIcon(MessageBoxIcon icon)
        {
            // Hand and Stop share Error's value, Exclamation shares Warning's, and Asterisk shares
            // Information's, so they map here too. None gets no picture box.
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error;
                case MessageBoxIcon.Question:
                    return SystemIcons.Question;
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Information:
                    return SystemIcons.Information;
                default:
                    return null;
            }
        }
    }
}
