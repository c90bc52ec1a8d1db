/*
 * Shows an action log in a grid, filtered by module, user, action type, free text and a date
 * range, and set up to export it under fixed column names. The module constructor fills the three
 * filter lists and resets the search. GetData turns the filter controls into LIKE patterns, date
 * bounds and a partner id, runs one stored query and binds its first table to the grid.
 * EnableControls then adjusts the grid menu and the edit button after the base class has set the
 * controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jalvorio;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace LogReader
{
    public partial class LogReaderForm : ModuleBaseDataGridViewX2Form2
    {
        /// <summary>
        /// Hint texts for the filter controls, grid and reset button, held in public fields marked
        /// Translatable.
        /// </summary>
        [Translatable]
        public string Hint_dtpBegin = "Počiatočný dátum";

        [Translatable]
        public string Hint_dtpEnd = "Konečný dátum";

        [Translatable]
        public string Hint_cmbActionType = "Typ akcie";

        [Translatable]
        public string Hint_cmbUsers = "Zoznam užívateľov";

        [Translatable]
        public string Hint_cmbModule = "Zoznam modulov";

        [Translatable]
        public string Hint_grdMain = "Nájdené záznamy v logu";

        [Translatable]
        public string Hint_btnReset = "Pôvodné nastavenie";

        private IContainer components = null;
        private TextBoxX txtAbbr;
        private ContextMenuStrip cmsForGrid;
        private ToolStripMenuItem tsmiAdd;
        private ToolStripMenuItem tsmiEdit;
        private ToolStripMenuItem tsmiDelete;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem tsmiExport;
        private ToolStripMenuItem tsmiImport;
        private ComboBoxEx cmbUsers;
        private ComboBoxEx cmbModule;
        private ComboBoxEx cmbActionType;
        private LabelX lbxUserName;
        private LabelX lbxModuleName;
        private LabelX lbxActionType;
        private LabelX lblTo;
        private LabelX lblFrom;
        private DateTimePickerNullable dtpEnd;
        private DateTimePickerNullable dtpBegin;
        private System.Windows.Forms.Timer timer1;
        private Button button1;
        private Button btnReset;
        private DataGridViewTextBoxColumn colUTC_DATEOF;
        private DataGridViewTextBoxColumn colUSERACTION;
        private DataGridViewTextBoxColumn colDESCRIPTION;
        private DataGridViewTextBoxColumn colMODULEGUID;
        private DataGridViewTextBoxColumn colMODULENAME;
        private DataGridViewTextBoxColumn colUSERNAME;
        private DataGridViewTextBoxColumn colFIRSTNAME;
        private DataGridViewTextBoxColumn colLASTNAME;

        /// <summary>
        /// Only builds the controls: data state handling, export fields, filter lists and search
        /// reset happen only in the module constructor.
        /// </summary>
        public LogReaderForm()
        {
            InitializeComponent();
        }
  
        
        public LogReaderForm(AvilysModuleBase module)
            : base(module)
        {
            InitializeComponent();

            IsInternalPublish = false;

            // Registering txtAbbr lets the data state handler below recolour it when the saved
            // state changes.
            dataBoundControlList.Add(txtAbbr);

            AddDataStateChangedHandler(this, new DataStateChangedHandler(LogReaderForm_DataStateChanged));

            #region ExportImport

            CanImportTruncateTable = false;
            ExportFieldList = ImportFieldList;
            ExportFieldList.Add("UTC_DATEOF");
            ExportFieldList.Add("USERACTION");
            ExportFieldList.Add("DESCRIPTION");
            ExportFieldList.Add("MODULEGUID");
            ExportFieldList.Add("MODULENAME");
            ExportFieldList.Add("USERNAME");
            ExportFieldList.Add("FIRSTNAME");
            ExportFieldList.Add("LASTNAME");
            ExportFileName = "LOG";

            #endregion

            // The drop-down handlers are called directly, with null sender and arguments, so the
            // three filter lists have items before ResetSearch runs.
            cmbActionType_DropDown(null, null);
            cmbModule_DropDown(null, null);
            cmbUsers_DropDown(null, null);

            ResetSearch();
        }

        private void LogReaderForm_DataStateChanged(bool saved)
        {
            txtAbbr.BackColor = ResolveDataColor(this, saved);
        }
        
        /// <summary>
        /// Exits without querying when no data manager is attached.
        /// </summary>
        protected override void GetData()
        {
            if (dataManager == null)
                return;

            // A column is generated only for a result column the designer has no grid column
            // for (bound by DataPropertyName).
            grdMain.AutoGenerateColumns = true;

            List<AvilysDbParam> avilysDbParams = new List<AvilysDbParam>();

            string sModuleGuid = cmbModule.Text.Trim();
            try
            {
                // A selected ComboItem supplies its Tag, upper-cased, in place of the shown text.
                // If the item is not a ComboItem or has no Tag, the exception is swallowed and the
                // typed text is kept.
                if (cmbModule.SelectedItem != null)
                    sModuleGuid = (cmbModule.SelectedItem as ComboItem).Tag.ToString().ToUpper();
            }
            catch { }

            string sUserGuid = cmbUsers.Text.Trim();
            string sActionType = cmbActionType.Text.Trim();
            string t = txtSearch.Text.Trim();

            // Empty filters are sent differently depending on the others. If module is "X" and the
            // rest are empty, the patterns are "%X%", "%%", "%%" and "%#NO_FILTER#%". If all three
            // lists are empty and the search text is "err", the lists get the marker and the text
            // is "%err%". With nothing filled in at all, the text pattern is "%%".
            if (sModuleGuid.Length > 0 || sUserGuid.Length > 0 || sActionType.Length > 0)
            {
                if (t.Length < 1)
                    t = "#NO_FILTER#";
            }
            else
            {
                // These three checks always pass here, because this branch is reached only when
                // all three values are empty.
                if (sModuleGuid.Length < 1)
                    sModuleGuid = "#NO_FILTER#";
                if (sUserGuid.Length < 1)
                    sUserGuid = "#NO_FILTER#";
                if (sActionType.Length < 1)
                    sActionType = "#NO_FILTER#";
            }

            AvilysDbParam adbParam_ModuleGuid = new AvilysDbParam("ModuleGuid_both", AvilysDbType.NChar, "%" + sModuleGuid + "%");
            AvilysDbParam adbParam_UserGuid = new AvilysDbParam("UserGuid_both", AvilysDbType.NChar, "%" + sUserGuid + "%");
            AvilysDbParam adbParam_ActionType = new AvilysDbParam("ActionType", AvilysDbType.NChar, "%" + sActionType + "%");
            AvilysDbParam adbParam_Text = new AvilysDbParam("LIKE_Text", AvilysDbType.NChar, "%" + t + "%");

            AvilysDbParam adbParam_Begin = new AvilysDbParam("SINCE", AvilysDbType.DateTime, (object)null);
            // An unset picker reads as DateTime.MinValue or as its own minimum date. In either
            // case SINCE stays null, and the query's "@SINCE IS NULL" branch then drops the lower
            // bound.
            if (DateTime.MinValue != GetNullableDateValue(dtpBegin) && GetMinDate(dtpBegin) != GetNullableDateValue(dtpBegin))
                SetDbParamValue(adbParam_Begin, GetNullableDateValue(dtpBegin));

            AvilysDbParam adbParam_End = new AvilysDbParam("UNTIL", AvilysDbType.DateTime, (object)null);
            // The upper bound is one day after the picked value, so a midnight value for the 5th
            // is sent as the 6th at midnight and still covers entries made later on the 5th.
            if (DateTime.MinValue != GetNullableDateValue(dtpEnd) && GetMinDate(dtpEnd) != GetNullableDateValue(dtpEnd))
                SetDbParamValue(adbParam_End, GetNullableDateValue(dtpEnd).AddDays(1.0));

            // The partner id is read through the module's exec parameters and user parameters, so
            // the log is also narrowed by the current user's partner.
            AvilysDbParam adbParam_PartnerId = new AvilysDbParam("PartnerId", AvilysDbType.Int, GetPartnerId(GetParamsUser(GetUserParams(GetModuleExecParam(module)))));

            avilysDbParams.Add(adbParam_ModuleGuid);
            avilysDbParams.Add(adbParam_UserGuid);
            avilysDbParams.Add(adbParam_ActionType);
            avilysDbParams.Add(adbParam_PartnerId);
            avilysDbParams.Add(adbParam_Text);
            avilysDbParams.Add(adbParam_Begin);
            avilysDbParams.Add(adbParam_End);

            // The stored command (LogReaderDbUpdate, revision 11) reads avilysactionlogs with the
            // user and module names, newest first, under the column names the grid and the export
            // list use. A condition whose value is the "%#NO_FILTER#%" marker is left out.
            dsMain = dataManager.Execute("B3EA97D7-E4DF-4FF6-A2CD-9E9A0748E736", DataCommandType.QueryByGuid, avilysDbParams, 0);

            // If no table comes back, the error text replaces the refresh label only when it is
            // not blank; otherwise the label keeps its previous text.
            if (dsMain == null || dsMain.Tables.Count <= 0)
            {
                if (!IsBlankText(GetErrorMessage(dataManager)))
                    lblLastRefreshDate.Text = GetErrorMessage(dataManager);
            }
            else
            {
                grdMain.DataSource = dsMain.Tables[0];
                // Form controls are rebound only while the base class's saved flag is set.
                if (saved)
                    BindFormControls(this);
            }

            // The refresh label is shown and raised in both outcomes.
            lblLastRefreshDate.Visible = true;
            lblLastRefreshDate.BringToFront();
        }

        protected override void EnableControls()
        {
            base.EnableControls();
            // Pending window messages are processed after the base has set the controls and before
            // the menu state is copied.
            Application.DoEvents();
            tsmiExport.Enabled = btnExport.Enabled;
            // The menu item is shown only when btnExport.Tag converts to 1. A null Tag converts to
            // 0, and a non-numeric Tag throws.
            tsmiExport.Visible = Convert.ToInt16(btnExport.Tag) == 1;
            // Editing stays off whatever the base class enabled.
            btnEdit.Enabled = false;
        }

    }
}
