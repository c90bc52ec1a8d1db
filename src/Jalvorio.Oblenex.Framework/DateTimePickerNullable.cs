/*
 * A DotNetBar date input that can show a blank "null" state, reported to callers as the control's
 * MinDate. Setting Value at or below MinDate saves the current format and switches to a custom
 * format of one space, so nothing is displayed. Setting a later date restores the saved format.
 * The clear button, the Delete key, calendar picks and popup closing all go through the Value
 * setter, which keeps the bIsNull flag and the saved format in step.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;

using Jalvorio.Oblenex.Common.Types;

using DevComponents.Editors;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;

namespace Jalvorio
{
	public class DateTimePickerNullable : DateTimeInput
	{
		#region Member Variables

		/// <summary>
		/// Format and custom format to restore when leaving the blank state.
		/// </summary>
		eDateTimePickerFormat oldFormat = eDateTimePickerFormat.Short;
		string oldCustomFormat = null;
		bool bIsNull = false;

		private System.ComponentModel.IContainer components = null;
		#endregion
		
		#region Constructors
		public DateTimePickerNullable()
		{
			AllowEmptyState = true;
			
			PopupClose += new System.EventHandler(this.OnCloseUp);
			
			ButtonClearClick += new System.ComponentModel.CancelEventHandler(this.OnButtonClearClick);
			
			// Attach event handlers to the calendar's DateChanged and DateSelected events.
			MonthCalendar.DateChanged += new System.EventHandler(this.myCalendarDateChanged);
			MonthCalendar.DateSelected += new DateRangeEventHandler(this.myCalendarDateChanged);
			// Raises MinDate to at least SqlDateTime.MinValue and gives the calendar the same
			// lower bound, so one value serves as the null marker for both.
			if(	MinDate < SqlDateTime.MinValue) MinDate = SqlDateTime.MinValue;
			MonthCalendar.MinDate = MinDate;
			
			MonthCalendar.DayClickAutoClosePopup = true;
		}
		#endregion

		#region Properties

		public DateTime Value
		{
			get	
			{
				// Callers see the same MinDate sentinel whether the field is blank or the
				// underlying value has fallen to or below the minimum.
				if(bIsNull || base.Value <= base.MinDate) return base.MinDate;
				return base.Value; 
			}
			set 
			{ 
				if(value <= DateTime.MinValue || value <= base.MinDate)
				{
					// show the null state.
					if(!bIsNull)
					{
						// The format is saved only on the move into the blank state. If it were
						// saved again on a second null set, it would capture the blank " " format
						// and lose the real one.
						oldFormat = base.Format;
						oldCustomFormat = base.CustomFormat;

						bIsNull = true;
					}

					base.Format = eDateTimePickerFormat.Custom;
					base.CustomFormat = " "; // empty format string.
				}
				else
				{
					if(bIsNull)
					{	
						base.Format = oldFormat;
						base.CustomFormat = oldCustomFormat;

						bIsNull = false;
					}

					// In the blank branch the base value is left as it was; only the display is
					// emptied.
					base.Value =  value; 
				}
			}
		}

		public void ResetValue()
		{
			if(this.DesignMode)
			{
				base.ResetValue();
				return;
			}

			// In the blank state a reset re-applies the blank state instead of restoring a base
			// default.
			if(bIsNull)
				this.Value = base.MinDate;
			else
				base.ResetValue();
		}

		public override void ResetText()
		{
			if(this.DesignMode)
			{
				base.ResetText();
				return;
			}
			if(bIsNull)
				this.Text = String.Empty;
			else
				base.ResetText();
		}

		#endregion

		#region Event Handlers
		
		/// <summary>
		/// Clear button clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventargs"></param>
		protected void OnButtonClearClick(object sender, CancelEventArgs eventargs)
		{
			if(this.DesignMode) return;

			if(base.ButtonClear.Checked)
				this.Value = base.MinDate;
		}

		/// <summary>
		/// Date in the drop-down window selected
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventargs"></param>
		protected void myCalendarDateChanged(object sender, System.EventArgs eventargs)
		{
			if(this.DesignMode) return;

			if(MonthCalendar.SelectedDate <= DateTime.MinValue || MonthCalendar.SelectedDate <= base.MinDate)
			{
				Value = base.MinDate;
			}
			else
				this.Value = MonthCalendar.SelectedDate;

			// After a click in the calendar that collapses it, focus is returned to the input.
			if(this.MonthCalendar.AutoCollapseOnClick && this.MonthCalendar.Focused)
			{
				if(this.CanFocus && !this.Focused)
					this.Focus();
			}
		}
		protected void OnCloseUp(object sender, System.EventArgs eventargs)
		{
			if(this.DesignMode) return;

			// Acting only when no mouse button is down leaves the blank state alone while the
			// popup is still being clicked; a close without a pick keeps the field blank.
			if(MouseButtons == MouseButtons.None)
			{
				if(bIsNull)
				{
					this.Value = base.MinDate;
				}
			}
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			if(this.DesignMode) return;

			base.OnKeyDown(e);

			// Delete blanks the field only after the base key handling has run.
			if(this.DesignMode) return;

			if(e.KeyCode == System.Windows.Forms.Keys.Delete)
				Value = base.MinDate;
		}
		#endregion

		#region Component Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
