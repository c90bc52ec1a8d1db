using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace Jalvorio.CSVImportExport
{
    /// <summary>
    /// Reads a delimited text file into a DataTable of string columns. Values are separated by
    /// ListSeparator; a value enclosed in TextDelimiter may hold separators and line breaks, and a
    /// doubled delimiter inside it stands for one ('\0' means no delimiter). With HasHeaderRow the
    /// first record gives the column names, otherwise the columns are named Column1, Column2, ...
    /// An empty value that is not enclosed becomes DBNull. Empty lines are skipped. Records with
    /// another number of values than the first record are reported in ErrorMessages.
    /// With AutoUpdate on, every change of a setting reads the file again at once; with it off the
    /// file is read when a table is asked for.
    /// </summary>
    public class CsvReader : IDisposable
    {
        private string fileName;
        private Encoding encoding = Encoding.Default;
        private bool hasHeaderRow = true;
        private char listSeparator = ',';
        private char textDelimiter = '"';
        private bool autoUpdate = true;
        private StringBuilder errorMessages = new StringBuilder();

        // records read with the current settings; null when they must be read again
        private List<List<object>> records;

        public CsvReader(string fileName)
        {
            this.fileName = fileName;
        }

        public bool AutoUpdate
        {
            get { return autoUpdate; }
            set
            {
                autoUpdate = value;
                SettingChanged();
            }
        }

        public Encoding Encoding
        {
            get { return encoding; }
            set
            {
                encoding = value ?? Encoding.Default;
                SettingChanged();
            }
        }

        public bool HasHeaderRow
        {
            get { return hasHeaderRow; }
            set
            {
                hasHeaderRow = value;
                SettingChanged();
            }
        }

        public char ListSeparator
        {
            get { return listSeparator; }
            set
            {
                listSeparator = value;
                SettingChanged();
            }
        }

        public char TextDelimiter
        {
            get { return textDelimiter; }
            set
            {
                textDelimiter = value;
                SettingChanged();
            }
        }

        /// <summary>
        /// Problems met by the last read, one per line; empty when there were none.
        /// </summary>
        public string ErrorMessages
        {
            get { return errorMessages.ToString(); }
        }

        /// <summary>
        /// All data records of the file.
        /// </summary>
        public DataTable ReadIntoDataTable()
        {
            return ReadIntoDataTable(0, int.MaxValue);
        }

        /// <summary>
        /// count data records starting at data record start (the header row is not counted).
        /// </summary>
        public DataTable ReadIntoDataTable(int start, int count)
        {
            if (records == null)
                Read();

            DataTable table = new DataTable(Path.GetFileNameWithoutExtension(fileName));
            int dataStart = 0;

            int columnCount = records.Count > 0 ? records[0].Count : 0;
            for (int c = 0; c < columnCount; c++)
            {
                string name = null;
                if (hasHeaderRow && records[0][c] != DBNull.Value)
                    name = ((string)records[0][c]).Trim();
                if (string.IsNullOrEmpty(name) || table.Columns.Contains(name))
                    name = "Column" + (c + 1);
                table.Columns.Add(name, typeof(string));
            }
            if (hasHeaderRow && records.Count > 0)
                dataStart = 1;

            long end = Math.Min((long)records.Count, (long)dataStart + Math.Max(0, start) + Math.Max(0, count));
            for (int r = dataStart + Math.Max(0, start); r < end; r++)
            {
                List<object> record = records[r];
                object[] values = new object[columnCount];
                for (int c = 0; c < columnCount; c++)
                    values[c] = c < record.Count ? record[c] : DBNull.Value;
                table.Rows.Add(values);
            }

            return table;
        }

        private void SettingChanged()
        {
            records = null;
            if (autoUpdate)
                Read();
        }

        private void Read()
        {
            errorMessages.Length = 0;
            records = new List<List<object>>();

            string text;
            using (StreamReader sr = new StreamReader(fileName, encoding, true))
            {
                text = sr.ReadToEnd();
            }

            List<object> record = new List<object>();
            StringBuilder value = new StringBuilder();
            bool enclosed = false;      // the current value started with the delimiter
            bool inDelimiter = false;   // inside an enclosed value
            bool valueStarted = false;
            int line = 1, recordLine = 1;

            int i = 0;
            while (i <= text.Length)
            {
                char ch = i < text.Length ? text[i] : '\n';
                bool atEnd = i == text.Length;

                if (inDelimiter && !atEnd)
                {
                    if (ch == textDelimiter)
                    {
                        if (i + 1 < text.Length && text[i + 1] == textDelimiter)
                        {
                            value.Append(ch);
                            i += 2;
                            continue;
                        }
                        inDelimiter = false;
                    }
                    else
                    {
                        if (ch == '\n') line++;
                        value.Append(ch);
                    }
                    i++;
                    continue;
                }

                if (inDelimiter && atEnd)
                    errorMessages.AppendLine(string.Format("Line {0}: the text delimiter is not closed.", recordLine));

                if (ch == listSeparator)
                {
                    record.Add(FinishValue(value, enclosed));
                    enclosed = false;
                    valueStarted = false;
                }
                else if (ch == '\r' || ch == '\n')
                {
                    if (ch == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                        i++;
                    if (valueStarted || record.Count > 0)
                    {
                        record.Add(FinishValue(value, enclosed));
                        AddRecord(record, recordLine);
                        record = new List<object>();
                    }
                    enclosed = false;
                    valueStarted = false;
                    inDelimiter = false;
                    line++;
                    recordLine = line;
                }
                else if (textDelimiter != '\0' && ch == textDelimiter && !valueStarted)
                {
                    enclosed = true;
                    inDelimiter = true;
                    valueStarted = true;
                }
                else
                {
                    if (enclosed)
                    {
                        // text after the closing delimiter belongs to the value
                        errorMessages.AppendLine(string.Format("Line {0}: unexpected text after a closing text delimiter.", recordLine));
                        enclosed = false;
                    }
                    value.Append(ch);
                    valueStarted = true;
                }
                i++;
            }
        }

        private static object FinishValue(StringBuilder value, bool enclosed)
        {
            string s = value.ToString();
            value.Length = 0;
            if (s.Length == 0 && !enclosed)
                return DBNull.Value;
            return s;
        }

        private void AddRecord(List<object> record, int recordLine)
        {
            if (records.Count > 0 && record.Count != records[0].Count)
                errorMessages.AppendLine(string.Format("Line {0}: {1} value(s) found, {2} expected.", recordLine, record.Count, records[0].Count));
            records.Add(record);
        }

        public void Dispose()
        {
            records = null;
            errorMessages.Length = 0;
        }
    }
}
