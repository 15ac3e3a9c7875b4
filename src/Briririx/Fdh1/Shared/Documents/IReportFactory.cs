/*
 * Internal contract for building reports from raw data and a description, listing template names
 * with a default index and supplying report arguments and a reports path. It can export to Dms
 * when DmsExportSupported is true.
 */
using System.Collections.Generic;

using Briririx.DataTypes.Reports;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Fdh1.Shared.Documents
{
    interface IReportFactory
    {
        byte[] Data { get; set; }
        string Description { get; set; }
        IList<string> ReportTemplates { get; }
        int DefaultReportTemplate { get; }
        ReportArgsBase ReportArgs { get; }
        bool DmsExportSupported { get; }
        void ExportToDms(string file);
        string ReportsPath { get; }
    }

    public delegate string GetTempFileDelegate();
}
