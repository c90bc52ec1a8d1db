using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;

namespace ArcusParticipantsSummary
{
    /// <summary>
    /// For the chosen contest, the number of registered archers per division, category and
    /// status. Read only.
    /// </summary>
    public class ParticipantsSummaryForm : ModuleBaseX2Form
    {
        /// <summary>
        /// Shown for status 0, 1 and 2; any other number is shown as its digits.
        /// </summary>
        [Translatable]
        public string Status_Registered = "Registered";
        [Translatable]
        public string Status_Paid = "Paid";
        [Translatable]
        public string Status_CheckedIn = "Checked In";

        private Label lblContest;
        private ComboBox cbContest;
        private DataGridView grdSummary;

        public ParticipantsSummaryForm(AvilysModuleBase module)
            : base(module)
        {
            IsInternalPublish = false;
            Text = "Participants Summary";

            lblContest = new Label();
            lblContest.Name = "lblContest";
            lblContest.Text = "Contest";
            lblContest.SetBounds(8, 12, 60, 20);
            cbContest = new ComboBox();
            cbContest.Name = "cbContest";
            cbContest.DropDownStyle = ComboBoxStyle.DropDownList;
            cbContest.SetBounds(72, 8, 300, 21);
            Panel pnlContest = new Panel();
            pnlContest.Dock = DockStyle.Top;
            pnlContest.Height = 38;
            pnlContest.Controls.Add(lblContest);
            pnlContest.Controls.Add(cbContest);

            grdSummary = new DataGridView();
            grdSummary.Name = "grdSummary";
            grdSummary.Dock = DockStyle.Fill;
            grdSummary.ReadOnly = true;
            grdSummary.AllowUserToAddRows = false;
            grdSummary.AllowUserToDeleteRows = false;
            grdSummary.RowHeadersVisible = false;
            grdSummary.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            Controls.Add(grdSummary);
            Controls.Add(pnlContest);
            // The button strip keeps the full height, the contest panel takes the top of the rest
            // and the grid fills what is left.
            pnlContest.BringToFront();
            grdSummary.BringToFront();

            // Only active contests, newest start first; binding selects the first row, so the form
            // opens on the latest contest.
            DataSet dsContest = dataManager.Execute("SELECT ID,NAME FROM arcuscontest WHERE ISACTIVE = 1 ORDER BY CONTESTSTART DESC;", DataCommandType.Query);
            // With no result the list stays empty, SelectedValue stays null and GetData clears the
            // grid.
            if (dsContest != null && dsContest.Tables.Count > 0)
            {
                cbContest.DisplayMember = "NAME";
                cbContest.ValueMember = "ID";
                cbContest.DataSource = dsContest.Tables[0];
            }
            // Attached after binding, so setting DataSource does not run the query; the one call
            // below loads the first contest.
            cbContest.SelectedIndexChanged += new EventHandler(cbContest_SelectedIndexChanged);
            GetData();
        }

        private void cbContest_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetData();
        }

        private void GetData()
        {
            if (cbContest.SelectedValue == null)
            {
                grdSummary.DataSource = null;
                return;
            }

            List<AvilysDbParam> currParams = new List<AvilysDbParam>();
            // The contest ID goes in as a parameter, never as text in the SQL.
            currParams.Add(new AvilysDbParam("Contest", AvilysDbType.Int, cbContest.SelectedValue));
            // LEFT JOIN keeps archers whose division or category is missing; they are counted
            // under an empty name. Combinations with no archers give no row.
            dsMain = dataManager.Execute("SELECT D.NAME AS DIVISION, C.NAME AS CATEGORY, A.STATUS, COUNT(*) AS ARCHERS FROM arcusarchers A LEFT JOIN arcusdivision D ON D.ID = A.DIVISIONID LEFT JOIN arcuscategory C ON C.ID = A.CATEGORY WHERE A.CONTESTID = @Contest GROUP BY D.NAME, C.NAME, A.STATUS ORDER BY D.NAME, C.NAME, A.STATUS;", DataCommandType.Query, currParams);
            if (dsMain == null || dsMain.Tables.Count == 0)
            {
                grdSummary.DataSource = null;
                return;
            }

            // The status number (0, 1, 2 as the participants form writes it) is shown by its name.
            DataTable summary = new DataTable();
            summary.Columns.Add("Division", typeof(string));
            summary.Columns.Add("Category", typeof(string));
            summary.Columns.Add("Status", typeof(string));
            summary.Columns.Add("Archers", typeof(int));
            foreach (DataRow row in dsMain.Tables[0].Rows)
            {
                // STATUS must hold a number here.
                int status = Convert.ToInt32(row["STATUS"]);
                string statusName = status == 0 ? Status_Registered : status == 1 ? Status_Paid : status == 2 ? Status_CheckedIn : status.ToString();
                summary.Rows.Add(row["DIVISION"], row["CATEGORY"], statusName, Convert.ToInt32(row["ARCHERS"]));
            }
            // Columns are made from the summary table, so its column names become the headers.
            grdSummary.DataSource = summary;
        }
    }
}
