/*
 * A report factory for failure margin reports. Its data is a serialized failure margin object that
 * embeds a snapshot, and DMS export is disabled.
 */
using Briririx.DataTypes.Fdh1;
using Briririx.DataTypes.Snapshot;
using Briririx.Services.Fdh1;
using Briririx.Services.Snapshot.Converter;
using BrinoLin.Infrastructure.Localization;
using System;
using System.Text;


namespace Briririx.Fdh1.Shared.Documents
{
    class FailureMarginReportFactory : SnapshotReportFactory
    {
        public FailureMarginReportFactory(string hostResourcesPath, IResourceManager resourceManager)
            : base(hostResourcesPath, resourceManager)
        {  
        }

        public override byte[] Data
        {
            get
            {   
                // Reads the failure margin, not the bare snapshot. Data must be set first, or
                // reportArgs is null.
                return Encoding.UTF8.GetBytes(Fdh1FailureMarginReport.Serialize((reportArgs as FailureMarginReportArgs).FailureMargin));
            }

            set
            {
                // Decodes the bytes as UTF-8 and parses them into failure margin arguments.
                reportArgs = new FailureMarginReportArgs(resourceManager, Encoding.UTF8.GetString(value));              
            }
        }

        public override string Description
        {

            // Only the setter is overridden; reads use the base getter.
            set
            {
                base.Description = value; //assign description to snapshot
                FailureMarginReportArgs fmReportArgs = (reportArgs as FailureMarginReportArgs);
                // Re-serializes the snapshot after the base sets its description, so the Data
                // getter returns bytes that include the new description.
                fmReportArgs.FailureMargin.Snapshot = SnapshotReader.Serialize(reportArgs.Snapshot.DmaLoggingReport);
            }
        }

        public override bool DmsExportSupported
        {
            get { return false; }
        }

        public override void ExportToDms(string file)
        {
            // Always throws, which matches DmsExportSupported returning false.
            throw new NotSupportedException();
        }
    }
}
