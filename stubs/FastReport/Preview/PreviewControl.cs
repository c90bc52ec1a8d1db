// Stand-in for the FastReport .NET report engine, written from its callers. Not the vendor's library.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using FastReport.Export.Email;
using FastReport.Export.Text;
using FastReport.Utils;

namespace FastReport.Preview
{
    /// <summary>
    /// Shows the prepared pages of a report one at a time as text, with an optional toolbar and a
    /// page list ("outline"); prints, saves, e-mails and searches them.
    /// </summary>
    public class PreviewControl : UserControl
    {
        private readonly ToolStrip toolbar = new ToolStrip();
        private readonly ToolStripLabel lblPage = new ToolStripLabel();
        private readonly ListBox lstOutline = new ListBox();
        private readonly Panel pnlPage = new Panel();
        private readonly TextBox txtPage = new TextBox();
        private Report report;
        private int pageNo;
        private string watermark = string.Empty;
        private string findText = string.Empty;
        private PageSettings pageSettings;

        public event EventHandler PageChanged;

        public PreviewControl()
        {
            // Pages appear here as plain monospaced text, whereas the FastReport preview draws
            // each prepared page as a graphic.
            txtPage.Multiline = true;
            txtPage.ReadOnly = true;
            txtPage.WordWrap = false;
            txtPage.ScrollBars = ScrollBars.Both;
            txtPage.BackColor = Color.White;
            txtPage.Font = new Font(FontFamily.GenericMonospace, 9f);
            txtPage.HideSelection = false;
            txtPage.Dock = DockStyle.Fill;

            pnlPage.Dock = DockStyle.Fill;
            pnlPage.Controls.Add(txtPage);

            lstOutline.Dock = DockStyle.Left;
            lstOutline.Width = 120;
            lstOutline.Visible = false;
            lstOutline.SelectedIndexChanged += (s, e) => { if (lstOutline.SelectedIndex >= 0) PageNo = lstOutline.SelectedIndex + 1; };

            toolbar.GripStyle = ToolStripGripStyle.Hidden;
            toolbar.Items.Add("Print", null, (s, e) => Print());
            toolbar.Items.Add("Save", null, (s, e) => Save());
            toolbar.Items.Add("Find", null, (s, e) => Find());
            toolbar.Items.Add(new ToolStripSeparator());
            toolbar.Items.Add("|<", null, (s, e) => First());
            toolbar.Items.Add("<", null, (s, e) => Prior());
            toolbar.Items.Add(lblPage);
            toolbar.Items.Add(">", null, (s, e) => Next());
            toolbar.Items.Add(">|", null, (s, e) => Last());

            Controls.Add(pnlPage);
            Controls.Add(lstOutline);
            Controls.Add(toolbar);
            ShowPage();
        }

        public Report Report
        {
            get { return this.report; }
        }

        public int PageCount
        {
            get { return this.report == null ? 0 : this.report.PreparedPages.Count; }
        }

