using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Common.Settings;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.MessageBox;
using System.Reflection;

namespace Jalvorio.Oblenex.Module
{
    #region Delegates

    /// <summary>
    /// A delegate that encapsulates the DataStateChanged event
    /// </summary>
    /// <param name="Saved"></param>
    public delegate void DataStateChangedHandler(bool Saved);

    #endregion



    /// <summary>
    /// The ModuleBaseDataX2Form class encapsulates elements primarily used in application modules that manage data.
    /// It inherits from the <see cref="Jalvorio.Oblenex.Module.ModuleBaseX2Form"/> class.
    /// </summary>
    /// <remarks>
    /// The <see cref="Jalvorio.Oblenex.Module.ModuleBaseX2Form"/> class is especially used to derive all other forms from
    /// that are needed within an application.  The form itself implements basic, yet still recurring default functionality.
    /// <para />
    /// Method names declared virtual usually need to get overwritten in derived classes. Methods basically serve as sample implementations when being overridden.
    /// </remarks>
    public partial class ModuleBaseDataX2Form : ModuleBaseX2Form
    {
        #region Attributes

        /// <summary>
        /// Indicates if the data that is displayed is already saved or if it has been modified, but not saved yet.
        /// </summary>
        /// <remarks>
        /// Saved == true: Display data in back default color.
        /// <para />
        /// Saved == false: Display data in back light green.
        /// </remarks>
        protected Boolean saved;

        /// <summary>
        /// A List holding TextBox or other Controls that hold the actual data that is being displayed.
        /// This list is for DataBinding.
        /// </summary>
        protected List<Control> dataBoundControlList;

        /// <summary>
        /// Holds dataEntityEx that should be used for saving new dataset information.
        /// </summary>
        protected DataEntityEx dataEntityEx;

        /// <summary>
        /// Backing delegate for the DataStateChanged event; the Saved setter invokes it with the
        /// new value after the UI has been updated, and only once the form has been created.
        /// </summary>
        private DataStateChangedHandler dataStateChanged;

        /// <summary>
        /// Indicates if a new record that is being created or an existing one that is being edited.
        /// </summary>
        protected Boolean newRecord;

        /// <summary>
        /// Indicates which is the current record in this form.
        /// </summary>
        protected object bookMark;

        /// <summary>
        /// Contains the datalist Panel on the left
        /// </summary>
        protected Panel pnlDataListContainer;
        /// <summary>
        /// Contains the datalist Buttons
        /// </summary>
        protected Panel pnlDataListButtons;
        /// <summary>
        /// Contains the datalist Buttons
        /// </summary>
        protected Button btnDelete;
        /// <summary>
        /// Contains the datalist Buttons
        /// </summary>
        protected Button btnEdit;
        /// <summary>
        /// Contains the datalist Buttons
        /// </summary>
        protected Button btnAdd;
        /// <summary>
        /// Search box controls and the expandable panel around them; EnableControls enables every
        /// child of pnlSearch only while saved is true, and btnSearch_Click or the Enter key starts
        /// a reload.
        /// </summary>
        protected DevComponents.DotNetBar.ExpandablePanel pnlSearch;
        protected Button btnSearch;
        protected TextBox txtSearch;
        protected DevComponents.DotNetBar.LabelX lblSearchText;
        /// <summary>
        /// pnlLeft holds the search panel, the list buttons, the list container and the refresh
        /// label, while pnlRight holds the detail controls and is docked to fill. Only pnlLeft's
        /// width is set in code, so pnlRight takes whatever width remains.
        /// </summary>
        protected DevComponents.DotNetBar.PanelEx pnlLeft;
        protected DevComponents.DotNetBar.PanelEx pnlRight;
        protected System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Shows the result of the last refresh; ShowRefreshDate turns it red when the data manager
        /// reports an error and restores rdColor otherwise.
        /// </summary>
        protected DevComponents.DotNetBar.LabelX lblLastRefreshDate;
        /// <summary>
        /// Splitter that collapses or expands pnlLeft; moving it resets the width baseline used by
        /// the proportional resizing in the SizeChanged handler.
        /// </summary>
        protected DevComponents.DotNetBar.ExpandableSplitter splLeft;
        /// <summary>
        /// Export and import buttons are shown only when the matching field list and file or table
        /// name are configured, and enabled only for administrators, as decided in EnableControls.
        /// </summary>
        protected Button btnExport;
        protected Button btnImport;
        /// <summary>
        /// Import progress UI: pnlProgress and tbErrors sit inside pnlDataListContainer and replace
        /// the list while an import runs; tbErrors also collects per-row errors, and Import reports
        /// success only when it stays empty.
        /// </summary>
        protected Button btnAbortImport;
        protected DevComponents.DotNetBar.Controls.ProgressBarX progressBar;
        protected DevComponents.DotNetBar.LabelX lblImportInProgress;
        protected System.Windows.Forms.Panel pnlProgress;
        protected TextBox tbErrors;
        /// <summary>
        /// Handler created on the first BindControls call and kept for later calls.
        /// </summary>
        private System.EventHandler ehTextChanged = null;

        #endregion



        #region Translatable Variables

        /// <summary>
        /// Text preceeding the Datarefresh timestamp
        /// </summary>
        [Translatable]
        public string Msg_LastRefreshDate = "Last refresh time: {0}";

        /// <summary>
        /// Text preceeding the Datarefresh timestamp and the number of refreshed data
        /// </summary>
        [Translatable]
        public string Msg_LastRefreshDateAndCount = "Loaded {0} record(s) at {1} in {2} seconds";

        /// <summary>
        /// Question shown when data could not be deleted before an import
        /// </summary>
        [Translatable]
        public string Msg_CannotDeleteBeforeImport = "Cannot delete data before inserting new records. Probably the data you want to delete is already in use. Do you want to continue importing data? You might end up having double records.";

        /// <summary>
        /// Caption of error messages
        /// </summary>
        [Translatable]
        public string Msg_Error = "Error";

        /// <summary>
        /// Tooltip text for button search
        /// </summary>
        [Translatable]
        public string Hint_btnSearch = "Hit the button or press [Enter] after typing into the text box to retrieve filtered data.";
        /// <summary>
        /// Tooltip text for button export
        /// </summary>
        [Translatable]
        public string Hint_btnExport = "Export data to CSV";
        /// <summary>
        /// Tooltip text for button import
        /// </summary>
        [Translatable]
        public string Hint_btnImport = "Import data from CSV";
        /// <summary>
        /// Tooltip text for button add
        /// </summary>
        [Translatable]
        public string Hint_btnAdd = "Add a new record to the list";
        /// <summary>
        /// Tooltip text for button edit
        /// </summary>
        [Translatable]
        public string Hint_btnEdit = "Edit the selected record";
        /// <summary>
        /// Tooltip text for button delete
        /// </summary>
        [Translatable]
        public string Hint_btnDelete = "Delete the selected record";
        /// <summary>
        /// Tooltip text for text box search
        /// </summary>
        [Translatable]
        public string Hint_txtSearch = "Enter text to search in records' searchable fields.";
        /// <summary>
        /// Tooltip text for expandablepanel search
        /// </summary>
        [Translatable]
        public string Hint_pnlSearch = "Expandable search panel. Hit search button or press [Enter] after typing into the text box to retrieve filtered data.";
        /// <summary>
        /// Tooltip text for label lastrefreshdate
        /// </summary>
        [Translatable]
        public string Hint_lblLastRefreshDate = "Provides information about when data was last refreshed.";
        /// <summary>
        /// Tooltip text for button abort import
        /// </summary>
        [Translatable]
        public string Hint_Tooltip_Abort = "Aborts current import in progress. Already imported data will be kept in database.";

        #endregion



        #region Attributes not translateable

        /// <summary>
        /// Indicates if the data being refreshed right now.
        /// </summary>
        protected bool isRefreshing = false;

        /// <summary>
        /// Wether or not to show all pages of tab controls when the form is in edit mode. This is useful =>
        /// <para /> * to see the effect immediatelly
        /// <para /> * in case of required fields
        /// <para /> * visually remind there are several tabpages in a tab control
        /// <para /> 
        /// <para /> Default = true
        /// </summary>
        protected bool ShowTabPagesOnEdit = true;

        /// <summary>
        /// Set by a derived form to offer the clear-before-import option; btnImport_Click copies it
        /// to the visibility of the dialog's clear checkbox.
        /// </summary>
        protected bool CanImportTruncateTable = false;

        /// <summary>
        /// Use base method to instantiate the collection
        /// </summary>
        public List<string> ImportFieldList = new List<string>();
        /// <summary>
        /// Target table for Import and for the optional delete before it; together with a non-empty
        /// ImportFieldList it makes the import button visible. It is written into both SQL
        /// statements as text, not as a parameter.
        /// </summary>
        public string ImportTableName = string.Empty;

        /// <summary>
        /// Use base method to instantiate the collection
        /// </summary>
        public List<string> ExportFieldList = new List<string>();
        /// <summary>
        /// File name handed to the export dialog; the export button is visible only when this is
        /// non-blank and ExportFieldList has entries.
        /// </summary>
        public string ExportFileName = string.Empty;

        #endregion



        #region Attributes protected from visual designer

        /// <summary>
        /// Last non-red fore color of the refresh label, captured in RefreshData so ShowRefreshDate
        /// can restore it after an error has turned the label red.
        /// </summary>
        private Color rdColor = Color.Black;

        #endregion

