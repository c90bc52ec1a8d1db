using System;
using System.Data;
using System.Windows.Forms;

namespace ArcusParticipants
{
    /// <summary>
    /// Lets the user tick archers (the Allowed column of a table with ID, NAME and Allowed) for a
    /// status change or for printing; the ticks are in players after OK.
    /// </summary>
    public class SelectPlayers : Form
    {
        /// <summary>
        /// This is the caller's own table and is bound to the grid, so ticks land in its rows while
        /// the dialog is open, whether it closes with OK or Cancel.
        /// </summary>
        public DataTable players;

        private DataGridView grdPlayers;
        private Button btnOk;
        private Button btnCancel;
        private Button btnSelectAll;
        private Button btnDeselectAll;

        /// <summary>
        /// players needs a NAME column and an Allowed column that takes bool values; other columns
        /// such as ID are kept but not shown.
        /// </summary>
        public SelectPlayers(DataTable players, string allowedText, string nameText, string okText, string cancelText, string selectAllText, string deselectAllText)
        {
            this.players = players;

            grdPlayers = new DataGridView();
            grdPlayers.Dock = DockStyle.Fill;
            grdPlayers.AutoGenerateColumns = false;
            grdPlayers.AllowUserToAddRows = false;
            grdPlayers.AllowUserToDeleteRows = false;
            grdPlayers.RowHeadersVisible = false;
            grdPlayers.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            DataGridViewCheckBoxColumn colAllowed = new DataGridViewCheckBoxColumn();
            colAllowed.DataPropertyName = "Allowed";
            colAllowed.HeaderText = allowedText;
            // Against the name column's default weight of 100, the tick column gets 25 of 125,
            // about 82 of the 412 pixels.
            colAllowed.FillWeight = 25;
            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            colName.DataPropertyName = "NAME";
            colName.HeaderText = nameText;
            colName.ReadOnly = true;
            grdPlayers.Columns.Add(colAllowed);
            grdPlayers.Columns.Add(colName);
            grdPlayers.DataSource = players;
            // A ticked box is written to the table at once, not only when the cell is left.
            grdPlayers.CurrentCellDirtyStateChanged += new EventHandler(grdPlayers_CurrentCellDirtyStateChanged);

            // Buttons 96 wide start 100 apart, so the last one ends at 404, inside the 412 wide
            // form.
            btnSelectAll = NewButton(selectAllText, 8);
            btnSelectAll.Click += new EventHandler(btnSelectAll_Click);
            btnDeselectAll = NewButton(deselectAllText, 108);
            btnDeselectAll.Click += new EventHandler(btnDeselectAll_Click);
            btnOk = NewButton(okText, 208);
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel = NewButton(cancelText, 308);
            btnCancel.DialogResult = DialogResult.Cancel;

            Panel pnlButtons = new Panel();
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 40;
            pnlButtons.Controls.AddRange(new Control[] { btnSelectAll, btnDeselectAll, btnOk, btnCancel });

            Controls.Add(grdPlayers);
            Controls.Add(pnlButtons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(412, 420);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
        }

        private static Button NewButton(string text, int left)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(left, 8, 96, 24);
            return button;
        }

        private void grdPlayers_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // CommitEdit clears the dirty state and raises this event again; the check makes that
            // second call do nothing.
            if (grdPlayers.IsCurrentCellDirty)
            {
                grdPlayers.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void SetAll(bool allowed)
        {
            // Ends an open cell edit first, so its value is not written back over the new one
            // afterwards.
            grdPlayers.EndEdit();
            foreach (DataRow row in players.Rows)
            {
                row["Allowed"] = allowed;
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            SetAll(true);
        }

        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            SetAll(false);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Both edits end here, before the OK button's DialogResult closes the form, so the
            // last tick reaches its row.
            grdPlayers.EndEdit();
            BindingContext[players].EndCurrentEdit();
        }
    }
}
