// Stand-in for the FastReport .NET report engine, written from its callers. Not the vendor's library.
using System.Data;

namespace FastReport.Data
{
    /// <summary>
    /// A registered table; a disabled source gives its data band no rows.
    /// </summary>
    public class DataSourceBase
    {
        internal DataSourceBase(string name, string referenceName, DataTable table)
        {
            Name = name;
            ReferenceName = referenceName;
            Table = table;
            Enabled = true;
        }

        public bool Enabled { get; set; }

        internal string Name { get; private set; }

        internal string ReferenceName { get; private set; }

        internal DataTable Table { get; private set; }
    }
}
