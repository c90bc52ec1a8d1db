// Stand-in for the FastReport .NET report engine, written from its callers (ModuleBaseX2ReportForm,
// ModuleBaseX2ReportSettingsForm, ArcusParticipantsForm). Not the vendor's library and no renderer:
// it keeps the .frx template, the registered data and the parameters, and prepares plain text pages
// (one line per data row) that its own preview control shows, prints, saves and exports.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using FastReport.Data;
using FastReport.Design;
using FastReport.Preview;

namespace FastReport
{
    public class Report
    {
        private const string EmptyTemplate = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Report><Dictionary/><ReportPage Name=\"Page1\"/></Report>";

        private XmlDocument template;
        private readonly ParameterCollection parameters = new ParameterCollection();
        private readonly List<DataSourceBase> dataSources = new List<DataSourceBase>();
        private readonly Dictionary<string, Base> objects = new Dictionary<string, Base>();
        private readonly PrintSettings printSettings = new PrintSettings();
        private List<List<string>> preparedPages = new List<List<string>>();

        public Report()
        {
            LoadFromString(EmptyTemplate);
        }

        /// <summary>
        /// The template file loaded last; exports and saves offer it as the file name.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// The parameters the template declares (Dictionary/Parameter) and those set by code.
        /// </summary>
        public ParameterCollection Parameters
        {
            get { return this.parameters; }
        }

        public PrintSettings PrintSettings
        {
            get { return this.printSettings; }
        }

        /// <summary>
        /// The control ShowPrepared shows the pages in; without one a preview window opens.
        /// </summary>
        public PreviewControl Preview { get; set; }

        internal XmlDocument Template
        {
            get { return this.template; }
        }

        internal List<List<string>> PreparedPages
        {
            get { return this.preparedPages; }
        }

        public void Load(string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName))
            {
                Load(stream);
            }

            FileName = fileName;
        }

        public void Load(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.Load(stream);
            SetTemplate(doc);
        }

        public void LoadFromString(string s)
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.LoadXml(s);
            SetTemplate(doc);
        }

        public void Save(string fileName)
        {
            this.template.Save(fileName);
        }

        public string SaveToString()
        {
            return this.template.OuterXml;
        }

        /// <summary>
        /// Sets a parameter's value, adding the parameter when the template does not declare it.
        /// </summary>
        public void SetParameterValue(string complexName, object value)
        {
            Parameter p = this.parameters.FindByName(complexName);

            if (p == null)
            {
                p = new Parameter(complexName);
                this.parameters.Add(p);
            }

            p.Value = value;
        }

        /// <summary>
        /// Each table of the data set becomes a data source named after the table
        /// (reference name "name.table"); a source of the same name is replaced.
        /// </summary>
        public void RegisterData(DataSet data, string name)
        {
            foreach (DataTable table in data.Tables)
            {
                this.dataSources.RemoveAll(d => d.Name == table.TableName);
                this.dataSources.Add(new DataSourceBase(table.TableName, name + "." + table.TableName, table));
            }
        }

        public DataSourceBase GetDataSource(string alias)
        {
            return this.dataSources.Find(d => d.Name == alias);
        }

        internal List<DataSourceBase> DataSources
        {
            get { return this.dataSources; }
        }

        /// <summary>
        /// The template object (band, text, page ...) of that name, or null.
        /// </summary>
        public Base FindObject(string name)
        {
            Base result;

            if (this.objects.TryGetValue(name, out result))
            {
                return result;
            }

            foreach (XmlElement element in this.template.DocumentElement.GetElementsByTagName("*"))
            {
                if (element.GetAttribute("Name") == name)
                {
                    result = element.Name == "DataBand" ? new DataBand(this, element) : new Base(this, element);
                    this.objects[name] = result;

                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the pages from the template and the registered data; false when the template has no page.
        /// </summary>
        public bool Prepare()
        {
            this.preparedPages = ReportEngine.Prepare(this);

            return this.preparedPages.Count > 0;
        }

        public void ShowPrepared()
        {
            if (Preview != null)
            {
                Preview.ShowReport(this);
            }
            else
            {
                new PreviewForm(this).Show();
            }
        }

        /// <summary>
        /// A plain template editor (the .frx text); true when the template was changed.
        /// </summary>
        public bool Design()
        {
            using (DesignerForm form = new DesignerForm(this))
            {
                return form.ShowDialog() == DialogResult.OK;
            }
        }

        private void SetTemplate(XmlDocument doc)
        {
            if (doc.DocumentElement == null || doc.DocumentElement.Name != "Report")
            {
                throw new XmlException("The text is not a report template (.frx).");
            }

            this.template = doc;
            this.objects.Clear();
            this.parameters.Clear();
            this.preparedPages = new List<List<string>>();

            foreach (XmlNode dictionary in doc.DocumentElement.ChildNodes)
            {
                if (dictionary.Name != "Dictionary") continue;

                foreach (XmlNode node in dictionary.ChildNodes)
                {
                    XmlElement element = node as XmlElement;

                    if (element != null && element.Name == "Parameter")
                    {
                        this.parameters.Add(new Parameter(element.GetAttribute("Name")));
                    }
                }
            }
        }
    }

    public class PrintSettings
    {
        public PrintSettings()
        {
            Copies = 1;
            Printer = string.Empty;
        }

        /// <summary>
        /// Copies and printer of the last print.
        /// </summary>
        public int Copies { get; set; }

        public string Printer { get; set; }
    }
}
