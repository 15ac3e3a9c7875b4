/*
 * Rates a report from the ratings its samples already carry, with no limits involved. The system's
 * values, then the segment's, then each field device's are folded into one worst rating by
 * SnapshotAnalysis.GetWorseQuality, which keeps the highest of None, Unknown, Good,
 * MaintenanceRequired, OutOfSpec. Each series' total is written back onto that series, and the
 * overall worst becomes the report's result.
 */
using Briririx.DataTypes.Snapshot.DataStore;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.DataTypes.Snapshot.QualityAnalyser
{
	/// <summary>
	/// Rates a report made from the device's own snapshot (its minimum and maximum values with the
	/// device's ratings): each series by the worst rating its samples carry, the report by its worst
	/// series.
	/// </summary>
	public class RawSnapshotQualityAnalyzer
	{
		private readonly SnapshotDataStore _store;

		public RawSnapshotQualityAnalyzer(SnapshotDataStore store)
		{
			DbC.RequireParameterNotNull(this, store);
			_store = store;
		}

		/// <summary>
		/// With ignoreErrors, AdaptQuality turns each OutOfSpec into MaintenanceRequired before
		/// combining, so the result can then not be OutOfSpec.
		/// </summary>
		public STEQuality Calculate(bool ignoreErrors)
		{
			STEQuality worst = Rate(_store.System.Data.NumericValue, _store.System.Data.QualityValue, ignoreErrors);
			CTSegment segment = _store.Segment.Data;
			worst = SnapshotAnalysis.GetWorseQuality(worst, Rate(segment.NumericValue, segment.QualityValue, ignoreErrors));
			foreach (FieldDeviceDataStore fieldDevice in _store.Segment.Nodes.Fielddevice)
				worst = SnapshotAnalysis.GetWorseQuality(worst, Rate(fieldDevice.Data.NumericValue, fieldDevice.Data.QualityValue, ignoreErrors));

			CTDMALoggingReport report = _store.SerializableReport;
			// None means no sample was rated at all, for example when every sample lacks
			// QualitySpecified; the report then shows Unknown instead.
			report.ReportResult = worst == STEQuality.None ? STEQuality.Unknown : worst;
			report.ReportResultSpecified = true;
			return report.ReportResult;
		}

		private static STEQuality Rate(System.Collections.Generic.List<CTNumericValues> numericValues,
			System.Collections.Generic.List<CTQualityValues> qualityValues, bool ignoreErrors)
		{
			STEQuality worst = STEQuality.None;
			foreach (CTNumericValues series in numericValues)
			{
				STEQuality total = STEQuality.None;
				foreach (CTNumericValue value in series.Value ?? new CTNumericValue[0])
				{
					// A sample without a device rating adds nothing, so a series holding only such
					// samples totals None.
					if (value.QualitySpecified)
						total = SnapshotAnalysis.GetWorseQuality(total, SnapshotAnalysis.AdaptQuality(value.Quality, ignoreErrors));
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
	}
}
