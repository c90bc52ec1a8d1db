// Stand-in for DevComponents DotNetBar (DevComponents.DotNetBar2.dll), written from its callers in this tree.
// This file: DevComponents.Editors: ComboItem, the number inputs (on NumericUpDown) and DateTimeInput
// (on DateTimePicker) with its MonthCalendar.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    /// <summary>
    /// An item of a ComboBoxEx; the combo box shows its Text.
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class ComboItem : Component
    {
        private string text = string.Empty;

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; }
        }

        public object Tag { get; set; }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// Applies the BackColor of a BackgroundStyle to its control.
    /// </summary>
    internal static class BackgroundStyleBinder
    {
        public static ElementStyle Create(Control control)
        {
            ElementStyle style = new ElementStyle();
            Color original = Color.Empty;
            style.StyleChanged += delegate
            {
                if (original.IsEmpty) original = control.BackColor;
                control.BackColor = style.BackColor.IsEmpty ? original : style.BackColor;
            };
            return style;
        }
    }

    /// <summary>
    /// An input for whole numbers.
    /// </summary>
    public class IntegerInput : NumericUpDown
    {
        private readonly ElementStyle backgroundStyle;

        public IntegerInput()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
            DecimalPlaces = 0;
            backgroundStyle = BackgroundStyleBinder.Create(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = value; }
        }
    }

    /// <summary>
    /// An input for decimal numbers.
    /// </summary>
    public class DoubleInput : NumericUpDown
    {
        private readonly ElementStyle backgroundStyle;

        public DoubleInput()
        {
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
            DecimalPlaces = 2;
            backgroundStyle = BackgroundStyleBinder.Create(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        public new double Value
        {
            get { return (double)base.Value; }
            set { base.Value = (decimal)value; }
        }
    }
}

namespace DevComponents.Editors.DateTimeAdv
{
    public enum eDateTimePickerFormat
    {
        Short,
        Custom
    }

    /// <summary>
    /// The calendar of a DateTimeInput. Its events report the days picked in the input's drop-down.
    /// </summary>
    public class MonthCalendarAdv : MonthCalendar
    {
        /// <summary>Raised when a day is picked in the drop-down.</summary>
        public new event EventHandler DateChanged;

        public DateTime SelectedDate
        {
            get { return SelectionStart; }
            set { SetDate(value); }
        }

        /// <summary>A click on a day closes the drop-down.</summary>
        public bool DayClickAutoClosePopup { get; set; }

        public bool AutoCollapseOnClick { get; set; }

        internal void RaiseDateChanged(DateTime date)
        {
            if (date >= MinDate && date <= MaxDate) SetDate(date);
            if (DateChanged != null) DateChanged(this, EventArgs.Empty);
        }

        internal void RaiseDateSelected(DateTime date)
        {
            OnDateSelected(new DateRangeEventArgs(date, date));
        }
    }

    /// <summary>
    /// A date input built on DateTimePicker, with the format as eDateTimePickerFormat, a clear button and
    /// the calendar of its drop-down as MonthCalendar.
    /// </summary>
    public class DateTimeInput : DateTimePicker
    {
        private readonly ElementStyle backgroundStyle;
        private readonly MonthCalendarAdv monthCalendar = new MonthCalendarAdv();
        private readonly InputButtonStrip buttons;
        private bool droppedDown;
        private bool pickedInDropDown;

        public event EventHandler PopupClose;
        public event CancelEventHandler ButtonClearClick;

        public DateTimeInput()
        {
            base.Format = DateTimePickerFormat.Short;
            backgroundStyle = BackgroundStyleBinder.Create(this);
            buttons = new InputButtonStrip(this);
            ButtonClear = buttons.Add(delegate
            {
                if (ButtonClearClick != null) ButtonClearClick(this, new CancelEventArgs());
            });
            // Followed through the event: Mono raises DropDown without calling OnDropDown.
            DropDown += delegate
            {
                droppedDown = true;
                pickedInDropDown = false;
            };
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ElementStyle BackgroundStyle
        {
            get { return backgroundStyle; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public InputButtonSettings ButtonClear { get; private set; }

        public bool AllowEmptyState { get; set; }

        [Browsable(false)]
        public MonthCalendarAdv MonthCalendar
        {
            get { return monthCalendar; }
        }

        public new eDateTimePickerFormat Format
        {
            get { return base.Format == DateTimePickerFormat.Custom ? eDateTimePickerFormat.Custom : eDateTimePickerFormat.Short; }
            set { base.Format = value == eDateTimePickerFormat.Custom ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short; }
        }

        /// <summary>Sets the value back to today.</summary>
        public void ResetValue()
        {
            Value = DateTime.Now;
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            if (droppedDown)
            {
                pickedInDropDown = true;
                monthCalendar.RaiseDateChanged(Value);
            }
        }

        protected override void OnCloseUp(EventArgs eventargs)
        {
            droppedDown = false;
            base.OnCloseUp(eventargs);
            if (pickedInDropDown) monthCalendar.RaiseDateSelected(Value);
            if (PopupClose != null) PopupClose(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) monthCalendar.Dispose();
            base.Dispose(disposing);
        }
    }
}
