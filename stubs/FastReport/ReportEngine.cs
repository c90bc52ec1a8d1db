// Stand-in for the FastReport .NET report engine, written from its callers. Not the vendor's library.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using FastReport.Data;

namespace FastReport
{
    /// <summary>
    /// Prepares text pages from a template: every band gives a line per row of its text objects
    /// (objects with the same Top share a line, placed by Left); a DataBand repeats for each row of
    /// its data source. Texts are filled from [Source.Column], [Parameter], [Page], [TotalPages#]
    /// and [Date]; an expression it does not know stays as written.
    /// </summary>
    internal static class ReportEngine
    {
        private const float PixelsPerMillimeter = 3.78f;
        private const float PixelsPerLine = 18.9f;
        private const float PixelsPerChar = 7f;

        private static readonly Regex Expression = new Regex(@"\[([^\[\]]+)\]");

        private class BandInstance
        {
            public XmlElement Band;
            public DataSourceBase Source;
            public DataRow Row;
            public bool StartNewPage;

            public BandInstance(XmlElement band, DataSourceBase source, DataRow row)
            {
                Band = band;
                Source = source;
                Row = row;
            }
        }

        public static List<List<string>> Prepare(Report report)
        {
            List<List<BandInstance>> pages = new List<List<BandInstance>>();

            foreach (XmlElement page in ChildElements(report.Template.DocumentElement).Where(e => e.Name == "ReportPage"))
            {
                LayOutPage(report, page, pages);
            }

            List<List<string>> result = new List<List<string>>();

            for (int i = 0; i < pages.Count; i++)
            {
                List<string> lines = new List<string>();

                foreach (BandInstance instance in pages[i])
                {
                    lines.AddRange(RenderBand(report, instance, i + 1, pages.Count));
                }

                result.Add(lines);
            }

            return result;
        }

        private static void LayOutPage(Report report, XmlElement page, List<List<BandInstance>> pages)
        {
            XmlElement header = ChildElements(page).FirstOrDefault(e => e.Name == "PageHeaderBand");
            XmlElement footer = ChildElements(page).FirstOrDefault(e => e.Name == "PageFooterBand");
            List<BandInstance> body = new List<BandInstance>();

            foreach (XmlElement band in ChildElements(page))
            {
                if (band.Name == "DataBand")
                {
                    AddDataBand(report, band, body);
                }
                else if (band.Name.EndsWith("Band") && band != header && band != footer)
                {
                    body.Add(new BandInstance(band, null, null));
                }
            }

            float height = GetFloat(page, "PaperHeight", 297f) - GetFloat(page, "TopMargin", 10f) - GetFloat(page, "BottomMargin", 10f);
            // Pages break by counting text lines (one per distinct Top), not by band heights as in
            // FastReport. With the defaults, 297 - 10 - 10 = 277 mm gives 277 × 3.78 / 18.9 = 55
            // lines before header and footer.
            int room = Math.Max(1, (int)(height * PixelsPerMillimeter / PixelsPerLine) - LineCount(header) - LineCount(footer));

            List<BandInstance> current = null;
            int used = 0;

            foreach (BandInstance instance in body)
            {
                int count = LineCount(instance.Band);

                if (current == null || (used > 0 && (instance.StartNewPage || used + count > room)))
                {
                    EndPage(current, footer);
                    current = StartPage(pages, header);
                    used = 0;
                }

                // The report title stands above the page header.
                if (instance.Band.Name == "ReportTitleBand") current.Insert(0, instance);
                else current.Add(instance);
                used += count;
            }

            if (current == null)
            {
                current = StartPage(pages, header);
            }

            EndPage(current, footer);
        }

        private static void AddDataBand(Report report, XmlElement band, List<BandInstance> body)
        {
            DataSourceBase source = report.GetDataSource(band.GetAttribute("DataSource"));
            List<DataRow> rows = new List<DataRow>();

            if (source != null && source.Enabled)
            {
                rows.AddRange(source.Table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted));
            }

            XmlElement dataHeader = ChildElements(band).FirstOrDefault(e => e.Name == "DataHeaderBand");
            XmlElement dataFooter = ChildElements(band).FirstOrDefault(e => e.Name == "DataFooterBand");
            bool newPagePerRow = string.Equals(band.GetAttribute("StartNewPage"), "true", StringComparison.OrdinalIgnoreCase);

            if (dataHeader != null)
            {
                body.Add(new BandInstance(dataHeader, source, null));
            }

            for (int i = 0; i < rows.Count; i++)
            {
                BandInstance instance = new BandInstance(band, source, rows[i]);
                instance.StartNewPage = newPagePerRow && i > 0;
                body.Add(instance);

                foreach (XmlElement child in ChildElements(band).Where(e => e.Name == "ChildBand"))
                {
                    body.Add(new BandInstance(child, source, rows[i]));
                }
            }

