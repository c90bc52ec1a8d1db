using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PrivilegeControl
{
    /// <summary>
    /// One row of a privilege list: the module's icon and name, and a meter to choose the
    /// privilege level the module is granted (the levels of PrivilegeLevel, from None on the left
    /// to Administrator on the right).
    /// <para />
    /// UserPrivilegeLevel is the level chosen here. With UseOverriding the row also shows the
    /// level the user gets through the groups (GroupPrivilegeLevel, marked by an arrow above the
    /// meter); as long as no own level has been chosen the meter shows that group level.
    /// PrivilegeLevel is the level the meter shows.
    /// <para />
    /// The meter can be changed while the row is enabled and Editing is set; the row then shows
    /// EditingColor as its background. Clicking a segment chooses its level, clicking the highest
    /// chosen segment again steps one level down.
    /// </summary>
    public partial class PrivilegeControl : UserControl
    {
        // the level values in ascending order; segment i of the meter stands for levels[i + 1]
        private static readonly int[] levels = Enum.GetValues(typeof(Jalvorio.Oblenex.Common.Types.PrivilegeLevel)).Cast<int>().Distinct().OrderBy(l => l).ToArray();

        private const int ArrowHeight = 6;

        private string moduleId = string.Empty;
        private int id;
        private bool editing = true;
        private bool useOverriding;
        private int groupPrivilegeLevel;
        private int userPrivilegeLevel;
        private bool userPrivilegeLevelSet;
        private Color editingColor = Color.FromArgb(225, 255, 225);
        private string meterToolTip = string.Empty;
        private string arrowToolTip = string.Empty;

        public PrivilegeControl()
        {
            InitializeComponent();
            UpdateAppearance();
        }

        #region Properties

        /// <summary>
        /// Id of the module the row stands for.
        /// </summary>
        public string ModuleId
        {
            get { return moduleId; }
            set { moduleId = value ?? string.Empty; }
        }

        /// <summary>
        /// Id of the stored privilege record shown in the row; 0 when there is none.
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string DisplayName
        {
            get { return lblName.Text; }
            set { lblName.Text = value; }
        }

        public Image ModuleIcon
        {
            get { return pbIcon.Image; }
            set { pbIcon.Image = value; }
        }

        /// <summary>
        /// Background of the row while its level can be changed.
        /// </summary>
        public Color EditingColor
        {
            get { return editingColor; }
            set
            {
                editingColor = value;
                UpdateAppearance();
            }
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                lblName.ForeColor = value;
                meter.Invalidate();
            }
        }

        public string MeterToolTip
        {
            get { return meterToolTip; }
            set
            {
                meterToolTip = value ?? string.Empty;
                toolTip.SetToolTip(meter, meterToolTip);
            }
        }

        public string ArrowToolTip
        {
            get { return arrowToolTip; }
            set { arrowToolTip = value ?? string.Empty; }
        }

        /// <summary>
        /// Whether the level can be changed (as long as the row is enabled).
        /// </summary>
        public bool Editing
        {
            get { return editing; }
            set
            {
                editing = value;
                UpdateAppearance();
            }
        }

        /// <summary>
        /// Whether the row shows a group level that an own level overrides.
        /// </summary>
        public bool UseOverriding
        {
            get { return useOverriding; }
            set
            {
                useOverriding = value;
                meter.Invalidate();
            }
        }

        public int GroupPrivilegeLevel
        {
            get { return groupPrivilegeLevel; }
            set
            {
                groupPrivilegeLevel = value;
                meter.Invalidate();
            }
        }

        public int UserPrivilegeLevel
        {
            get { return userPrivilegeLevel; }
            set
            {
                userPrivilegeLevel = value;
                userPrivilegeLevelSet = true;
                meter.Invalidate();
            }
        }

        /// <summary>
        /// The level the meter shows: the group level while overriding and no own level has been
        /// chosen, the own level otherwise.
        /// </summary>
        public int PrivilegeLevel
        {
            get
            {
                if (useOverriding && !userPrivilegeLevelSet)
                    return groupPrivilegeLevel;
                return userPrivilegeLevel;
            }
        }

        #endregion

        /// <summary>
        /// Back to the empty state: no group level, no own level, not overriding, no record.
        /// </summary>
        public void Reset()
        {
            useOverriding = false;
            groupPrivilegeLevel = 0;
            userPrivilegeLevel = 0;
            userPrivilegeLevelSet = false;
            id = 0;
            meter.Invalidate();
        }

        private bool CanEdit
        {
            get { return editing && Enabled; }
        }

        private void UpdateAppearance()
        {
            BackColor = CanEdit ? editingColor : Color.Transparent;
            meter.Cursor = CanEdit ? Cursors.Hand : Cursors.Default;
            meter.Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateAppearance();
        }

        #region Meter

        /// <summary>
        /// Index into levels of the highest level not above the given one.
        /// </summary>
        private static int LevelIndex(int level)
        {
            int index = 0;
            for (int i = 0; i < levels.Length; i++)
            {
                if (levels[i] <= level) index = i;
            }
            return index;
        }

        private Rectangle SegmentBounds(int segment)
        {
            int count = levels.Length - 1;
            int width = meter.ClientSize.Width - 1;
            int left = segment * width / count;
            int right = (segment + 1) * width / count;
            return new Rectangle(left, ArrowHeight, right - left, meter.ClientSize.Height - ArrowHeight - 1);
        }

        private int SegmentAt(int x)
        {
            int count = levels.Length - 1;
            for (int s = 0; s < count; s++)
            {
                Rectangle r = SegmentBounds(s);
                if (x >= r.Left && x < r.Right) return s;
            }
            return x < 0 ? 0 : count - 1;
        }

        private void meter_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int shown = LevelIndex(PrivilegeLevel);
            int count = levels.Length - 1;

            for (int s = 0; s < count; s++)
            {
                Rectangle r = SegmentBounds(s);
                Rectangle inner = new Rectangle(r.Left + 1, r.Top + 1, Math.Max(0, r.Width - 2), Math.Max(0, r.Height - 1));
                Color fill = s < shown
                    ? (useOverriding && !userPrivilegeLevelSet ? SystemColors.ControlDark : SystemColors.Highlight)
                    : SystemColors.Window;
                using (SolidBrush b = new SolidBrush(Enabled ? fill : ControlPaint.Light(fill)))
                {
                    g.FillRectangle(b, inner);
                }
                g.DrawRectangle(SystemPens.ControlDark, r.Left, r.Top, r.Width, r.Height);
            }

            // the group level is marked by an arrow above the segment it fills up to
            if (useOverriding)
            {
                int groupIndex = LevelIndex(groupPrivilegeLevel);
                int x = groupIndex == 0 ? 0 : SegmentBounds(groupIndex - 1).Right;
                Point[] arrow = new Point[]
                {
                    new Point(x - ArrowHeight + 1, 0),
                    new Point(x + ArrowHeight - 1, 0),
                    new Point(x, ArrowHeight - 1)
                };
                using (SolidBrush b = new SolidBrush(ForeColor))
                {
                    g.FillPolygon(b, arrow);
                }
            }

            // the name of the shown level, over the meter
            string text = Enum.GetName(typeof(Jalvorio.Oblenex.Common.Types.PrivilegeLevel), levels[shown]) ?? levels[shown].ToString();
            Rectangle textBounds = new Rectangle(0, ArrowHeight, meter.ClientSize.Width, meter.ClientSize.Height - ArrowHeight);
            TextRenderer.DrawText(g, text, Font, textBounds, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }

        private void meter_MouseDown(object sender, MouseEventArgs e)
        {
            if (!CanEdit || e.Button != MouseButtons.Left) return;

            int segment = SegmentAt(e.X);
            int shown = LevelIndex(PrivilegeLevel);
            // the clicked segment stands for levels[segment + 1]; clicking the highest shown
            // segment again steps down to the level below it
            UserPrivilegeLevel = (shown == segment + 1) ? levels[segment] : levels[segment + 1];
        }

        private void meter_MouseMove(object sender, MouseEventArgs e)
        {
            string text = meterToolTip;
            if (useOverriding && e.Y < ArrowHeight + 2 && !string.IsNullOrEmpty(arrowToolTip))
            {
                int groupIndex = LevelIndex(groupPrivilegeLevel);
                int x = groupIndex == 0 ? 0 : SegmentBounds(groupIndex - 1).Right;
                if (Math.Abs(e.X - x) <= ArrowHeight)
                    text = arrowToolTip;
            }
            if (toolTip.GetToolTip(meter) != text)
                toolTip.SetToolTip(meter, text);
        }

        /// <summary>
        /// The meter surface: painted by the control, without flicker.
        /// </summary>
        private class MeterPanel : Panel
        {
            public MeterPanel()
            {
                DoubleBuffered = true;
                ResizeRedraw = true;
            }
        }

        #endregion
    }
}
