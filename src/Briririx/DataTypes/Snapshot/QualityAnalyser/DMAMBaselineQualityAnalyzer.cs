using Briririx.DataTypes.Snapshot.DataStore;

namespace Briririx.DataTypes.Snapshot.QualityAnalyser
{
	/// <summary>
	/// Rates a report of the mobile ADM (DM-AM) by the limits of the segment's baseline: the
	/// system and segment values by the baseline's limits, each field device by the limits of the
	/// baseline's device at its address. A field device the baseline does not hold is not rated.
	/// Without a baseline the report is rated by its own limits.
	/// </summary>
	public class DMAMBaselineQualityAnalyzer : QualityAnalyserBase
	{
		private readonly SnapshotDataStore _baseline;

		public DMAMBaselineQualityAnalyzer(SnapshotDataStore store, SnapshotDataStore baseline)
			: base(store)
		{
			_baseline = baseline;
		}

		public override STEQuality Calculate()
		{
			SnapshotDataStore limitsSource = _baseline ?? Store;
			QualityDataStore quality = limitsSource.Quality;
			FieldDeviceDataStore[] baselineDevices = limitsSource.Segment.Nodes.Fielddevice;
			return RateReport(quality.Find, fieldDevice =>
			{
				FieldDeviceDataStore baselineDevice = System.Array.Find(baselineDevices, device => device.Address == fieldDevice.Address);
				if (baselineDevice == null)
					return null;
				NodeQuality nodeQuality = baselineDevice.Quality;
				return name => nodeQuality.QualifiedVars.Find(item => item.name == name);
			});
		}
	}
}
