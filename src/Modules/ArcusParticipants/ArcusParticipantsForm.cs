/*
 * Manages the archers registered for one contest at a time. The contest chosen in cbContest
 * decides which categories, divisions and locations the detail dropdowns offer, and whether the
 * user may add archers. GetData loads the archers of that contest that match the search text into
 * grdMain, then binds the detail controls to the same table. Printing is split across three steps:
 * a selection popup fills SelectedPlayersPrint, btnPrint_Click picks the layout from its sender,
 * and report_ReportNeedData builds a flat table from dsMain, CategoryTable and dsLocation. Status
 * changes are written to the database in one batch, and the list is then refreshed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Jalvorio.Oblenex.Module;
using Jalvorio.Oblenex.Common.Types;
using System.ComponentModel;
using Jalvorio.Oblenex.MessageBox;
using Jalvorio.Oblenex.Common.Interfaces;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;


namespace ArcusParticipants
{
    public partial class ArcusParticipantsForm : ModuleBaseDataGridViewX2Form2
    {
        /// <summary>
        /// Every message, caption and dropdown text this form shows to the user is kept in a public
        /// string field marked Translatable.
        /// </summary>
        [Translatable]
        public string ContestTypeIndoor = "Indoor";
        [Translatable]
        public string ContestTypeOutdoor = "Outdoor";
        /// <summary>
        /// ValidateUserInput shows this when the trimmed phone text is shorter than 10 characters.
        /// Any character counts, not only digits.
        /// </summary>
        [Translatable]
        public string PhoneNull = "Phone is required, at least 10 numbers!";
        [Translatable]
        public string NameNull = "Name is required!";
        [Translatable]
        public string EmailError = "E-mail is empty or not valid!";
        [Translatable]
        public string Location_Empty = "Location must be selected!";
        [Translatable]
        public string Division_Empty = "Division must be selected";
        [Translatable]
        public string Age_Empty = "Category must be selected";
        [Translatable]
        public string Msg_EmptyCounty = "County must be filled!";
        [Translatable]
        public string Msg_EmptyCity = "City must be filled!";
        /// <summary>
        /// Translator_LanguageChanged reads Male and Female to fill cbSex, and
        /// report_ReportNeedData reads them to print the gender of each row.
        /// </summary>
        [Translatable]
        public string Male = "Male";
        [Translatable]
        public string Female = "Female";
        /// <summary>
        /// The three status texts become the rows with IDs 0, 1 and 2 in the cbStatus table. These
        /// are the same numbers that ChangeStatusTo writes.
        /// </summary>
        [Translatable]
        public string Status_Registered = "Registered";
        [Translatable]
        public string Status_Paid = "Paid";
        [Translatable]
        public string Status_CheckedIn = "Checked In";
        [Translatable]
        public string Age_Adult = "Adult (above 17 years)";
        [Translatable]
        public string Age_Junior = "Junior (13-17 years)";
        [Translatable]
        public string Age_Kid = "Kid (under 13)";

        [Translatable]
        public string Msg_ConfirmDelete = "Are you sure you want to delete the selected item?";
        [Translatable]
        public string Title_ConfirmDelete = "Confirm";

        /// <summary>
        /// Each of the three SelectPlayers popups receives all six Popup_ texts in this order.
        /// </summary>
        [Translatable]
        public string Popup_Allowed = "Allowed";
        [Translatable]
        public string Popup_Name = "Name";
        [Translatable]
        public string Popup_Ok = "OK";
        [Translatable]
        public string Popup_Cancel = "Cancel";
        [Translatable]
        public string Popup_SelectAll = "Select All";
        [Translatable]
        public string Popup_DeselectAll = "Deselect All";
        

        /// <summary>
        /// Holds the active contests. It is keyed on ID so that report_ReportNeedData can find the
        /// selected contest with Rows.Find(cbContest.SelectedValue).
        /// </summary>
        DataSet dsContest;
        /// <summary>
        /// Holds the NAME and INTCAT of the selected contest. It is reloaded on every contest
        /// change.
        /// </summary>
        DataSet dsSelectedContest;
        /// <summary>
        /// Holds the categories of the selected contest. It feeds cbCategory, and the report uses
        /// it to turn an archer's CATEGORY id into a name.
        /// </summary>
        DataSet CategoryTable;
        /// <summary>
        /// Holds the locations of the selected contest. It feeds cbLocation, and the report uses it
        /// to turn LOCATIONID into the LOCATION text.
        /// </summary>
        DataSet dsLocation;
        /// <summary>
        /// Holds the table returned by the last confirmed SelectPlayers popup. When printSelect is
        /// true, only its rows with Allowed = true are printed. It keeps its value until the next
        /// popup is confirmed.
        /// </summary>
        DataTable SelectedPlayersPrint;
        /// <summary>
        /// Recomputed on each contest change and read by EnableControls to gate adding.
        /// </summary>
        bool canAddParticipant = false;
        /// <summary>
        /// Written by btnPrint_Click from the type of its sender and read by report_ReportNeedData.
        /// False prints the archer selected in the grid; true prints the archers chosen in the
        /// popup.
        /// </summary>
        bool printSelect = false;

        public ArcusParticipantsForm(Jalvorio.Oblenex.Module.AvilysModuleBase module)
            : base(module)
        {
            // Must run first, because every line below uses the controls it creates.
            InitializeComponent();

            // With generation off, the grid shows only the designer's ID, Name and Club columns,
            // although dsMain carries every archer column.
            grdMain.AutoGenerateColumns = false;

            IsInternalPublish = false;

            ////Adding control to control list to bind to fields
            dataBoundControlList.Add(txtName);
            // Each control's designer Tag names the column it shows, such as "SEX" or
            // "LOCATIONID". cbCountry has no Tag and is bound separately in BindControls.
            dataBoundControlList.Add(cbSex);
            dataBoundControlList.Add(txtCounty);
            dataBoundControlList.Add(txtCity);
            dataBoundControlList.Add(txtPhone);
            dataBoundControlList.Add(txtMail);
            dataBoundControlList.Add(txtClub);
            dataBoundControlList.Add(cbLocation);
            dataBoundControlList.Add(cbCategory);
            dataBoundControlList.Add(cbDivision);
            dataBoundControlList.Add(cbStatus);
            dataBoundControlList.Add(lblID);
            dataBoundControlList.Add(cbCountry);


            ////Adding all fields to the export
            ExportFieldList.Add("ID");
            ExportFieldList.Add("NAME");
            ExportFieldList.Add("PARTNERID");
            ExportFieldList.Add("DIVISIONID");
            ExportFieldList.Add("LOCATIONID");
            ExportFieldList.Add("CONTESTID");
            ExportFieldList.Add("CATEGORY");
            ExportFieldList.Add("NAME");
            ExportFieldList.Add("COUNTY");
            ExportFieldList.Add("CITY");
            ExportFieldList.Add("CLUB");
            ExportFieldList.Add("PHONE");
            ExportFieldList.Add("MAIL");
            ExportFieldList.Add("SEX");
            ExportFieldList.Add("STATUS");

            // The same name as the table that the queries read and update. The export file name
            // reuses it.
            ImportTableName = "arcusarchers";
            ExportFileName = ImportTableName;

            // The country list is made of plain strings. This is why BindControls binds
            // SelectedItem rather than SelectedValue.
            List<string> DropDownCountries = Arcus.BusinessObjects.Countries.Country.ToList();
            cbCountry.DataSource = DropDownCountries;
            // Called last, because filling cbContest can raise SelectedIndexChanged, and that
            // handler expects the other dropdowns and the user parameters to exist.
            GetContests();
        }

        private void GetContests()
        {
            //Contest Dropdown
            List<AvilysDbParam> currParams = new List<AvilysDbParam>();
            currParams.Add(new AvilysDbParam("Now", AvilysDbType.DateTime, DateTime.Now));
            // Ordering by REGSTART descending puts the contest with the latest registration start
            // first. That first contest becomes the default selection.
            dsContest = dataManager.Execute("SELECT ID,NAME,ICON,ORGANISER,CONTESTSTART,CONTESTEND FROM arcuscontest where ISACTIVE  = 1 ORDER BY REGSTART DESC;", DataCommandType.Query, currParams);
            if (dsContest != null && dsContest.Tables.Count > 0)
            {
                //Adding the primary key to the contest table, to get the data easier.
                dsContest.Tables[0].PrimaryKey = new DataColumn[] { dsContest.Tables[0].Columns["ID"] };

                cbContest.DataSource = dsContest.Tables[0];
                cbContest.DisplayMember = "NAME";
                cbContest.ValueMember = "ID";
            }
        }

        protected override void BindControls()
        {
            // The base call binds the Tag-driven controls first, and cbCountry is added on top of
            // them.
            base.BindControls();

            try
            {
                // GetData calls this after every reload. Clearing first avoids adding a second
                // binding to SelectedItem, which WinForms rejects. Any exception, for example when
                // COUNTRY is missing, is ignored and leaves cbCountry unbound.
                cbCountry.DataBindings.Clear();
                cbCountry.DataBindings.Add(new Binding("SelectedItem", dsMain.Tables[0], "COUNTRY"));
            }
            catch { }
        }

        /// <summary>
        /// Queries data from database using user input data
        /// </summary>
        protected override void GetData()
        {
            List<AvilysDbParam> currParams = new List<AvilysDbParam>();

            int res = 0;
            //Ako je samo broj brise se 0 na pocetku
            if (int.TryParse(txtSearch.Text.Trim(), out res))
            {
                currParams.Add(new AvilysDbParam("SearchText", AvilysDbType.NVarChar, "%" + res + "%"));
            }
            else
            {
                // Other text is trimmed and wrapped in % on both sides, so it matches anywhere
                // inside NAME, ID or CLUB.
                currParams.Add(new AvilysDbParam("SearchText", AvilysDbType.NVarChar, "%" + txtSearch.Text.Trim() + "%"));
            }

            currParams.Add(new AvilysDbParam("Contest", AvilysDbType.Int, cbContest.SelectedValue));
            currParams.Add(new AvilysDbParam("User", AvilysDbType.Int, moduleUserParams.User.Id_Value));


            // Administrators see every archer of the contest. Other users see only archers whose
            // LOCATIONID is one of the locations of this contest assigned to them by USERID.
            if (moduleUserParams.PrivilegeLevel == PrivilegeLevel.Administrator)
            {
                // The joined division name is a second NAME column, so it arrives in the DataTable
                // as NAME1. That is the column report_ReportNeedData prints as Division.
                dsMain = dataManager.Execute("SELECT A.*, B.NAME FROM `arcusarchers` A LEFT JOIN `arcusdivision` B ON B.ID = A.DIVISIONID WHERE (A.NAME LIKE @SearchText OR A.ID LIKE @SearchText OR A.CLUB LIKE @SearchText)  AND CONTESTID = @Contest; ", DataCommandType.Query, currParams); 
            }
            else
            {
                dsMain = dataManager.Execute("SELECT A.*, B.NAME FROM `arcusarchers` A LEFT JOIN `arcusdivision` B ON B.ID = A.DIVISIONID WHERE (A.NAME LIKE @SearchText OR A.ID LIKE @SearchText OR A.CLUB LIKE @SearchText)  AND CONTESTID = @Contest AND LOCATIONID in (SELECT ID FROM arcuslocation WHERE CONTESTID = @Contest AND USERID = @User); ", DataCommandType.Query, currParams);
            }


            if (dsMain != null && dsMain.Tables.Count > 0)
            {
                grdMain.DataSource = dsMain.Tables[0];
                // The key on ID lets rows be located by the ID taken from the grid. BindControls
                // then ties the detail controls to this new table.
                dsMain.Tables[0].PrimaryKey = new DataColumn[] { dsMain.Tables[0].Columns["ID"] };

                BindControls();
            }
        }

        protected override void EnableControls()
        {
            base.EnableControls();

            // The privilege checks compare enum levels. Adding also needs canAddParticipant for
            // the selected contest, while editing and deleting need a selected row.
            btnAdd.Enabled = moduleUserParams.PrivilegeLevel >= PrivilegeLevel.Insert && canAddParticipant;
            btnEdit.Enabled = grdMain.SelectedRows.Count > 0 && (moduleUserParams.PrivilegeLevel >= PrivilegeLevel.InsertEdit);
            btnDelete.Enabled = grdMain.SelectedRows.Count > 0 && (moduleUserParams.PrivilegeLevel >= PrivilegeLevel.InsertEditDelete);
            // The context-menu items mirror the toolbar buttons, and the single-sheet print
            // follows the Edit permission.
            addToolStripMenuItem.Enabled = btnAdd.Enabled;
            editToolStripMenuItem.Enabled = btnEdit.Enabled;
            deleteToolStripMenuItem.Enabled = btnDelete.Enabled;
            lblID.Enabled = true;
            tsmiExport.Enabled = btnExport.Enabled;
            tsmiExportToExcel.Enabled = btnExport.Enabled;
            btnPrint.Enabled = btnEdit.Enabled;
        }

        /// <summary>
        /// Builds the entity that is saved. For an existing record, the stored row is loaded first
        /// so fields not on the form keep their values, and then every edited field is overwritten
        /// from the controls.
        /// </summary>
        protected override void NewDataEntityEx(bool populateValuesFromControls)
        {
            dataEntityEx = new Arcus.BusinessObjects.RegisteredArchers(dataManager);

            if (populateValuesFromControls)
            {
                if (!newRecord)
                {
                    // The row index is found from the ID of the selected grid row.
                    dataEntityEx.LoadFromDataSet(dsMain, GetDataSetCurrentRowIndex(GetCurrentId(), GetIdFieldName()));
                }

                ((Arcus.BusinessObjects.RegisteredArchers)dataEntityEx).PartnerId = 1001;
                ((Arcus.BusinessObjects.RegisteredArchers)dataEntityEx).Name = txtName.Text.Trim();
                ((Arcus.BusinessObjects.RegisteredArchers)dataEntityEx).DivisionId = Convert.ToInt32(cbDivision.SelectedValue);
                ((Arcus.BusinessObjects.RegisteredArchers)dataEntityEx).ContestId = Convert.ToInt32(cbContest.SelectedValue);
                ((Arcus.BusinessObjects.RegisteredArchers)dataEntityEx).Category = Convert.ToInt32(cbCategory.SelectedValue);
                ((Arcus.BusinessObjects.RegisteredArchers)dataEntityEx).LocationId = Convert.ToInt32(cbLocation.SelectedValue);
                ((Arcus.BusinessObjects.RegisteredArchers)dataEntityEx).Sex = Convert.ToInt32(cbSex.SelectedValue);
                ((Arcus.BusinessObjects.RegisteredArchers)dataEntityEx).City = txtCity.Text.Trim();
                ((Arcus.BusinessObjects.RegisteredArchers)dataEntityEx).County = txtCounty.Text.Trim();
                ((Arcus.BusinessObjects.RegisteredArchers)dataEntityEx).Mail = txtMail.Text.Trim();
                ((Arcus.BusinessObjects.RegisteredArchers)dataEntityEx).Phone = txtPhone.Text.Trim();
                ((Arcus.BusinessObjects.RegisteredArchers)dataEntityEx).Club = txtClub.Text.Trim();
                ((Arcus.BusinessObjects.RegisteredArchers)dataEntityEx).Status = Convert.ToInt32(cbStatus.SelectedValue);
                ((Arcus.BusinessObjects.RegisteredArchers)dataEntityEx).Country = cbCountry.SelectedItem.ToString();
            }
        }

        public bool IsValidEmail(string email)
        {
            Regex ex = new Regex(@"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");
            
            return string.IsNullOrEmpty(email) == false && ex.IsMatch(email);
        }
        /// <summary>
        /// Validate user input for Add/Save
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateUserInput()
        {
            // Checks run in a fixed order: name, county, city, phone, mail, location, division,
            // category. The first failure shows its message, focuses the control when it can take
            // focus, and returns false. Sex, status and country are not checked.
            if (txtName.Text.Trim().Length == 0)
            {
                MessageBoxAvilys.Show(NameNull, Msg_Error);
                if (txtName.CanFocus)
                    txtName.Focus();
                return false;
            }

            if (txtCounty.Text.Trim().Length == 0)
            {
                MessageBoxAvilys.Show(Msg_EmptyCounty, Msg_Error);
                if (txtCounty.CanFocus)
                    txtCounty.Focus();
                return false;
            }

            if (txtCity.Text.Trim().Length == 0)
            {
                MessageBoxAvilys.Show(Msg_EmptyCity, Msg_Error);
                if (txtCity.CanFocus)
                    txtCity.Focus();
                return false;
            }

            // For example, "0911234567" (10 characters) passes and "091123456" (9 characters)
            // fails.
            if (txtPhone.Text.Trim().Length < 10)
            {
                MessageBoxAvilys.Show(PhoneNull, Msg_Error);
                if (txtPhone.CanFocus)
                    txtPhone.Focus();

                return false;
            }

            if (IsValidEmail(txtMail.Text.Trim()) == false)
            {
                MessageBoxAvilys.Show(EmailError, Msg_Error);
                if (txtMail.CanFocus)
                    txtMail.Focus();
                return false;
            }

            // SelectedValue is null when the dropdown has no items, for example after
            // cbContest_SelectedIndexChanged set its DataSource to null, so an empty list blocks
            // saving.
            if (cbLocation.SelectedValue == null)
            {
                MessageBoxAvilys.Show(Location_Empty, Msg_Error);
                if (cbLocation.CanFocus)
                    cbLocation.Focus();
                return false;
            }

            if (cbDivision.SelectedValue == null)
            {
                MessageBoxAvilys.Show(Division_Empty, Msg_Error);
                if (cbDivision.CanFocus)
                    cbDivision.Focus();
                return false;
            }
            if (cbCategory.SelectedValue == null)
            {
                MessageBoxAvilys.Show(Age_Empty, Msg_Error);
                if (cbCategory.CanFocus)
                    cbCategory.Focus();
                return false;
            }

            return true;
        }


        protected override string GetIdFieldName()
        {
            // This name is used both as the grid cell column and as the key field of dsMain. The
            // designer's grid column is named "ID" to match.
            return "ID";
        }

        /// <summary>
        /// Gets current ID, which can be used for data queries
        /// </summary>
        /// <returns>Current ID or -1 if desired id value is unavailable</returns>
        protected override int GetCurrentId()
        {
            // Uses the first selected row only. It returns -1 when nothing is selected.
            if (grdMain.SelectedRows.Count > 0)
                return Convert.ToInt32(grdMain.SelectedRows[0].Cells[GetIdFieldName()].Value);
            else
                return -1;    // If we do not want to reload data, because desired value is not in DataGrid (ie. empty datagrid)
        }

        private void ArcusParticipantsForm_Shown(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Rebuilds the fixed cbSex and cbStatus tables from the current texts, keeping the same
        /// numeric IDs. The stored SEX and STATUS values therefore still match whatever language is
        /// shown.
        /// </summary>
        protected override void Translator_LanguageChanged(string Language)
        {
            base.Translator_LanguageChanged(Language);

            DataTable dtSex = new DataTable();
            // ID is typed int like the SEX and STATUS columns, so the bound SelectedValue finds its
            // item (here and in dtStatus).
            dtSex.Columns.Add(new DataColumn("ID", typeof(int)));
            dtSex.Columns.Add(new DataColumn("NAME"));

            // The report prints SEX 1 as Female and any other value as Male.
            dtSex.Rows.Add(new object[] { 0, Male });
            dtSex.Rows.Add(new object[] { 1, Female });

            cbSex.DataSource = dtSex;
            cbSex.DisplayMember = "NAME";
            cbSex.ValueMember = "ID";

            DataTable dtStatus = new DataTable();
            dtStatus.Columns.Add(new DataColumn("ID", typeof(int)));
            dtStatus.Columns.Add(new DataColumn("NAME"));

            dtStatus.Rows.Add(new object[] { 0, Status_Registered });
            dtStatus.Rows.Add(new object[] { 1, Status_Paid });
            dtStatus.Rows.Add(new object[] { 2, Status_CheckedIn });

            cbStatus.DataSource = dtStatus;
            cbStatus.DisplayMember = "NAME";
            cbStatus.ValueMember = "ID";

            // This reloads the contest-dependent dropdowns. It runs only when a contest is
            // selected, because the handler casts SelectedItem to DataRowView.
            if (cbContest.SelectedValue != null)
            {
                cbContest_SelectedIndexChanged(null, null);
            }
        }

        private void cbContest_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<AvilysDbParam> currParams = new List<AvilysDbParam>();
            // Item 0 is ID, because GetContests selects ID as the first column.
            currParams.Add(new AvilysDbParam("Contest", AvilysDbType.Int, ((DataRowView)cbContest.SelectedItem).Row.ItemArray[0]));
            currParams.Add(new AvilysDbParam("User", AvilysDbType.Int, moduleUserParams.User.Id_Value));

            if (moduleUserParams.PrivilegeLevel == PrivilegeLevel.Administrator)
            {
                canAddParticipant = true;
            }
            else
            {
                // A non-administrator may add archers only when at least one location of this
                // contest is assigned to them.
                DataSet results = dataManager.Execute("SELECT ID FROM ARCUSLOCATION WHERE CONTESTID = @Contest AND USERID = @User;", DataCommandType.Query, currParams);
                if (results != null && results.Tables.Count > 0 && results.Tables[0].Rows.Count > 0)
                {
                    canAddParticipant = true;
                }
                else
                {
                    canAddParticipant = false;
                }
            }

            string SelectedIntCat = "";

            //Getting info about current selected contest
            dsSelectedContest = dataManager.Execute("SELECT NAME,INTCAT FROM arcuscontest WHERE ID = @Contest;", DataCommandType.Query, currParams);
            if (dsSelectedContest != null && dsSelectedContest.Tables.Count > 0)
            {
                if (dsSelectedContest.Tables[0] != null && dsSelectedContest.Tables[0].Rows.Count > 0)
                {
                    ////IN/OUT type
                    if (dsSelectedContest.Tables[0].Rows[0]["INTCAT"] != null)
                    {
                        SelectedIntCat = dsSelectedContest.Tables[0].Rows[0]["INTCAT"].ToString();
                    }
                    else
                    {
                        SelectedIntCat = "";
                    }

                    ////Filling Category dropdown
                    currParams.Add(new AvilysDbParam("IntCat", AvilysDbType.NVarChar, SelectedIntCat));

                    CategoryTable = dataManager.Execute("SELECT * FROM arcuscategory WHERE ID IN (SELECT CATEGORYID FROM contestcategoryrelation WHERE CONTESTID = @Contest) AND INTCAT = @IntCat ORDER BY NAME ASC;", DataCommandType.Query, currParams);
                    // An empty result still binds, giving an empty list whose null SelectedValue
                    // ValidateUserInput rejects.
                    cbCategory.DataSource = CategoryTable.Tables[0];
                    cbCategory.DisplayMember = "NAME";
                    cbCategory.ValueMember = "ID";
                }
            }

            ////Fill Division dropdown
            DataSet ds = dataManager.Execute("SELECT ID,NAME FROM arcusdivision WHERE ID IN (SELECT DIVISIONID FROM contestdivisionrelation WHERE CONTESTID = @Contest) AND INTCAT = @IntCat ORDER BY NAME ASC ;", DataCommandType.Query, currParams);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                cbDivision.DataSource = ds.Tables[0];
                cbDivision.ValueMember = "ID";
                cbDivision.DisplayMember = "NAME";
            }
            else
            {
                // With no divisions, the DataSource is cleared so that no division from the
                // previous contest remains selectable.
                cbDivision.DataSource = null;
            }

            ////Fill Location dropdown
            dsLocation = dataManager.Execute("SELECT * FROM arcuslocation WHERE CONTESTID = @Contest;", DataCommandType.Query, currParams);
            if (dsLocation != null && dsLocation.Tables.Count > 0 && dsLocation.Tables[0].Rows.Count > 0)
            {
                cbLocation.DataSource = dsLocation.Tables[0];
                cbLocation.ValueMember = "ID";
                cbLocation.DisplayMember = "LOCATION";
            }
            else
            {
                // This clears a stale location list when the contest has none.
                cbLocation.DataSource = null;
            }
        }

        private void cbLocation_SelectedValueChanged(object sender, EventArgs e)
        {

        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu reuses the button handler, so both paths reset the form the same way.
            btnAdd_Click(sender, e);
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnEdit_Click(sender, e);
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu path asks for confirmation before handing over to the button handler.
            if (MessageBoxAvilys.Show(Msg_ConfirmDelete, Title_ConfirmDelete, MessageBoxButtons.YesNo) == DialogResult.Yes)
                btnDelete_Click(sender, e);
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            // The base call runs first, and the fields are reset afterwards.
            base.btnAdd_Click(sender, e);
            txtName.Text = "";
            txtCity.Text = "";
            txtCounty.Text = "";
            txtPhone.Text = "";
            txtMail.Text = "";
            txtClub.Text = "";
            // New archers start with the first entries, Male and Registered, which are IDs 0.
            cbSex.SelectedIndex = 0;
            cbStatus.SelectedIndex = 0;
            lblID.Text = "";
            // Setting SelectedIndex 0 on an empty dropdown throws ArgumentOutOfRangeException.
            // Each reset is therefore wrapped separately, so an empty list does not stop the
            // others.
            try
            {
                cbCategory.SelectedIndex = 0;
            }
            catch { }
            try
            {
                cbDivision.SelectedIndex = 0;
            }
            catch { }
            try
            {
                cbLocation.SelectedIndex = 0;
            }
            catch { }
        }

        private void tsmiExport_Click(object sender, EventArgs e)
        {
            btnExport_Click(sender, e);
        }

        private void tsmiExportToExcel_click(object sender, EventArgs e)
        {
            // The listed archers go to the clipboard as tab-separated text, ready to paste into a
            // spreadsheet.
            CopyDataToClipboard(dsMain.Tables[0]);
        }

        /// <summary>
        /// Three callers choose the mode through the sender. The Print button prints the selected
        /// archer on the participant layout. tsmiPrintAllSheets passes null, which prints the
        /// popup-chosen archers on the participant layout. tsmiPrintScoreSheets passes the int 1,
        /// which prints the chosen archers on ScoreSheet.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            //printSelect is set as false for the button, so we get every info, if you click on popup, its set as true, exception is ScoreSheet button printing
            if (sender is Button)
            {
                printSelect = false;
            }
            else
            {
                printSelect = true;
            }

            ParticipantReportForm report = new ParticipantReportForm(this.module);

            // baseReport is the default layout; only the int sender switches to ScoreSheet. The
            // Report setter takes the first report only, so it is set once.
            // Only tsmiPrintScoreSheets_Click passes an int.
            report.Report = sender is int ? report.ScoreSheet : report.baseReport;
            if (sender is int)
            {
                report.ReportTypeName = "ScoreSheet";
            }

            // Month and day are not zero-padded, so month 3 and day 9 append "-3-9".
            report.ReportTitle = "Arcus_" + System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-" + System.DateTime.Now.Day;
            report.ReportSettingsTitle = report.ReportTitle;
            report.GenerateOnStartup = true;
            // report_ReportNeedData is attached before Show, so it is in place when the report is
            // generated on startup.
            report.ReportNeedData += new Jalvorio.Oblenex.Module.ModuleBaseX2ReportForm.ReportNeedDataEventHandler(report_ReportNeedData);

            try
            {
                report.Show(this);
            }
            catch { throw; }
        }

        /// <summary>
        /// Fills the report parameters from the selected contest and registers a flat table of
        /// archers. It depends on state that other handlers set: printSelect, SelectedPlayersPrint,
        /// CategoryTable and dsLocation.
        /// </summary>
        private void report_ReportNeedData(ref FastReport.Report report)
        {
            //Passing parameters
            report.SetParameterValue("ContestID", cbContest.SelectedValue .ToString());
            report.SetParameterValue("Contest", cbContest.Text); 
            report.SetParameterValue("Organiser", dsContest.Tables[0].Rows.Find(cbContest.SelectedValue).Field<string>("ORGANISER"));
            // Item 2 is ICON in the GetContests query. Its bytes are passed as Base64 text.
            report.SetParameterValue("ICON", Convert.ToBase64String((byte[])((DataRowView)cbContest.SelectedItem).Row.ItemArray[2]));

            //Date        
            string Date = dsContest.Tables[0].Rows.Find(cbContest.SelectedValue).Field<DateTime>("CONTESTSTART").ToString("dd.MM.yyyy");
            // The end date is added only when it falls on a different calendar day, so a one-day
            // contest shows a single date and a longer one shows "dd.MM.yyyy - dd.MM.yyyy".
            if (dsContest.Tables[0].Rows.Find(cbContest.SelectedValue).Field<DateTime>("CONTESTEND").Date != dsContest.Tables[0].Rows.Find(cbContest.SelectedValue).Field<DateTime>("CONTESTSTART").Date)
            {
                Date += " - " + dsContest.Tables[0].Rows.Find(cbContest.SelectedValue).Field<DateTime>("CONTESTEND").ToString("dd.MM.yyyy");
            }

            report.SetParameterValue("DATE", Date); 

            // Every column is a string. Each row array below fills them in this order, with NAME1
            // going into Division.
            DataSet report_data = new DataSet();
            DataTable report_table = new DataTable();
            report_table.Columns.Add(new DataColumn("NAME", typeof(string)));
            report_table.Columns.Add(new DataColumn("ID", typeof(string)));
            report_table.Columns.Add(new DataColumn("Club", typeof(string)));
            report_table.Columns.Add(new DataColumn("Division", typeof(string)));
            report_table.Columns.Add(new DataColumn("Category", typeof(string)));
            report_table.Columns.Add(new DataColumn("Sex", typeof(string)));
            report_table.Columns.Add(new DataColumn("Location", typeof(string)));
            report_table.Columns.Add(new DataColumn("Phone", typeof(string)));
            report_table.Columns.Add(new DataColumn("City", typeof(string)));
            report_table.Columns.Add(new DataColumn("Country", typeof(string)));

            //if participants print sheets
            if (printSelect == false)
            {
                // ID is the key of dsMain, so this yields at most the one selected archer.
                foreach (DataRow row in dsMain.Tables[0].Select("ID = " + grdMain.SelectedRows[0].Cells["ID"].Value))
                {
                    string location = "";
                    string category = "";

                    ////Seting Category for row
                    if (CategoryTable != null && CategoryTable.Tables.Count > 0)
                    {
                        // An archer with a NULL CATEGORY makes Field<int> throw
                        // InvalidCastException. The catch then leaves category empty instead of
                        // stopping the print.
                        try
                        {
                            DataRow[] rowsCategory = CategoryTable.Tables[0].Select("ID = " + row.Field<int>("CATEGORY"));
                            if (rowsCategory.Count() > 0)
                            {
                                category = rowsCategory[0].Field<string>("NAME");
                            }
                        }
                        catch { ;}
                    }

                    //Seting location for row
                    if (dsLocation != null && dsLocation.Tables.Count > 0)
                    {
                        try
                        {
                            DataRow[] rowsLocation = dsLocation.Tables[0].Select("ID = " + row.Field<int>("LOCATIONID"));
                            if (rowsLocation.Count() > 0)
                            {
                                location = rowsLocation[0].Field<string>("LOCATION");
                            }
                        }
                        catch { ;}
                    }

                    // STATUS is not printed. Only SEX is turned into a text.
                    report_table.Rows.Add(new object[] { row.Field<string>("NAME"), row.Field<int>("ID").ToString(), row.Field<string>("CLUB"), row.Field<string>("NAME1"), category, row.Field<int>("SEX") == 1 ? Female : Male, location, row.Field<string>("PHONE"), row.Field<string>("CITY"), row.Field<string>("COUNTRY") });
                }
            }
            //if you want to print score sheets or selected participants
            else
            {
                //print only participants who are checked
                if (SelectedPlayersPrint != null)
                {
                    // Each chosen ID is looked up in dsMain again, and any ID no longer listed
                    // there is skipped.
                    foreach (DataRow SelectedPlayer in SelectedPlayersPrint.Select("Allowed = true"))
                    {
                        DataRow[] playerRow = dsMain.Tables[0].Select("ID = " + SelectedPlayer.Field<int>("ID"));
                        if (playerRow.Count() > 0)
                        {
                            DataRow row = playerRow[0];                           
                            string location = "";
                            string category = "";
                            ////Category
                            if (CategoryTable != null && CategoryTable.Tables.Count > 0)
                            {
                                try
                                {
                                    DataRow[] rowsCategory = CategoryTable.Tables[0].Select("ID = " + row.Field<int>("CATEGORY"));
                                    if (rowsCategory.Count() > 0)
                                    {
                                        category = rowsCategory[0].Field<string>("NAME");
                                    }
                                }
                                catch { ;}
                            }

                            ////Location
                            if (dsLocation != null && dsLocation.Tables.Count > 0)
                            {
                                try
                                {
                                    // This works the same way as the location lookup of the
                                    // single-sheet branch, including the empty text on failure.
                                    DataRow[] rowsLocation = dsLocation.Tables[0].Select("ID = " + row.Field<int>("LOCATIONID"));
                                    if (rowsLocation.Count() > 0)
                                    {
                                        location = rowsLocation[0].Field<string>("LOCATION");
                                    }
                                }
                                catch { ;}
                            }

                            report_table.Rows.Add(new object[] { row.Field<string>("NAME"), row.Field<int>("ID").ToString(), row.Field<string>("CLUB"), row.Field<string>("NAME1"), category, row.Field<int>("SEX") == 1 ? Female : Male, location, row.Field<string>("PHONE"), row.Field<string>("CITY"), row.Field<string>("COUNTRY") });
                        }
                    }

                    ////empty thing, so score sheet actually works
                    report_table.Rows.Add(new object[] { "", 0, "", "", "", "", "", "", "", "" });
                }
            }

            // The table is named "result" and registered under the name "tbl". The Date band below
            // is bound to "result".
            report_data.Tables.Add(report_table);
            report_data.Tables[0].TableName = "result";
            report.RegisterData(report_data, "tbl");

            Application.DoEvents();
            (report.FindObject("Date") as FastReport.DataBand).DataSource = report.GetDataSource("result");


            var ds = report.GetDataSource("tbl");
            // The "tbl" source is enabled only when the report actually defines one.
            if (ds != null) ds.Enabled = true;
        }

        private void ArcusParticipantsForm_Load(object sender, EventArgs e)
        {

        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reloads only the contest list, not the archers already shown.
            GetContests();
        }

        private void tsmiChangeStatus_Click(object sender, EventArgs e)
        {

        }
      
        private void tsmiPrintAllSheets_Click(object sender, EventArgs e)
        {
            // Builds an ID/NAME/Allowed table of every listed archer with Allowed false, so the
            // popup starts with nothing ticked.
            DataTable playerTable = new DataTable();

            playerTable.Columns.Add(new DataColumn("ID", typeof(Int32)));
            playerTable.Columns.Add(new DataColumn("NAME", typeof(string)));
            playerTable.Columns.Add(new DataColumn("Allowed", typeof(Boolean)));

            foreach (DataRow playerDataRow in dsMain.Tables[0].Rows)
            {
                playerTable.Rows.Add(new object[] { playerDataRow.Field<Int32>("ID"), playerDataRow.Field<string>("NAME"), false });
            }

            SelectPlayers selectPlayerForm = new SelectPlayers(playerTable, Popup_Allowed, Popup_Name, Popup_Ok, Popup_Cancel, Popup_SelectAll, Popup_DeselectAll);
            // Cancel keeps the previous SelectedPlayersPrint and prints nothing. OK stores the
            // result and prints it on the participant layout.
            if (selectPlayerForm.ShowDialog() == DialogResult.OK)
            {
                SelectedPlayersPrint = selectPlayerForm.players;
                btnPrint_Click(null, null);
            }
        }

        private void cmsGrid_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The bulk items need at least one listed archer. EnableControls then refreshes add,
            // edit, delete and export for the current selection.
            tsmiChangeStatus.Enabled = grdMain.Rows.Count > 0;
            tsmiPrintAllSheets.Enabled = grdMain.Rows.Count > 0;
            tsmiPrintScoreSheets.Enabled = grdMain.Rows.Count > 0;

            EnableControls();
        }

        private void tsmiPrintScoreSheets_Click(object sender, EventArgs e)
        {
            DataTable playerTable = new DataTable();

            playerTable.Columns.Add(new DataColumn("ID", typeof(Int32)));
            playerTable.Columns.Add(new DataColumn("NAME", typeof(string)));
            playerTable.Columns.Add(new DataColumn("Allowed", typeof(Boolean)));

            foreach (DataRow playerDataRow in dsMain.Tables[0].Rows)
            {
                playerTable.Rows.Add(new object[] { playerDataRow.Field<Int32>("ID"), playerDataRow.Field<string>("NAME"), false });
            }

            SelectPlayers selectPlayerForm = new SelectPlayers(playerTable, Popup_Allowed, Popup_Name, Popup_Ok, Popup_Cancel, Popup_SelectAll, Popup_DeselectAll);
            if (selectPlayerForm.ShowDialog() == DialogResult.OK)
            {
                SelectedPlayersPrint = selectPlayerForm.players;
                // The int sender makes btnPrint_Click pick the ScoreSheet layout.
                btnPrint_Click(1, null);
            }
        }

        /// <summary>
        /// Lets the user tick archers, then writes the given status to all of them in one command
        /// and reloads the list. Nothing is written when the popup is cancelled or no archer is
        /// ticked.
        /// </summary>
        private void ChangeStatusTo(int status)
        {
            DataTable playerTable = new DataTable();

            playerTable.Columns.Add(new DataColumn("ID", typeof(Int32)));
            playerTable.Columns.Add(new DataColumn("NAME", typeof(string)));
            playerTable.Columns.Add(new DataColumn("Allowed", typeof(Boolean)));

            foreach (DataRow playerDataRow in dsMain.Tables[0].Rows)
            {
                playerTable.Rows.Add(new object[] { playerDataRow.Field<Int32>("ID"), playerDataRow.Field<string>("NAME"), 0 });
            }

            SelectPlayers selectPlayerForm = new SelectPlayers(playerTable, Popup_Allowed, Popup_Name, Popup_Ok, Popup_Cancel, Popup_SelectAll, Popup_DeselectAll);
            if (selectPlayerForm.ShowDialog() == DialogResult.OK)
            {
                DataRow[] players = selectPlayerForm.players.Select("Allowed = true");
                if (players != null && players.Count() > 0)
                {
                    string query = "UPDATE arcusarchers SET STATUS = {0} WHERE ID = {1};";
                    string result = "";
                    foreach (DataRow row in players)
                    {
                        // One statement is appended per archer. For status 1 and IDs 5 and 7, the
                        // command becomes "UPDATE arcusarchers SET STATUS = 1 WHERE ID = 5;UPDATE
                        // arcusarchers SET STATUS = 1 WHERE ID = 7;".
                        result += String.Format(query, status, row.Field<Int32>("ID"));
                    }

                    dataManager.Execute(result, DataCommandType.NonQuery);

                    RefreshData();
                }
            }
        }

        private void tsmiChangeRegistered_Click(object sender, EventArgs e)
        {
            // 0, 1 and 2 are the IDs of the Registered, Paid and Checked In rows in cbStatus.
            ChangeStatusTo(0);
        }

        private void tsmiChangePaid_Click(object sender, EventArgs e)
        {
            ChangeStatusTo(1);
        }

        private void tsmiChangeCheckedIn_Click(object sender, EventArgs e)
        {
            ChangeStatusTo(2);
        }  

        /// <summary>
        /// Writes every column of the table, not just the three shown in the grid. The header line
        /// ends each name with a tab, while each data line separates values with tabs and ends with
        /// a newline. For example, columns ID and NAME give "ID\tNAME\t\n42\tx\n". A NULL value
        /// becomes an empty field.
        /// </summary>
        private void CopyDataToClipboard(DataTable DT)
        {
            StringBuilder sb = new StringBuilder();

            // Columns
            for (int i = 0; i < DT.Columns.Count; i++)
            {
                sb.Append(DT.Columns[i].ColumnName + "\t");
            }
            sb.Append("\n");

            foreach (DataRow myRow in DT.Rows)
            {
                for (int i = 0; i < myRow.ItemArray.Length; i++)
                {
                    if (i == myRow.ItemArray.Length - 1)
                    {
                        sb.Append(myRow.ItemArray[i].ToString() + "\n");
                    }
                    else
                    {
                        sb.Append(myRow.ItemArray[i].ToString() + "\t");
                    }

                }
            }
            Clipboard.SetText(sb.ToString());
        }       
    }
}
