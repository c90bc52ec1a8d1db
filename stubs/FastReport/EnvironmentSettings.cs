// Stand-in for the FastReport .NET report engine, written from its callers. Not the vendor's library.
using System.ComponentModel;
using System.Drawing;
using FastReport.Design;
using FastReport.Export.Email;
using FastReport.Utils;

namespace FastReport
{
    /// <summary>
    /// Settings for every report of the program (held once, in Config): the preview window's
    /// title and icon, the designer window's, and the e-mail account SendEmail uses.
    /// </summary>
    public class EnvironmentSettings : Component
    {
        public DesignerSettings DesignerSettings
        {
            get { return Config.DesignerSettings; }
            set { Config.DesignerSettings = value; }
        }

        public EmailSettings EmailSettings
        {
            get { return Config.EmailSettings; }
            set { Config.EmailSettings = value; }
        }

        public PreviewSettings PreviewSettings
        {
            get { return Config.PreviewSettings; }
            set { Config.PreviewSettings = value; }
        }

        public ReportSettings ReportSettings
        {
            get { return Config.ReportSettings; }
            set { Config.ReportSettings = value; }
        }

        public UIStyle UIStyle
        {
            get { return Config.UIStyle; }
            set { Config.UIStyle = value; }
        }
    }

    public class PreviewSettings
    {
        public PreviewSettings()
        {
            Text = string.Empty;
        }

        public Icon Icon { get; set; }

        public string Text { get; set; }
    }

    public class ReportSettings
    {
    }

    internal static class Config
    {
        public static DesignerSettings DesignerSettings = new DesignerSettings();
        public static EmailSettings EmailSettings = new EmailSettings();
        public static PreviewSettings PreviewSettings = new PreviewSettings();
        public static ReportSettings ReportSettings = new ReportSettings();
        public static UIStyle UIStyle = UIStyle.Office2007Black;
    }
}
