using System.IO;
using Jalvorio.Oblenex.Module;

namespace ArcusParticipants
{
    /// <summary>
    /// Report preview of the participants form with its two layouts: the participant sheet
    /// (baseReport) and the score sheet (ScoreSheet), one page per archer. The participants form
    /// picks one as Report and fills parameters and the "result" table through ReportNeedData.
    /// </summary>
    public class ParticipantReportForm : ModuleBaseX2ReportForm
    {
        public FastReport.Report baseReport;
        public FastReport.Report ScoreSheet;

        public ParticipantReportForm(AvilysModuleBase module)
            : base(module)
        {
            baseReport = LoadTemplate("ArcusParticipants.ParticipantSheet.frx");
            ScoreSheet = LoadTemplate("ArcusParticipants.ScoreSheet.frx");
        }

        private static FastReport.Report LoadTemplate(string resourceName)
        {
            FastReport.Report report = new FastReport.Report();
            using (Stream stream = typeof(ParticipantReportForm).Assembly.GetManifestResourceStream(resourceName))
            {
                report.Load(stream);
            }
            return report;
        }

        /// <summary>
        /// The data comes through ReportNeedData; there is no data set of the form's own.
        /// </summary>
        protected override void GetData()
        {
        }
    }
}
