using System.Collections.Generic;
using Briririx.DataTypes.Snapshot.DataStore;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.DataTypes.Snapshot.QualityAnalyser
{
	/// <summary>
	/// Rates a report that is no baseline by its good and out-of-spec limits: each sample of a
	/// value series that has limits of its name, each series by its worst sample, each alarm
	/// series by its worst state, and the report by the worst of all.
	/// </summary>
	public class NonBaselineQualityAnalyzer
	{
		private readonly SnapshotDataStore _store;

		public NonBaselineQualityAnalyzer(SnapshotDataStore store)
		{
			DbC.RequireParameterNotNull(this, store);
			_store = store;
		}

		/// <summary>
		/// Rates the report. With ignoreErrors (a commissioning run) out of specification counts as
		/// maintenance required.
		/// </summary>
		public STEQuality Calculate(bool ignoreErrors)
		{
			QualityDataStore quality = _store.Quality;
			STEQuality worst = Rate(_store.System.Data.NumericValue, _store.System.Data.QualityValue, quality.Find, ignoreErrors);
			CTSegment segment = _store.Segment.Data;
			worst = SnapshotAnalysis.GetWorseQuality(worst, Rate(segment.NumericValue, segment.QualityValue, quality.Find, ignoreErrors));
			foreach (FieldDeviceDataStore fieldDevice in _store.Segment.Nodes.Fielddevice)
			{
				NodeQuality nodeQuality = fieldDevice.Quality ?? new NodeQuality();
				CTFieldDevice device = fieldDevice.Data;
				worst = SnapshotAnalysis.GetWorseQuality(worst, Rate(device.NumericValue, device.QualityValue,
					name => nodeQuality.QualifiedVars.Find(item => item.name == name), ignoreErrors));
			}

			CTDMALoggingReport report = _store.SerializableReport;
			report.ReportResult = worst == STEQuality.None ? STEQuality.Unknown : worst;
			report.ReportResultSpecified = true;
			return report.ReportResult;
		}

		private delegate CTQualifiedVar LimitsOf(string name);

		private static STEQuality Rate(List<CTNumericValues> numericValues, List<CTQualityValues> qualityValues, LimitsOf limitsOf, bool ignoreErrors)
		{
			STEQuality worst = STEQuality.None;
			foreach (CTNumericValues series in numericValues)
			{
				CTQualifiedVar limits = limitsOf(series.Name);
				if (limits == null || limits.Item == null)
					continue;
				STEQuality total = STEQuality.None;
				foreach (CTNumericValue value in series.Value ?? new CTNumericValue[0])
				{
					value.Quality = SnapshotAnalysis.AdaptQuality(Rate(value.Value, limits.Item), ignoreErrors);
					value.QualitySpecified = true;
					total = SnapshotAnalysis.GetWorseQuality(total, value.Quality);
				}
				series.TotalQuality = total;
				series.TotalQualitySpecified = true;
				worst = SnapshotAnalysis.GetWorseQuality(worst, total);
			}
			foreach (CTQualityValues series in qualityValues)
			{
				STEQuality total = STEQuality.None;
				foreach (CTQualityValue value in series.Value ?? new CTQualityValue[0])
					total = SnapshotAnalysis.GetWorseQuality(total, SnapshotAnalysis.AdaptQuality(value.Value, ignoreErrors));
				series.TotalQuality = total;
				series.TotalQualitySpecified = true;
				worst = SnapshotAnalysis.GetWorseQuality(worst, total);
			}
			return worst;
		}

		/// <summary>
		/// Beyond an enabled out-of-spec limit: out of specification; else beyond a specified and
		/// enabled good limit: maintenance required; else good.
		/// </summary>
		private static STEQuality Rate(double value, CTComplexQualityLimits limits)
		{
			if ((limits.OutOfSpecLoEnabled && value < limits.OutOfSpecLo) || (limits.OutOfSpecHiEnabled && value > limits.OutOfSpecHi))
				return STEQuality.OutOfSpec;
			if ((limits.GoodLoSpecified && limits.GoodLoEnabled && value < limits.GoodLo) || (limits.GoodHiSpecified && limits.GoodHiEnabled && value > limits.GoodHi))
				return STEQuality.MaintenanceRequired;
			return STEQuality.Good;
		}
	}
}
