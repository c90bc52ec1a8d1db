// Stand-in for DevComponents DotNetBar (DevComponents.DotNetBar2.dll), written from its callers in this tree.
// This file: the styling enums and the style objects (ColorEx, ItemStyle, ElementStyle) that the designer
// code sets, plus the colour scheme that turns an eColorSchemePart into a colour.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle
    {
        Office2007,
        StyleManagerControlled
    }

    public enum eCornerType
    {
        Square,
        Rounded
    }

    public enum eBorderType
    {
        None,
        SingleLine,
        RaisedInner
    }

    public enum eStyleBorderType
    {
        None,
        Solid
    }

    public enum eStyleTextAlignment
    {
        Near,
        Center,
        Far
    }

    public enum eColorSchemePart
    {
        None,
        PanelBackground,
        PanelBackground2,
        PanelBorder,
        PanelText,
        PanelDockingBorder,
        ItemText,
        ItemPressedBackground,
        ItemPressedBackground2,
        BarBackground,
        BarBackground2,
        BarDockedBorder
    }

    public enum eTooltipColor
    {
        Office,
        Office2007,
        Blue,
        Green,
        Yellow,
        Lemon
    }

    public enum eItemAlignment
    {
        Near,
        Far
    }

    public enum eCheckBoxPosition
    {
        Left,
        Right
    }

    public enum eButtonColor
    {
        Orange,
        OrangeWithBackground
    }

    public enum eSplitterStyle
    {
        Office2007
    }

    public enum eCollapseDirection
    {
        BottomToTop,
        LeftToRight
    }

    public enum eButtonStyle
    {
        Default,
        ImageAndText
    }

    /// <summary>
    /// The colours of the Office 2007 blue scheme that the scheme parts stand for.
    /// </summary>
    internal static class ColorScheme
    {
        public static Color GetColor(eColorSchemePart part)
        {
            switch (part)
            {
                case eColorSchemePart.PanelBackground: return Color.FromArgb(227, 239, 255);
                case eColorSchemePart.PanelBackground2: return Color.FromArgb(175, 210, 255);
                case eColorSchemePart.PanelBorder: return Color.FromArgb(101, 147, 207);
                case eColorSchemePart.PanelText: return Color.FromArgb(21, 66, 139);
                case eColorSchemePart.PanelDockingBorder: return Color.FromArgb(101, 147, 207);
                case eColorSchemePart.ItemText: return Color.Black;
                case eColorSchemePart.ItemPressedBackground: return Color.FromArgb(252, 151, 61);
                case eColorSchemePart.ItemPressedBackground2: return Color.FromArgb(255, 184, 94);
                case eColorSchemePart.BarBackground: return Color.FromArgb(227, 239, 255);
                case eColorSchemePart.BarBackground2: return Color.FromArgb(175, 210, 255);
                case eColorSchemePart.BarDockedBorder: return Color.FromArgb(101, 147, 207);
                default: return Color.Empty;
            }
        }

        /// <summary>The colour set directly wins over the scheme part.</summary>
        public static Color Resolve(Color color, eColorSchemePart part)
        {
            if (!color.IsEmpty) return color;
            return GetColor(part);
        }

        public static StringAlignment ToStringAlignment(eStyleTextAlignment alignment)
        {
            switch (alignment)
            {
                case eStyleTextAlignment.Center: return StringAlignment.Center;
                case eStyleTextAlignment.Far: return StringAlignment.Far;
                default: return StringAlignment.Near;
            }
        }

        /// <summary>Fills a rectangle with one colour or a two-colour gradient.</summary>
        public static void Fill(Graphics g, Rectangle r, Color c1, Color c2, int angle)
        {
            if (r.Width <= 0 || r.Height <= 0 || c1.IsEmpty || c1.A == 0 && (c2.IsEmpty || c2.A == 0)) return;
            if (c2.IsEmpty || c2 == c1)
            {
                using (SolidBrush b = new SolidBrush(c1)) g.FillRectangle(b, r);
                return;
            }
            using (LinearGradientBrush b = new LinearGradientBrush(r, c1, c2, angle))
                g.FillRectangle(b, r);
        }
    }

    /// <summary>
    /// A colour given either directly or as a part of the colour scheme.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ColorEx
    {
        private Color color = Color.Empty;
        private eColorSchemePart colorSchemePart = eColorSchemePart.None;

        internal event EventHandler Changed;

        public Color Color
        {
            get { return color; }
            set { color = value; OnChanged(); }
        }

        public eColorSchemePart ColorSchemePart
        {
            get { return colorSchemePart; }
            set { colorSchemePart = value; OnChanged(); }
        }

        /// <summary>The colour this value stands for.</summary>
        internal Color GetColor()
        {
            return ColorScheme.Resolve(color, colorSchemePart);
        }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The style of a PanelEx and of the title of an ExpandablePanel.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ItemStyle
    {
        private StringAlignment alignment = StringAlignment.Near;
        private eBorderType border = eBorderType.None;
        private int gradientAngle = 90;

        internal event EventHandler Changed;

        public ItemStyle()
        {
            BackColor1 = new ColorEx();
            BackColor2 = new ColorEx();
            BorderColor = new ColorEx();
            ForeColor = new ColorEx();
            BackColor1.Changed += delegate { OnChanged(); };
            BackColor2.Changed += delegate { OnChanged(); };
            BorderColor.Changed += delegate { OnChanged(); };
            ForeColor.Changed += delegate { OnChanged(); };
        }

        public StringAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; OnChanged(); }
        }

        public ColorEx BackColor1 { get; private set; }

        public ColorEx BackColor2 { get; private set; }

        public eBorderType Border
        {
            get { return border; }
            set { border = value; OnChanged(); }
        }

        public ColorEx BorderColor { get; private set; }

        public ColorEx ForeColor { get; private set; }

        public int GradientAngle
        {
            get { return gradientAngle; }
            set { gradientAngle = value; OnChanged(); }
        }

        /// <summary>Paints background and border of the style into the rectangle.</summary>
        internal void Paint(Graphics g, Rectangle r)
        {
            ColorScheme.Fill(g, r, BackColor1.GetColor(), BackColor2.GetColor(), gradientAngle);
            if (border == eBorderType.None) return;
            Color bc = BorderColor.GetColor();
            if (bc.IsEmpty) bc = SystemColors.ControlDark;
            Rectangle br = new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1);
            if (br.Width <= 0 || br.Height <= 0) return;
            using (Pen p = new Pen(bc)) g.DrawRectangle(p, br);
            if (border == eBorderType.RaisedInner && br.Width > 2 && br.Height > 2)
            {
                Rectangle inner = Rectangle.Inflate(br, -1, -1);
                using (Pen p = new Pen(Color.FromArgb(160, Color.White))) g.DrawRectangle(p, inner);
            }
        }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The style of an element: background, borders, corners and text. Used as BackgroundStyle of the
    /// controls, as Style of GroupPanel and WizardPage, and as node style of AdvTree.
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false), TypeConverter(typeof(ExpandableObjectConverter))]
    public class ElementStyle : Component
    {
        private Color backColor = Color.Empty;
        private Font font;
        private Color textColor = Color.Empty;

        internal event EventHandler StyleChanged;

        public string Name { get; set; }

        public string Class { get; set; }

        public eCornerType CornerType { get; set; }

        public int CornerDiameter { get; set; }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; OnStyleChanged(); }
        }

        public eColorSchemePart BackColorSchemePart { get; set; }

        public eColorSchemePart BackColor2SchemePart { get; set; }

        public int BackColorGradientAngle { get; set; }

        public int BackgroundImageAlpha { get; set; }

        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; OnStyleChanged(); }
        }

        public eColorSchemePart TextColorSchemePart { get; set; }

        public eStyleTextAlignment TextAlignment { get; set; }

        public eStyleTextAlignment TextLineAlignment { get; set; }

        public Font Font
        {
            get { return font; }
            set { font = value; OnStyleChanged(); }
        }

        public Color BorderColor { get; set; }

        public eColorSchemePart BorderColorSchemePart { get; set; }

        public eStyleBorderType BorderTop { get; set; }

        public eStyleBorderType BorderBottom { get; set; }

        public eStyleBorderType BorderLeft { get; set; }

        public eStyleBorderType BorderRight { get; set; }

        public int BorderTopWidth { get; set; }

        public int BorderBottomWidth { get; set; }

        public int BorderLeftWidth { get; set; }

        public int BorderRightWidth { get; set; }

        public Color BorderBottomColor { get; set; }

        /// <summary>The text colour, from TextColor or the scheme part.</summary>
        internal Color GetTextColor()
        {
            return ColorScheme.Resolve(textColor, TextColorSchemePart);
        }

        /// <summary>Paints background and the solid borders of the style into the rectangle.</summary>
        internal void PaintBackground(Graphics g, Rectangle r)
        {
            Color c1 = ColorScheme.Resolve(backColor, BackColorSchemePart);
            Color c2 = ColorScheme.GetColor(BackColor2SchemePart);
            ColorScheme.Fill(g, r, c1, c2, BackColorGradientAngle);
            Color bc = ColorScheme.Resolve(BorderColor, BorderColorSchemePart);
            if (bc.IsEmpty) bc = SystemColors.ControlDark;
            using (Pen p = new Pen(bc))
            {
                if (BorderTop == eStyleBorderType.Solid) g.DrawLine(p, r.Left, r.Top, r.Right - 1, r.Top);
                if (BorderLeft == eStyleBorderType.Solid) g.DrawLine(p, r.Left, r.Top, r.Left, r.Bottom - 1);
                if (BorderRight == eStyleBorderType.Solid) g.DrawLine(p, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
            }
            Color bottom = BorderBottomColor.IsEmpty ? bc : BorderBottomColor;
            if (BorderBottom == eStyleBorderType.Solid)
                using (Pen p = new Pen(bottom)) g.DrawLine(p, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
        }

        private void OnStyleChanged()
        {
            if (StyleChanged != null) StyleChanged(this, EventArgs.Empty);
        }
    }
}
