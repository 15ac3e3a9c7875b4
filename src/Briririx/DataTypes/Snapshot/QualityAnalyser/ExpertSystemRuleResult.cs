using BrinoLin.Infrastructure.Localization;

namespace Briririx.DataTypes.Snapshot.QualityAnalyser
{
	/// <summary>
	/// One expert system message of a device: the rule it reports (from the rules table), the
	/// quality and argument it names, when it was raised and whether it is outdated (no longer
	/// active).
	/// </summary>
	public class ExpertSystemRuleResult
	{
		public ExpertSystemRuleResult(RulesDescription.DescriptionEntry rule, STEQuality quality, RulesDescription.EArgument argument, uint timestamp, bool outdated)
		{
			Rule = rule;
			Quality = quality;
			Argument = argument;
			Timestamp = timestamp;
			Outdated = outdated;
		}

		public RulesDescription.DescriptionEntry Rule { get; private set; }
		public STEQuality Quality { get; private set; }
		public RulesDescription.EArgument Argument { get; private set; }
		public uint Timestamp { get; private set; }
		public bool Outdated { get; private set; }

		public int PhenomenonId { get { return Rule.Number; } }
		public LocalizedString Phenomenon { get { return Rule.Phenomenon; } }
		public LocalizedString[] Causes { get { return Rule.Causes; } }
		public LocalizedString[] Actions { get { return Rule.Actions; } }
	}
}
