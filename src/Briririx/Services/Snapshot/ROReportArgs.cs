/*
 * Supplies the arguments for a relay output report: a reader built from the given report and
 * resource manager, and one template named "RelayOutput". Each read of ReportTemplates builds a
 * new array.
 */
using System.Collections.Generic;
using BrinoLin.Infrastructure.Localization;
using Briririx.DataTypes.Reports;
using Briririx.DataTypes.RelayOutputReport;

namespace Briririx.Services.Snapshot
{
    public class ROReportArgs : SnapshotReportArgsBase
    {
        public readonly RelayOutputReportReader RorReader;


        public ROReportArgs(IResourceManager resourceManager, ROReport report)
            : base(resourceManager)
        {
            RorReader = new RelayOutputReportReader(report, resourceManager);
        }


        public override IList<ReportTemplate> ReportTemplates
        {
            get
            {
                return new ReportTemplate[]
                {
                    new ReportTemplate("RelayOutput", "RelayOutput.rst")
                };
            }
        }
    }
}
