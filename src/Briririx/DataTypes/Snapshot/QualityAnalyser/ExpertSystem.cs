using Briririx.DataTypes.Snapshot.DataStore;

namespace Briririx.DataTypes.Snapshot.QualityAnalyser
{
	/// <summary>
	/// The expert system of the DTM: the rules of RulesDescription applied to a report (and its
	/// baseline). The rule catalogue the repository holds is empty, so no rule fires; without the
	/// expert system licence none is applied.
	/// </summary>
	public static class ExpertSystem
	{
		public static ExpertSystemRuleResult[] Calculate(SnapshotDataStore snapshot, SnapshotDataStore baseline, bool licensed)
		{
			return new ExpertSystemRuleResult[0];
		}
	}
}
