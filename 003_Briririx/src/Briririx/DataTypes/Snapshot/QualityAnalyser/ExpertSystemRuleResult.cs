using BrinoLin.Infrastructure.Localization;

namespace Briririx.DataTypes.Snapshot.QualityAnalyser
{
	/// <summary>
	/// A finding of the expert system: the rule's phenomenon, rated, with what it refers to, when
	/// the device found it (its own time count) and whether the latest analysis no longer reports it.
	/// </summary>
	public class ExpertSystemRuleResult
	{
		private readonly RulesDescription.DescriptionEntry _rule;

		public ExpertSystemRuleResult(RulesDescription.DescriptionEntry rule, STEQuality quality, RulesDescription.EArgument argument, uint timestamp, bool outdated)
		{
			_rule = rule;
			Quality = quality;
			Argument = argument;
			Timestamp = timestamp;
			Outdated = outdated;
		}

		public int PhenomenonId { get { return _rule.PhenomenonId; } }

		public LocalizedString Phenomenon { get { return _rule.Phenomenon; } }

		public LocalizedString[] Causes { get { return _rule.Causes; } }

		public LocalizedString[] Actions { get { return _rule.Actions; } }

		public STEQuality Quality { get; private set; }

		public RulesDescription.EArgument Argument { get; private set; }

		public uint Timestamp { get; private set; }

		public bool Outdated { get; private set; }
	}
}