        /// <summary>
        /// Set by the abort button and read by Import after each inserted row; btnImport_Click
        /// clears it before every run.
        /// </summary>
        protected Boolean AbortImport = false;



        /// <summary>
        /// Wait cursor installed by SetBusyCursor; CursorStack holds the cursors it replaced, so
        /// nested busy sections restore them in reverse order.
        /// </summary>
        private Cursor waitCursor = new Cursor(Cursors.WaitCursor.Handle);
        private List<Cursor> CursorStack = new List<Cursor>();



        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public ModuleBaseDataX2Form()
        {
            InitializeComponent();

            // Created empty here; derived forms fill it before the form loads, because
            // ModuleBaseForm_Load attaches change handlers and colors only to the controls present
            // at that point.
            dataBoundControlList = new List<Control>();
        }

        /// <summary>
        /// Constructor. Initializes the form with a reference to the module it came from.
        /// </summary>
        /// <param name="module">A reference to the module this form came from.</param>
        public ModuleBaseDataX2Form(AvilysModuleBase module)
            : base(module)
        {
            InitializeComponent();

            dataBoundControlList = new List<Control>();

            pnlSearch.TitlePanel.Name = "pnlSearchTitle";
        }

        #endregion



        /// <summary>
        /// Timestamps of the last refresh: lastRefreshStarted is set on every RefreshData call and
        /// lastRefreshDate when a refresh finishes; their difference is the load time shown in the
        /// label. lastRefreshDate at MinValue means no refresh has finished yet.
        /// </summary>
        private DateTime lastRefreshDate = DateTime.MinValue;
        private string lastRefreshError = string.Empty;
        private DateTime lastRefreshStarted = DateTime.MinValue;

        #region WndProc key

        /// <summary>
        /// Set by WndProc when one of the listed system commands arrives and cleared by the
        /// SizeChanged handler, which also resumes the pnlRight layout that WndProc suspended.
        /// </summary>
        private bool isMaximizing = false;

        /// <summary>
        /// Suspends pnlRight's layout before specific system commands change the window size, so
        /// the panel is laid out after the size change rather than during it; every message is
        /// still passed to the base window procedure.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // In the designer, messages go straight to the base without any layout suspension.
            if (DesignMode)
            {
                base.WndProc(ref m);
                return;
            }
            if (m.Msg == 0x112)
            {
                // Only these four WParam values of that message set the flag; the layout stays
                // suspended until ModuleBaseDataX2Form_SizeChanged resumes it.
                if ((m.WParam == new IntPtr(0xF030)) || (m.WParam == new IntPtr(0xF032))
                    || (m.WParam == new IntPtr(0xF120)) || (m.WParam == new IntPtr(0xF122)))
                {
                    isMaximizing = true;
                    pnlRight.SuspendLayout();
                }
            }
            base.WndProc(ref m);
        }

        #endregion

        #region Busy Cursor functions

        /// <summary>
        /// Pushes the current cursor before showing the wait cursor; each call needs a matching
        /// SetIdleCursor to keep the stack balanced.
        /// </summary>
        private void SetBusyCursor()
        {
            CursorStack.Add(Cursor.Current);
            Cursor.Current = waitCursor;
        }

        /// <summary>
        /// Pops the most recently saved cursor and falls back to the default cursor when the stack
        /// is empty. For example, two nested SetBusyCursor calls starting from an arrow push arrow
        /// and then wait, and two SetIdleCursor calls restore wait and then arrow.
        /// </summary>
        private void SetIdleCursor()
        {
            if (CursorStack.Count > 0)
            {
                int i = CursorStack.Count - 1;
                Cursor.Current = CursorStack[i];
                CursorStack.RemoveAt(i);
            }
            else
                Cursor.Current = Cursors.Default;
        }

        #endregion

        #region Form load and UI functions

        // expanded state of left panel
        private int pnlLeftOldWidth = 0;
        // width of right panel
        private int pnlRightOldWidth = 0;
        // px to account for scrollbar when resizing (maximizing)
        private int pnlFullWidthDiff = 0;
        // proportion
        private double pnlProportion = 0;

        /// <summary>
        /// Runs the base load and then puts the form into its browsing state. saved, newRecord and
        /// bookMark are reset even in the designer. The initial width baseline is captured only if
        /// nothing has set it yet and both panels are already wider than zero.
        /// </summary>
        protected override void ModuleBaseForm_Load(object sender, EventArgs e)
        {
            saved = true;
            newRecord = false;
            bookMark = 0;

            if (DesignMode) return;

            if (pnlLeftOldWidth == 0 && pnlRightOldWidth == 0)
            {
                if (this.pnlLeft.Width > 0 && this.pnlRight.Width > 0)
                {
                    pnlLeftOldWidth = this.pnlLeft.Width;
                    pnlRightOldWidth = this.pnlRight.Width;
                    // pnlFullWidthDiff is the client width not taken by the buttons panel or the
                    // two panels, e.g. with client 784, left 340, right 337 and a buttons panel of
                    // width B it is 784 - B - 677, which covers the splitter and any scrollbar.
                    pnlFullWidthDiff = this.ClientSize.Width - this.pnlButtonsRight.Width - (pnlLeftOldWidth + pnlRightOldWidth); ;
                }
            }

            // With saved just reset to true, the three calls after the base load lock the detail
            // controls, give them the default background and hook their change events.
            base.ModuleBaseForm_Load(sender, e);

            EnableControls();
            SetDataBoundControlsColor();
            SetValueChangedEvent();

            if (txtSearch.CanFocus)
            {
                txtSearch.Focus();
            }

            AddX2Tooltips();
        }

        /// <summary>
        /// Only the abort button's tooltip is set here; the other tooltips are set in
        /// Translator_LanguageChanged.
        /// </summary>
        private void AddX2Tooltips()
        {
            stModuleBaseX.SetSuperTooltip(btnAbortImport, new DevComponents.DotNetBar.SuperTooltipInfo("", "", Hint_Tooltip_Abort, null, null, DevComponents.DotNetBar.eTooltipColor.Green));
        }

        /// <summary>
        /// This event fires when the user selects or unselects a different record in the list control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void MainList_SelectionChanged(object sender, EventArgs e)
        {
            // maintain form button state
            EnableControls();
        }

        /// <summary>
        /// This methods loops thru the controllist parameter and adds the dataBoundControl_DataChanged event to the event list of textbox controls.
        /// </summary>
        protected virtual void SetValueChangedEvent()
        {
            // TextBox changes arrive through TextChanged, CheckBox through CheckedChanged and
            // ComboBox through SelectedIndexChanged, all routed to dataBoundControl_DataChanged;
            // other control types get no handler. Each call adds the handlers again, so a second
            // call makes every change fire twice.
            foreach (Control c in dataBoundControlList)
            {
                if (c is TextBox)
                {
                    c.TextChanged += new EventHandler(this.dataBoundControl_DataChanged);
                }

                if (c is CheckBox)
                {
                    (c as CheckBox).CheckedChanged += new EventHandler(this.dataBoundControl_DataChanged);
                }

                if (c is ComboBox)
                {
                    (c as ComboBox).SelectedIndexChanged += new EventHandler(this.dataBoundControl_DataChanged);
                }
            }
        }

        /// <summary>
        /// This events fires when one of a DataBoundControl's values has been changed by a user.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void dataBoundControl_DataChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region Data managing functions

        /// <summary>
        /// This function gets the actual system's databate data into the application form.
        /// You should override this method in inheriting classes.
        /// </summary>
        protected virtual void GetData()
        {
            // The base only clears bindings and detail values, then throws outside the designer,
            // so an override that calls base.GetData() would fail at run time; overrides replace
            // it rather than extend it.
            UnbindControls();

            if (!DesignMode) throw new NotImplementedException("Method GetData() not overridden in descendent class.");
        }

        /// <summary>
        /// This function updates the list of databound data and sets the LastRefreshDate property.
        /// </summary>
        protected virtual void RefreshData()
        {
            // lastRefreshStarted is the start point of the load time that ShowRefreshDate
            // displays.
            lastRefreshStarted = DateTime.Now;

            if (DesignMode) return;

            // Re-entry guard: a refresh requested while GetData is still running, for instance
            // through message pumping, is dropped rather than queued.
            if (isRefreshing) return;

            // The label color is remembered only while it is not red, so the error color left by
            // an earlier failed refresh is never taken as the normal color.
            if (lblLastRefreshDate.ForeColor != Color.Red) 
                rdColor = lblLastRefreshDate.ForeColor;
            
            try
            {
                isRefreshing = true;

                // GetData is the override that loads dsMain and binds the controls; any exception
                // it throws reaches the caller after the finally block has cleared isRefreshing.
                GetData();

                lastRefreshDate = DateTime.Now;
                ShowRefreshDate();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                isRefreshing = false;
            }
        }

