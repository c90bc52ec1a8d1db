// Stand-in for DevComponents DotNetBar (DevComponents.DotNetBar2.dll), written from its callers in this tree.
// This file: LabelX, a System.Windows.Forms.Label that also renders the small text markup the callers
// write (<b>, <i>, <u>, <br/>, <font color/size>, <div align>, <a name/href>), and the link click event.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);

    public class MarkupLinkClickEventArgs : EventArgs
    {
        public MarkupLinkClickEventArgs(string name, string hRef)
        {
            Name = name;
            HRef = hRef;
        }

        public string Name { get; private set; }

        public string HRef { get; private set; }
    }

    /// <summary>
    /// A label with markup support, text alignment in both directions and paddings.
    /// </summary>
    public class LabelX : Label
    {
        private readonly ElementStyle backgroundStyle = new ElementStyle();
        private bool enableMarkup = true;
        private bool wordWrap;
        private StringAlignment textAlignment = StringAlignment.Near;
        private StringAlignment textLineAlignment = StringAlignment.Center;
        private MarkupLayout layout;

        public event MarkupLinkClickEventHandler MarkupLinkClick;

        public LabelX()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            UpdateTextAlign();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        public eDotNetBarStyle Style { get; set; }

        public bool EnableMarkup
        {
            get { return enableMarkup; }
            set { enableMarkup = value; RecalcLayout(); }
        }

        public bool WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; RecalcLayout(); }
        }

        public StringAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; UpdateTextAlign(); RecalcLayout(); }
        }

        public StringAlignment TextLineAlignment
        {
            get { return textLineAlignment; }
            set { textLineAlignment = value; UpdateTextAlign(); RecalcLayout(); }
        }

        public int PaddingLeft
        {
            get { return Padding.Left; }
            set { Padding = new Padding(value, Padding.Top, Padding.Right, Padding.Bottom); }
        }

        public int PaddingRight
        {
            get { return Padding.Right; }
            set { Padding = new Padding(Padding.Left, Padding.Top, value, Padding.Bottom); }
        }

        public int PaddingTop
        {
            get { return Padding.Top; }
            set { Padding = new Padding(Padding.Left, value, Padding.Right, Padding.Bottom); }
        }

        public int PaddingBottom
        {
            get { return Padding.Bottom; }
            set { Padding = new Padding(Padding.Left, Padding.Top, Padding.Right, value); }
        }

        /// <summary>Lays the text out again and repaints.</summary>
        public void RecalcLayout()
        {
            layout = null;
            if (AutoSize && UsesMarkup) Size = GetPreferredSize(Size.Empty);
            Invalidate();
        }

        private bool UsesMarkup
        {
            get { return enableMarkup && MarkupLayout.HasMarkup(Text); }
        }

        private void UpdateTextAlign()
        {
            int column = textAlignment == StringAlignment.Near ? 0 : textAlignment == StringAlignment.Center ? 1 : 2;
            int row = textLineAlignment == StringAlignment.Near ? 0 : textLineAlignment == StringAlignment.Center ? 1 : 2;
            ContentAlignment[,] map = new ContentAlignment[,]
            {
                { ContentAlignment.TopLeft, ContentAlignment.TopCenter, ContentAlignment.TopRight },
                { ContentAlignment.MiddleLeft, ContentAlignment.MiddleCenter, ContentAlignment.MiddleRight },
                { ContentAlignment.BottomLeft, ContentAlignment.BottomCenter, ContentAlignment.BottomRight }
            };
            TextAlign = map[row, column];
        }

        private MarkupLayout GetLayout(int width)
        {
            if (layout == null || layout.Width != width)
                layout = MarkupLayout.Create(Text, Font, ForeColor, textAlignment, width, wordWrap);
            return layout;
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            if (!UsesMarkup) return base.GetPreferredSize(proposedSize);
            int width = int.MaxValue;
            if (MaximumSize.Width > 0) width = MaximumSize.Width - Padding.Horizontal;
            else if (wordWrap && proposedSize.Width > 0 && proposedSize.Width < int.MaxValue) width = proposedSize.Width - Padding.Horizontal;
            MarkupLayout l = MarkupLayout.Create(Text, Font, ForeColor, textAlignment, width, width != int.MaxValue);
            Size s = new Size(l.Size.Width + Padding.Horizontal, l.Size.Height + Padding.Vertical);
            if (MaximumSize.Width > 0) s.Width = Math.Min(s.Width, MaximumSize.Width);
            if (MaximumSize.Height > 0) s.Height = Math.Min(s.Height, MaximumSize.Height);
            return s;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            RecalcLayout();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            layout = null;
            base.OnFontChanged(e);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            layout = null;
            base.OnForeColorChanged(e);
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            layout = null;
            base.OnPaddingChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!UsesMarkup)
            {
                base.OnPaint(e);
                return;
            }
            Rectangle r = new Rectangle(Padding.Left, Padding.Top, ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);
            MarkupLayout l = GetLayout(r.Width);
            int y = r.Top;
            if (textLineAlignment == StringAlignment.Center) y += (r.Height - l.Size.Height) / 2;
            else if (textLineAlignment == StringAlignment.Far) y += r.Height - l.Size.Height;
            l.Draw(e.Graphics, new Point(r.Left, y), Enabled);
        }

        private MarkupLayout.Item HitLink(Point p)
        {
            if (!UsesMarkup || layout == null) return null;
            Rectangle r = new Rectangle(Padding.Left, Padding.Top, ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);
            int y = r.Top;
            if (textLineAlignment == StringAlignment.Center) y += (r.Height - layout.Size.Height) / 2;
            else if (textLineAlignment == StringAlignment.Far) y += r.Height - layout.Size.Height;
            return layout.HitLink(new Point(p.X - r.Left, p.Y - y));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = HitLink(e.Location) != null ? Cursors.Hand : Cursors.Default;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            MarkupLayout.Item link = HitLink(e.Location);
            if (link != null && e.Button == MouseButtons.Left)
                OnMarkupLinkClick(new MarkupLinkClickEventArgs(link.LinkName, link.LinkHRef));
        }

        protected virtual void OnMarkupLinkClick(MarkupLinkClickEventArgs e)
        {
            if (MarkupLinkClick != null) MarkupLinkClick(this, e);
        }
    }

    /// <summary>
    /// Parses the markup text into styled words and lays them out in lines.
    /// </summary>
    internal class MarkupLayout
    {
        private static readonly string[] Tags = { "b", "strong", "i", "em", "u", "br", "font", "div", "p", "a", "span" };

        internal class Item
        {
            public string Text;
            public Font Font;
            public Color Color;
            public bool Underline;
            public string LinkName;
            public string LinkHRef;
            public bool IsLink;
            public Rectangle Bounds;
        }

        private class Line
        {
            public List<Item> Items = new List<Item>();
            public StringAlignment Alignment;
            public int Width;
            public int Height;
        }

        private class State
        {
            public bool Bold, Italic, Underline;
            public float Size;
            public Color Color;
            public StringAlignment Alignment;
            public string LinkName, LinkHRef;
            public bool IsLink;
            public string Tag;

            public State Clone(string tag)
            {
                State s = (State)MemberwiseClone();
                s.Tag = tag;
                return s;
            }
        }

        private readonly List<Line> lines = new List<Line>();
        private readonly List<Item> items = new List<Item>();

        public int Width { get; private set; }

        public Size Size { get; private set; }

        /// <summary>True when the text holds one of the known tags.</summary>
        public static bool HasMarkup(string text)
        {
            if (string.IsNullOrEmpty(text) || text.IndexOf('<') < 0) return false;
            string lower = text.ToLowerInvariant();
            foreach (string tag in Tags)
            {
                if (lower.Contains("<" + tag + ">") || lower.Contains("<" + tag + " ") || lower.Contains("<" + tag + "/")
                    || lower.Contains("</" + tag)) return true;
            }
            return false;
        }

        public static MarkupLayout Create(string text, Font font, Color color, StringAlignment alignment, int width, bool wrap)
        {
            MarkupLayout l = new MarkupLayout();
            l.Width = width;
            l.Build(text ?? string.Empty, font, color, alignment, width, wrap);
            return l;
        }

        private void Build(string text, Font baseFont, Color baseColor, StringAlignment alignment, int width, bool wrap)
        {
            Stack<State> stack = new Stack<State>();
            State state = new State();
            state.Bold = baseFont.Bold;
            state.Italic = baseFont.Italic;
            state.Underline = baseFont.Underline;
            state.Size = baseFont.Size;
            state.Color = baseColor;
            state.Alignment = alignment;
            Dictionary<string, Font> fonts = new Dictionary<string, Font>();

            Line line = NewLine(state.Alignment);
            int x = 0;
            bool pendingSpace = false;
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (c == '<')
                {
                    int end = text.IndexOf('>', i);
                    if (end > i)
                    {
                        string tag = text.Substring(i + 1, end - i - 1).Trim();
                        i = end + 1;
                        bool closing = tag.StartsWith("/");
                        bool selfClosing = tag.EndsWith("/");
                        string body = tag.Trim('/').Trim();
                        string name = body.Split(new char[] { ' ', '\t', '\r', '\n', '=' }, 2)[0].ToLowerInvariant();
                        if (name == "br")
                        {
                            line = BreakLine(line, state.Alignment);
                            x = 0;
                            pendingSpace = false;
                            continue;
                        }
                        if (closing)
                        {
                            while (stack.Count > 0)
                            {
                                State popped = state;
                                state = stack.Pop();
                                if (popped.Tag == name) break;
                            }
                            if ((name == "div" || name == "p") && line.Items.Count > 0)
                            {
                                line = BreakLine(line, state.Alignment);
                                x = 0;
                                pendingSpace = false;
                            }
                            continue;
                        }
                        if (selfClosing) continue;
                        stack.Push(state);
                        state = state.Clone(name);
                        Dictionary<string, string> attributes = ParseAttributes(body);
                        switch (name)
                        {
                            case "b":
                            case "strong":
                                state.Bold = true;
                                break;
                            case "i":
                            case "em":
                                state.Italic = true;
                                break;
                            case "u":
                                state.Underline = true;
                                break;
                            case "font":
                                string value;
                                if (attributes.TryGetValue("color", out value)) state.Color = ParseColor(value, state.Color);
                                if (attributes.TryGetValue("size", out value)) state.Size = ParseSize(value, state.Size);
                                break;
                            case "div":
                            case "p":
                                if (line.Items.Count > 0)
                                {
                                    line = BreakLine(line, state.Alignment);
                                    x = 0;
                                    pendingSpace = false;
                                }
                                string align;
                                if (attributes.TryGetValue("align", out align))
                                {
                                    align = align.ToLowerInvariant();
                                    state.Alignment = align == "center" ? StringAlignment.Center
                                        : align == "right" ? StringAlignment.Far : StringAlignment.Near;
                                }
                                line.Alignment = state.Alignment;
                                break;
                            case "a":
                                state.IsLink = true;
                                string linkName, href;
                                attributes.TryGetValue("name", out linkName);
                                attributes.TryGetValue("href", out href);
                                state.LinkName = linkName ?? string.Empty;
                                state.LinkHRef = href ?? string.Empty;
                                break;
                        }
                        continue;
                    }
                }
                if (char.IsWhiteSpace(c))
                {
                    pendingSpace = true;
                    i++;
                    continue;
                }
                int start = i;
                while (i < text.Length && !char.IsWhiteSpace(text[i]) && text[i] != '<') i++;
                string word = Decode(text.Substring(start, i - start));
                Font font = GetFont(fonts, baseFont, state);
                string piece = (pendingSpace && line.Items.Count > 0 ? " " : string.Empty) + word;
                Size size = TextRenderer.MeasureText(piece, font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
                if (wrap && x > 0 && x + size.Width > width)
                {
                    line = BreakLine(line, state.Alignment);
                    x = 0;
                    piece = word;
                    size = TextRenderer.MeasureText(piece, font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
                }
                pendingSpace = false;
                Item item = new Item();
                item.Text = piece;
                item.Font = font;
                item.Color = state.IsLink ? Color.Blue : state.Color;
                item.Underline = state.Underline || state.IsLink;
                item.IsLink = state.IsLink;
                item.LinkName = state.LinkName;
                item.LinkHRef = state.LinkHRef;
                item.Bounds = new Rectangle(x, 0, size.Width, size.Height);
                line.Items.Add(item);
                items.Add(item);
                x += size.Width;
                line.Width = x;
                line.Height = Math.Max(line.Height, size.Height);
            }
            lines.Add(line);

            // Final placement: lines stack from the top; each is aligned inside the widest line or
            // the given width.
            int totalWidth = 0;
            foreach (Line l in lines) totalWidth = Math.Max(totalWidth, l.Width);
            int areaWidth = width == int.MaxValue ? totalWidth : Math.Max(width, 0);
            int y = 0;
            foreach (Line l in lines)
            {
                if (l.Height == 0) l.Height = baseFont.Height;
                int offset = 0;
                if (l.Alignment == StringAlignment.Center) offset = (areaWidth - l.Width) / 2;
                else if (l.Alignment == StringAlignment.Far) offset = areaWidth - l.Width;
                foreach (Item item in l.Items)
                    item.Bounds = new Rectangle(item.Bounds.X + offset, y + l.Height - item.Bounds.Height, item.Bounds.Width, item.Bounds.Height);
                y += l.Height;
            }
            Size = new Size(totalWidth, y);
        }

        private Line NewLine(StringAlignment alignment)
        {
            Line line = new Line();
            line.Alignment = alignment;
            return line;
        }

        private Line BreakLine(Line line, StringAlignment alignment)
        {
            lines.Add(line);
            return NewLine(alignment);
        }

        private static Font GetFont(Dictionary<string, Font> fonts, Font baseFont, State state)
        {
            FontStyle style = FontStyle.Regular;
            if (state.Bold) style |= FontStyle.Bold;
            if (state.Italic) style |= FontStyle.Italic;
            float size = Math.Max(1f, state.Size);
            string key = style + "|" + size;
            Font font;
            if (!fonts.TryGetValue(key, out font))
            {
                font = new Font(baseFont.FontFamily, size, style, baseFont.Unit);
                fonts[key] = font;
            }
            return font;
        }

        private static Dictionary<string, string> ParseAttributes(string body)
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            int i = 0;
            while (i < body.Length && !char.IsWhiteSpace(body[i])) i++;
            while (i < body.Length)
            {
                while (i < body.Length && char.IsWhiteSpace(body[i])) i++;
                int start = i;
                while (i < body.Length && body[i] != '=' && !char.IsWhiteSpace(body[i])) i++;
                string name = body.Substring(start, i - start);
                while (i < body.Length && char.IsWhiteSpace(body[i])) i++;
                string value = string.Empty;
                if (i < body.Length && body[i] == '=')
                {
                    i++;
                    while (i < body.Length && char.IsWhiteSpace(body[i])) i++;
                    if (i < body.Length && (body[i] == '"' || body[i] == '\''))
                    {
                        char quote = body[i++];
                        start = i;
                        while (i < body.Length && body[i] != quote) i++;
                        value = body.Substring(start, i - start);
                        i++;
                    }
                    else
                    {
                        start = i;
                        while (i < body.Length && !char.IsWhiteSpace(body[i])) i++;
                        value = body.Substring(start, i - start);
                    }
                }
                if (name.Length > 0) result[name] = value;
                else i++;
            }
            return result;
        }

        private static Color ParseColor(string value, Color fallback)
        {
            try
            {
                return ColorTranslator.FromHtml(value.Trim());
            }
            catch (Exception)
            {
                return fallback;
            }
        }

        /// <summary>"+n" and "-n" change the size by n points; a plain number sets it.</summary>
        private static float ParseSize(string value, float current)
        {
            value = value.Trim();
            float n;
            if (!float.TryParse(value.TrimStart('+', '-'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out n))
                return current;
            if (value.StartsWith("+")) return current + n;
            if (value.StartsWith("-")) return current - n;
            return n;
        }

        private static string Decode(string s)
        {
            if (s.IndexOf('&') < 0) return s;
            StringBuilder sb = new StringBuilder(s);
            sb.Replace("&nbsp;", "\u00A0").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&amp;", "&");
            return sb.ToString();
        }

        public void Draw(Graphics g, Point origin, bool enabled)
        {
            foreach (Item item in items)
            {
                Rectangle r = item.Bounds;
                r.Offset(origin);
                Color color = enabled ? item.Color : SystemColors.GrayText;
                TextRenderer.DrawText(g, item.Text, item.Font, r, color, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix | TextFormatFlags.NoClipping);
                if (item.Underline)
                {
                    using (Pen p = new Pen(color))
                        g.DrawLine(p, r.Left + (item.Text.StartsWith(" ") ? TextRenderer.MeasureText(" ", item.Font, Size.Empty, TextFormatFlags.NoPadding).Width : 0), r.Bottom - 2, r.Right, r.Bottom - 2);
                }
            }
        }

        public Item HitLink(Point p)
        {
            foreach (Item item in items)
                if (item.IsLink && item.Bounds.Contains(p)) return item;
            return null;
        }
    }
}
