/*
 * Carries a failure margin report into snapshot reporting: the base class receives the report's
 * snapshot, and the full report stays available as FailureMargin. A serialized report can be
 * passed instead, and it is deserialized before the base constructor runs.
 */
using System.Collections.Generic;
using Briririx.DataTypes.Fdh1;
using Briririx.DataTypes.Reports;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Services.Fdh1
{
	public class FailureMarginReportArgs : Snapshot.SnapshotReportArgs
	{
		public readonly Fdh1FailureMarginReport FailureMargin;

		public FailureMarginReportArgs(IResourceManager resourceManager, Fdh1FailureMarginReport report)
			: base(resourceManager, report.Snapshot)
		{
		  FailureMargin = report;
		}

		public FailureMarginReportArgs(IResourceManager resourceManager, string serializedReport)
			: this(resourceManager, Fdh1FailureMarginReport.Deserialize(serializedReport)) { }

		public override IList<ReportTemplate> ReportTemplates
		{
			get
			{
				return StaticTemplates;
			}
		}

		/// <summary>
		/// A new one-element list is built on each read, naming the FailureMargin template file.
		/// </summary>
		public static IList<ReportTemplate> StaticTemplates
		{
			get
			{
				return new[]
				{
					new ReportTemplate("FailureMargin", "FailureMargin.rst")
				};
			}
		}
	}
}