        /// <summary>
        /// Writes the refresh result into lblLastRefreshDate. A non-blank dataManager.ErrMsg turns
        /// the label red and leaves its text unchanged. Otherwise the label gets rdColor back and
        /// shows either the time alone, when dsMain is null, or the first table's row count, the
        /// time and the load duration. ReShowOnly re-renders with the stored time, as after a
        /// language change, and does nothing if no refresh has finished.
        /// </summary>
        protected virtual void ShowRefreshDate(bool ReShowOnly = false)
        {
            if (string.IsNullOrWhiteSpace(dataManager.ErrMsg))
                lblLastRefreshDate.ForeColor = rdColor;
            else
                lblLastRefreshDate.ForeColor = Color.Red;

            if (lblLastRefreshDate.ForeColor != Color.Red)
            {
                // A normal call stamps the finish time now, and that is the value the duration
                // below is measured against.
                if (!ReShowOnly)
                    lastRefreshDate = DateTime.Now;
                else if(lastRefreshDate.Equals(DateTime.MinValue))
                    return;

                if (dsMain == null)
                {
                    lblLastRefreshDate.Text = String.Format(Msg_LastRefreshDate, lastRefreshDate);
                }
                else
                {
                    int count = 0;
                    // With no tables the count shown is 0.
                    if (dsMain.Tables.Count > 0)
                    {
                        count = dsMain.Tables[0].Rows.Count;
                    }
                    // Duration format: hours and minutes appear only when non-zero and without
                    // padding, and the seconds carry four decimals. For example, 1 h 2 min 3.5 s
                    // gives "1:2:3.5000", 2 min 5 s gives "2:5.0000", and 45.25 s gives "45.2500".
                    TimeSpan t = lastRefreshDate - lastRefreshStarted;
                    string timetaken = string.Empty;
                    if(t.Hours > 0)
                    {
                        timetaken = t.Hours.ToString() + ":";
                    }
                    if(t.Hours > 0 || t.Minutes > 0)
                    {
                        timetaken = timetaken + t.Minutes.ToString() + ":";
                    }
                    timetaken = timetaken + (t.TotalSeconds - t.Minutes * 60 - t.Hours * 60 * 60).ToString("0.0000");
                    lblLastRefreshDate.Text = String.Format(Msg_LastRefreshDateAndCount, count, lastRefreshDate, timetaken);
                }
            }
        }

        /// <summary>
        /// This method loops over the dataBoundControlList parameter that contains textboxes and other controls that display actual data,
        /// sets the value of the Text field or the controls's tag property to the dataset’s field name.
        /// </summary>
        protected virtual void BindControls()
        {
            // Binds the registered detail controls to the first table of dsMain.
            BindControls(dataBoundControlList, dsMain);
        }

        /// <summary>
        /// This method loops over the controllist parameter that contains textboxes and other controls that display actual data, 
        /// sets the value of the Text field or the controls's tag property to the dataset’s field name.  
        /// </summary>
        /// <param name="controllist"></param>
        /// <param name="dataset"></param>
        protected virtual void BindControls(List<Control> controllist, DataSet dataset)
        {
            // Does nothing without a dataset or tables. Every binding targets Tables[0], so a
            // derived form's detail data must be in the first table.
            if (dataset == null || dataset.Tables.Count < 1) { return; }
            if (ehTextChanged == null)
                ehTextChanged = new EventHandler(this.dtpTextChanged);
            
            foreach (Control control in controllist)
            {
                // Each control is handled inside its own try, and the empty catch means a control
                // whose binding cannot be added is left unbound while the remaining controls are
                // still processed.
                try
                {
                    // ComboTreeSelector is handled before the Tag check because it takes its
                    // column names from its own BindingToCodeField and BindingToNameField
                    // properties. Each non-empty name is bound to BindingCode or BindingName
                    // respectively, and no Tag is needed.
                    if (control is Jalvorio.ComboTreeSelector.ComboTreeSelector)
                    {
                        (control as Jalvorio.ComboTreeSelector.ComboTreeSelector).DataBindings.Clear();

                        if ((control as Jalvorio.ComboTreeSelector.ComboTreeSelector).BindingToCodeField != null
                            && (control as Jalvorio.ComboTreeSelector.ComboTreeSelector).BindingToCodeField.Length > 0)
                        {
                            (control as Jalvorio.ComboTreeSelector.ComboTreeSelector).DataBindings.Add(
                                new Binding("BindingCode",
                                    dataset.Tables[0],
                                (control as Jalvorio.ComboTreeSelector.ComboTreeSelector).BindingToCodeField));
                        }
                        if ((control as Jalvorio.ComboTreeSelector.ComboTreeSelector).BindingToNameField != null &&
                            (control as Jalvorio.ComboTreeSelector.ComboTreeSelector).BindingToNameField.Length > 0)
                        {
                            (control as Jalvorio.ComboTreeSelector.ComboTreeSelector).DataBindings.Add(
                                new Binding("BindingName",
                                    dataset.Tables[0],
                                (control as Jalvorio.ComboTreeSelector.ComboTreeSelector).BindingToNameField));
                        }
                        continue;
                    }

                    // if no datasetfield name is given => try next control
                    if (control.Tag == null) continue;

                    // For every other type the Tag holds the column name, and the bound property
                    // depends on the type: Text for text boxes and labels, Checked for check
                    // boxes, SelectedIndex or SelectedValue for combo boxes, Rtf for rich text,
                    // Value for date and number inputs, and SelectedValue for ComboTree. The chain
                    // is tested top to bottom and only the first match is bound; a type that
                    // matches no branch is left as it is.
                    if (control is TextBox && control.Tag != null)
                    {
                        (control as TextBox).DataBindings.Clear();

                        (control as TextBox).DataBindings.Add(
                            new Binding("Text", dataset.Tables[0], control.Tag.ToString()));
                    }
                    else
                        if ((control is Label || control is DevComponents.DotNetBar.LabelX)
                            && control.Tag != null)
                        {
                            if (control is Label)
                            {
                                (control as Label).DataBindings.Clear();

                                (control as Label).DataBindings.Add(
                                    new Binding("Text", dataset.Tables[0], control.Tag.ToString()));
                            }
                            else
                                if (control is DevComponents.DotNetBar.LabelX)
                                {
                                    (control as DevComponents.DotNetBar.LabelX).DataBindings.Clear();

                                    (control as DevComponents.DotNetBar.LabelX).DataBindings.Add(
                                        new Binding("Text", dataset.Tables[0], control.Tag.ToString()));
                                }
                        }
                        else
                            if (control is CheckBox && control.Tag != null)
                            {
                                (control as CheckBox).DataBindings.Clear();

                                (control as CheckBox).DataBindings.Add(
                                    new Binding("Checked", dataset.Tables[0], control.Tag.ToString()));
                            }
                            else
                                if (control is DevComponents.DotNetBar.Controls.CheckBoxX && control.Tag != null)
                                {

                                    (control as DevComponents.DotNetBar.Controls.CheckBoxX).DataBindings.Clear();

                                    (control as DevComponents.DotNetBar.Controls.CheckBoxX).DataBindings.Add(
                                        new Binding("Checked", dataset.Tables[0], control.Tag.ToString()));
                                }
                                else
                                    if (control is DevComponents.DotNetBar.Controls.ComboBoxEx && control.Tag != null)
                                    {

                                        (control as DevComponents.DotNetBar.Controls.ComboBoxEx).DataBindings.Clear();
                                        // A ComboBoxEx is first bound by SelectedIndex, which puts
                                        // the item position into the column. If that binding is
                                        // refused, it falls back to SelectedValue as a ComboBox,
                                        // and if that fails too, the control is left unbound.
                                        try
                                        {
                                            (control as DevComponents.DotNetBar.Controls.ComboBoxEx).DataBindings.Add(
                                                  new Binding("SelectedIndex", dataset.Tables[0], control.Tag.ToString()));
                                        }
                                        catch
                                        {
                                            if (control is ComboBox && control.Tag != null)
                                            {
                                                (control as ComboBox).DataBindings.Clear();
                                                try
                                                {
                                                    (control as ComboBox).DataBindings.Add(
                                                                 new Binding("SelectedValue", dataset.Tables[0], control.Tag.ToString()));
                                                }
                                                catch
                                                {
                                                    (control as ComboBox).DataBindings.Clear();
                                                }
                                            }
                                        }
                                    }
                                    else
                                        if (control is ComboBox && control.Tag != null)
                                        {
                                            (control as ComboBox).DataBindings.Clear();
                                            // A plain ComboBox binds SelectedValue, so the column
                                            // holds the value of the chosen item; a failed binding
                                            // is cleared so no partial binding remains.
                                            try
                                            {
                                                (control as ComboBox).DataBindings.Add(
                                                    new Binding("SelectedValue", dataset.Tables[0], control.Tag.ToString()));
                                            }
                                            catch
                                            {
                                                (control as ComboBox).DataBindings.Clear();
                                            }
                                        }
                                        else
                                            if (control is RichTextBox && control.Tag != null)
                                            {
                                                (control as RichTextBox).DataBindings.Clear();

                                                (control as RichTextBox).DataBindings.Add(
                                                    new Binding("Rtf", dataset.Tables[0], control.Tag.ToString()));
                                            }
                                            else
                                                if (control is DevComponents.Editors.DateTimeAdv.DateTimeInput && control.Tag != null)
                                                {

                                                    (control as DevComponents.Editors.DateTimeAdv.DateTimeInput).DataBindings.Clear();
                                                    // Date inputs get a Format and a Parse handler. A
                                                    // DBNull or blank cell is shown as the control's
                                                    // minimum date, and that minimum is written back as
                                                    // empty text to a text column; DateFormat and
                                                    // DateParse do the conversions.
                                                    Binding dateBinding = new Binding("Value", dataset.Tables[0], control.Tag.ToString());
                                                    dateBinding.Format += new ConvertEventHandler(DateFormat);
                                                    dateBinding.Parse += new ConvertEventHandler(DateParse);
                                                    (control as DevComponents.Editors.DateTimeAdv.DateTimeInput).DataBindings.Add(dateBinding);
                                                }
                                                else
                                                    if (control is DevComponents.DotNetBar.Controls.ComboTree && control.Tag != null)
                                                    {
                                                        (control as DevComponents.DotNetBar.Controls.ComboTree).DataBindings.Clear();

                                                        (control as DevComponents.DotNetBar.Controls.ComboTree).DataBindings.Add(
                                                            new Binding("SelectedValue", dataset.Tables[0], control.Tag.ToString()));
                                                    }
                                                    else
                                                        if (control is DevComponents.Editors.IntegerInput && control.Tag != null)
                                                        {
                                                            (control as DevComponents.Editors.IntegerInput).DataBindings.Clear();

                                                            (control as DevComponents.Editors.IntegerInput).DataBindings.Add(
                                                                new Binding("Value", dataset.Tables[0], control.Tag.ToString()));
                                                        }
                                                        else
                                                            if (control is DevComponents.Editors.DoubleInput && control.Tag != null)
                                                            {
                                                                (control as DevComponents.Editors.DoubleInput).DataBindings.Clear();

                                                                (control as DevComponents.Editors.DoubleInput).DataBindings.Add(
                                                                    new Binding("Value", dataset.Tables[0], control.Tag.ToString()));
                                                            }
                                                            else
                                                                if (control is DateTimePicker && control.Tag != null)
                                                                {
                                                                    (control as DateTimePicker).DataBindings.Clear();

                                                                    // Same Format and Parse pair as for DateTimeInput,
                                                                    // so both date control types treat blank values the
                                                                    // same way.
                                                                    Binding dateBinding = new Binding("Value", dataset.Tables[0], control.Tag.ToString());
                                                                    dateBinding.Format += new ConvertEventHandler(DateFormat);
                                                                    dateBinding.Parse += new ConvertEventHandler(DateParse);
                                                                    (control as DateTimePicker).DataBindings.Add(dateBinding);
                                                                }
                                                                else
                                                                    if (control is DevComponents.DotNetBar.Controls.RichTextBoxEx && control.Tag != null)
                                                                    {
                                                                        (control as DevComponents.DotNetBar.Controls.RichTextBoxEx).DataBindings.Clear();

                                                                        (control as DevComponents.DotNetBar.Controls.RichTextBoxEx).DataBindings.Add(
                                                                            new Binding("Rtf", dataset.Tables[0], control.Tag.ToString()));
                                                                    }
                }
                catch
                {
                }
            }
        }

