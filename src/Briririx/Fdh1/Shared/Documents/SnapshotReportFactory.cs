/*
 * Wraps one snapshot report for display and export. Setting Data parses UTF-8 bytes into report
 * arguments. Every other member reads those arguments, so Data must be assigned before anything
 * else. Description edits change the DMA logging report in place, and the Data getter and
 * ExportToDms both serialize that report, so a later read or export includes the edit.
 */
using System.Collections.Generic;
using Briririx.DataTypes.Reports;
using Briririx.DataTypes.Snapshot;
using Briririx.Services.Snapshot;
using Briririx.Services.Snapshot.Converter;
using BrinoLin.Infrastructure.Localization;
using System.Xml.Xsl;
using System.Text;


namespace Briririx.Fdh1.Shared.Documents
{
    class SnapshotReportFactory : IReportFactory
    {
        /// <summary>
        /// Null until Data is set; members that read it fail before then.
        /// </summary>
        protected SnapshotReportArgs reportArgs = null;
        protected readonly string hostResourcesPath;
        protected readonly IResourceManager resourceManager;

        public SnapshotReportFactory(string hostResourcesPath, IResourceManager resourceManager)
        {
            this.resourceManager = resourceManager;
            this.hostResourcesPath = hostResourcesPath;
        }

        public virtual byte[] Data
        {
            get
            {
                // Serializes the current DMA logging report, including any Description written
                // since Data was set.
                return Encoding.UTF8.GetBytes(SnapshotReader.Serialize(reportArgs.Snapshot.DmaLoggingReport));
            }

            set
            {
                reportArgs = new SnapshotReportArgs(resourceManager, Encoding.UTF8.GetString(value));
            }
        }

        public virtual string Description
        {
            get
            {
                // The getter reads Snapshot.Description.
                return reportArgs.Snapshot.Description;
            }
            set
            {
                // The setter writes the DMA logging report, which Data and ExportToDms serialize.
                reportArgs.Snapshot.DmaLoggingReport.Description = value;
            }
        }

        public ReportArgsBase ReportArgs
        {
            get
            {
                return reportArgs;
            }
        }

        public IList<string> ReportTemplates
        {
            get
            {
                // Builds a new list on each call, with names in the order the arguments list their
                // templates.
                List<string> templateNames = new List<string>();

                foreach (ReportArgsBase.ReportTemplate template in reportArgs.ReportTemplates)
                    templateNames.Add(template.Name);

                return templateNames;
            }
        }

        public int DefaultReportTemplate
        {
            get
            {   
                // Forwarded from the arguments as given.
                return reportArgs.DefaultReportTemplateIndex;
            }
        }

        public virtual bool DmsExportSupported
        {
            get
            {
                // True here; subclasses may return false and throw from ExportToDms.
                return true;
            }
        }

        public virtual void ExportToDms(string file)
        {
            // The data store is built only to obtain the report's Id for the export item.
            Briririx.DataTypes.Snapshot.DataStore.SnapshotDataStore ds = new Briririx.DataTypes.Snapshot.DataStore.SnapshotDataStore(this.reportArgs.Snapshot.DmaLoggingReport);
            DmsConverter dmsConverter = new DmsConverter();
            // Saves one item, the Id with the serialized report, to the given file.
            dmsConverter.Save(new DataTypes.SnapshotItem[] { new Briririx.DataTypes.SnapshotItem(ds.Id, SnapshotReader.Serialize(this.reportArgs.Snapshot.DmaLoggingReport)) }, file);
        }

        public string ReportsPath
        {
            get
            {   
                // Returns the resources path passed to the constructor, unchanged.
                return hostResourcesPath;
            }
        }
    }
}
