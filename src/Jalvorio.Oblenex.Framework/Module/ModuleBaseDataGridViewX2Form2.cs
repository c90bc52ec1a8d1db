using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Module
{
    /// <summary>
    /// Defines a form derived from ModuleBaseDataX2Form
    /// with basic functionalities like listing, adding, editing or deleting data.
    /// Uses a DataGridViewX grid (grdMain) as the list; derived forms bind it to dsMain in
    /// GetData and add their columns in the designer.
    /// </summary>
    public partial class ModuleBaseDataGridViewX2Form2 : ModuleBaseDataX2Form
    {
        [Translatable]
        public string Hint_grid = "Click on any row to select an item. Double click it to edit it. Right click on it to access some custom menus.";

        public ModuleBaseDataGridViewX2Form2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The form constructor
        /// </summary>
        /// <param name="module">module</param>
        public ModuleBaseDataGridViewX2Form2(AvilysModuleBase module) : base(module)
        {
            InitializeComponent();
            // Only this constructor wires SelectionChanged; the parameterless constructor (used
            // by the designer) does not.
            this.grdMain.SelectionChanged += new System.EventHandler(this.MainList_SelectionChanged);
        }

        protected override Control GetMainListControl()
        {
            return grdMain;
        }

        protected override bool RowSelected()
        {
            return grdMain.SelectedRows.Count > 0;
        }

        /// <summary>
        /// Index of the selected grid row, or -1 when no row is selected.
        /// </summary>
        protected virtual int GetGridCurrentRowIndex()
        {
            if (grdMain.SelectedRows.Count == 0)
            {
                return -1;
            }
            else
            {
                return grdMain.SelectedRows[0].Index;
            }
        }

        /// <summary>
        /// Selects the grid row whose id column (GetIdFieldName) holds bookMark, and makes it the
        /// current row. If no row matches, or the id column is unknown, the selection stays as it
        /// is.
        /// </summary>
        protected override void SelectCurrentRecord()
        {
            if (grdMain.Rows.Count > 0 && bookMark != null)
            {
                try
                {
                    string idFieldName = GetIdFieldName();
                    string bookMarkText = Convert.ToString(bookMark);

                    foreach (DataGridViewRow row in grdMain.Rows)
                    {
                        DataRowView drv = row.DataBoundItem as DataRowView;
                        if (drv == null || !drv.Row.Table.Columns.Contains(idFieldName)) continue;

                        if (Convert.ToString(drv[idFieldName]) == bookMarkText)
                        {
                            SelectGridRow(row);
                            return;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        private void SelectGridRow(DataGridViewRow row)
        {
            // The current cell must be a visible one; setting it also scrolls the row into view.
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.Visible)
                {
                    grdMain.CurrentCell = cell;
                    break;
                }
            }
            grdMain.ClearSelection();
            row.Selected = true;
        }

        /// <summary>
        /// GetData binds the list and shows or hides its columns; the grid is laid out again
        /// afterwards, so that Fill columns share the room the shown columns leave (Mono's grid
        /// does not redo that when a column is hidden).
        /// </summary>
        protected override void RefreshData()
        {
            base.RefreshData();
            grdMain.PerformLayout();
        }

        protected override void Translator_LanguageChanged(string Language)
        {
            base.Translator_LanguageChanged(Language);
            // Called after the base handler has run, so the tooltip takes Hint_grid as it stands
            // for the new language.
            AddSuperTooltip(grdMain, String.Empty, Hint_grid);
        }

        protected virtual void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only a double click on a data row edits; the Edit button carries the privilege and
            // the saved state.
            if (e.RowIndex >= 0 && btnEdit.Enabled) btnEdit_Click(sender, e);
        }

        #region Helpers for derived forms

        /// <summary>
        /// Exports the list like the export button (to a delimited text file Excel opens).
        /// </summary>
        protected virtual void ExportToExcel(object sender, EventArgs e)
        {
            btnExport_Click(sender, e);
        }

        /// <summary>
        /// Position of the checked radio button in the group box, counted in tab order from 0;
        /// -1 when none is checked.
        /// </summary>
        protected int GetSelectedRadioButton(GroupBox groupBox)
        {
            int position = 0;
            int result = -1;
            RadioButton found = null;

            foreach (Control c in groupBox.Controls)
            {
                RadioButton rb = c as RadioButton;
                if (rb != null && rb.Checked)
                {
                    found = rb;
                    break;
                }
            }
            if (found == null) return result;

            foreach (Control c in groupBox.Controls)
            {
                RadioButton rb = c as RadioButton;
                if (rb != null && rb != found && rb.TabIndex < found.TabIndex)
                {
                    position++;
                }
            }
            result = position;
            return result;
        }

        /// <summary>
        /// Asks the host, through the module, to start the module with the given id.
        /// </summary>
        protected bool ExecuteModule(string moduleId)
        {
            return module.RequestModule(moduleId);
        }

        protected void AddDataStateChangedHandler(ModuleBaseDataGridViewX2Form2 form, DataStateChangedHandler handler)
        {
            form.DataStateChanged += handler;
        }

        /// <summary>
        /// The colour the form uses for data controls in the given saved state.
        /// </summary>
        protected Color ResolveDataColor(ModuleBaseDataGridViewX2Form2 form, bool saved)
        {
            return form.GetDataColor(saved);
        }

        protected void BindFormControls(ModuleBaseDataGridViewX2Form2 form)
        {
            form.BindControls();
        }

        /// <summary>
        /// The date of a nullable picker; its MinDate when it is empty.
        /// </summary>
        protected DateTime GetNullableDateValue(DateTimePickerNullable picker)
        {
            return picker.Value;
        }

        protected DateTime GetMinDate(DateTimePickerNullable picker)
        {
            return picker.MinDate;
        }

        protected void SetDbParamValue(AvilysDbParam param, object value)
        {
            param.Value = value;
        }

        protected IAvilysModuleExecParam GetModuleExecParam(AvilysModuleBase avilysModule)
        {
            return avilysModule.ModuleExecParam;
        }

        protected IModuleUserParams GetUserParams(IAvilysModuleExecParam execParam)
        {
            return execParam.UserParams;
        }

        protected IUser GetParamsUser(IModuleUserParams userParams)
        {
            return userParams.User;
        }

        protected int GetPartnerId(IUser user)
        {
            return user.PartnerId_Value;
        }

        protected string GetErrorMessage(IAvilysDataMgr dataMgr)
        {
            return dataMgr.ErrMsg;
        }

        protected bool IsBlankText(string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }

        #endregion
    }
}
