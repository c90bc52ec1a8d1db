/*
 * Lets a user record series scores and X counts for archers in a contest. The contest combo loads
 * locations, and the chosen contest and location filter the archer list in grdMain. Selecting an
 * archer fills dsScore and grdScore with that archer's score rows, padded to the contest's
 * NRROUNDS. Saving writes each Modified score row back, inserting rows whose ID is 0 and updating
 * the others, then reloads the grid. GetContests must run first, because MainList_SelectionChanged
 * reads dsContest and cbContest, and btnSave_Click reads the dsScore that
 * MainList_SelectionChanged filled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.MessageBox;
using Jalvorio.Oblenex.Module;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;


namespace ArcusScore
{
    public partial class ArcusScoreForm : ModuleBaseDataGridViewX2Form2
    {
        /// <summary>
        /// Score rows for the archer selected in grdMain, replaced on each selection change;
        /// btnSave_Click reads Tables[0] directly, so it needs a selection to have loaded this
        /// first.
        /// </summary>
        private System.Data.DataSet dsScore;
        /// <summary>
        /// Contest rows (ID, NAME, NRROUNDS) bound to cbContest; MainList_SelectionChanged also
        /// reads NRROUNDS from here.
        /// </summary>
        private System.Data.DataSet dsContest;
        /// <summary>
        /// Location rows for the current contest, bound to cbLocation with LOCATION shown and ID as
        /// the value.
        /// </summary>
        private System.Data.DataSet dsLocation;
        private System.Windows.Forms.ContextMenuStrip cmsGrid;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.ComboBox cbLocation;
        private System.Windows.Forms.ComboBox cbContest;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn NAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConId;
        


        /// <summary>
        /// Shown when a Modified score row lacks ID, SCORE or X; saving then stops at that row.
        /// </summary>
        [Translatable()]
        public string msg_Score_X_Needed = "Both score and x is required to save a score!";
        [Translatable()]
        public string Msg_ConfirmDelete = "Are you sure you want to delete the selected item?";
        [Translatable()]
        public string Title_ConfirmDelete = "Confirm";




        /// <summary>
        /// grdScore exists only after InitializeComponent, so the registration and column settings
        /// must follow it. GetContests runs last so both combos are filled when the form opens.
        /// </summary>
        public ArcusScoreForm(AvilysModuleBase module)
            : base(module)
        {
            InitializeComponent();
          

            base.dataBoundControlList.Add(grdScore);

            // Both grids use only their designer columns, matched to table fields by
            // DataPropertyName; otherwise every query field would get its own column.
            grdScore.AutoGenerateColumns = false;
            grdMain.AutoGenerateColumns = false;


            this.IsInternalPublish = false;

            this.GetContests();


        }

        /// <summary>
        /// Runs only once a location is selected, with the contest and location as filters and the
        /// search box as the archer ID. If that leaves an archer row selected, the form goes
        /// straight into edit mode so scores can be typed.
        /// </summary>
        protected override void GetData()
        {
            if (cbLocation.SelectedValue != null)
            {
                List<AvilysDbParam> parameters = new List<AvilysDbParam>();
                parameters.Add(new AvilysDbParam("ContestId", AvilysDbType.Int, cbContest.SelectedValue));
                parameters.Add(new AvilysDbParam("LocationId", AvilysDbType.Int, cbLocation.SelectedValue));

                int temp = 0;
                // Text such as " 42 " parses to 42 and is passed as a number; any other text is
                // passed as the trimmed string.
                if (Int32.TryParse(txtSearch.Text.Trim(), out temp))
                {
                    parameters.Add(new AvilysDbParam("SearchText", AvilysDbType.Int, temp));
                }
                else
                {
                    parameters.Add(new AvilysDbParam("SearchText", AvilysDbType.Int, txtSearch.Text.Trim()));
                }

                dsMain = dataManager.Execute("100FC50E-AB9A-40F6-8311-94D1432306BD", DataCommandType.QueryByGuid, parameters);

                // Lists archers of this contest and location whose ID equals the search value and
                // whose STATUS is 2.
                dsMain = dataManager.Execute("SELECT * FROM arcusarchers WHERE CONTESTID = @ContestId AND LOCATIONID = @LocationId AND ID = @SearchText AND STATUS = 2;", DataCommandType.Query, parameters);


                if (dsMain != null && dsMain.Tables.Count > 0)
                {
                    grdMain.DataSource = dsMain.Tables[0];

                    // Opening edit at once puts the cursor on the first Score cell for the archer
                    // just found.
                    if (grdMain.SelectedRows.Count > 0)
                    {
                        btnEdit_Click(null, null);
                    }
                }

            }
        }


        /// <summary>
        /// Ctrl+S and Escape are always consumed by returning true, so the base never sees them;
        /// every other key goes to the base. Both act only while saved is false, and a successful
        /// write in btnSave_Click sets it to true.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message message, Keys keys)
        {
            
            switch (keys)
            {

                case Keys.Control | Keys.S:
                {
                    if (!saved)
                    {
                        // Moving the current cell ends any cell edit in progress, so the typed
                        // value reaches its DataRow before the save reads the row states.
                        grdScore.ClearSelection();
                        grdScore.CurrentCell = grdScore.Rows[0].Cells[0];
                        // The save loop writes only rows whose state is Modified, so the first
                        // series row is forced to Modified here. Ctrl+S then always reaches the
                        // database path, even when no cell value changed. This throws if the score
                        // grid has no rows. The grid shows the sorted view, so its row is reached
                        // through the grid row; a row already Modified stays so.
                        DataRow firstRow = ((DataRowView)grdScore.Rows[grdScore.SelectedCells[0].RowIndex].DataBoundItem).Row;
                        if (firstRow.RowState == DataRowState.Unchanged)
                            firstRow.SetModified();
                        Application.DoEvents();
                        btnSave_Click(null, null);

                        // Focus returns to the search box, ready for the next archer ID.
                        if (txtSearch.CanFocus)
                        {
                            txtSearch.Focus();
                        }
                    }
                    
                    return true;
                }

                // Escape cancels only unsaved work, but it moves focus to the search box either
                // way.
                case Keys.Escape:
                {
                    if (!saved)
                    {
                        btnCancel_Click(null, null);
                    }

                    if (txtSearch.CanFocus)
                    {
                        txtSearch.Focus();
                    }
                   
                    return true;
                }
            }


            return base.ProcessCmdKey(ref message, keys);

        }

        /// <summary>
        /// For a selected archer, reads the contest's series count, loads that archer's score rows
        /// and pads them. With no selection, it clears the score grid. NRROUNDS comes from the
        /// contest in cbContest, while the score query uses the row's own ConId.
        /// </summary>
        protected override void MainList_SelectionChanged(object sender, EventArgs e)
        {
            base.MainList_SelectionChanged(sender, e);

            if (grdMain.SelectedRows.Count > 0)
            {

                int nrRounds = 0;

                if (dsContest != null && dsContest.Tables.Count > 0)
                {
                    // cbContest.SelectedValue must be non-null here, or ToString throws.
                    DataRow[] rows = dsContest.Tables[0].Select(" ID = " + cbContest.SelectedValue.ToString());

                    if (rows.Length > 0)
                    {
                        // Field<int> throws if NRROUNDS is DBNull, so every active contest needs a
                        // value.
                        nrRounds = rows[0].Field<int>("NRROUNDS");
                    }
                }

                List<AvilysDbParam> parameters = new List<AvilysDbParam>();
                parameters.Add(new AvilysDbParam("ContestId", AvilysDbType.Int, grdMain.SelectedRows[0].Cells["ConId"].Value));
                parameters.Add(new AvilysDbParam("SearchText", AvilysDbType.Int, grdMain.SelectedRows[0].Cells["ID"].Value));
                parameters.Add(new AvilysDbParam("NrRound", AvilysDbType.Int, nrRounds));
                dsScore = dataManager.Execute("4DB0768C-789F-4F48-85A8-D0D103B8D9CB", DataCommandType.QueryByGuid, parameters);


                if (dsScore != null && dsScore.Tables.Count > 0)
                {
                    grdScore.DataSource = dsScore.Tables[0];

                    // counter walks 1, 2, 3… and adds a row for each series number that has none,
                    // until the table holds nrRounds rows. Example: nrRounds 4 with series 1 and 3
                    // stored: 1 is found, 2 is added, 3 is found, 4 is added, and the loop stops
                    // at four rows.
                    if (nrRounds > 0)
                    {
                        int counter = 0;
                        while (dsScore.Tables[0].Rows.Count < nrRounds)
                        {
                            counter++;

                            DataRow[] rows = dsScore.Tables[0].Select("ROUND = " + counter);

                            if (rows.Length == 0)
                            {

                                // Values are positional: ID 0, contest, archer, series, then null
                                // score and X. This relies on the query returning exactly these
                                // six columns in this order. ID 0 sends the row down the INSERT
                                // branch of btnSave_Click.
                                dsScore.Tables[0].Rows.Add(0, cbContest.SelectedValue, grdMain.SelectedRows[0].Cells["ID"].Value, counter, null, null);

                            }

                        }
                    }



                    // Sorting by ROUND shows padded rows in series order. AcceptChanges marks
                    // every row Unchanged, so only rows the user edits become Modified and get
                    // saved.
                    dsScore.Tables[0].DefaultView.Sort = "ROUND ASC";
                    dsScore.Tables[0].AcceptChanges();
                    
                }

            }
            else
            {
                // When the last archer query returned no rows, focus goes back to the search box.
                // dsMain is assumed to have a first table here.
                grdScore.DataSource = null;

                if (dsMain != null && dsMain.Tables[0].Rows.Count == 0)
                {
                    if (txtSearch.CanFocus)
                    {
                        txtSearch.Focus();
                    }
                }

            }
        }

        protected override void NewDataEntityEx(bool populateValuesFromControls)
        {
           

        }

        /// <summary>
        /// Accepts every input; missing scores are caught row by row in btnSave_Click instead.
        /// </summary>
        protected override bool ValidateUserInput()
        {
            return true;
        }

        /// <summary>
        /// The context menu items follow the enabled state of the matching buttons. Only
        /// administrators may change contest or location; for other users both are chosen in
        /// cbContest_SelectedIndexChanged.
        /// </summary>
        protected override void EnableControls()
        {
            base.EnableControls();

            addToolStripMenuItem.Enabled = btnAdd.Enabled;
            editToolStripMenuItem.Enabled = btnEdit.Enabled;
            deleteToolStripMenuItem.Enabled = btnDelete.Enabled;


            if (this.moduleUserParams.PrivilegeLevel != PrivilegeLevel.Administrator)
            {
                cbContest.Enabled = false;
                cbLocation.Enabled = false;
            }

        }

        protected override string GetIdFieldName()
        {
            return "ID";
        }

        /// <summary>
        /// Returns the selected archer's ID, or -1 when none is selected; btnSave_Click stores this
        /// value as bookMark.
        /// </summary>
        protected override int GetCurrentId()
        {
            if (grdMain.SelectedRows.Count > 0)
            {
                return Convert.ToInt32(grdMain.SelectedRows[0].Cells[GetIdFieldName()].Value);
            }
            else
            {
                return -1;
            }
        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnAdd_Click(sender, e);
        }

        protected override void btnAdd_Click(object sender, EventArgs e)
        {
            base.btnAdd_Click(sender, e);
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnEdit_Click(sender, e);
        }

        /// <summary>
        /// Delete runs only after the user answers Yes.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBoxAvilys.Show(Msg_ConfirmDelete, Title_ConfirmDelete, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.btnDelete_Click(sender, e);
            }
        }

        /// <summary>
        /// Rebinds locations for the chosen contest. For a non-administrator, it then selects the
        /// contest and location assigned to that user in a contest running now. Setting
        /// cbContest.SelectedValue to a different contest raises this handler again. That inner run
        /// loads the new contest's locations and picks the same pair, so no further change follows.
        /// </summary>
        private void cbContest_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbContest.SelectedValue != null)
            {
                List<AvilysDbParam> parameters = new List<AvilysDbParam>();
                parameters.Add(new AvilysDbParam("ContestId", AvilysDbType.Int, cbContest.SelectedValue));

                dsLocation = dataManager.Execute("SELECT * FROM arcuslocation where CONTESTID = @ContestId; ", DataCommandType.Query, parameters);

                if (dsLocation != null && dsLocation.Tables.Count > 0)
                {
                    cbLocation.DataSource = dsLocation.Tables[0];
                    cbLocation.DisplayMember = "LOCATION";
                    cbLocation.ValueMember = "ID";
                }


                if (this.moduleUserParams.PrivilegeLevel != PrivilegeLevel.Administrator)
                {
                    parameters = new List<AvilysDbParam>();

                    parameters.Add(new AvilysDbParam("User", AvilysDbType.Int, this.moduleUserParams.User.Id_Value));
                    parameters.Add(new AvilysDbParam("Now", AvilysDbType.DateTime, DateTime.Now));

                    // Only contests whose start is before and end is after the database's current
                    // time count, and only locations whose USERID is this user.
                    DataSet dsTemp = dataManager.Execute("SELECT ID,CONTESTID FROM arcuslocation WHERE CONTESTID IN (SELECT ID FROM arcuscontest where CONTESTSTART < Now() AND CONTESTEND > Now()) AND USERID = @User;", DataCommandType.Query, parameters);

                    if (dsTemp != null && dsTemp.Tables.Count > 0)
                    {
                        if (dsTemp.Tables[0].Rows.Count > 0)
                        {
                            // When the user has several assignments, the last row returned wins.
                            cbContest.SelectedValue = dsTemp.Tables[0].Rows[dsTemp.Tables[0].Rows.Count - 1].Field<int>("CONTESTID");
                            cbLocation.SelectedValue = dsTemp.Tables[0].Rows[dsTemp.Tables[0].Rows.Count - 1].Field<int>("ID");
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// After the base edit, the cursor goes to the first row's Score cell, but only if the
        /// score grid has rows.
        /// </summary>
        protected override void btnEdit_Click(object sender, EventArgs e)
        {

            base.btnEdit_Click(sender, e);


            grdScore.BeginEdit(false);
            grdScore.ClearSelection();

            if (grdScore.Rows.Count > 0 && grdScore.Rows[0].Cells.Count > 0)
            {
                grdScore.CurrentCell = grdScore.Rows[0].Cells["Score"];
            }

        }

        /// <summary>
        /// Commits the open cell edit, then walks the score rows and writes only Modified ones. ID
        /// 0 inserts a new row, and any other ID updates that row; for example, ID 17 becomes
        /// UPDATE … WHERE ID = 17. A row missing ID, SCORE or X shows a message, reloads and stops
        /// the loop, and rows written before it stay written. A database error shows its message,
        /// rejects the pending changes and reloads the score rows.
        /// </summary>
        protected override void btnSave_Click(object sender, EventArgs e)
        {

            grdScore.EndEdit();

            // The selected archer's ID is kept as bookMark before any reload changes the
            // selection.
            bookMark = this.GetCurrentId();

            foreach (DataRow row in dsScore.Tables[0].Rows)
            {
                if (row.RowState == DataRowState.Modified)
                {

                    if (!row.IsNull("ID") && !row.IsNull("SCORE") && !row.IsNull("X"))
                    {
                        try
                        {
                            List<AvilysDbParam> parameters = new List<AvilysDbParam>();
                            parameters.Add(new AvilysDbParam("ContestId", AvilysDbType.Int, row.Field<int>("CONTESTID")));
                            parameters.Add(new AvilysDbParam("ArcherId", AvilysDbType.Int, row.Field<int>("ARCHERID")));
                            parameters.Add(new AvilysDbParam("Round", AvilysDbType.Int, row.Field<int>("ROUND")));

                            if (row.Field<int>("ID") == 0)
                            {
                                parameters.Add(new AvilysDbParam("Id", AvilysDbType.Int, row.Field<int>("ID")));

                                if (!row.IsNull("SCORE"))
                                {
                                    parameters.Add(new AvilysDbParam("Score", AvilysDbType.Int, row.Field<int>("SCORE")));
                                }
                                else
                                {
                                    parameters.Add(new AvilysDbParam("Score", AvilysDbType.Int, 0));
                                }
                                if (!row.IsNull("X"))
                                {
                                    parameters.Add(new AvilysDbParam("X", AvilysDbType.Int, row.Field<int>("X")));
                                }
                                else
                                {
                                    parameters.Add(new AvilysDbParam("X", AvilysDbType.Int, 0));
                                }

                                dataManager.Execute("INSERT INTO arcusscores (CONTESTID,ARCHERID,ROUND,SCORE,X) VALUES (@ContestId,@ArcherId,@Round,@Score,@X); ", DataCommandType.NonQuery, parameters);
                            }
                            else
                            {
                                parameters.Add(new AvilysDbParam("Id", AvilysDbType.Int, row.Field<int>("ID")));

                                if (!row.IsNull("SCORE"))
                                {
                                    parameters.Add(new AvilysDbParam("Score", AvilysDbType.Int, row.Field<int>("SCORE")));
                                }
                                else
                                {
                                    parameters.Add(new AvilysDbParam("Score", AvilysDbType.Int, 0));
                                }
                                if (!row.IsNull("X"))
                                {
                                    parameters.Add(new AvilysDbParam("X", AvilysDbType.Int, row.Field<int>("X")));
                                }
                                else
                                {
                                    parameters.Add(new AvilysDbParam("X", AvilysDbType.Int, 0));
                                }

                                dataManager.Execute("UPDATE arcusscores SET CONTESTID = @ContestId , ARCHERID = @ArcherId , ROUND = @Round , SCORE = @Score , X = @X WHERE ID = @Id; ", DataCommandType.NonQuery, parameters);
                            }
                            saved = true;

                        }
                        catch (Exception ex)
                        {
                            MessageBoxAvilys.Show(ex.Message, Msg_Error);
                            dsScore.RejectChanges();
                            MainList_SelectionChanged(null, null);
                        }

                    }
                    else
                    {
                        MessageBoxAvilys.Show(msg_Score_X_Needed, Msg_Error);
                        RefreshData();
                        MainList_SelectionChanged(null, null);
                        saved = false;
                        break;
                    }

                }

            }

            // Marks every remaining row Unchanged so nothing is sent twice. The reload that
            // follows replaces dsScore from the database anyway, picking up the IDs of inserted
            // rows.
            this.dsScore.AcceptChanges();

            BindControls();
            EnableControls();
            MainList_SelectionChanged(null, null);

        }

        private void grdScore_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        /// <summary>
        /// Once the score grid is enabled, it takes focus so typing goes straight into the scores.
        /// </summary>
        private void grdScore_EnabledChanged(object sender, EventArgs e)
        {
            if (this.grdScore.Enabled)
            {
                if (this.grdScore.CanFocus)
                {
                    this.grdScore.Focus();
                }
            }
        }

        /// <summary>
        /// Reloads contests and, through them, locations; the archer list is not requeried here.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.GetContests();
        }

        /// <summary>
        /// Loads active contests with the latest start first. DisplayMember and ValueMember are set
        /// before DataSource, so the binding already uses NAME and ID. The handler is then called
        /// directly so the locations match whichever contest is selected.
        /// </summary>
        private void GetContests()
        {
            List<AvilysDbParam> parameters = new List<AvilysDbParam>();

            parameters.Add(new AvilysDbParam("Now", AvilysDbType.DateTime, DateTime.Now));

            dsContest = dataManager.Execute("SELECT ID,NAME,NRROUNDS FROM arcuscontest WHERE ISACTIVE = 1 ORDER BY CONTESTSTART DESC ;", DataCommandType.Query, parameters);

            if (dsContest != null && dsContest.Tables.Count > 0)
            {
                cbContest.DisplayMember = "NAME";
                cbContest.ValueMember = "ID";
                cbContest.DataSource = dsContest.Tables[0];
            }

            cbContest_SelectedIndexChanged(null, null);
            
        }

        /// <summary>
        /// Data is reloaded before the base cancel runs, discarding the edits in the score grid.
        /// </summary>
        protected override void btnCancel_Click(object sender, EventArgs e)
        {
            this.RefreshData();
            base.btnCancel_Click(sender, e);
        }

    }

}
