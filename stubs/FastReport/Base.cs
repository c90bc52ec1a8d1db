// Stand-in for the FastReport .NET report engine, written from its callers. Not the vendor's library.
using System.Xml;
using FastReport.Data;

namespace FastReport
{
    /// <summary>
    /// An object of the template, found by Report.FindObject.
    /// </summary>
    public class Base
    {
        internal Base(Report report, XmlElement element)
        {
            Report = report;
            Element = element;
        }

        internal Report Report { get; private set; }

        internal XmlElement Element { get; private set; }
    }

    /// <summary>
    /// A band printed once per row of its data source.
    /// </summary>
    public class DataBand : Base
    {
        internal DataBand(Report report, XmlElement element) : base(report, element)
        {
        }

        /// <summary>
        /// Kept in the template (attribute DataSource), by the source's name.
        /// </summary>
        public DataSourceBase DataSource
        {
            get { return Report.GetDataSource(Element.GetAttribute("DataSource")); }
            set { Element.SetAttribute("DataSource", value == null ? string.Empty : value.Name); }
        }
    }
}