        /// <summary>
        /// The page shown, from 1 (0 when there are none); a number out of range goes to the nearest page.
        /// </summary>
        public int PageNo
        {
            get { return this.pageNo; }
            set
            {
                int page = PageCount == 0 ? 0 : Math.Max(1, Math.Min(value, PageCount));

                if (page != this.pageNo)
                {
                    this.pageNo = page;
                    ShowPage();
                    if (PageChanged != null) PageChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool ToolbarVisible
        {
            get { return toolbar.Visible; }
            set { toolbar.Visible = value; }
        }

        public bool OutlineVisible
        {
            get { return lstOutline.Visible; }
            set { lstOutline.Visible = value; }
        }

        /// <summary>
        /// In this stub this is only stored and styles nothing, unlike FastReport, which restyles
        /// the preview's toolbar with it.
        /// </summary>
        public UIStyle UIStyle { get; set; }

        /// <summary>
        /// Space around the page.
        /// </summary>
        public Point PageOffset
        {
            get { return new Point(pnlPage.Padding.Left, pnlPage.Padding.Top); }
            set { pnlPage.Padding = new Padding(value.X, value.Y, value.X, value.Y); }
        }

        internal void ShowReport(Report report)
        {
            this.report = report;
            this.pageNo = 0;

            lstOutline.Items.Clear();
            for (int i = 1; i <= PageCount; i++)
            {
                lstOutline.Items.Add("Page " + i);
            }

            PageNo = 1;
            ShowPage();
        }

        public void First()
        {
            PageNo = 1;
        }

        public void Prior()
        {
            PageNo = this.pageNo - 1;
        }

        public void Next()
        {
            PageNo = this.pageNo + 1;
        }

        public void Last()
        {
            PageNo = PageCount;
        }

        /// <summary>
        /// Finds the text from the caret on, through the following pages.
        /// </summary>
        public void Find()
        {
            if (PageCount == 0) return;

            string[] values = { this.findText };
            if (!InputDialog.Show(this, "Find", new[] { "Find what:" }, values) || values[0].Length == 0) return;
            this.findText = values[0];

            int start = txtPage.SelectionStart + txtPage.SelectionLength;

            for (int page = this.pageNo; page <= PageCount; page++)
            {
                string text = PageText(page);
                int index = text.IndexOf(this.findText, page == this.pageNo ? Math.Min(start, text.Length) : 0, StringComparison.CurrentCultureIgnoreCase);

                if (index >= 0)
                {
                    PageNo = page;
                    txtPage.Select(index, this.findText.Length);
                    txtPage.ScrollToCaret();

                    return;
                }
            }

            MessageBox.Show(this, "Text not found.", "Find", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// A text shown above every page and printed across it.
        /// </summary>
        public void EditWatermark()
        {
            // This stub asks only for a text, whereas FastReport's watermark editor also offers an
            // image and a font.
            string[] values = { this.watermark };

            if (InputDialog.Show(this, "Watermark", new[] { "Text:" }, values))
            {
                this.watermark = values[0];
                ShowPage();
            }
        }

        public void PageSetup()
        {
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                if (this.pageSettings == null) this.pageSettings = new PageSettings();
                dialog.PageSettings = this.pageSettings;
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Prints the pages the user picks; true when printed. The report's PrintSettings get the
        /// copies and printer used.
        /// </summary>
        public bool Print()
        {
            if (PageCount == 0) return false;

            using (PrintDocument document = new PrintDocument())
            using (PrintDialog dialog = new PrintDialog())
            {
                if (this.pageSettings != null) document.DefaultPageSettings = this.pageSettings;
                document.DocumentName = string.IsNullOrEmpty(this.report.FileName) ? "Report" : this.report.FileName;
                dialog.Document = document;
                dialog.UseEXDialog = true;
                dialog.AllowSomePages = true;
                dialog.PrinterSettings.MinimumPage = 1;
                dialog.PrinterSettings.MaximumPage = PageCount;
                dialog.PrinterSettings.FromPage = 1;
                dialog.PrinterSettings.ToPage = PageCount;

                if (dialog.ShowDialog(this) != DialogResult.OK) return false;

                int page = 1;
                int last = PageCount;

                if (dialog.PrinterSettings.PrintRange == PrintRange.SomePages)
                {
                    page = Math.Max(1, dialog.PrinterSettings.FromPage);
                    last = Math.Min(PageCount, dialog.PrinterSettings.ToPage);
                }

                using (Font font = new Font(FontFamily.GenericMonospace, 9f))
                using (Font watermarkFont = new Font(FontFamily.GenericSansSerif, 48f))
                {
                    // Each page prints as its text lines in one font, not as the page objects and
                    // graphics FastReport prints.
                    document.PrintPage += (s, e) =>
                    {
                        float y = e.MarginBounds.Top;

                        foreach (string line in this.report.PreparedPages[page - 1])
                        {
                            e.Graphics.DrawString(line, font, Brushes.Black, e.MarginBounds.Left, y);
                            y += font.GetHeight(e.Graphics);
                        }

                        if (this.watermark.Length > 0)
                        {
                            using (StringFormat format = new StringFormat())
                            {
                                format.Alignment = StringAlignment.Center;
                                format.LineAlignment = StringAlignment.Center;
                                e.Graphics.DrawString(this.watermark, watermarkFont, Brushes.LightGray, e.MarginBounds, format);
                            }
                        }

                        page++;
                        e.HasMorePages = page <= last;
                    };

                    document.Print();
                }

                this.report.PrintSettings.Copies = dialog.PrinterSettings.Copies;
                this.report.PrintSettings.Printer = dialog.PrinterSettings.PrinterName;

                return true;
            }
        }

        /// <summary>
        /// Saves the prepared pages to an .fpx file (XML: PreparedReport/Page/Line).
        /// </summary>
        public void Save()
        {
            if (PageCount == 0) return;

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Prepared report (*.fpx)|*.fpx";
                dialog.FileName = string.IsNullOrEmpty(this.report.FileName) ? string.Empty : Path.GetFileNameWithoutExtension(this.report.FileName);

                if (dialog.ShowDialog(this) != DialogResult.OK) return;

                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("PreparedReport");
                doc.AppendChild(root);

                foreach (List<string> lines in this.report.PreparedPages)
                {
                    XmlElement page = doc.CreateElement("Page");
                    root.AppendChild(page);

                    foreach (string line in lines)
                    {
                        XmlElement element = doc.CreateElement("Line");
                        element.InnerText = line;
                        page.AppendChild(element);
                    }
                }

                doc.Save(dialog.FileName);
            }
        }

        /// <summary>
        /// Sends the prepared pages as a text attachment through the account of EmailSettings
        /// (EnvironmentSettings); the user gives the recipient and may change the account.
        /// </summary>
        public void SendEmail()
        {
            if (PageCount == 0) return;

            EmailSettings settings = Config.EmailSettings;
            string name = string.IsNullOrEmpty(this.report.FileName) ? "Report" : Path.GetFileNameWithoutExtension(this.report.FileName);
            string[] values = { string.Empty, name, settings.Address, settings.Host };

            if (!InputDialog.Show(this, "Send by e-mail", new[] { "To:", "Subject:", "From:", "Server:" }, values)) return;

            try
            {
                string host = values[3];
                int port = 25;
                int colon = host.LastIndexOf(':');

                if (colon > 0)
                {
                    port = int.Parse(host.Substring(colon + 1));
                    host = host.Substring(0, colon);
                }

                using (MailMessage message = new MailMessage())
                using (SmtpClient client = new SmtpClient(host, port))
                using (StringWriter writer = new StringWriter())
                {
                    message.From = new MailAddress(values[2], settings.Name);
                    message.To.Add(values[0]);
                    message.Subject = values[1];
                    message.Body = settings.MessageTemplate;
                    TextExport.WritePages(this.report.PreparedPages, writer);
                    message.Attachments.Add(Attachment.CreateAttachmentFromString(writer.ToString(), name + ".txt", Encoding.UTF8, "text/plain"));

                    if (!string.IsNullOrEmpty(settings.UserName))
                    {
                        client.Credentials = new NetworkCredential(settings.UserName, settings.Password);
                    }

                    client.Send(message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Send by e-mail", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private string PageText(int page)
        {
            StringBuilder sb = new StringBuilder();

            if (this.watermark.Length > 0)
            {
                sb.Append("~ ").Append(this.watermark).Append(" ~").Append("\r\n");
            }

            foreach (string line in this.report.PreparedPages[page - 1])
            {
                sb.Append(line).Append("\r\n");
            }

            return sb.ToString();
        }

        private void ShowPage()
        {
            txtPage.Text = this.pageNo == 0 ? string.Empty : PageText(this.pageNo);
            txtPage.Select(0, 0);
            lblPage.Text = string.Format("{0} / {1}", this.pageNo, PageCount);

            if (this.pageNo > 0 && lstOutline.SelectedIndex != this.pageNo - 1)
            {
                lstOutline.SelectedIndex = this.pageNo - 1;
            }
        }
    }
}
