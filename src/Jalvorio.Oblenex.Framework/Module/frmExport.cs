/*
 * Lets the user write a DataTable to a delimited text file through CsvWriter, with a live preview.
 * Once the form is shown, a timer fires once to open the save dialog, and the chosen path flows
 * through txtFilename into the FileName field. Every option control shares one handler that trims
 * the custom characters and rebuilds the preview with LoadData(false), while the Export button
 * calls LoadData(true) to write the file and log the action. Export stays enabled only while the
 * error label is blank and a file name is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common;
using Jalvorio.Oblenex.Common.Types;
using Jalvorio.Oblenex.MessageBox;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System.Data.Common;
using System.IO;
using Jalvorio.CSVImportExport;

namespace Jalvorio.Oblenex.Module
{
	public partial class frmExport : ModuleBaseX2Form
	{
		[Translatable]
		public string Hint_Tooltip_txtFileName = "File name to exported data. Click the button to browse to select another file.";
		[Translatable]
		public string Hint_Tooltip_cbHasHeaders = "Select whether your CSV file's first row should contain column names. Defaults to checked.";
		[Translatable]
		public string Hint_Tooltip_cmbCharSet = "Text encoding of file to be exported. Defaults tou your operating system's default encoding.";
		[Translatable]
		public string Hint_Tooltip_gpSeparator = "List separator separates values/fields/columns";
		[Translatable]
		public string Hint_Tooltip_gpDelimiter = "Text delimiter. Used to delimit text fields. Mandatory if the data to be exported contains values, which contains the separator character";
		[Translatable]
		public string Hint_Tooltip_txtPreview = "Preview the first rows of data to be exported";
		[Translatable]
		public string Hint_Tooltip_btnSave = "Exports all selected data. If file already exists, it will be overwritten.";
		[Translatable]
		public string Hint_Tooltip_btnCancel = "Cancels export closes dialog. No data wil be written.";
		[Translatable]
		public string Msg_Error_FileNotFound = "File ({0}) not found!";

		/// <summary>
		/// Mirrors txtFilename.Text; it is updated only by txtFilename_TextChanged.
		/// </summary>
		string FileName = string.Empty;
		DataTable dtExport = null;
		string tablename = string.Empty;

		public frmExport()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The filename argument serves both as the table label and as the initial file name
		/// offered in the save dialog.
		/// </summary>
		public frmExport(string filename, DataTable dt, AvilysModuleBase module)
			: base(module)
		{
			InitializeComponent();
			tablename = filename;
			txtFilename.Text = filename;
			dtExport = dt;
		}

		/// <summary>
		/// Builds a CsvWriter from the current option controls, then either writes the whole table
		/// to FileName (LoadAll) or renders a preview into txtPreview; errors go to lblErrors,
		/// which also decides whether Export is enabled.
		/// </summary>
		private void LoadData(bool LoadAll)
		{
			// With no file name, Export is disabled and a preview call stops here, but a full
			// export still continues.
			if (string.IsNullOrEmpty(FileName))
			{
				btnSave.Enabled = false;
				if (!LoadAll)
					return;
			}

			CsvWriter listWriter = null;

			try
			{
				listWriter = new CsvWriter();

				txtPreview.Text = string.Empty;
				listWriter.Encoding = ((cmbCharSet.SelectedItem as ComboItem).Tag as System.Text.EncodingInfo).GetEncoding();
				listWriter.HasHeaderRow = cbHasHeaders.Checked;

				// The radio buttons share one group, so at most one of these assignments applies;
				// txtOther is kept to one character by the option handler before previews run.
				if (rbTab.Checked) listWriter.ListSeparator = '\t';
				if (rbSemicolon.Checked) listWriter.ListSeparator = ';';
				if (rbComma.Checked) listWriter.ListSeparator = ',';
				if (rbSpace.Checked) listWriter.ListSeparator = ' ';
				if (rbOther.Checked && txtOther.Text.Length > 0) listWriter.ListSeparator = txtOther.Text[0];

				if (rbNone.Checked) listWriter.TextDelimiter = '\0';
				if (rbQuote.Checked) listWriter.TextDelimiter = '\'';
				if (rbdquote.Checked) listWriter.TextDelimiter = '"';
				if (rbOtherDelimiter.Checked && txtOtherDelimiter.Text.Length > 0) listWriter.TextDelimiter = txtOtherDelimiter.Text[0];

				MemoryStream ms = new MemoryStream();

				txtPreview.Text = string.Empty;

				if (LoadAll)
				{
					listWriter.WriteCsv(dtExport, FileName);
				}
				else
				{
					// The preview is written to memory and decoded with the same encoding the file
					// would use, so the text shown matches the bytes that would be written.
					listWriter.WriteCsv(dtExport, ms, 0, 10);
					byte[] ba = ms.ToArray();
					txtPreview.Text = listWriter.Encoding.GetString(ba);
				}
				// Whatever the writer reports, even on a successful run, becomes the error text
				// that blocks closing and disables Export.
				lblErrors.Text = listWriter.ErrorMessages;

				if (LoadAll)
				{
					if (string.IsNullOrWhiteSpace(listWriter.ErrorMessages))
					{
						// The logged count is the row count of the whole source table.
						module.LogUserAction(AvilysModuleActionLogType.Other, "Exported '" + dtExport.Rows.Count + "' records to file '" + FileName + "', there were no errors.");
					}
					else
					{
						module.LogUserAction(AvilysModuleActionLogType.Other, "Exported '" + dtExport.Rows.Count + "' records to file '" + FileName + "' with errors: '" + listWriter.ErrorMessages + "'.");
					}
				}
			}
			catch (Exception ex)
			{
				lblErrors.Text = ex.ToString();
				if (LoadAll)
				{
					module.LogUserAction(AvilysModuleActionLogType.Other, "Exported '" + dtExport.Rows.Count + "' records to file '" + FileName + "' with errors: '" + lblErrors.Text + "'.");
				}
			}

			if (listWriter != null)
			{
				listWriter.Dispose();
				listWriter = null;
			}

            btnSave.Enabled = string.IsNullOrWhiteSpace(lblErrors.Text) && !string.IsNullOrWhiteSpace(FileName);
            // Widening the non-wrapping, left-docked preview lets long lines scroll horizontally
            // inside the auto-scrolling group panel instead of being cut off.
            txtPreview.Width = Screen.PrimaryScreen.WorkingArea.Width;
		}

		private void btnSave_Click_1(object sender, EventArgs e)
		{
			// Export runs synchronously and the dialog closes only when no errors were reported;
			// otherwise it stays open with the error text shown.
			LoadData(true);
			if (string.IsNullOrWhiteSpace(lblErrors.Text))
				Close();
		}

		private void btnCancel_Click_1(object sender, EventArgs e)
		{
			this.Close();
		}

		#region Option, file and layout handlers

		/// <summary>
		/// Shared handler for the charset list, header checkbox, every separator and delimiter
		/// radio button, and both custom-character boxes. For example, "ab" becomes "a" and an
		/// empty box falls back to "," or a double quote. Changing the text raises TextChanged,
		/// which re-enters this handler, so the preview can be rebuilt twice.
		/// </summary>
		private void cmbCharSet_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (txtOther.Text.Length > 1)
				txtOther.Text = txtOther.Text.Substring(0, 1);
			else if (txtOther.Text.Length < 1)
				txtOther.Text = ",";

			if (txtOtherDelimiter.Text.Length > 1)
				txtOtherDelimiter.Text = txtOtherDelimiter.Text.Substring(0, 1);
			else if (txtOtherDelimiter.Text.Length < 1)
				txtOtherDelimiter.Text = "\"";

			LoadData(false);
		} //cmbCharSet_SelectionChangeCommitted

		private void frmExport_Load(object sender, EventArgs e)
		{
			ComboItem ci = null;
			cmbCharSet.Items.Clear();
			// Each item keeps its EncodingInfo in Tag, which LoadData reads back. The item whose
			// encoding name matches Encoding.Unicode (UTF-16) becomes the default; if several
			// match, the last one wins.
			foreach (System.Text.EncodingInfo ei in Encoding.GetEncodings())
			{
				ci = new ComboItem();
				ci.Text = ei.DisplayName;
				ci.Tag = ei;
				cmbCharSet.Items.Add(ci);
				if (ei.GetEncoding().EncodingName == Encoding.Unicode.EncodingName)
				{
					cmbCharSet.SelectedItem = ci;
				}
			}
			if (cmbCharSet.SelectedItem == null && cmbCharSet.Items.Count > 0)
			{
				foreach (ComboItem cix in cmbCharSet.Items)
				{
					if ((cix.Tag as System.Text.EncodingInfo).GetEncoding().EncodingName == Encoding.Unicode.EncodingName)
						cmbCharSet.SelectedItem = cix;
				}
			}
			AddTooltips();
		} //frmExport_Load

		private void AddTooltips()
		{
			AddSuperTooltip(txtFilename, string.Empty, Hint_Tooltip_txtFileName);
			AddSuperTooltip(cbHasHeaders, string.Empty, Hint_Tooltip_cbHasHeaders);
			AddSuperTooltip(cmbCharSet, string.Empty, Hint_Tooltip_cmbCharSet);
			AddSuperTooltip(gpSeparator, string.Empty, Hint_Tooltip_gpSeparator);
			AddSuperTooltip(gpDelimiter, string.Empty, Hint_Tooltip_gpDelimiter);
			AddSuperTooltip(txtPreview, string.Empty, Hint_Tooltip_txtPreview);
			AddSuperTooltip(btnSave, string.Empty, Hint_Tooltip_btnSave);
			AddSuperTooltip(btnCancel, string.Empty, Hint_Tooltip_btnCancel);
		}

		/// <summary>
		/// Starting the timer defers the save dialog until the form is on screen.
		/// </summary>
		private void frmExport_Shown(object sender, EventArgs e)
		{
			timerSelectFile.Enabled = true;
			tbTableName.Text = tablename;
		}

		private void txtFilename_ButtonCustomClick(object sender, EventArgs e)
		{
			SelectFile();
		}

		private void txtFilename_TextChanged(object sender, EventArgs e)
		{
			FileName = txtFilename.Text;
            btnSave.Enabled = string.IsNullOrWhiteSpace(lblErrors.Text) && !string.IsNullOrWhiteSpace(FileName);
		}

		/// <summary>
		/// The timer is switched off first so the dialog opens only once. The order is: choose a
		/// file, bring the form forward, then build the first preview.
		/// </summary>
		private void timerSelectFile_Tick(object sender, EventArgs e)
		{
			(sender as Timer).Enabled = false;
			tbTableName.Text = txtFilename.Text;
			SelectFile();
            InvokeBringToFront();
            LoadData(false);
		}

		private void SelectFile()
		{
			sfdExport.CheckFileExists = false;
			sfdExport.FileName = FileName;
			if (sfdExport.ShowDialog(this) == DialogResult.OK)
			{
				// Setting the text raises TextChanged, which stores the path in FileName.
				txtFilename.Text = sfdExport.FileName;
			}
			else
				Close();
		} //SelectFile

		private void frmExport_StyleChanged(object sender, EventArgs e)
		{
		} //frmExport_StyleChanged

		private void pnCenter_SizeChanged(object sender, EventArgs e)
		{
			// Gives the separator group half the width minus 4, and the delimiter group fills the
			// rest. For example, a client width of 667 gives 333 − 4 = 329 for separators, 6 for
			// pnsplitter and 332 for delimiters.
			this.gpSeparator.Width = this.pnCenter.ClientSize.Width / 2 - 4;
		}
		#endregion


	}
}