            if (dataFooter != null)
            {
                body.Add(new BandInstance(dataFooter, source, null));
            }
        }

        private static List<BandInstance> StartPage(List<List<BandInstance>> pages, XmlElement header)
        {
            List<BandInstance> page = new List<BandInstance>();

            if (header != null)
            {
                page.Add(new BandInstance(header, null, null));
            }

            pages.Add(page);

            return page;
        }

        private static void EndPage(List<BandInstance> page, XmlElement footer)
        {
            if (page != null && footer != null)
            {
                page.Add(new BandInstance(footer, null, null));
            }
        }

        private static int LineCount(XmlElement band)
        {
            if (band == null) return 0;

            return TextObjects(band).Select(t => GetFloat(t, "Top", 0f)).Distinct().Count();
        }

        private static IEnumerable<string> RenderBand(Report report, BandInstance instance, int pageNo, int totalPages)
        {
            foreach (IGrouping<float, XmlElement> line in TextObjects(instance.Band).GroupBy(t => GetFloat(t, "Top", 0f)).OrderBy(g => g.Key))
            {
                StringBuilder sb = new StringBuilder();

                foreach (XmlElement text in line.OrderBy(t => GetFloat(t, "Left", 0f)))
                {
                    int column = (int)(GetFloat(text, "Left", 0f) / PixelsPerChar);

                    if (sb.Length < column) sb.Append(' ', column - sb.Length);
                    else if (sb.Length > 0) sb.Append(' ');

                    string value = Evaluate(report, text.GetAttribute("Text"), instance, pageNo, totalPages, true);
                    sb.Append(value.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' '));
                }

                yield return sb.ToString().TrimEnd();
            }
        }

        private static string Evaluate(Report report, string text, BandInstance instance, int pageNo, int totalPages, bool again)
        {
            return Expression.Replace(text, m => EvaluateExpression(report, m.Groups[1].Value.Trim(), instance, pageNo, totalPages, again) ?? m.Value);
        }

        private static string EvaluateExpression(Report report, string expression, BandInstance instance, int pageNo, int totalPages, bool again)
        {
            if (expression == "Page") return pageNo.ToString();
            // Both forms give the count here because layout ends before any text is filled,
            // whereas in FastReport plain TotalPages needs a double pass.
            if (expression == "TotalPages" || expression == "TotalPages#") return totalPages.ToString();
            if (expression == "Date") return DateTime.Now.ToString();

            Parameter p = report.Parameters.FindByName(expression);

            if (p != null)
            {
                // A parameter's value may itself hold expressions ("Page [Page]/[TotalPages#]").
                string value = FormatValue(p.Value);

                return again ? Evaluate(report, value, instance, pageNo, totalPages, false) : value;
            }

            foreach (DataSourceBase source in report.DataSources)
            {
                string column = null;

                if (expression.StartsWith(source.ReferenceName + ".")) column = expression.Substring(source.ReferenceName.Length + 1);
                else if (expression.StartsWith(source.Name + ".")) column = expression.Substring(source.Name.Length + 1);

                if (column != null && source.Table.Columns.Contains(column))
                {
                    DataRow row = instance.Source == source && instance.Row != null
                        ? instance.Row
                        : source.Table.Rows.Cast<DataRow>().FirstOrDefault(r => r.RowState != DataRowState.Deleted);

                    return row == null ? string.Empty : FormatValue(row[column]);
                }
            }

            // An unknown expression stays as written, whereas FastReport compiles expressions as
            // code and reports an error for one it cannot resolve.
            return null;
        }

        private static string FormatValue(object value)
        {
            if (value == null || value == DBNull.Value || value is byte[]) return string.Empty;

            return Convert.ToString(value);
        }

        private static IEnumerable<XmlElement> ChildElements(XmlElement parent)
        {
            return parent.ChildNodes.OfType<XmlElement>();
        }

        /// <summary>
        /// The band's text objects, without those of bands inside it.
        /// </summary>
        private static IEnumerable<XmlElement> TextObjects(XmlElement band)
        {
            foreach (XmlElement child in ChildElements(band))
            {
                if (child.Name == "TextObject")
                {
                    yield return child;
                }
                else if (!child.Name.EndsWith("Band"))
                {
                    foreach (XmlElement inner in TextObjects(child))
                    {
                        yield return inner;
                    }
                }
            }
        }

        private static float GetFloat(XmlElement element, string name, float defaultValue)
        {
            float value;

            return float.TryParse(element.GetAttribute(name), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }
}
