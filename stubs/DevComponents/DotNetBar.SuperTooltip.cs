// Stand-in for DevComponents DotNetBar (DevComponents.DotNetBar2.dll), written from its callers in this tree.
// This file: SuperTooltip, a component built on System.Windows.Forms.ToolTip that shows a header and a
// body in the colour of the tooltip info, and lets the BeforeTooltipDisplay handler cancel the tooltip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTooltipInfo
    {
        public SuperTooltipInfo()
        {
            HeaderText = string.Empty;
            FooterText = string.Empty;
            BodyText = string.Empty;
        }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            HeaderText = headerText ?? string.Empty;
            FooterText = footerText ?? string.Empty;
            BodyText = bodyText ?? string.Empty;
            BodyImage = bodyImage;
            FooterImage = footerImage;
            Color = color;
        }

        public string HeaderText { get; set; }

        public string FooterText { get; set; }

        public string BodyText { get; set; }

        public Image BodyImage { get; set; }

        public Image FooterImage { get; set; }

        public eTooltipColor Color { get; set; }
    }

    public delegate void SuperTooltipEventHandler(object sender, SuperTooltipEventArgs e);

    public class SuperTooltipEventArgs : CancelEventArgs
    {
        public SuperTooltipEventArgs(object source, SuperTooltipInfo tooltipInfo)
        {
            Source = source;
            TooltipInfo = tooltipInfo;
        }

        /// <summary>The component the tooltip is for.</summary>
        public object Source { get; private set; }

        public SuperTooltipInfo TooltipInfo { get; set; }
    }

    /// <summary>
    /// Shows a SuperTooltipInfo for each component it was given.
    /// </summary>
    public class SuperTooltip : Component
    {
        private const int MaxBodyWidth = 300;
        private const int Margin = 6;

        private readonly ToolTip toolTip = new ToolTip();
        private readonly Dictionary<object, SuperTooltipInfo> infos = new Dictionary<object, SuperTooltipInfo>();
        private SuperTooltipInfo current;
        private bool showTooltipImmediately;

        public event SuperTooltipEventHandler BeforeTooltipDisplay;

        public SuperTooltip()
        {
            toolTip.OwnerDraw = true;
            toolTip.AutoPopDelay = 20000;
            toolTip.Popup += ToolTip_Popup;
            toolTip.Draw += ToolTip_Draw;
            DefaultTooltipSettings = new SuperTooltipInfo();
        }

        public SuperTooltip(IContainer container) : this()
        {
            container.Add(this);
        }

        public SuperTooltipInfo DefaultTooltipSettings { get; set; }

        /// <summary>Tooltips show also while the form is not active.</summary>
        public bool IgnoreFormActiveState
        {
            get { return toolTip.ShowAlways; }
            set { toolTip.ShowAlways = value; }
        }

        public string LicenseKey { get; set; }

        public bool PositionBelowControl { get; set; }

        /// <summary>The tooltip shows without the usual hover delay.</summary>
        public bool ShowTooltipImmediately
        {
            get { return showTooltipImmediately; }
            set
            {
                showTooltipImmediately = value;
                toolTip.InitialDelay = value ? 1 : 500;
                toolTip.ReshowDelay = value ? 1 : 100;
            }
        }

        /// <summary>Sets the tooltip of a control or item; null removes it.</summary>
        public void SetSuperTooltip(IComponent component, SuperTooltipInfo info)
        {
            if (component == null) return;
            if (info == null) infos.Remove(component);
            else infos[component] = info;

            string text = info == null ? null : JoinText(info);
            Control control = component as Control;
            if (control != null)
            {
                toolTip.SetToolTip(control, text);
                return;
            }
            BaseItem item = component as BaseItem;
            if (item != null && item.ToolStripItem != null)
            {
                // Toolbar items show their tooltip through their tool strip.
                item.ToolStripItem.ToolTipText = text;
            }
        }

        private static string JoinText(SuperTooltipInfo info)
        {
            string header = info.HeaderText ?? string.Empty;
            string body = StripMarkup(info.BodyText ?? string.Empty);
            if (header.Length == 0 && body.Trim().Length == 0) return null;
            if (header.Length == 0) return body;
            if (body.Length == 0) return header;
            return header + Environment.NewLine + body;
        }

        private static string StripMarkup(string text)
        {
            if (!MarkupLayout.HasMarkup(text)) return text;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            bool inTag = false;
            foreach (char c in text.Replace("<br/>", "\n").Replace("<br>", "\n"))
            {
                if (c == '<') inTag = true;
                else if (c == '>') inTag = false;
                else if (!inTag) sb.Append(c);
            }
            return sb.ToString();
        }

        private void ToolTip_Popup(object sender, PopupEventArgs e)
        {
            current = null;
            SuperTooltipInfo info;
            if (e.AssociatedControl == null || !infos.TryGetValue(e.AssociatedControl, out info))
                return;
            SuperTooltipEventArgs args = new SuperTooltipEventArgs(e.AssociatedControl, info);
            if (BeforeTooltipDisplay != null) BeforeTooltipDisplay(this, args);
            if (args.Cancel)
            {
                e.Cancel = true;
                return;
            }
            current = args.TooltipInfo ?? info;
            e.ToolTipSize = Measure(current);
        }

        private Font HeaderFont
        {
            get { return new Font(SystemFonts.DefaultFont, FontStyle.Bold); }
        }

        private Size Measure(SuperTooltipInfo info)
        {
            int width = 0, height = Margin;
            if (!string.IsNullOrEmpty(info.HeaderText))
            {
                using (Font f = HeaderFont)
                {
                    Size s = TextRenderer.MeasureText(info.HeaderText, f);
                    width = Math.Max(width, s.Width);
                    height += s.Height + 2;
                }
            }
            string body = StripMarkup(info.BodyText ?? string.Empty);
            if (body.Trim().Length > 0)
            {
                Size s = TextRenderer.MeasureText(body, SystemFonts.DefaultFont, new Size(MaxBodyWidth, int.MaxValue), TextFormatFlags.WordBreak);
                int imageWidth = info.BodyImage != null ? info.BodyImage.Width + Margin : 0;
                width = Math.Max(width, s.Width + imageWidth);
                height += Math.Max(s.Height, info.BodyImage != null ? info.BodyImage.Height : 0);
            }
            return new Size(width + 2 * Margin, height + Margin);
        }

        private static Color BackColorOf(eTooltipColor color)
        {
            switch (color)
            {
                case eTooltipColor.Blue: return Color.FromArgb(221, 236, 254);
                case eTooltipColor.Green: return Color.FromArgb(224, 244, 218);
                case eTooltipColor.Yellow: return Color.FromArgb(255, 252, 213);
                case eTooltipColor.Lemon: return Color.FromArgb(255, 255, 204);
                case eTooltipColor.Office2007: return Color.FromArgb(238, 243, 250);
                default: return SystemColors.Info;
            }
        }

        private void ToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            SuperTooltipInfo info = current;
            if (info == null)
            {
                e.DrawBackground();
                e.DrawBorder();
                e.DrawText();
                return;
            }
            Rectangle r = e.Bounds;
            using (SolidBrush b = new SolidBrush(BackColorOf(info.Color))) e.Graphics.FillRectangle(b, r);
            using (Pen p = new Pen(SystemColors.ControlDark)) e.Graphics.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
            int y = r.Top + Margin;
            if (!string.IsNullOrEmpty(info.HeaderText))
            {
                using (Font f = HeaderFont)
                {
                    Size s = TextRenderer.MeasureText(info.HeaderText, f);
                    TextRenderer.DrawText(e.Graphics, info.HeaderText, f, new Point(r.Left + Margin, y), SystemColors.InfoText);
                    y += s.Height + 2;
                }
            }
            string body = StripMarkup(info.BodyText ?? string.Empty);
            int x = r.Left + Margin;
            if (info.BodyImage != null)
            {
                e.Graphics.DrawImage(info.BodyImage, x, y, info.BodyImage.Width, info.BodyImage.Height);
                x += info.BodyImage.Width + Margin;
            }
            if (body.Trim().Length > 0)
            {
                Rectangle br = new Rectangle(x, y, r.Right - Margin - x, r.Bottom - Margin - y);
                TextRenderer.DrawText(e.Graphics, body, SystemFonts.DefaultFont, br, SystemColors.InfoText, TextFormatFlags.WordBreak);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
