/*
 * Event handlers for the log-reader form. The user, action-type and module combos fill from stored
 * queries on their first drop-down. A combo choice and the free-text search exclude each other:
 * picking a combo clears the search box, and typing in the box clears every combo. The Delete key
 * also clears a combo's choice. The two date pickers keep begin no later than end, and export and
 * reset hand off to the base form and ResetSearch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Jalvorio.Oblenex;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.Module;

namespace LogReader
{
    public partial class LogReaderForm : ModuleBaseDataGridViewX2Form2
    {
        #region Translatables

        protected override void Translator_LanguageChanged(string Language)
        {
            // The base handler runs first, then each control's tooltip is registered again with an
            // empty title and its Hint_ text.
            base.Translator_LanguageChanged(Language);

            AddSuperTooltip(dtpEnd, "", Hint_dtpEnd);
            AddSuperTooltip(dtpBegin, "", Hint_dtpBegin);
            AddSuperTooltip(grdMain, "", Hint_grdMain);
            AddSuperTooltip(cmbUsers, "", Hint_cmbUsers);
            AddSuperTooltip(cmbActionType, "", Hint_cmbActionType);
            AddSuperTooltip(cmbModule, "", Hint_cmbModule);
            AddSuperTooltip(btnReset, "", Hint_btnReset);
        }

        #endregion

        private void cmbActionType_DropDown(object sender, EventArgs e)
        {
            // The list loads once, on its first drop-down. If the query returns no rows, the list
            // stays empty and the query runs again on the next drop-down.
            if (cmbActionType.Items.Count < 1)
            {
                AvilysDbParam pModule = new AvilysDbParam("@module_name", AvilysDbType.VarChar, (object)module.ModuleExecParam.UserParams.User.PartnerId_Value);
                List<AvilysDbParam> pList = new List<AvilysDbParam>();
                pList.Add(pModule);

                DataSet dsList = base.dataManager.Execute("logreader_getLogActionTypes", DataCommandType.QueryByGuid, pList);

                // A null result, no tables or no rows leaves the current items as they are.
                if (dsList != null && dsList.Tables.Count > 0 && dsList.Tables[0].Rows.Count > 0)
                {
                    cmbActionType.Items.Clear();

                    foreach (DataRow drowData in dsList.Tables[0].Rows)
                    {
                        cmbActionType.Items.Add(drowData.Field<string>("EventType"));
                    }
                }
            }
        }

        private void cmbModule_DropDown(object sender, EventArgs e)
        {
            if (cmbModule.Items.Count < 1)
            {
                List<AvilysDbParam> pList = new List<AvilysDbParam>();

                DataSet dsList = base.dataManager.Execute("logreader_getModulePackageNames", DataCommandType.QueryByGuid, pList);

                // The module list is fetched without parameters, unlike the user and action-type
                // lists.
                if (dsList != null && dsList.Tables.Count > 0 && dsList.Tables[0].Rows.Count > 0)
                {
                    cmbModule.Items.Clear();

                    foreach (DataRow drowData in dsList.Tables[0].Rows)
                    {
                        DevComponents.Editors.ComboItem item = new DevComponents.Editors.ComboItem();
                        // The alias is what the list shows, and the package name is kept in Tag as
                        // the value behind it.
                        item.Text = drowData.Field<string>("ModulePackageNameAlias");
                        item.Tag = drowData.Field<string>("ModulePackageName");

                        cmbModule.Items.Add(item);
                    }
                }
            }
        }

        private void cmbUsers_DropDown(object sender, EventArgs e)
        {
            if (cmbUsers.Items.Count < 1)
            {
                AvilysDbParam pModule = new AvilysDbParam("@module_name", AvilysDbType.VarChar, (object)module.ModuleExecParam.UserParams.User.PartnerId_Value);
                List<AvilysDbParam> pList = new List<AvilysDbParam>();
                pList.Add(pModule);

                DataSet dsList = base.dataManager.Execute("logreader_getLogUsers", DataCommandType.QueryByGuid, pList);

                if (dsList != null && dsList.Tables.Count > 0 && dsList.Tables[0].Rows.Count > 0)
                {
                    cmbUsers.Items.Clear();

                    foreach (DataRow drowData in dsList.Tables[0].Rows)
                    {
                        DevComponents.Editors.ComboItem item = new DevComponents.Editors.ComboItem();
                        // The username is shown, and Tag carries the numeric id.
                        item.Text = drowData.Field<string>("username");
                        // id_user comes back as a 64-bit integer (the user table's ID column);
                        // a null in a row would throw and stop the whole list from loading.
                        item.Tag = Convert.ToInt32(drowData["id_user"]);

                        cmbUsers.Items.Add(item);
                    }
                }
            }
        }

        private void cmbActionType_TextChanged(object sender, EventArgs e)
        {
            // A change of combo text, whether picked or cleared, empties the free-text search so
            // only one kind of filter stays set.
            txtSearch.Clear();
        }

        private void cmbModule_TextChanged(object sender, EventArgs e)
        {
            txtSearch.Clear();
        }

        private void cmbUsers_TextChanged(object sender, EventArgs e)
        {
            txtSearch.Clear();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Emptied, as a combo choice empties it through Clear, the box drops no combo choice
            // (else the choice that cleared it would be undone at once).
            if (txtSearch.Text.Length == 0)
                return;

            // Text and selection are saved first. Resetting each combo fires its TextChanged,
            // which clears this box, so the saved text and caret are put back after.
            string SearchText = txtSearch.Text;
            int CaretIndex = txtSearch.SelectionStart;
            int SelectionLength = txtSearch.SelectionLength;

            cmbModule.SelectedIndex = -1;
            cmbActionType.SelectedIndex = -1;
            cmbUsers.SelectedIndex = -1;

            txtSearch.Text = SearchText;
            txtSearch.SelectionStart = CaretIndex;
            txtSearch.SelectionLength = SelectionLength;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            List<String> FilterControls = new List<String>();

            FilterControls.Add("Visited: ");

            // The tick turns the timer off, so each click of button1 leads to one tick.
            timer1.Enabled = false;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void tsmiExport_Click(object sender, EventArgs e)
        {
            base.ExportToExcel(sender, e);
        }

        private void cmbActionType_KeyDown(object sender, KeyEventArgs e)
        {
            // The check is on the sender's type, not on one control, so any ComboBoxEx wired to
            // this handler clears the same way.
            if (!(sender is ComboBoxEx))
                return;

            if (e.KeyCode != Keys.Delete)
                return;

            if (sender == null)
                return;

            // Suppressing the key press keeps Delete from also editing the combo's text.
            e.SuppressKeyPress = true;

            (sender as ComboBoxEx).SelectedIndex = -1;
        }

        private void dtpEnd_ValueChanged(object sender, EventArgs e)
        {
            // For example, with begin on the 10th and end moved to the 5th, begin becomes the 5th.
            // That fires dtpBegin_ValueChanged, whose check then fails, so the two handlers do not
            // loop.
            if (dtpBegin.Value > dtpEnd.Value)
                dtpBegin.Value = dtpEnd.Value;
        }

        private void dtpBegin_ValueChanged(object sender, EventArgs e)
        {
            // This mirrors the end-picker handler: a begin past the end pushes the end forward to
            // match.
            if (dtpEnd.Value < dtpBegin.Value)
                dtpEnd.Value = dtpBegin.Value;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            ResetSearch();
        }
    }
}
