using System.Collections.Generic;
using Briririx.DataTypes.Snapshot.DataStore;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.DataTypes.Snapshot.QualityAnalyser
{
	/// <summary>
	/// Rates a baseline report: each sample against its limits, each series by its worst sample,
	/// the report by its worst series. Also the ratings of the device's alarm and warning states.
	/// </summary>
	public abstract class QualityAnalyserBase
	{
		protected readonly SnapshotDataStore Store;

		protected QualityAnalyserBase(SnapshotDataStore store)
		{
			DbC.RequireParameterNotNull(this, store);
			Store = store;
		}

		/// <summary>Rates the report, sets its result and returns it.</summary>
		public abstract STEQuality Calculate();

		/// <summary>
		/// The rating of an alarm state: out of specification while the alarm is on and active,
		/// else good.
		/// </summary>
		public static STEQuality GetAlarmQuality(bool enabled, bool active)
		{
			return enabled && active ? STEQuality.OutOfSpec : STEQuality.Good;
		}

		/// <summary>
		/// The rating of a warning state: maintenance required while the warning is on and active,
		/// else good.
		/// </summary>
		public static STEQuality GetWarningQuality(bool enabled, bool active)
		{
			return enabled && active ? STEQuality.MaintenanceRequired : STEQuality.Good;
		}

		/// <summary>Finds the limits of a named value.</summary>
		protected delegate CTQualifiedVar LimitsOf(string name);

		/// <summary>
		/// Rates every sample of the report: the system's and the segment's values by the limits
		/// systemLimits finds, each field device's by those deviceLimits finds for it (no limits: the
		/// device's series are not rated). Sets each series' total and the report's result.
		/// </summary>
		protected STEQuality RateReport(LimitsOf systemLimits, System.Func<FieldDeviceDataStore, LimitsOf> deviceLimits)
		{
			STEQuality worst = RateSeries(Store.System.Data.NumericValue, Store.System.Data.QualityValue, systemLimits);
			CTSegment segment = Store.Segment.Data;
			worst = SnapshotAnalysis.GetWorseQuality(worst, RateSeries(segment.NumericValue, segment.QualityValue, systemLimits));
			foreach (FieldDeviceDataStore fieldDevice in Store.Segment.Nodes.Fielddevice)
			{
				LimitsOf limits = deviceLimits(fieldDevice);
				if (limits != null)
					worst = SnapshotAnalysis.GetWorseQuality(worst, RateSeries(fieldDevice.Data.NumericValue, fieldDevice.Data.QualityValue, limits));
			}

			CTDMALoggingReport report = Store.SerializableReport;
			report.ReportResult = worst == STEQuality.None ? STEQuality.Unknown : worst;
			report.ReportResultSpecified = true;
			return report.ReportResult;
		}

		private static STEQuality RateSeries(List<CTNumericValues> numericValues, List<CTQualityValues> qualityValues, LimitsOf limitsOf)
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
					if (value.QualitySpecified && value.Quality == STEQuality.Unknown)
						continue;
					value.Quality = RateByMaintenanceLimits(value.Value, limits.Item);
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
					total = SnapshotAnalysis.GetWorseQuality(total, value.Value);
				series.TotalQuality = total;
				series.TotalQualitySpecified = true;
				worst = SnapshotAnalysis.GetWorseQuality(worst, total);
			}
			return worst;
		}

		/// <summary>A baseline rates by its maintenance limits (enabled sides only).</summary>
		private static STEQuality RateByMaintenanceLimits(double value, CTComplexQualityLimits limits)
		{
			if ((limits.OutOfSpecLoEnabled && value < limits.OutOfSpecLo) || (limits.OutOfSpecHiEnabled && value > limits.OutOfSpecHi))
				return STEQuality.OutOfSpec;
			if ((limits.MaintenanceLoEnabled && value < limits.MaintenanceLo) || (limits.MaintenanceHiEnabled && value > limits.MaintenanceHi))
				return STEQuality.MaintenanceRequired;
			return STEQuality.Good;
		}
	}
}
