/*
 * Runs a CSV import dialog where the user picks a file, an encoding, a field separator and a text
 * delimiter, previews the first rows in a grid, and maps each grid column to a destination field
 * through a combo box drawn above its header. At startup, Load fills the encoding list, and Shown
 * sets formloaded and starts a timer whose tick opens the file dialog; choosing a file writes
 * txtFilename, and that triggers LoadData(false). Every option change ends in LoadData, which
 * rebuilds dsImport from the file and, for a preview, lays out the mapping combos through
 * DrawGridRelatedControls. Import reloads the whole file, renames each column to its mapped field,
 * drops the unmapped ones and closes with DialogResult.OK, leaving the result in the public
 * dsImport and DeleteBeforeImport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;
using System.Data;
using Jalvorio.Oblenex.Common.Types;
using System.IO;
using Jalvorio.CSVImportExport;
using DevComponents.Editors;
using Jalvorio.Oblenex.MessageBox;
using System.Drawing;

namespace Jalvorio.Oblenex.Module
{
    public partial class frmImport : ModuleBaseX2Form
    {

        /// <summary>
        /// The public string fields below hold the tooltip and message texts the form shows; in the
        /// messages, {0} is filled by string.Format with the file or table name.
        /// </summary>
        [Translatable]
        public string Hint_Tooltip_txtFileName = "File name of imported data. Click the button to browse to select another file.";

        [Translatable]
        public string Hint_Tooltip_cbHasHeaders = "Select whether your CSV file's first row contains column names. Defaults to checked.";

        [Translatable]
        public string Hint_Tooltip_cmbCharSet = "Text encoding of file to be imported. Defaults to Unicode.";

        [Translatable]
        public string Hint_Tooltip_gpSeparator = "List separator separates values/fields/columns";

        [Translatable]
        public string Hint_Tooltip_gpDelimiter = "Text delimiter. Used to delimit text fields. Mandatory if the data to be exported contains values, which contains the separator character";

        [Translatable]
        public string Hint_Tooltip_grdPreview = "Preview the first 10 rows of data to be imported";

        [Translatable]
        public string Hint_Tooltip_Imports = "Imports all data from selected file. The imported data might contain much more data as the first 10 rows displayed in the preview grid.";

        [Translatable]
        public string Msg_Error_FileNotFound = "File ({0}) not found!";

        [Translatable]
        public string Msg_Confirm_Clear1 = "If you selected this, by some mistake, you may loose data. <br/>Are you sure you want to delete all of your original data from table {0}?";

        /// <summary>
        /// {0} appears twice here, and string.Format fills both with the same table name.
        /// </summary>
        [Translatable]
        public string Msg_Confirm_Clear2 = "By checking this checkbox, you choose to erase all your data in the destination table ({0}) of this import. <br/>Are you really sure you want to delete all of your original data from table {0}?";

        [Translatable]
        public string Msg_Confirm_Clear3 = "Are you sure you want to delete all of your original data from table {0}? <br/>If you agree, all your data will be deleted.";

        [Translatable]
        public string Msg_Error_DuplicateMapping = "Each destination field can be chosen for one column only.";

        [Translatable]
        public string Msg_Agree ="Agree";

        [Translatable]
        public string Msg_Deny = "Deny";

        [Translatable]
        public string Hint_Tooltip_btnCancel = "Cancels import and closes dialog. No data wil be saved.";

        [Translatable]
        public string Hint_Tooltip_cmbFields = "Choose the fields where corresponding data will be saved.";
    
        [Translatable]
        public string Hint_Tooltip_cbClearBeforeImport = "If checked, before import, all data in destination table will be erased. When checking You will be asked 3 times for confirmation.";
        /// <summary>
        /// Path of the CSV file to read. It starts as the table name plus ".csv" and after that
        /// follows whatever txtFilename holds.
        /// </summary>
        private string FileName = string.Empty;

        private List<string> _FieldList = null;
        /// <summary>
        /// Destination field names offered in every mapping combo; a grid column whose upper-cased,
        /// trimmed header equals one of them is preselected.
        /// </summary>
        public List<string> FieldList
        {
            get 
            {
                #region
                return _FieldList;
                #endregion
            }
            // The setter discards its value, so the list can only be changed through the reference
            // the getter returns.
            set { }
        }

        private List<ComboBoxEx> _ComboList = null;
        /// <summary>
        /// One mapping combo per grid column, with index c belonging to column c. Combos are
        /// created lazily and reused across reloads, so the list can hold more entries than the
        /// current column count.
        /// </summary>
        public List<ComboBoxEx> ComboList {
            get
            {
                #region
                if (_ComboList == null)
                {
                    _ComboList = new List<ComboBoxEx>();
                }
                return _ComboList;
                #endregion
            }
            set { }
        }
        /// <summary>
        /// Remaining automatic separator retries in LoadData(false). For example, at 2 with Comma
        /// checked and a column-count mismatch, the code tries Semicolon (1) and then Tab (0).
        /// </summary>
        private int DiscoverDelimiter = 3;
        public bool DeleteBeforeImport = false;
        private string tablename = string.Empty;
        /// <summary>
        /// Set in Shown so that encoding selections made while Load fills the combo do not trigger
        /// a reload.
        /// </summary>
        private bool formloaded = false;

        public frmImport()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The filename argument is used as the table name, and the file path is derived from it.
        /// Setting txtFilename.Text raises txtFilename_TextChanged, which tries a preview load
        /// straight away.
        /// </summary>
        public frmImport(string filename, DataSet ds, AvilysModuleBase module):base(module)
        {
            #region frmImport
            InitializeComponent();
            tablename = filename;
            FileName = filename+ ".csv";
            txtFilename.Text = FileName;
            _FieldList = new List<string>();
            // A caller-supplied DataSet replaces the designer's dsImport, so the imported table
            // ends up in the caller's set; with null the form keeps its own.
            if (ds == null)
                ds = dsImport;
            else
                dsImport = ds;
            #endregion
        }

        /// <summary>
        /// Lists every encoding the platform reports and preselects the one whose EncodingName
        /// equals Encoding.Unicode's, which makes Unicode the default charset.
        /// </summary>
        private void frmImport_Load(object sender, EventArgs e)
        {
            #region
            ComboItem oneItem = null;
            cmbCharSet.Items.Clear();
            //Add all encodings to selection box
            foreach (var encodingInfo in Encoding.GetEncodings())
            {
                oneItem = new ComboItem();
                oneItem.Text = encodingInfo.DisplayName;
                oneItem.Tag = encodingInfo;
                cmbCharSet.Items.Add(oneItem);
                if (encodingInfo.GetEncoding().EncodingName == Encoding.Unicode.EncodingName)
                {
                    cmbCharSet.SelectedItem = oneItem;
                }
            }
            if (cmbCharSet.SelectedItem==null && cmbCharSet.Items.Count>0)
            {
                //select a default encoding
                foreach (ComboItem item in cmbCharSet.Items)
                {
                    if ((item.Tag as EncodingInfo).GetEncoding().EncodingName==Encoding.Unicode.EncodingName)
                        cmbCharSet.SelectedItem= item;
                }
            }
            //label info messages
            AddTooltips();
            #endregion
        }

        /// <summary>
        /// Attaches the translatable hint texts to their controls; the mapping combos get their
        /// tooltip later, when DrawGridRelatedControls creates them.
        /// </summary>
        private void AddTooltips()
        {
            
            AddSuperTooltip(btnGetLicense, btnGetLicense.Text, Hint_btnAbout);
            AddSuperTooltip(txtFilename, string.Empty, Hint_Tooltip_txtFileName);
            AddSuperTooltip(cbHasHeaders, string.Empty, Hint_Tooltip_cbHasHeaders);
            AddSuperTooltip(cmbCharSet, string.Empty, Hint_Tooltip_cmbCharSet);
            AddSuperTooltip(gpSeparator, string.Empty, Hint_Tooltip_gpSeparator);
            AddSuperTooltip(gpDelimiter, string.Empty, Hint_Tooltip_gpDelimiter);
            AddSuperTooltip(grdPreview, string.Empty, Hint_Tooltip_grdPreview);
            AddSuperTooltip(btnSave, string.Empty, Hint_Tooltip_Imports);
            AddSuperTooltip(btnCancel, string.Empty, Hint_Tooltip_btnCancel);
            AddSuperTooltip(cbClearBeforeImport, string.Empty, Hint_Tooltip_cbClearBeforeImport);
            
        }
        /// <summary>
        /// Validates the column mapping, reads the full file and reshapes its columns to the chosen
        /// destination fields before closing with OK.
        /// </summary>
        private void btnSave_Click_1(object sender, EventArgs e)
        {
            #region
            base.btnSave_Click(sender, e);

            // Only combos belonging to visible columns count, and blank ones are ignored. "NAME"
            // and "name" on two columns count as a duplicate because the check ignores case.
            var mappedNames = ComboList.Take(grdPreview.Columns.Count).Select(c => c.Text).Where(t => t.Trim().Length > 0).ToList();
            if (mappedNames.Count != mappedNames.Distinct(StringComparer.OrdinalIgnoreCase).Count())
            {
                MessageBoxAvilys.Show(Msg_Error_DuplicateMapping, string.Empty, MessageBoxButtons.OK);
                return;
            }

            grdPreview.Visible = false;
            // Processes pending messages so the hidden grid is repainted before the full read
            // starts.
            Application.DoEvents();

                LoadData(true);                
                // On an empty result or any reader error the dialog stays open, and lblErrors
                // shows why.
                if (dsImport.Tables.Count == 0 || !string.IsNullOrWhiteSpace(lblErrors.Text))
                    return;
                //give the columns temporary names
                Random rnd = new Random(DateTime.Now.Millisecond);
                // Columns first get temporary names so that renaming one to a mapped field cannot
                // collide with a name another column still holds.
                for (int i = dsImport.Tables[0].Columns.Count-1; i >=0 ; i--)
			    {
    			    // The int 100 is concatenated as text, so "City" becomes, for example,
    			    // "City100437": "100" followed by a random number from 0 to 899.
    			    dsImport.Tables[0].Columns[i].ColumnName = dsImport.Tables[0].Columns[i].ColumnName + 100 + rnd.Next(900).ToString();
			    }
                //restore names and remove unused
                for (int i = dsImport.Tables[0].Columns.Count - 1; i >= 0; i--)
                {
                    // Walks from the last column down so that RemoveAt on the table and on
                    // ComboList does not shift indexes still to be visited.
                    if (ComboList[i].Text.Trim().Length > 0)
                        dsImport.Tables[0].Columns[i].ColumnName = ComboList[i].Text; //restore original column names, just in case if user deleted mapping
                    else
                    {
                        //delete nameless column
                        dsImport.Tables[0].Columns.RemoveAt(i);
                        ComboList[i].Dispose();
                        ComboList.RemoveAt(i);
                    }

                }
                // Setting DialogResult closes the modal dialog; the caller reads dsImport and
                // DeleteBeforeImport afterwards.
                DialogResult = DialogResult.OK;
            #endregion
            
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            #region
            // Runs the base cancel logic first, then marks the dialog as cancelled so it closes.
            base.btnCancel_Click(sender, e);
            this.DialogResult = DialogResult.Cancel;
            #endregion
        }

        private void cmbCharSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region
            // Re-reads the preview with the new encoding, but only after Shown has run.
            if (formloaded)
                LoadData(false);
            #endregion
        }

        /// <summary>
        /// Reads the file with the current form settings into dsImport: the whole file when LoadAll
        /// is true, or a preview of at most 10 rows that also lays out the mapping combos. It
        /// always finishes by recomputing whether Import is enabled.
        /// </summary>
        private void LoadData(bool LoadAll)
        {
            #region
            // A missing file, which includes any partial path typed so far, disables Import and
            // leaves the previous data untouched.
            if (!File.Exists(FileName))
            {
                btnSave.Enabled = false;
                return;
            }

            CsvReader reader = null;
            grdPreview.Visible = false;

            try
            {
                // use csv reader to display data in the grid
                reader = new CsvReader(FileName);
                grdPreview.DataSource = null;

                // don't try to update until all properties are set
                reader.AutoUpdate = false;

                // set properties according to form input
                reader.Encoding = ((cmbCharSet.SelectedItem as ComboItem).Tag as EncodingInfo).GetEncoding();
                reader.HasHeaderRow = cbHasHeaders.Checked;
                // The options are tested independently, so the last checked option wins; with none
                // checked the reader keeps its own default.
                if (rbTab.Checked)
                    reader.ListSeparator = '\t';
                if (rbSemicolon.Checked)
                    reader.ListSeparator = ';';
                if (rbComma.Checked)
                    reader.ListSeparator = ',';
                if (rbSpace.Checked)
                    reader.ListSeparator = ' ';
                // An empty Other box leaves the separator unchanged, because only the first
                // character of the box is used.
                if (rbOther.Checked && txtOther.Text.Length > 0)
                    reader.ListSeparator = txtOther.Text[0];
                // A NUL character stands for "no text delimiter".
                if (rbNone.Checked)
                    reader.TextDelimiter = '\0';
                if (rbQuote.Checked)
                    reader.TextDelimiter = '\'';
                if (rbdquote.Checked)
                    reader.TextDelimiter = '\"';
                if (rbOtherDelimiter.Checked && txtOtherDelimiter.Text.Length > 0)
                    reader.TextDelimiter = txtOtherDelimiter.Text[0];

                dsImport.Tables.Clear(); // remove previously loaded data
                if (LoadAll)
                {
                    grdPreview.Visible = false;                    
                    grdPreview.DataSource = null;
                    dsImport.Tables.Add(reader.ReadIntoDataTable());
                }
                else
                {
                    // Preview read, matching the "first 10 records" caption on the preview panel.
                    dsImport.Tables.Add(reader.ReadIntoDataTable(0,10));
                    // Separator detection: a column count that differs from FieldList, or any
                    // reader error, triggers a retry with the next separator.
                    if (DiscoverDelimiter > 0 && (dsImport.Tables[0].Columns.Count != FieldList.Count || !string.IsNullOrWhiteSpace(reader.ErrorMessages)))
                    {
                        DiscoverDelimiter--;
                        // rbSemicolon and rbTab reload only on Click, so setting Checked here does
                        // not reload by itself; the explicit recursive call does, and the return
                        // stops this outer call from overwriting its results.
                        if (rbComma.Checked) {rbSemicolon.Checked = true;Application.DoEvents(); LoadData(LoadAll); return;}
                        if (rbSemicolon.Checked) {rbTab.Checked = true; Application.DoEvents(); LoadData(LoadAll); return;}
                    }

                    grdPreview.DataSource = dsImport.Tables[0];
                    grdPreview.Visible = true;
                    grdPreview.AutoResizeColumns();                    
                    DrawGridRelatedControls();
                }

                // An empty message keeps Import enabled below; any text blocks it.
                lblErrors.Text = reader.ErrorMessages;
            }
            catch (Exception ex1)
            {
                // The full exception text goes into the error label, and that also disables
                // Import.
                lblErrors.Text = ex1.ToString();
            }
            
            grdPreview.Visible = true;
            // clean up
            if (reader != null)
                reader.Dispose();
            reader = null;
            
            bool bmappedOneColumn = false;
            foreach (var item in ComboList)
            {
                if (!string.IsNullOrWhiteSpace(item.Text))
                    bmappedOneColumn = true;
            }
            // Import is enabled only when at least one combo has a field chosen, no error is shown
            // and a file name is set.
            btnSave.Enabled = bmappedOneColumn && string.IsNullOrWhiteSpace(lblErrors.Text) && !string.IsNullOrWhiteSpace(this.FileName);

            #endregion
        }

        /// <summary>
        /// Widens the grid to fit its columns and places one mapping combo above each column header
        /// in pnSelector, reusing earlier combos and hiding the extra ones.
        /// </summary>
        private void DrawGridRelatedControls()
        {
            #region
            // Example: row headers 41 wide and two columns of 100 and 80 with zero dividers give w
            // = 221.
            int w = grdPreview.RowHeadersWidth;

            //establish Grid Width
            for (int c = 0; c < grdPreview.Columns.Count; c++)
            {
                w += grdPreview.Columns[c].Width + (2 * grdPreview.Columns[c].DividerWidth);
            }
            // The grid only grows here, so narrower data after a reload keeps the earlier width.
            if (grdPreview.Width < w)
                grdPreview.Width = w;

            //hide COLUMN Combobox
            foreach (var item in ComboList)
            {
                item.Visible = false;
            }

            //Create or Update Combo boxes, adjust their sizes
            for (int c = 0; c < grdPreview.Columns.Count; c++)
            {
                // Row index -1 returns the column header's rectangle, which gives the combo its
                // width and its horizontal position.
                Rectangle h = grdPreview.GetCellDisplayRectangle(c, -1, false);

                ComboBoxEx cfb = null;
                // An existing combo for this column is reused, so a field already chosen is kept
                // unless the header matches another field.
                if (ComboList.Count > c)
                {
                    cfb = ComboList[c];
                }
                else
                {
                    cfb = new ComboBoxEx();
                    cfb.SelectedIndexChanged += comboBoxEx_SelectedIndexChanged;
                    cfb.DropDownStyle = ComboBoxStyle.DropDownList;
                    AddSuperTooltip(cfb, string.Empty, Hint_Tooltip_cmbFields);
                    ComboList.Add(cfb);
                }
                cfb.AutoSize = false;
                cfb.Size = h.Size;
                // The grid and pnSelector both start at x = 0 in pn2Preview, so the header's x
                // places the combo over its column; it sits 2 pixels below the top of the strip.
                cfb.Location = new Point(h.Left, h.Top + 2);
                // Items are filled once per combo, so later changes to FieldList do not reach
                // combos that already exist.
                if (cfb.Items.Count < 1)
                {
                    foreach (var item2 in FieldList)
                    {
                        ComboItem one = new ComboItem();
                        one.Text = item2;
                        cfb.Items.Add(one);
                        // CompareTo is case-sensitive, so a header " name " becomes "NAME" and
                        // matches only a field written exactly "NAME".
                        if (item2.CompareTo(grdPreview.Columns[c].HeaderText.ToUpper().Trim()) == 0)
                            cfb.SelectedItem = one;
                    }
                }
                else
                {
                    foreach (ComboItem item in cfb.Items)
                    {
                        if (item.Text.CompareTo(grdPreview.Columns[c].HeaderText.ToUpper().Trim()) == 0)
                            cfb.SelectedItem = item;
                    }
                }
                cfb.Visible = true;
                cfb.BringToFront();
                // Adding the combo to the strip above the grid is what makes it visible to the
                // user.
                pnSelector.Controls.Add(cfb);
            }
            #endregion
        }

        /// <summary>
        /// Shared handler for the separator and delimiter options, both Other boxes and the header
        /// checkbox. It clamps each Other box to exactly one character, restoring "," or a double
        /// quote when the box is empty, then reloads the preview.
        /// </summary>
        private void rbTab_CheckedChanged(object sender, EventArgs e)
        {
            #region
            // Rewriting the text raises TextChanged again and re-enters this handler; the inner
            // call sees one character and goes straight on to reload.
            if (txtOther.Text.Length > 1)
                txtOther.Text = txtOther.Text.Substring(0, 1);
            else if (txtOther.Text.Length < 1)
                txtOther.Text = ",";
            if (txtOtherDelimiter.Text.Length > 1)
                txtOtherDelimiter.Text = txtOtherDelimiter.Text.Substring(0, 1);
            else if (txtOtherDelimiter.Text.Length < 1)
                txtOtherDelimiter.Text = "\"";

            // Processes pending messages so radio button states have settled before LoadData reads
            // them.
            Application.DoEvents();
            LoadData(false);
            #endregion
        }

        private void cbColHeader_CheckedChanged(object sender, EventArgs e)
        {
            #region
            #endregion
        }

        private void frmImport_FormClosed(object sender, FormClosedEventArgs e)
        {
            #region
            #endregion
        }

        private void maskedTextBoxAdv1_ButtonCustomClick(object sender, EventArgs e)
        {
            #region
            // The file dialog is opened by the timer tick, not by this handler.
            timerSelectFile.Enabled = true;
            #endregion
        }

        private void txtFilename_TextChanged(object sender, EventArgs e)
        {
            #region
            // Every edit of the box reloads the preview; while the path does not exist, LoadData
            // only disables Import.
            FileName = txtFilename.Text;
            LoadData(false);
            #endregion
        }

        /// <summary>
        /// Shows the file dialog once per enable, whether it was triggered by Shown or by the
        /// browse button.
        /// </summary>
        private void timerSelectFile_Tick(object sender, EventArgs e)
        {
            #region
            (sender as Timer).Enabled = false;
            ofdImport.CheckFileExists = true;
            ofdImport.FileName = FileName;
            // Cancelling the dialog closes the whole form, both at startup and after the browse
            // button.
            if (ofdImport.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                if (!File.Exists(ofdImport.FileName))
                {
                    MessageBoxAvilys.Show(string.Format(Msg_Error_FileNotFound, ofdImport.FileName), string.Empty, MessageBoxButtons.OK);
                }
                else
                {
                    // The TextChanged reload runs synchronously inside the next line, so separator
                    // detection gets two retries for this file only; resetting to 0 afterwards
                    // keeps the user's later separator choices from being overridden.
                    DiscoverDelimiter = 2;
                    txtFilename.Text = ofdImport.FileName;
                    Application.DoEvents();
                    DiscoverDelimiter = 0;
                    InvokeBringToFront();
                }
            }
            else
                this.Close();
            #endregion


        }

        private void pnCenter_SizeChanged(object sender, EventArgs e)
        {
            #region
            // The separator group takes half the width minus 4, and the delimiter group fills the
            // rest after the 6-pixel spacer; for example, 667 gives 329 and 332.
            gpSeparator.Width = pnCenter.ClientSize.Width/2 - 4;
            #endregion
        }

        private void frmImport_Shown(object sender, EventArgs e)
        {
            #region
            // Starting the timer here opens the file dialog on its first tick, after Shown
            // returns.
            timerSelectFile.Enabled = true;
            tbTableName.Text = tablename;
            formloaded = true;
            #endregion
        }

        /// <summary>
        /// Attached to every mapping combo; it applies the same Import-enable rule as the end of
        /// LoadData, so choosing the first field enables Import.
        /// </summary>
        private void comboBoxEx_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region
            //Fr every ComboBox have the same event implemented
            
            bool bmappedOneColumn = false;
            foreach (var item in ComboList)
            {
                if (!string.IsNullOrWhiteSpace(item.Text))
                    bmappedOneColumn = true;
            }
            btnSave.Enabled = bmappedOneColumn && string.IsNullOrWhiteSpace(lblErrors.Text) && !string.IsNullOrWhiteSpace(this.FileName);
            #endregion
        }



        private void comboBoxEx_TextChanged(object sender, EventArgs e)
        {
            #region
            #endregion
        }

        private void cbCleadBeforeImport_CheckedChanged(object sender, EventArgs e)
        {
            #region
            // Checking the box asks for three confirmations, and the last one passes Msg_Agree and
            // Msg_Deny as button captions. Any refusal unchecks the box, which raises this handler
            // again with Checked false.
            if (cbClearBeforeImport.Checked)
            {
                string[] ss = new [] { Msg_Agree, Msg_Deny };
                if (MessageBoxAvilys.Show(string.Format(Msg_Confirm_Clear1, tablename), null, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (MessageBoxAvilys.Show(string.Format(Msg_Confirm_Clear2, tablename), null, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        if (MessageBoxAvilys.Show(string.Format(Msg_Confirm_Clear3,
                            tablename), null, MessageBoxButtons.YesNo, MessageBoxIcon.Question, ss) == DialogResult.Yes)
                        {
                            
                        }
                        else
                            cbClearBeforeImport.Checked = false;
                    }
                    else
                        cbClearBeforeImport.Checked = false;
                }
                else
                    cbClearBeforeImport.Checked = false;
            }

            // Runs after every prompt path, so the public flag always matches the final checkbox
            // state.
            DeleteBeforeImport = cbClearBeforeImport.Checked;
            #endregion
        }

    }
}
