// Stand-in for the FastReport .NET report engine, written from its callers. Not the vendor's library.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FastReport.Export.Text
{
    /// <summary>
    /// The prepared pages as a UTF-8 text file, pages parted by a form feed.
    /// </summary>
    public class TextExport : ExportBase
    {
        internal override string FileFilter
        {
            get { return "Text file (*.txt)|*.txt"; }
        }

        internal override void Export(Report report, Stream stream)
        {
            using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)))
            {
                WritePages(report.PreparedPages, writer);
            }
        }

        internal static void WritePages(List<List<string>> pages, TextWriter writer)
        {
            for (int i = 0; i < pages.Count; i++)
            {
                if (i > 0) writer.Write('\f');

                foreach (string line in pages[i])
                {
                    writer.WriteLine(line);
                }
            }
        }
    }
}
