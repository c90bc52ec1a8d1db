using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace Jalvorio.CSVImportExport
{
    /// <summary>
    /// Writes a DataTable as delimited text: one line per row, values separated by ListSeparator,
    /// an optional first line with the column names. Text values are enclosed in TextDelimiter
    /// (a delimiter inside a value is doubled); '\0' means no delimiter. Other values are enclosed
    /// only when they contain the separator, the delimiter or a line break. Without a delimiter
    /// such a value cannot be written unambiguously; it is written as it is and reported in
    /// ErrorMessages. Values are formatted with the current culture, as the import reads them.
    /// </summary>
    public class CsvWriter : IDisposable
    {
        private Encoding encoding = Encoding.Default;
        private bool hasHeaderRow = true;
        private char listSeparator = ',';
        private char textDelimiter = '"';
        private StringBuilder errorMessages = new StringBuilder();

        public Encoding Encoding
        {
            get { return encoding; }
            set { encoding = value ?? Encoding.Default; }
        }

        public bool HasHeaderRow
        {
            get { return hasHeaderRow; }
            set { hasHeaderRow = value; }
        }

        public char ListSeparator
        {
            get { return listSeparator; }
            set { listSeparator = value; }
        }

        public char TextDelimiter
        {
            get { return textDelimiter; }
            set { textDelimiter = value; }
        }

        /// <summary>
        /// Problems met by the last WriteCsv call, one per line; empty when there were none.
        /// </summary>
        public string ErrorMessages
        {
            get { return errorMessages.ToString(); }
        }

        /// <summary>
        /// Writes the whole table to the file, replacing it.
        /// </summary>
        public void WriteCsv(DataTable table, string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                WriteCsv(table, fs, 0, table.Rows.Count);
            }
        }

        /// <summary>
        /// Writes count rows starting at row start (the header, if any, comes first). The stream
        /// stays open.
        /// </summary>
        public void WriteCsv(DataTable table, Stream stream, int start, int count)
        {
            errorMessages.Length = 0;

            using (StreamWriter sw = new StreamWriter(stream, encoding, 4096, true))
            {
                if (hasHeaderRow)
                {
                    for (int c = 0; c < table.Columns.Count; c++)
                    {
                        if (c > 0) sw.Write(listSeparator);
                        sw.Write(FormatValue(table.Columns[c].ColumnName, true, -1, table.Columns[c].ColumnName));
                    }
                    sw.Write("\r\n");
                }

                int end = Math.Min(table.Rows.Count, start + count);
                for (int r = Math.Max(0, start); r < end; r++)
                {
                    DataRow row = table.Rows[r];
                    for (int c = 0; c < table.Columns.Count; c++)
                    {
                        if (c > 0) sw.Write(listSeparator);
                        object value = row[c];
                        if (value == null || value == DBNull.Value)
                            continue;
                        sw.Write(FormatValue(ToText(value), value is string || value is char, r, table.Columns[c].ColumnName));
                    }
                    sw.Write("\r\n");
                }
                sw.Flush();
            }
        }

        private static string ToText(object value)
        {
            if (value is byte[])
                return Convert.ToBase64String((byte[])value);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private string FormatValue(string text, bool isText, int rowIndex, string columnName)
        {
            bool needsDelimiter = text.IndexOf(listSeparator) >= 0 || text.IndexOf('\r') >= 0 || text.IndexOf('\n') >= 0
                || (textDelimiter != '\0' && text.IndexOf(textDelimiter) >= 0);

            if (textDelimiter == '\0')
            {
                if (needsDelimiter)
                {
                    if (rowIndex < 0)
                        errorMessages.AppendLine(string.Format("Column name '{0}' contains the list separator or a line break.", columnName));
                    else
                        errorMessages.AppendLine(string.Format("Row {0}, column '{1}': the value contains the list separator or a line break.", rowIndex + 1, columnName));
                }
                return text;
            }

            if (!isText && !needsDelimiter)
                return text;

            string d = textDelimiter.ToString();
            return d + text.Replace(d, d + d) + d;
        }

        public void Dispose()
        {
            errorMessages.Length = 0;
        }
    }
}
