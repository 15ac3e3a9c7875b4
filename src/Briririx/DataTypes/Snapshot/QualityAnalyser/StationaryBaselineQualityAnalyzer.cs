using Briririx.DataTypes.Snapshot.DataStore;

namespace Briririx.DataTypes.Snapshot.QualityAnalyser
{
	/// <summary>
	/// Rates the baseline report of a stationary ADM by its own limits.
	/// </summary>
	public class StationaryBaselineQualityAnalyzer : QualityAnalyserBase
	{
		public StationaryBaselineQualityAnalyzer(SnapshotDataStore store)
			: base(store)
		{
		}

		public override STEQuality Calculate()
		{
			QualityDataStore quality = Store.Quality;
			return RateReport(quality.Find, fieldDevice =>
			{
				NodeQuality nodeQuality = fieldDevice.Quality;
				return name => nodeQuality.QualifiedVars.Find(item => item.name == name);
			});
		}
	}
}
