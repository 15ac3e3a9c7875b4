using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using Briririx.Adm.Controls.Reporting;
using Briririx.DataTypes.Reports;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;

namespace Briririx.Adm.Controls.ReportWizard
{
    /// <summary>
    /// Shows the report the report wizard created: it observes the wizard's ReportData (below its
    /// data path: the report result, SOAP serialized, in base 64) and shows a result that names its
    /// report template (the surge protector status report) in the report viewer, the result being
    /// the template's Default.Result. An empty ReportData removes the report shown.
    /// </summary>
    public class SimpleReportViewer : ParameterControlBase
    {
        private readonly ReportViewer reportViewer = new ReportViewer();

        public SimpleReportViewer()
        {
            reportViewer.Dock = DockStyle.Fill;
            Controls.Add(reportViewer);
            LabelSettings.Visible = false;
            DataPath = new DataPath("ReportData");
        }

        /// <summary>The report shown, or null.</summary>
        public ReportResult Report { get; private set; }

        public override void Connect(IControlManager controlManager)
        {
            reportViewer.Initialize(controlManager.InteractionManager, null, controlManager.ResourceManager);
            base.Connect(controlManager);
        }

        protected override Control GetEditControl()
        {
            return reportViewer;
        }

        protected override ParameterControlType GetEditControlType()
        {
            return ParameterControlType.LABEL;
        }

        protected override void ObserverValueChanged(SubscriptionData updateEvent, out bool validationParamaterChanged)
        {
            validationParamaterChanged = false;
            StringValue data = updateEvent.Value as StringValue;
            if (updateEvent.ClientReference != ValueSubscriptionId || data == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(data.Value))
            {
                Report = null;
                reportViewer.RemoveDisplayedReport();
                return;
            }
            using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(data.Value)))
            {
                Report = (ReportResult)new SoapFormatter().Deserialize(stream);
            }
            SurgeProtectorStatusData surgeProtectorStatus = Report as SurgeProtectorStatusData;
            if (surgeProtectorStatus != null)
            {
                ResultReportArgs args = new ResultReportArgs(Report, surgeProtectorStatus.ReportPath, resourceManager);
                reportViewer.ShowReport(args, args.DefaultReportTemplate.Name, Path.GetDirectoryName(surgeProtectorStatus.ReportPath));
            }
        }

        /// <summary>
        /// The data source of a report result's template (the report viewer's "Default"): the
        /// result, under Result, and its template file.
        /// </summary>
        private class ResultReportArgs : ReportArgsBase
        {
            public readonly ReportResult Result;
            private readonly string templatePath;

            public ResultReportArgs(ReportResult result, string templatePath, IResourceManager resourceManager)
                : base(resourceManager)
            {
                Result = result;
                this.templatePath = templatePath;
            }

            public override IList<ReportTemplate> ReportTemplates
            {
                get { return new[] { new ReportTemplate(Path.GetFileNameWithoutExtension(templatePath), Path.GetFileName(templatePath)) }; }
            }
        }
    }
}
