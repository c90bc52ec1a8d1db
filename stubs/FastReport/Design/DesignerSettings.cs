// Stand-in for the FastReport .NET report engine, written from its callers. Not the vendor's library.
using System.Data.Common;
using System.Drawing;

namespace FastReport.Design
{
    public class DesignerSettings
    {
        public DesignerSettings()
        {
            Text = string.Empty;
            DefaultFont = new Font("Arial", 10f);
            Restrictions = new DesignerRestrictions();
        }

        public DbConnection ApplicationConnection { get; set; }

        /// <summary>
        /// The font of the template editor.
        /// </summary>
        public Font DefaultFont { get; set; }

        public Icon Icon { get; set; }

        public DesignerRestrictions Restrictions { get; set; }

        public string Text { get; set; }
    }

    public class DesignerRestrictions
    {
    }
}
