// Stand-in for the FastReport .NET report engine, written from its callers. Not the vendor's library.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace FastReport.Export
{
    /// <summary>
    /// Writes the prepared pages of a report to a file the user picks.
    /// </summary>
    public abstract class ExportBase
    {
        private readonly List<string> generatedFiles = new List<string>();

        /// <summary>
        /// The page shown when the export started (1-based).
        /// </summary>
        public int CurPage { get; set; }

        /// <summary>
        /// The files the last Export wrote.
        /// </summary>
        public List<string> GeneratedFiles
        {
            get { return this.generatedFiles; }
        }

        /// <summary>
        /// Asks for the file (offering the report's FileName) and writes it; nothing when cancelled.
        /// </summary>
        public void Export(Report report)
        {
            this.generatedFiles.Clear();

            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = FileFilter;
                dialog.FileName = string.IsNullOrEmpty(report.FileName) ? string.Empty : Path.GetFileNameWithoutExtension(report.FileName);

                if (dialog.ShowDialog() != DialogResult.OK) return;

                using (FileStream stream = File.Create(dialog.FileName))
                {
                    Export(report, stream);
                }

                this.generatedFiles.Add(dialog.FileName);
            }
        }

        internal abstract string FileFilter { get; }

        internal abstract void Export(Report report, Stream stream);
    }
}
