/*
 * Lists the report templates of one report type for the current user's partner in a grid, and lets
 * the user add, edit, clone and delete them or mark one as the default. GetData loads the rows
 * through a query stored under a GUID. If no row has an empty template, it first saves a built-in
 * entry and then loads again. The add and update menu items read an .frx file through
 * GetReportFromFile and keep its FastReport text in ReportObject. btnSave_Click then builds an
 * AvilysReportSetting from that field and the text boxes through NewDataEntityEx, and saves it.
 * The caller sets ReportTypeName, the title and the option texts before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;


using Jalvorio.Oblenex;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Common.Settings;
using Jalvorio.Oblenex.Module.Properties;

using Jalvorio.Oblenex.MessageBox;
using Jalvorio.ComboTreeSelector;

using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

using Jalvorio.Oblenex.Module;


using FastReport;

namespace Jalvorio.Oblenex.Module {
    public partial class ModuleBaseX2ReportSettingsForm : ModuleBaseDataGridViewX2Form2 {

        /// <summary>
        /// Filters the grid query and is written to every saved or built-in template; cloning sets
        /// it again from the source row.
        /// </summary>
        public string ReportTypeName;
        /// <summary>
        /// Becomes the window title in the Shown handler.
        /// </summary>
        public string ReportSettingsTitle;
        /// <summary>
        /// Name for the built-in template that GetData creates; when it is null or whitespace,
        /// Msg_DefaultTemplateName is used instead.
        /// </summary>
        public string DefaultTemplateName;
        /// <summary>
        /// Description for the built-in template; when it is null or whitespace,
        /// Msg_DefaultTemplateDesc is used instead.
        /// </summary>
        public string DefaultTemplateDesc;
        /// <summary>
        /// Label texts for the five option boxes. A blank text hides both the label and its box in
        /// the Shown handler, so these must be set before the form is shown.
        /// </summary>
        public string Option1Text = string.Empty, Option2Text = string.Empty,
            Option3Text = string.Empty, Option4Text = string.Empty, Option5Text = string.Empty;

        public string DefaultReportTemplate;
        /// <summary>
        /// Serialized template waiting to be saved. Add, update and clone set it, and btnEdit_Click
        /// clears it to null so that a plain edit keeps the stored template.
        /// </summary>
        private string ReportObject;
        /// <summary>
        /// When true, btnSave_Click marks the saved record as the default.
        /// </summary>
        private bool statuschanging = false;
        #region Translatable messages
        /// <summary>
        /// Header texts that GetData puts on the three grid columns it shows.
        /// </summary>
        [Translatable]
        public String Msg_ColumnName = "Name";
        [Translatable]
        public String Msg_ColumnIsDefault = "Default report";
        [Translatable]
        public String Msg_ColumnUpdated = "Last updated";
        [Translatable]
        public String Msg_FileFilterFrx = "Frx files";

        [Translatable]
        public string Msg_Confirm = "Confirmation";
        [Translatable]
        public string Msg_Delete = "Are you sure you want to delete the selected report template?";
        [Translatable]
        public string Msg_CannotDeleteDefault = "You cannot delete a default report template, or a template in use. Please set first another template to be the default one, then try again.";
        [Translatable]
        public string Msg_NameNeeded = "You must specify a name for the report template";
        /// <summary>
        /// {0} receives dataManager.ErrMsg when setting the default fails.
        /// </summary>
        [Translatable]
        public string Msg_ErrorWhileSetTodefault = "There was an error changing default report template ({0})";
        /// <summary>
        /// {0} receives the exception message when an .frx file cannot be loaded.
        /// </summary>
        [Translatable]
        public string Msg_ErrorWhileOpeningReport = "There was an error opening the report template ({0})";
        [Translatable]
        public string Msg_DefaultTemplateName = "Default inbuilt template";
        [Translatable]
        public string Msg_DefaultTemplateDesc = "Default inbuilt template for the report.";
        #endregion

        /// <summary>
        /// Builds the controls only; unlike the module constructor, it registers no data-bound
        /// controls.
        /// </summary>
        public ModuleBaseX2ReportSettingsForm() {
            IsInternalPublish = false;
            InitializeComponent();
        }

        /// <summary>
        /// Registers the name, description and five option boxes. Their designer Tags match the
        /// columns NAME, DESCRIPTION and OPTION1 to OPTION5.
        /// </summary>
        public ModuleBaseX2ReportSettingsForm(AvilysModuleBase module)
            : base(module) {
            IsInternalPublish = false;
            InitializeComponent();
            dataBoundControlList.Add(txtName);
            dataBoundControlList.Add(txtDescription);
            dataBoundControlList.Add(txtOption1);
            dataBoundControlList.Add(txtOption2);
            dataBoundControlList.Add(txtOption3);
            dataBoundControlList.Add(txtOption4);
            dataBoundControlList.Add(txtOption5);
        }


        /// <summary>
        /// Does nothing when dataManager is null.
        /// </summary>
        protected override void GetData() {
            if (dataManager != null) {
                List<AvilysDbParam> lstAvilysDbParams = new List<AvilysDbParam>();

                AvilysDbParam reportTypeParam = new AvilysDbParam("ReportTypeName", AvilysDbType.NVarChar, ReportTypeName);
                // The partner id of the logged-in user scopes the list, so each partner sees and
                // creates only its own templates.
                AvilysDbParam partnerIdParam = new AvilysDbParam("PartnerId", AvilysDbType.Int, this.module.ModuleExecParam.UserParams.User.PartnerId_Value);
                lstAvilysDbParams.Add(partnerIdParam);
                lstAvilysDbParams.Add(reportTypeParam);

                string queryId = "B193BB80-0AAF-450F-BA6A-AC050149030D";

                this.dsMain = dataManager.Execute(queryId, DataCommandType.QueryByGuid, lstAvilysDbParams);
                //Create default report
                if (dsMain != null && dsMain.Tables.Count > 0) {
                    // Rows with a null or empty REPORTOBJECT are built-in entries. A default is
                    // created only when there are none. For example, a partner opening this form
                    // for the first time gets 0 rows, so one default is saved and the second query
                    // returns 1 row.
                    DataRow[] drs = dsMain.Tables[0].Select("REPORTOBJECT IS NULL OR REPORTOBJECT = ''");
                    if (drs.Length == 0) {
                        dataEntityEx = new AvilysReportSetting(dataManager);
                        if (string.IsNullOrWhiteSpace(DefaultTemplateName)) {
                            ((AvilysReportSetting)dataEntityEx).Name = Msg_DefaultTemplateName;
                        }
                        else {
                            ((AvilysReportSetting)dataEntityEx).Name = DefaultTemplateName;
                        }
                        if (string.IsNullOrWhiteSpace(DefaultTemplateDesc)) {
                            ((AvilysReportSetting)dataEntityEx).Description = Msg_DefaultTemplateDesc;
                        }
                        else {
                            ((AvilysReportSetting)dataEntityEx).Description = DefaultTemplateDesc;
                        }
                        
                        ((AvilysReportSetting)dataEntityEx).PartnerId = this.module.ModuleExecParam.UserParams.User.PartnerId_Value;
                        ((AvilysReportSetting)dataEntityEx).ReportObject = "";
                        ((AvilysReportSetting)dataEntityEx).IsDefault = true;
                        ((AvilysReportSetting)dataEntityEx).ReportTypeName = ReportTypeName;
                        // The query runs again with the same parameter list, so the grid includes
                        // the row that was just saved.
                        dataEntityEx.Save();
                        dsMain = dataManager.Execute(queryId, DataCommandType.QueryByGuid, lstAvilysDbParams);
                    }
                }

                if (dsMain != null && dsMain.Tables.Count > 0) {
                    grdMain.DataSource = dsMain.Tables[0];

                    // Every column is hidden and given a sequential display index first. Then only
                    // NAME, ISDEFAULT and UTC_UPDATED are shown, at indexes 0, 1 and 2. A column
                    // missing from the result simply stays out.
                    int displayIndex = 0;
                    foreach (DataGridViewColumn column in grdMain.Columns) {
                        column.DisplayIndex = displayIndex++;
                        column.Visible = false;
                    }

                    DataGridViewColumn myColumn = GetGridColumnByName(grdMain, "NAME");
                    if (myColumn != null) {
                        myColumn.DisplayIndex = 0;
                        myColumn.Visible = true;
                        myColumn.HeaderText = Msg_ColumnName;
                    }

                    myColumn = GetGridColumnByName(grdMain, "ISDEFAULT");
                    if (myColumn != null) {
                        myColumn.DisplayIndex = 1;
                        myColumn.Visible = true;
                        myColumn.HeaderText = Msg_ColumnIsDefault;
                    }
                    myColumn = GetGridColumnByName(grdMain, "UTC_UPDATED");
                    if (myColumn != null) {
                        myColumn.DisplayIndex = 2;
                        myColumn.Visible = true;
                        myColumn.HeaderText = Msg_ColumnUpdated;
                    }

                    // Controls are rebound to the grid only while saved is set.
                    if (saved) {
                        BindControls();
                    }

                }
            }
        }

        /// <summary>
        /// Compares each column's Name with case-sensitive Equals and returns the last match. It
        /// returns null when nothing matches or when the grid is null.
        /// </summary>
        private DataGridViewColumn GetGridColumnByName(DataGridView myGrid, string colName) {
            DataGridViewColumn toReturn = null;
            if (myGrid == null) return toReturn;


            foreach (DataGridViewColumn myColumn in myGrid.Columns) {
                if (myColumn.Name.Equals(colName)) {
                    toReturn = myColumn;
                }
            }


            return toReturn;
        }

        /// <summary>
        /// Loading the data on Load means the grid is filled before Shown adjusts the option boxes.
        /// </summary>
        private void ModuleBaseX2ReportSettingsForm_Load(object sender, EventArgs e) {
            RefreshData();

        }

        /// <summary>
        /// Each option slot is handled the same way: a non-blank text becomes the label, and a
        /// blank one hides both the label and its box.
        /// </summary>
        private void ModuleBaseX2ReportSettingsForm_Shown(object sender, EventArgs e) {

            if (!string.IsNullOrWhiteSpace(Option1Text)) {
                lblOption1.Text = Option1Text;
            }
            else {
                lblOption1.Visible = false;
                txtOption1.Visible = false;
            }

            if (!string.IsNullOrWhiteSpace(Option2Text)) {
                lblOption2.Text = Option2Text;
            }
            else {
                lblOption2.Visible = false;
                txtOption2.Visible = false;
            }

            if (!string.IsNullOrWhiteSpace(Option3Text)) {
                lblOption3.Text = Option3Text;
            }
            else {
                lblOption3.Visible = false;
                txtOption3.Visible = false;
            }

            if (!string.IsNullOrWhiteSpace(Option4Text)) {
                lblOption4.Text = Option4Text;
            }
            else {
                lblOption4.Visible = false;
                txtOption4.Visible = false;
            }

            if (!string.IsNullOrWhiteSpace(Option5Text)) {
                lblOption5.Text = Option5Text;
            }
            else {
                lblOption5.Visible = false;
                txtOption5.Visible = false;
            }
            this.Text = ReportSettingsTitle;
        }

        /// <summary>
        /// The file is loaded into a FastReport Report and serialized back with SaveToString, so
        /// ReportObject holds the template text before btnAdd_Click switches to add mode.
        /// </summary>
        private void addToolStripMenuItem_Click(object sender, EventArgs e) {
            string fileName = "";
            if (GetReportFromFile(ref fileName)) {
                try {
                    // A file that fails to load is caught below. In that case ReportObject is left
                    // unchanged and add mode is never entered.
                    Report r = new Report();
                    r.Load(fileName);
                    ReportObject = r.SaveToString();
                    btnAdd_Click(sender, e);
                    if (txtName.CanFocus) {
                        txtName.Focus();
                    }

                }
                catch (Exception ex) {
                    MessageBoxAvilys.Show(string.Format(Msg_ErrorWhileOpeningReport, ex.Message), Msg_Error);
                }
            }

        }

        /// <summary>
        /// Returns true and fills fileName only when the dialog ends with OK. The wait cursor is
        /// set before the dialog opens and reset on both paths. Because the method is virtual, a
        /// subclass can supply the file another way.
        /// </summary>
        protected virtual bool GetReportFromFile(ref string fileName) {
            OpenFileDialog od = new OpenFileDialog();
            od.Filter = Msg_FileFilterFrx + "(*.frx)|*.frx";
            od.FilterIndex = 0;
            // Switches to the wait cursor once a file is accepted, while the dialog closes.
            od.FileOk += new CancelEventHandler(od_FileOk);
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            if (od.ShowDialog() == DialogResult.OK) {
                fileName = od.FileName;
                this.Cursor = Cursors.Default;
                return true;
            }
            else {
                this.Cursor = Cursors.Default;
                return false;
            }
        }

        private void od_FileOk(object sender, CancelEventArgs e) {
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();

        }
        /// <summary>
        /// Returns at once if the record is already saved or the name is empty. Otherwise it builds
        /// the entity from the selected row and the controls, saves it, reloads the grid and
        /// selects the saved record again.
        /// </summary>
        protected override void btnSave_Click(object sender, EventArgs e) {
            if (saved) {
                return;
            }

            if (!ValidateUserInput()) {
                return;
            }

            // Passing true copies the form values into the entity. For an edit, the selected row
            // is loaded first.
            NewDataEntityEx(true);

            try {
                if (statuschanging) {
                    ((AvilysReportSetting)dataEntityEx).IsDefault = true;
                }
                dataEntityEx.Save();
                saved = true;

                // A new record is found again by the id the data manager produced while saving; an
                // edit uses the selected row's id. The bookmark is set before RefreshData so that
                // SelectCurrentRecord can find the row afterwards.
                if (newRecord) {
                    bookMark = dataManager.NewId;
                }
                else {
                    bookMark = GetCurrentId();
                }
                newRecord = false;
                RefreshData();
            }
            catch {
                throw;
            }

            BindControls();
            EnableControls();
            SetDataBoundControlsColor();
            SelectCurrentRecord();
        }

        /// <summary>
        /// Returns -1 when no row is selected. The "Id" cell matches GetIdFieldName.
        /// </summary>
        protected override int GetCurrentId() {
            if (grdMain.SelectedRows.Count == 0) {
                return -1;
            }
            return Convert.ToInt32(grdMain.SelectedRows[0].Cells["Id"].Value);
        }

        /// <summary>
        /// Always creates a fresh entity. For an edit, it loads the current dataset row first, so
        /// fields not set below, such as IsDefault, keep their stored values.
        /// </summary>
        protected override void NewDataEntityEx(bool populateValuesFromControls) {
            dataEntityEx = new AvilysReportSetting(dataManager);
            if (populateValuesFromControls) {
                if (!newRecord) {
                    dataEntityEx.LoadFromDataSet(dsMain, GetDataSetCurrentRowIndex(GetCurrentId(), GetIdFieldName()));
                }
                ((AvilysReportSetting)dataEntityEx).PartnerId = this.module.ModuleExecParam.UserParams.User.PartnerId_Value;
                // An edit keeps the stored template unless a template file was loaded for it.
                if (newRecord || ReportObject != null)
                    ((AvilysReportSetting)dataEntityEx).ReportObject = ReportObject;
                ((AvilysReportSetting)dataEntityEx).ReportTypeName = ReportTypeName;
                ((AvilysReportSetting)dataEntityEx).Name = txtName.Text;
                ((AvilysReportSetting)dataEntityEx).Description = txtDescription.Text;
                ((AvilysReportSetting)dataEntityEx).Option1 = txtOption1.Text;
                ((AvilysReportSetting)dataEntityEx).Option2 = txtOption2.Text;
                ((AvilysReportSetting)dataEntityEx).Option3 = txtOption3.Text;
                ((AvilysReportSetting)dataEntityEx).Option4 = txtOption4.Text;
                ((AvilysReportSetting)dataEntityEx).Option5 = txtOption5.Text;
            }
        }

        /// <summary>
        /// Acts only when the grid has at least one row.
        /// </summary>
        protected override void btnEdit_Click(object sender, EventArgs e) {
            if (dsMain != null && dsMain.Tables.Count > 0 && dsMain.Tables[0].Rows.Count > 0) {
                // A plain edit starts with no template loaded; updating from a file sets one after this.
                ReportObject = null;
                base.btnEdit_Click(sender, e);

                if (txtName.CanFocus) {
                    txtName.Focus();
                }


            }

        }

        /// <summary>
        /// The user confirms first, and only then is the row checked. Answering Yes for a default
        /// row still ends in the refusal message.
        /// </summary>
        protected override void btnDelete_Click(object sender, EventArgs e) {
            if (dsMain != null && dsMain.Tables.Count > 0 && dsMain.Tables[0].Rows.Count > 0) {
                if (MessageBoxAvilys.Show(Msg_Delete, Msg_Confirm, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes) {
                    if (CurrentRecordIsDefaultOrUsed()) {
                        MessageBoxAvilys.Show(Msg_CannotDeleteDefault,
                                              Msg_Error,
                                              System.Windows.Forms.MessageBoxButtons.OK,
                                              System.Windows.Forms.MessageBoxIcon.Hand);
                        return;

                    }
                    else {
                        base.btnDelete_Click(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the ISDEFAULT cell of the selected row; with no selection it returns false, so
        /// delete passes to the base class.
        /// </summary>
        private bool CurrentRecordIsDefaultOrUsed() {
            if (grdMain.SelectedRows.Count == 0) {
                return false;
            }
            return Convert.ToBoolean(grdMain.SelectedRows[0].Cells["ISDEFAULT"].Value);
            
        }

        /// <summary>
        /// Names made only of spaces are rejected: for example, "   " trims to "".
        /// </summary>
        protected override bool ValidateUserInput() {
            if (txtName.Text.Trim() == "") {
                MessageBoxAvilys.Show(Msg_NameNeeded, Msg_Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                if (txtName.CanFocus) {
                    txtName.Focus();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Used with GetCurrentId to find the dataset row for edits and clones.
        /// </summary>
        protected override string GetIdFieldName() {
            return "Id";
        }

        /// <summary>
        /// The Edit menu item reuses the button logic, including the reset of ReportObject.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e) {
            btnEdit_Click(sender, e);

        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e) {
            btnDelete_Click(sender, e);
        }

        /// <summary>
        /// Does nothing with no selection or when the row is already the default. Otherwise it runs
        /// a non-query with the row id.
        /// </summary>
        private void setTemplateToBeUsedByDefaultToolStripMenuItem_Click(object sender, EventArgs e) {
            if (grdMain.SelectedRows.Count > 0) {
                if (!Convert.ToBoolean(grdMain.SelectedRows[0].Cells["ISDEFAULT"].Value)) {
                    List<AvilysDbParam> lstAvilysDbParams = new List<AvilysDbParam>();
                    AvilysDbParam idParam = new AvilysDbParam("Id", AvilysDbType.NVarChar, GetCurrentId());

                    lstAvilysDbParams.Add(idParam);

                    string queryId = "7FFC5356-4544-4BD0-8DC6-D923370876F5";

                    dataManager.Execute(queryId, DataCommandType.NonQueryByGuid, lstAvilysDbParams);
                    // On failure the error is shown, and the grid is still refreshed afterwards.
                    if (dataManager.ResultCode != AvilysDataResultCode.Success) {
                        MessageBoxAvilys.Show(string.Format(Msg_ErrorWhileSetTodefault, dataManager.ErrMsg), Msg_Error, System.Windows.Forms.MessageBoxButtons.OK);

                    }
                    // Taken before RefreshData so that the same row is selected again after the
                    // reload.
                    bookMark = GetCurrentId();
                    RefreshData();
                    SelectCurrentRecord();
                }
            }
        }

        protected override void btnClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Disposes the designer container that owns the context menu.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The file is loaded before btnEdit_Click, and ReportObject is set after it, because
        /// btnEdit_Click resets ReportObject to null. The next save then stores the new template on
        /// the existing row.
        /// </summary>
        private void updateReportTemplateStripMenuItem_Click(object sender, EventArgs e) {
            string fileName = "";
            if (GetReportFromFile(ref fileName)) {
                this.Cursor = Cursors.WaitCursor;
                Application.DoEvents();

                try {
                    Report r = new Report();
                    r.Load(fileName);
                    btnEdit_Click(sender, e);
                    ReportObject = r.SaveToString();
                    if (txtName.CanFocus) {
                        txtName.Focus();
                    }

                }
                catch (Exception ex) {
                    MessageBoxAvilys.Show(string.Format(Msg_ErrorWhileOpeningReport, ex.Message), Msg_Error);
                }
                finally {
                    // The cursor is restored whether or not loading succeeded.
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Loads the selected row into a separate entity, switches to add mode, and copies its
        /// template, type, name, description and options into the pending fields. The clone keeps
        /// the source name until the user changes it. It is stored as a new record only when saved,
        /// and cloning a built-in entry copies its empty template.
        /// </summary>
        private void cloneStripMenuItem_Click(object sender, EventArgs e) {
            AvilysReportSetting ars = new AvilysReportSetting(dataManager);
            ars.LoadFromDataSet(dsMain, GetDataSetCurrentRowIndex(GetCurrentId(), GetIdFieldName()));
            btnAdd_Click(sender, e);
            ReportObject = ars.ReportObject;
            ReportTypeName = ars.ReportTypeName;
            txtName.Text = ars.Name;
            txtDescription.Text = ars.Description;
            txtOption1.Text = ars.Option1;
            txtOption2.Text = ars.Option2;
            txtOption3.Text = ars.Option3;
            txtOption4.Text = ars.Option4;
            txtOption5.Text = ars.Option5;
        }
    }
}