        private void dtpTextChanged(object sender, EventArgs e)
        {
            if (sender is DateTimePicker)
            {
                if ((sender as DateTimePicker).Value == (sender as DateTimePicker).MinDate)
                {
                    (sender as DateTimePicker).Value = (sender as DateTimePicker).MinDate;
                }
                else
                {
                }
            }
            else
            {

            }
        }

        /// <summary> 
        /// prepares the dbnull value from db for gui (dart char null, else text value (back to "device" format)). 
        /// </summary> 
        /// <param name="sender"></param> 
        /// <param name="cevent"></param> 
        private void DateFormat(object sender, ConvertEventArgs cevent)
        {
            // Format and Parse share this pair of handlers, which dispatch on DesiredType rather
            // than on direction. A request for string goes to DateParse, and a request for
            // DateTime is handled here, whichever event raised it; any other desired type is left
            // unchanged.
            if (cevent.DesiredType == typeof(System.String))
            {
                // Date to String conversion (CONTROL, COMBOBOX, MASKEDTEXTBOX) 
                DateParse(sender, cevent);
            }
            else
            {
                // String to Date conversion (DATABASE, TEXTBOX) 
                if (cevent.DesiredType == typeof(System.DateTime))
                {
                    // A DBNull cell becomes empty text through ToString, so it takes the blank
                    // branch. Blank maps to the picker's own MinDate for a DateTimePicker, whose
                    // Value cannot go below MinDate, and to DateTime.MinValue for other controls.
                    // Any other text is parsed with the current culture, and text that is not a
                    // date throws.
                    string value = cevent.Value.ToString();
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        if (sender is Binding)
                        {
                            IBindableComponent c = ((Binding)sender).BindableComponent;
                            if (c is DateTimePicker)
                            {
                                cevent.Value = (c as DateTimePicker).MinDate;
                            }
                            else cevent.Value = DateTime.MinValue;
                        }
                        else cevent.Value = DateTime.MinValue;
                    }
                    else cevent.Value = DateTime.Parse(value);
                }
            }
        }

        /// <summary> 
        /// prepares null value (dart char or dbnull) for db 
        /// </summary> 
        /// <param name="sender"></param> 
        /// <param name="cevent"></param> 
        private void DateParse(object sender, ConvertEventArgs cevent)
        {
            // Counterpart of DateFormat: a DateTime request is passed back to it, and a string
            // request turns the minimum date into empty text. DateTime.MinValue is always blank,
            // and a DateTimePicker's MinDate is blank for that picker's own binding. Any other
            // date becomes its default ToString text; the value is unboxed directly, so it must be
            // a DateTime here.
            if (cevent.DesiredType == typeof(System.DateTime))
            {
                // String to Date conversion (DATABASE, TEXTBOX) 
                DateFormat(sender, cevent);
            }
            else
            {
                // Date to String conversion (CONTROL, COMBOBOX, MASKEDTEXTBOX) 
                if (cevent.DesiredType == typeof(System.String))
                {
                    if ((DateTime)cevent.Value == DateTime.MinValue)
                    {
                        cevent.Value = string.Empty;
                    }
                    else
                    {
                        if (sender is Binding)
                        {
                            IBindableComponent c = ((Binding)sender).BindableComponent;                            
                            if (c is DateTimePicker)
                            {
                                if ((DateTime)cevent.Value == (c as DateTimePicker).MinDate)
                                {
                                    cevent.Value = string.Empty;
                                    return;
                                }
                            }
                        }
                        cevent.Value = ((DateTime)cevent.Value).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Unbinds all controls bound to the database.  
        /// </summary>
        protected virtual void UnbindControls()
        {
            // Unbinds the registered detail controls and empties them.
            UnbindControls(dataBoundControlList);
        }

        /// <summary>
        /// Unbinds all controls in the controllist parameter to the database.  
        /// </summary>
        /// <param name="controllist"></param>
        protected virtual void UnbindControls(List<Control> controllist)
        {
            // Clears the bindings on every listed control, then ResetDetails wipes their shown
            // values, so after an Add the detail area is blank instead of still showing the last
            // bound row.
            foreach (Control c in controllist)
            {
                c.DataBindings.Clear();
            }

            ResetDetails(controllist);
        }

        /// <summary>
        /// Enables and disables buttons depending on the Saved parameter and the contents of the text boxes.
        /// </summary>
        protected virtual void EnableControls()
        {
            // Passes the Saved property value, which is the saved field.
            EnableControls(dataBoundControlList, Saved);
        }

        /// <summary>
        /// Enables and disables buttons depending on the Saved parameter and the contents of the controllist and dataset parameters.
        /// </summary>
        protected virtual void EnableControls(List<Control> controllist, Boolean Saved)
        {
            // The Saved argument only decides whether pnlLeft and the list button panel get
            // re-enabled; nothing here disables them when it is false. Every other state below
            // reads the saved field: detail controls are editable exactly when unsaved, while the
            // search panel children and the main list are usable only when saved.
            if (Saved)
            {
                pnlLeft.Enabled = true;

                this.pnlDataListButtons.Enabled = true;
            }

            foreach (Control control in controllist)
            {
                control.Enabled = !saved;
            }

            foreach (Control control in pnlSearch.Controls)
            {
                control.Enabled = saved;
            }

            if (GetMainListControl() != null)
            {
                GetMainListControl().Enabled = saved;
            }

            // Rights compare PrivilegeLevel with >=, so a level passes every right at or below it,
            // and Administrator also passes by equality. Add needs Insert; Edit needs InsertEdit
            // and Delete needs InsertEditDelete, and both also need at least one row in dsMain's
            // first table. Without moduleUserParams, or while editing, all three are disabled.
            btnAdd.Enabled = (saved && moduleUserParams != null && (moduleUserParams.PrivilegeLevel == PrivilegeLevel.Administrator || moduleUserParams.PrivilegeLevel >= PrivilegeLevel.Insert));
            btnEdit.Enabled = (saved && moduleUserParams != null && (moduleUserParams.PrivilegeLevel == PrivilegeLevel.Administrator || moduleUserParams.PrivilegeLevel >= PrivilegeLevel.InsertEdit)
                 && dsMain != null && dsMain.Tables.Count > 0 && dsMain.Tables[0].Rows.Count > 0);
            btnDelete.Enabled = (saved && moduleUserParams != null && (moduleUserParams.PrivilegeLevel == PrivilegeLevel.Administrator || moduleUserParams.PrivilegeLevel >= PrivilegeLevel.InsertEditDelete)
                 && dsMain != null && dsMain.Tables.Count > 0 && dsMain.Tables[0].Rows.Count > 0);
            // Import and export are for administrators only. Each button's Tag stores 1 or 0 for
            // whether the form configured the feature, and Visible follows it; for example, an
            // empty ImportFieldList gives Tag 0 and hides the import button even for an
            // administrator. Export is also enabled only when rows exist.
            btnImport.Enabled = (saved && moduleUserParams != null && moduleUserParams.PrivilegeLevel == PrivilegeLevel.Administrator);
            btnImport.Tag = Convert.ToInt16(ImportFieldList.Count > 0 && !string.IsNullOrWhiteSpace(ImportTableName));
            btnImport.Visible = Convert.ToInt16(btnImport.Tag) == 1;
            bool canexport = saved && moduleUserParams != null && moduleUserParams.PrivilegeLevel == PrivilegeLevel.Administrator
                 && dsMain != null && dsMain.Tables.Count > 0 && dsMain.Tables[0].Rows.Count > 0;
            btnExport.Enabled = canexport;
            btnExport.Tag = Convert.ToInt16(ExportFieldList.Count > 0 && !string.IsNullOrWhiteSpace(ExportFileName));
            btnExport.Visible = Convert.ToInt16(btnExport.Tag) == 1;

            // Save and Cancel are available only while there are unsaved changes, the opposite of
            // the list buttons.
            btnSave.Enabled = !saved;
            btnCancel.Enabled = !saved;

            // Resets the cursor directly, which also replaces any wait cursor a caller is still
            // showing.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// This function should return wether or not the data within a forms databound controls are valid.
        /// It is called before a data is saved.
        /// </summary>
        protected virtual Boolean ValidateUserInput()
        {
            // btnSave_Click calls this before saving, and the base throws outside the designer;
            // returning false stops the save and leaves the form in edit mode.
            if (!DesignMode) throw new NotImplementedException("Method ValidateUserInput() not overridden in descendent class.");
            return true;
        }

        /// <summary>
        /// This function should return a dataEntityEx object.
        /// It is called before a data is saved.
        /// </summary>
        /// <param name="populateValuesFromControls"></param>
        protected virtual void NewDataEntityEx(Boolean populateValuesFromControls)
        {
            // Overrides must create dataEntityEx, filled from the detail controls when
            // populateValuesFromControls is true. btnSave_Click passes true, and btnDelete_Click
            // passes false and then loads the entity from the selected row.
            if (!DesignMode) throw new NotImplementedException("Method NewDataEntityEx(bool populateValuesFromControls) not overridden in descendent class.");
        }

        /// <summary>
        /// Returns the default data color, if saved is true, or the new data color, if saved is false.
        /// </summary>
        /// <param name="saved">Indicates which color should be used: default or new data color.</param>
        /// <returns></returns>
        protected virtual Color GetDataColor(Boolean saved)
        {
            // Saved data gets the system Control color and unsaved data a fixed RGB(225, 255, 225)
            // tint; SetDataBoundControlsColor applies the result to the registered controls.
            if (saved)
            {
                return Color.FromKnownColor(KnownColor.Control);
            }
            else
            {
                return Color.FromArgb(225, 255, 225);
            }
        }

        #endregion
        #region Properties

        /// <summary>
        /// A Property to get or set wether the data being displayed has been saved to the database or not.
        /// </summary>
        public virtual Boolean Saved
        {
            get { return saved; }
            set
            {
                // The field is updated before the Created check, so setting Saved during
                // construction only records the value; the UI update and the notification happen
                // only once the control has been created.
                saved = value;

                if (!this.Created) return;

                // The buttons and colors are updated before listeners are told, so a
                // DataStateChanged handler sees the form already in its new state.
                EnableControls();
                SetDataBoundControlsColor();

                if (dataStateChanged != null)
                {
                    dataStateChanged(value);
                }
            }
        }

        #endregion
        #region Events
        /// <summary>
        /// A Event that can be handled by clients.  
        /// 
        /// This Event is raised when the Saved Property is altered.
        /// </summary>
        public event DataStateChangedHandler DataStateChanged
        {
            // Custom accessors add to and remove from the private dataStateChanged delegate, which
            // the Saved setter invokes.
            add { dataStateChanged += value; }
            remove { dataStateChanged -= value; }
        }

        #endregion
        #region Basic Button Functions

        /// <summary>
        /// This function kicks in when the user hits the Add New button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnAdd_Click(object sender, EventArgs e)
        {
            // newRecord makes btnSave_Click take bookMark from dataManager.NewId. Unbinding clears
            // the detail controls, so whatever is typed next goes only into the entity built by
            // NewDataEntityEx and not into the current row.
            newRecord = true;
            Saved = false;
            UnbindControls();
        }

        /// <summary>
        /// This function kicks in when the user hits the Edit Record button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnEdit_Click(object sender, EventArgs e)
        {
            // Edit keeps the controls bound, so changes are written into the current row of dsMain
            // as they are made; btnCancel_Click reverts them with RejectChanges.
            newRecord = false;
            Saved = false;

            // Shows every page of the detail area's tab controls while editing; ShowTabPagesOnEdit
            // set to false turns this off.
            if (this.ShowTabPagesOnEdit)
            {
                // show all tabpages
                ShowTabPages(this);
            }
        }

        /// <summary>
        /// A virtual helper function to set all pages of a tabpage visible
        /// </summary>
        protected virtual void ShowTabPages(Control control)
        {
            // Shows the control itself when it is a TabPage or SuperTabControlPanel, then walks
            // its children. Containers are visited recursively, which shows them in turn if they
            // are pages, and childless pages are shown directly; other controls are left as they
            // are.
            if (DesignMode) return;
            
            if (control is TabPage || control is DevComponents.DotNetBar.SuperTabControlPanel)
            {
                control.Show();
            }

            foreach (Control child in control.Controls)
            {
                // if this control is a container => resursive call
                if (child.Controls.Count > 0)
                {
                    ShowTabPages(child);
                    continue;
                }
                if (child is TabPage || child is DevComponents.DotNetBar.SuperTabControlPanel)
                {
                    child.Show();
                    continue;
                }
            }
        }

        /// <summary>
        /// This function kicks in when the user hits the Delete Record button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void btnDelete_Click(object sender, EventArgs e)
        {
            // The base RowSelected returns false, so deletion does nothing until a derived form
            // overrides it.
            if (RowSelected())
            {
                NewDataEntityEx(false);

                try
                {
                    // The entity is loaded from the dsMain row whose id equals GetCurrentId, found
                    // by GetDataSetCurrentRowIndex on the column GetIdFieldName names. After the
                    // delete, the list is reloaded, the controls are unbound and rebound to the
                    // new data, and the buttons are updated for the new row count.
                    dataEntityEx.LoadFromDataSet(dsMain, GetDataSetCurrentRowIndex(GetCurrentId(), GetIdFieldName()));
                    dataEntityEx.Delete();

                    RefreshData();
                    UnbindControls();
                    BindControls();
                    EnableControls();
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// This function kicks in when the user hits the save button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnSave_Click(object sender, EventArgs e)
        {
            // Does nothing outside edit mode; EnableControls also disables the Save button then.
            if (saved) { return; }

            if (ValidateUserInput() == false)
            {
                return;
            }

            // NewDataEntityEx(true) builds dataEntityEx from the detail controls. If Save throws,
            // the exception propagates with the form still in edit mode, because Saved is set only
            // after a successful Save.
            NewDataEntityEx(true);

            try
            {
                dataEntityEx.Save();
                this.Saved = true;

                // bookMark is taken from dataManager.NewId for an insert and from GetCurrentId for
                // an edit, before RefreshData reloads the list.
                if (newRecord)
                {
                    bookMark = dataManager.NewId;
                }
                else
                {
                    bookMark = GetCurrentId();
                }

                newRecord = false;
                // After the reload, the controls are rebound, the buttons refreshed and
                // SelectCurrentRecord called. The base SelectCurrentRecord always throws, so
                // derived forms must override it for a save to finish without an exception, even
                // though the data is already stored.
                RefreshData();
            }
            catch
            {
                throw;
            }
            BindControls();
            EnableControls();
            SelectCurrentRecord();
        }

        /// <summary>
        /// This function kicks in when the user hits the cancel button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnCancel_Click(object sender, EventArgs e)
        {
            // The base handler runs first, and then the edit state is dropped.
            base.btnCancel_Click(sender, e);

            UnbindControls();

            this.Saved = true;
            this.newRecord = false;

            // RejectChanges reverts every uncommitted change in the dataset, including edits
            // written through the bindings during Edit, and the main list is invalidated so it
            // repaints the restored values. After an Add nothing was written to the table, so
            // rebinding alone shows the bound row again.
            if (dsMain != null && dsMain.Tables.Count > 0 && dsMain.Tables[0].Rows.Count > 0)
            {
                dsMain.RejectChanges();

                if (GetMainListControl() != null)
                {
                    GetMainListControl().Invalidate();
                }
            }

            BindControls();
        }

        #endregion
        #region Helper Functions

        /// <summary>
        /// This method returns a control list with the main data (list) bound.
        /// </summary>
        /// <returns></returns>
        protected virtual Control GetMainListControl()
        {
            // Derived forms return the control that lists dsMain; null, the default, makes
            // EnableControls and btnCancel_Click skip the list.
            return null;
        }

        /// <summary>
        /// This method returns the currently selected row in the main list control.
        /// </summary>
        /// <returns></returns>
        protected virtual Boolean RowSelected()
        {
            // The default false keeps btnDelete_Click from acting; derived forms report whether
            // the list has a selection.
            return false;
        }

        /// <summary>
        /// This function returns the current row index within the dataset this application is operating on.
        /// </summary>
        /// <param name="id">the record Id</param>
        /// <param name="idFieldName">the name of the ID field</param>
        /// <returns></returns>
        protected virtual int GetDataSetCurrentRowIndex(int id, String idFieldName)
        {
            // Finds the index of id in the first table of dsMain and returns -1 when there is no
            // data. If idFieldName, compared case-insensitively, is not part of the primary key,
            // the key is replaced by that single column, which Rows.Find needs; this changes
            // dsMain for later callers. Errors from Find are logged and give -1, but an error
            // while setting the key is not caught here.
            if (dsMain == null || dsMain.Tables.Count == 0) return -1;

            Boolean pkFound = false;

            foreach (DataColumn dc in dsMain.Tables[0].PrimaryKey)
            {
                if (dc.ColumnName.ToUpper() == idFieldName.ToUpper())
                {
                    pkFound = true;
                    break;
                }
            }

            if (!pkFound)
            {
                DataColumn[] pk = new DataColumn[1];
                // Setting the key throws if the column holds duplicate or null values.
                pk[0] = dsMain.Tables[0].Columns[idFieldName];
                dsMain.Tables[0].PrimaryKey = pk;
            }

            int found = -1;

            try
            {
                found = dsMain.Tables[0].Rows.IndexOf(dsMain.Tables[0].Rows.Find(id));
            }
            catch (Exception ex)
            {
                AvilysGlobal.WriteLog(ex.ToString(), "ModuleBaseX2Exception");
            }

            return found;
        }

        /// <summary>
        /// This function returns the current row index within the dataset this application is operating on.
        /// </summary>
        /// <param name="id">the record Id</param>
        /// <param name="idFieldName">the name of the ID field</param>
        /// <returns></returns>
        protected virtual int GetDataSetCurrentRowIndex(int id, String idFieldName, DataSet dsToSearch)
        {
            // Same lookup as the overload above, but on the given dataset and without a try/catch,
            // so a failing Find reaches the caller; the key change applies to that dataset.
            if ((dsToSearch == null) || (dsToSearch.Tables.Count == 0))
                return -1;

            Boolean pkFound = false;

            foreach (DataColumn dc in dsToSearch.Tables[0].PrimaryKey)
            {
                if (dc.ColumnName.ToUpper() == idFieldName.ToUpper())
                {
                    pkFound = true;
                    break;
                }
            }

            if (!pkFound)
            {
                DataColumn[] pk = new DataColumn[1];
                pk[0] = dsToSearch.Tables[0].Columns[idFieldName];
                dsToSearch.Tables[0].PrimaryKey = pk;
            }

            return dsToSearch.Tables[0].Rows.IndexOf(dsToSearch.Tables[0].Rows.Find(id));
        }

        #endregion
        #region User Controls' handling

        /// <summary>
        /// Expanding the search panel moves the focus into the search box; collapsing it does
        /// nothing.
        /// </summary>
        protected virtual void pnlSearch_ExpandedChanged(object sender, DevComponents.DotNetBar.ExpandedChangeEventArgs e)
        {
            if (DesignMode) return;

            if (e.NewExpandedValue)
            {
                if (txtSearch.CanFocus)
                {
                    txtSearch.Focus();
                }
            }
        }

        /// <summary>
        /// Enter typed into the search box runs the same code as the search button.
        /// </summary>
        protected virtual void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btnSearch_Click(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Clears the shown values of the registered controls without touching their bindings.
        /// </summary>
        protected virtual void ResetDetails()
        {
            ResetDetails(dataBoundControlList);
        }

        protected virtual void ResetDetails(List<Control> controllist)
        {
            // Text, date and combo controls are reset with ResetText, and check boxes are
            // unchecked; number inputs, labels and other types keep their values.
            foreach (Control c in controllist)
            {
                if (c is TextBox || c is DateTimePicker || c is ComboBox || c is DevComponents.DotNetBar.Controls.TextBoxX
                    || c is DevComponents.Editors.DateTimeAdv.DateTimeInput || c is DevComponents.DotNetBar.Controls.ComboBoxEx)
                    c.ResetText();
                else
                    if (c is CheckBox)
                        (c as CheckBox).Checked = false;
                    else
                        if (c is DevComponents.DotNetBar.Controls.CheckBoxX)
                            (c as DevComponents.DotNetBar.Controls.CheckBoxX).Checked = false;
            }
        }

        /// <summary>
        /// Reloads the list: the list area is hidden and the panels disabled while RefreshData
        /// runs, and the finally block puts them back.
        /// </summary>
        protected virtual void btnSearch_Click(object sender, EventArgs e)
        {
            if (DesignMode) return;

            SetBusyCursor();
            
            try
            {
                // clear current selection
                ResetDetails();

                // make sure everything is hidden
                pnlDataListContainer.Visible = false;
                // The list container's children are made visible and the import error box and
                // progress panel hidden, so a list hidden by an earlier import shows again when
                // the container reappears.
                foreach (Control ctl in pnlDataListContainer.Controls)
                {
                    ctl.Visible = true;
                }
                tbErrors.Visible = false;
                pnlProgress.Visible = false;

                pnlDataListContainer.Visible = false;

                // disable panels during retrieve
                pnlRight.Enabled = false;
                pnlLeft.Enabled = false;
                pnlButtonsRight.Enabled = false;

                // Any exception from RefreshData propagates after the finally block has restored
                // the UI.
                RefreshData();
            }
            finally
            {
                // enable again to allow drop downs's elements to be selectable. The finally block
                // restores the panels, the cursor and the button states even if RefreshData throws.
                pnlRight.Enabled = true;
                pnlLeft.Enabled = true;
                pnlButtonsRight.Enabled = true;
                pnlDataListContainer.Visible = true;
                this.Enabled = true;
                // SetIdleCursor pops the wait cursor, then EnableControls sets the default cursor
                // and recomputes the buttons for the new row count.
                SetIdleCursor();
                EnableControls();
            }
        }

        /// <summary>
        /// Applies GetDataColor(saved) to each registered control. Standard input controls,
        /// ComboTree, ListView and RichTextBoxEx take BackColor, while DateTimeInput, IntegerInput
        /// and DoubleInput are painted through BackgroundStyle.BackColor; check boxes and labels
        /// keep their color.
        /// </summary>
        protected virtual void SetDataBoundControlsColor()
        {
            foreach (Control c in dataBoundControlList)
            {
                if (c is TextBox || c is ComboBox || c is CheckedListBox || c is DevComponents.DotNetBar.Controls.ComboTree
                    || c is RichTextBox || c is DevComponents.DotNetBar.Controls.RichTextBoxEx || c is ListView)
                {
                    c.BackColor = GetDataColor(saved);
                }
                else
                    if (c is DevComponents.Editors.DateTimeAdv.DateTimeInput)
                    {
                        (c as DevComponents.Editors.DateTimeAdv.DateTimeInput).BackgroundStyle.BackColor = GetDataColor(saved);
                    }
                    else
                        if (c is DevComponents.Editors.IntegerInput)
                        {
                            (c as DevComponents.Editors.IntegerInput).BackgroundStyle.BackColor = GetDataColor(saved);
                        }
                        else
                            if (c is DevComponents.Editors.DoubleInput)
                            {
                                (c as DevComponents.Editors.DoubleInput).BackgroundStyle.BackColor = GetDataColor(saved);
                            }
            }
        }

        /// <summary>
        /// Must return the id of the selected record; btnDelete_Click and btnSave_Click use it, and
        /// the base throws outside the designer.
        /// </summary>
        protected virtual int GetCurrentId()
        {
            if (!DesignMode) throw new NotImplementedException("Method GetCurrentId() not overridden in descendent class.");
            return -1;
        }

        /// <summary>
        /// Names the id column for GetDataSetCurrentRowIndex, which may make it the primary key of
        /// the first table.
        /// </summary>
        protected virtual String GetIdFieldName()
        {
            if (!DesignMode) throw new NotImplementedException("Method GetIdFieldName() not overridden in descendent class.");
            return "";
        }

        /// <summary>
        /// Called at the end of btnSave_Click after the reload; the base throws unconditionally,
        /// including in the designer.
        /// </summary>
        protected virtual void SelectCurrentRecord()
        {
            throw new NotImplementedException("Method SelectCurrentRecord() not overridden in descendent class.");
        }

        /// <summary>
        /// Takes the widths after the user drags the splitter as the new baseline, so later window
        /// resizes keep this split rather than the initial one.
        /// </summary>
        private void splLeft_SplitterMoved(object sender, SplitterEventArgs e)
        {
            pnlLeftOldWidth = this.pnlLeft.Width;
            pnlRightOldWidth = this.pnlRight.Width;
            pnlFullWidthDiff = this.ClientSize.Width - this.pnlButtonsRight.Width - (pnlLeftOldWidth + pnlRightOldWidth); ;
        }

        /// <summary>
        /// Reapplies every tooltip after the base handler has run, so the tooltips pick up the
        /// current Hint_ texts and button captions. ShowRefreshDate(true) rewrites the refresh
        /// label with the current message template and keeps the stored refresh time.
        /// </summary>
        protected override void Translator_LanguageChanged(string Language)
        {
            base.Translator_LanguageChanged(Language);

            AddSuperTooltip(btnSearch, btnSearch.Text, Hint_btnSearch);
            AddSuperTooltip(btnExport, btnExport.Text, Hint_btnExport);
            AddSuperTooltip(btnImport, btnImport.Text, Hint_btnImport);
            AddSuperTooltip(btnAdd, btnAdd.Text, Hint_btnAdd);
            AddSuperTooltip(btnEdit, btnEdit.Text, Hint_btnEdit);
            AddSuperTooltip(btnDelete, btnDelete.Text, Hint_btnDelete);
            AddSuperTooltip(txtSearch, "", Hint_txtSearch);
            AddSuperTooltip(pnlSearch, pnlSearch.Text, Hint_pnlSearch);
            AddSuperTooltip(lblLastRefreshDate, "", Hint_lblLastRefreshDate);

            ShowRefreshDate(true);
        }

        #endregion

        /// <summary>
        /// Keeps pnlLeft at the same share of the available width when the form is resized. It also
        /// resumes pnlRight's layout after a maximize caught by WndProc, and it restores the left
        /// padding when the form is auto-scaled.
        /// </summary>
        private void ModuleBaseDataX2Form_SizeChanged(object sender, EventArgs e)
        {
            if (DesignMode) return;

            if (isMaximizing)
            {
                isMaximizing = false;
                this.pnlRight.ResumeLayout();
            }

            // An AutoScaleFactor width other than 1 means the form was scaled; in that case the
            // padding is set back to 13, 13, 13, 35.
            if (this.AutoScaleFactor.Width != 1)
            {
                if (this.pnlLeft.Padding.Left != 13)
                {
                    this.pnlLeft.Padding = new Padding(13, 13, 13, 35);
                }
            }

            // get initial widths
            if (pnlLeftOldWidth == 0 && pnlRightOldWidth == 0)
            {
                if (this.pnlLeft.Width > 0 && this.pnlRight.Width > 0)
                {
                    if (this.AutoScaleFactor.Width != 1)
                    {
                        pnlFullWidthDiff = this.ClientSize.Width - this.pnlButtonsRight.Width - (this.pnlLeft.Width + this.pnlRight.Width);

                        pnlLeftOldWidth = this.pnlLeft.Width;
                        pnlRightOldWidth = this.ClientSize.Width - pnlLeftOldWidth - this.pnlButtonsRight.Width - pnlFullWidthDiff;
                    }
                    else
                    {
                        pnlLeftOldWidth = this.pnlLeft.Width;
                        pnlRightOldWidth = this.pnlRight.Width;
                        pnlFullWidthDiff = this.ClientSize.Width - this.pnlButtonsRight.Width - (pnlLeftOldWidth + pnlRightOldWidth); ;
                    }
                }
            }
            // resize left panel
            else
            {
                if (this.pnlLeft.Width <= 0 && this.pnlRight.Width <= 0)
                { }
                else
                {
                    // The ratio comes from the baseline widths, not the current ones, so repeated
                    // resizes do not drift. Example: a baseline of left 340 and right 337 gives
                    // 340 / 677 ≈ 0.502; if the space for the two panels grows to 1354, pnlLeft
                    // becomes 680 and the fill-docked pnlRight takes the rest. Midpoints round to
                    // even.
                    pnlProportion = (1.0 * pnlLeftOldWidth) / (pnlLeftOldWidth + pnlRightOldWidth);
                    double newwidth = pnlProportion * (this.ClientSize.Width - this.pnlButtonsRight.Width - pnlFullWidthDiff);
                    this.pnlLeft.Width = Convert.ToInt16(Math.Round(newwidth, MidpointRounding.ToEven));
                }
            }
        }

        protected virtual void pnlRight_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the detail panel collapses or expands the list panel through the
            // splitter.
            splLeft.Expanded = !splLeft.Expanded;
        }

        protected virtual void btnExport_Click(object sender, EventArgs e)
        {
            // Exports the first table of dsMain, restricted to ExportFieldList. The table is
            // copied so removing columns leaves the bound data alone, and its primary key is
            // cleared because a key column cannot be removed. Columns are removed from the end so
            // the remaining indexes stay valid, and names are matched case-sensitively.
            if (this.ExportFieldList.Count < 1) return;

            this.pnlDataListContainer.Visible = false;

            // Processes pending messages so the hidden list is repainted away before the copy
            // starts.
            Application.DoEvents();

            try
            {
                DataTable exportdata = this.dsMain.Tables[0].Copy();
                exportdata.PrimaryKey = null;

                for (int i = exportdata.Columns.Count - 1; i >= 0; i--)
                {
                    DataColumn dc = exportdata.Columns[i];
                    if (!this.ExportFieldList.Contains(dc.ColumnName))
                    {
                        try
                        {
                            exportdata.Columns.RemoveAt(i);
                            System.Threading.Thread.Sleep(10);
                        }
                        catch (Exception ex)
                        {
                            // A failure is logged only if the column is still present, meaning the
                            // removal really did not happen.
                            if (exportdata.Columns.Count > i)
                                AvilysGlobal.WriteLog(ex.ToString(), "ModuleBaseX2Exception");
                        }
                    }
                }
                // The export dialog receives ExportFileName, the trimmed table and the module, and
                // is disposed once closed. The finally block reloads and shows the list even if
                // the copy or the dialog throws.
                frmExport form = new Jalvorio.Oblenex.Module.frmExport(ExportFileName, exportdata, this.module);
                form.ShowDialog();
                form.Dispose();
                form = null;
            }
            finally
            {
                this.RefreshData();
                this.pnlDataListContainer.Visible = true;
            }
        }

        protected virtual void btnImport_Click(object sender, EventArgs e)
        {
            // Runs an import: the dialog collects the source data and the delete option, the list
            // area is swapped for the progress panel and error box, an optional delete runs first,
            // and Import inserts the rows. With an empty ImportFieldList nothing happens.
            if (this.ImportFieldList.Count < 1) return;

            frmImport form = new frmImport(this.ImportTableName, this.dsMain, this.module);

            try
            {
                // The option to clear the table first is offered only where the form allows it.
                // Its effect is handled below through DeleteBeforeImport.
                form.cbClearBeforeImport.Visible = CanImportTruncateTable;

                // The dialog receives the configured columns one by one through its FieldList.
                foreach (string f in this.ImportFieldList)
                {
                    form.FieldList.Add(f);
                }
                if (form.ShowDialog() == DialogResult.OK)
                {
                    foreach (Control c in this.pnlDataListContainer.Controls)
                        c.Visible = false;
                    this.pnlProgress.Visible = true;
                    this.tbErrors.Visible = true;

                    // During the import only the list panel stays enabled, so the abort button
                    // remains clickable while the list buttons, the search panel and the
                    // right-hand button panel are locked.
                    this.pnlLeft.Enabled = true;
                    this.pnlDataListButtons.Enabled = false;
                    this.pnlButtonsRight.Enabled = false;
                    this.pnlSearch.Enabled = false;
                    this.pnlDataListContainer.Enabled = true;

                    this.btnAbortImport.Enabled = true;

                    progressBar.Value = 0;
                    // Repaints before the long-running work starts.
                    Application.DoEvents();

                    // Cleared before each run so an abort from a previous import does not stop
                    // this one at its first row.
                    AbortImport = false;

                    if (form.DeleteBeforeImport)
                    {
                        // The delete is limited to the current user's PARTNERID, passed as a
                        // parameter, while the table name is written into the text. The result of
                        // Execute replaces dsMain.
                        string deletecmd = @"delete from " + this.ImportTableName +
                                              " where PARTNERID = @PARTNERID";
                        List<AvilysDbParam> parambag = new List<AvilysDbParam>();
                        AvilysDbParam param1 = new AvilysDbParam("PARTNERID", AvilysDbType.Double, this.module.ModuleExecParam.UserParams.User.PartnerId_Value);
                        parambag.Add(param1);
                        this.dsMain = this.dataManager.Execute(deletecmd, DataCommandType.NonQuery, parambag);
                        param1 = null;
                        parambag.Clear();
                        parambag = null;

                        // A failed delete asks whether to import anyway: No restores the panels
                        // and ends here, and Yes goes on with the old rows still present. A
                        // successful delete is logged as a data delete of the table.
                        if (!this.dataManager.Result)
                        {
                            if
                            (
                                MessageBoxAvilys.Show(Msg_CannotDeleteBeforeImport, Msg_Error,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Error) != System.Windows.Forms.DialogResult.Yes
                            )
                            {
                                // abort import => show controls again

                                tbErrors.Visible = false;
                                pnlProgress.Visible = false;

                                this.pnlLeft.Enabled = true;
                                this.pnlDataListButtons.Enabled = true;
                                this.pnlButtonsRight.Enabled = true;
                                this.pnlSearch.Enabled = true;
                                this.pnlDataListContainer.Enabled = true;

                                this.btnAbortImport.Enabled = false;

                                return;
                            }
                        }
                        else
                        {
                            this.module.LogUserAction(AvilysModuleActionLogType.DataDelete, this.ImportTableName);
                        }
                    }

                    // On success, the list replaces the progress panel, all panels are enabled and
                    // the data is reloaded. On failure or abort, the panels are enabled but the
                    // progress panel and error box stay in place so the errors remain readable;
                    // the next search brings the list back.
                    if (Import(form.dsImport.Tables[0]))
                    {
                        foreach (Control c in this.pnlDataListContainer.Controls)
                            c.Visible = true;
                        tbErrors.Visible = false;
                        pnlProgress.Visible = false;

                        this.pnlLeft.Enabled = true;
                        this.pnlDataListButtons.Enabled = true;
                        this.pnlButtonsRight.Enabled = true;
                        this.pnlSearch.Enabled = true;
                        this.pnlDataListContainer.Enabled = true;

                        this.btnAbortImport.Enabled = false;

                        RefreshData();
                    }
                    else
                    {
                        this.pnlLeft.Enabled = true;
                        this.pnlDataListButtons.Enabled = true;
                        this.pnlButtonsRight.Enabled = true;
                        this.pnlSearch.Enabled = true;
                    }
                }
                else
                {
                    // A cancelled dialog still reloads the list.
                    RefreshData();
                }
            }
            finally
            {
                // The dialog is disposed in every case, including when the import throws.
                if (form != null && !form.IsDisposed)
                    form.Dispose();
                form = null;
            }
        }

        /// <summary>
        /// Inserts the rows of importdata into ImportTableName, one statement per row, with the
        /// current user's PARTNERID added. Errors from a row are collected in tbErrors and the loop
        /// goes on. The method returns true only when no error was recorded and the import was not
        /// aborted.
        /// </summary>
        public virtual bool Import(DataTable importdata)
        {
            progressBar.Maximum = importdata.Rows.Count;
            progressBar.Value = 0;
            tbErrors.Text = string.Empty;

            try
            {
                foreach (DataColumn dc in importdata.Columns)
                {
                    // Column names are written into the SQL text, so each must start with a letter
                    // or underscore and contain only letters, digits and underscores; a name such
                    // as "FIRST NAME" stops the import before anything is written.
                    if (!Regex.IsMatch(dc.ColumnName, @"^[A-Za-z_][A-Za-z0-9_]*$"))
                    {
                        tbErrors.AppendText("Invalid column name: " + dc.ColumnName + '\n');
                        return false;
                    }
                }

                // The column and parameter lists are built from the last column to the first and
                // end with PARTNERID. Example: for a table t with columns NAME and CODE the
                // statement is "insert into t(CODE, NAME, PARTNERID) VALUES(@CODE, @NAME,
                // @PARTNERID);", with the table name in lower case.
                StringBuilder sb = new StringBuilder("insert into ");
                sb.Append(ImportTableName.ToLower());
                sb.Append("(");

                for (int i = importdata.Columns.Count - 1; i >= 0; i--)
                {
                    sb.Append(importdata.Columns[i].ColumnName);
                    sb.Append(", ");
                }
                sb.Append("PARTNERID) VALUES(");
                for (int i = importdata.Columns.Count - 1; i >= 0; i--)
                {
                    sb.Append("@");
                    sb.Append(importdata.Columns[i].ColumnName);
                    sb.Append(", ");
                }
                sb.Append("@PARTNERID);");

                List<AvilysDbParam> parambag = new List<AvilysDbParam>();
                AvilysDbParam param = null;
                // One parameter object per column is created up front and reused for every row;
                // PARTNERID is first in the bag, and its value stays the same for all rows.
                AvilysDbParam paramPartnerID = new AvilysDbParam("PARTNERID", AvilysDbType.Double, this.module.ModuleExecParam.UserParams.User.PartnerId_Value);
                parambag.Add(paramPartnerID);

                for (int i = importdata.Columns.Count - 1; i >= 0; i--)
                {
                    string fieldname = importdata.Columns[i].ColumnName;

                    // The parameter type comes from the column name, case-sensitively: ISACTIVE
                    // anywhere gives Binary, DATE anywhere or a UTC_ prefix gives DateTime, and
                    // anything else gives Object. For example, UPDATEDATE gets a DateTime
                    // parameter, while updatedate gets Object.
                    if (fieldname.Contains("ISACTIVE"))
                        param = new AvilysDbParam(importdata.Columns[i].ColumnName, AvilysDbType.Binary, null);
                    else
                        if (fieldname.Contains("DATE") || fieldname.StartsWith("UTC_"))
                            param = new AvilysDbParam(importdata.Columns[i].ColumnName, AvilysDbType.DateTime, null);
                        else
                            param = new AvilysDbParam(importdata.Columns[i].ColumnName, AvilysDbType.Object, null);

                    parambag.Add(param);
                }

                string valuelistused = string.Empty;
                // Rows are inserted from last to first. Each row assigns a value to every
                // parameter except PARTNERID, so no value carries over from the previous row.
                for (int irow = importdata.Rows.Count - 1; irow >= 0; irow--)
                {
                    valuelistused = ImportTableName.ToLower() + " ";

                    for (int iparam = parambag.Count - 1; iparam >= 0; iparam--)
                    {
                        param = parambag[iparam];
                        string paramName = param.ParameterName;

                        if (paramName.CompareTo("PARTNERID") != 0)
                        {
                            try
                            {
                                // Field<object> returns null for DBNull, which becomes
                                // DBNull.Value, and a missing column or a failed conversion is
                                // caught and also becomes DBNull.Value. ISACTIVE values that
                                // cannot be converted to a Boolean are stored as true, and DATE
                                // and UTC_ values go through Convert.ToDateTime.
                                object val = importdata.Rows[irow].Field<object>(paramName);
                                if (val != null)
                                {
                                    if (paramName.Contains("ISACTIVE"))
                                    {
                                        try
                                        {
                                            param.Value = System.Convert.ToBoolean(val);
                                        }
                                        catch
                                        {
                                            param.Value = true;
                                        }
                                    }
                                    else
                                        if (paramName.Contains("DATE") || paramName.StartsWith("UTC_"))
                                            param.Value = System.Convert.ToDateTime(val);
                                        else
                                            param.Value = val;
                                }
                                else
                                    param.Value = DBNull.Value;
                            }
                            catch
                            {
                                param.Value = DBNull.Value;
                            }
                        }

                        // Builds the log text for the row: the lower-cased table name, then NAME
                        // 'value' pairs in reverse bag order, e.g. "t NAME 'x', CODE 'y',
                        // PARTNERID '42', "; a DBNull value shows as ''.
                        valuelistused += paramName.ToUpper() + " '" + param.Value.ToString() + "', ";
                    }

                    // A row counts as failed when dataManager.ErrMsg is non-blank after Execute;
                    // its message is appended to tbErrors, and the row is not logged.
                    this.dataManager.Execute(sb.ToString(), DataCommandType.NonQuery, parambag);

                    if (!string.IsNullOrWhiteSpace(this.dataManager.ErrMsg))
                        tbErrors.AppendText(this.dataManager.ErrMsg + '\n');
                    else
                    {
                        this.module.LogUserAction(AvilysModuleActionLogType.DataImport, valuelistused);
                    }

                    // Progress shows "done / total", e.g. "3 / 10". The abort flag is checked
                    // before DoEvents, so a click handled during one row's DoEvents takes effect
                    // after the next row has been inserted.
                    progressBar.Value += 1;
                    progressBar.Text = string.Format("{0} / {1}", progressBar.Value, progressBar.Maximum);
                    if (this.AbortImport) return false;
                    Application.DoEvents();
                }
            }
            catch (Exception e)
            {
                // An unexpected exception ends the loop; its text goes into tbErrors, which makes
                // the result false.
                this.tbErrors.AppendText(e.ToString() + '\n');
            }
            return (this.tbErrors.TextLength == 0);
        }

        /// <summary>
        /// Hooked to the search box's KeyDown event: Enter runs the search.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) // enter
            {
                this.btnSearch_Click(this.txtSearch, new EventArgs());
            }
        }

        /// <summary>
        /// Only sets the flag; Import stops at the next row boundary.
        /// </summary>
        private void btnAbortImport_Click(object sender, EventArgs e)
        {
            this.AbortImport = true;
        }

        /// <summary>
        /// Suspending pnlRight's layout while the user drags the border, and resuming it on
        /// ResizeEnd, lets the detail panel lay out once instead of at every intermediate size.
        /// </summary>
        private void ModuleBaseDataX2Form_ResizeBegin(object sender, EventArgs e)
        {
            if (DesignMode) return;

            this.pnlRight.SuspendLayout();
        }

        private void ModuleBaseDataX2Form_ResizeEnd(object sender, EventArgs e)
        {
            if (DesignMode) return;

            this.pnlRight.ResumeLayout();
        }

        /// <summary>
        /// Second load handler, hooked to the Load event. It runs the resize logic once with null
        /// arguments to capture the width baseline. It then places the refresh label 30 pixels
        /// above the bottom of pnlLeft at the list's width, puts btnClose and btnGetLicense near
        /// the bottom of pnlButtonsRight, and sizes lblToolTipLabel to the space above them.
        /// </summary>
        private void ModuleBaseDataX2Form_Load(object sender, EventArgs e)
        {
            if (DesignMode) return;

            ModuleBaseDataX2Form_SizeChanged(null, null);
            lblLastRefreshDate.Location = new Point(pnlDataListContainer.Left, pnlLeft.Height - 30);
            lblLastRefreshDate.Width = pnlDataListContainer.Width;

            btnClose.Location = new Point(12, this.pnlButtonsRight.Height - 35);
            this.btnGetLicense.Location = new Point(12, this.pnlButtonsRight.Height - 64);
            this.lblToolTipLabel.Size = new Size(this.pnlButtonsRight.Width - this.lblToolTipLabel.Location.X - 5, this.pnlButtonsRight.Height - this.lblToolTipLabel.Location.Y - 62);

            // Double buffering reduces flicker while the panels are resized.
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// The form starts at opacity 0 with pnlRight hidden. Here the panel is shown and laid out
        /// and pending messages are processed before the form becomes opaque, so the form appears
        /// already laid out.
        /// </summary>
        private void ModuleBaseDataX2Form_Shown(object sender, EventArgs e)
        {
            this.pnlRight.Visible = true;
            this.pnlRight.ResumeLayout();
            Application.DoEvents();
            this.Opacity = 1;
        }

        /// <summary>
        /// Reloads the data only when this form is the sender; notifications for other senders are
        /// ignored.
        /// </summary>
        protected override void module_OnModuleReferenced(object sender, EventArgs e)
        {
            if (sender.Equals(this))
            {
                RefreshData();
            }
        }
    }
}
