using System.Collections.Generic;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.DataTypes.Snapshot.QualityAnalyser
{
	/// <summary>
	/// The expert system's rules as the device reports them by number (10 bits, 0 = no rule): the
	/// phenomenon a rule found, its possible causes and the action for each. The rule texts are
	/// resources of this namespace named by the rule's number ("Rule.&lt;n&gt;.Phenomenon"); the
	/// repository holds no table of them, so a rule shows its resource id and lists no causes.
	/// </summary>
	public class RulesDescription
	{
		/// <summary>
		/// What a rule's finding refers to: the limit crossed (ADM: upper, over, range, lower limit)
		/// or the measured value (FDH-1: voltage, DC unbalance, signal level, noise, jitter; the
		/// device's 3-bit codes, numbered in the callers' order).
		/// </summary>
		public enum EArgument
		{
			NONE = 0,
			UL = 1,
			OL = 2,
			RL = 3,
			LL = 4,
			ArgumentU = 1,
			ArgumentDcUnbalance = 2,
			ArgumentLevel = 3,
			ArgumentNoise = 4,
			ArgumentJitter = 5,
			/// <summary>A code that names none of the values.</summary>
			ArgumentInvalid = 8
		}

		/// <summary>
		/// One rule: the phenomenon it finds (identified by the rule's number) with its causes and
		/// the action for each cause (Causes[i] goes with Actions[i]).
		/// </summary>
		public class DescriptionEntry
		{
			public DescriptionEntry(int phenomenonId, LocalizedString phenomenon, LocalizedString[] causes, LocalizedString[] actions)
			{
				PhenomenonId = phenomenonId;
				Phenomenon = phenomenon;
				Causes = causes;
				Actions = actions;
			}

			public int PhenomenonId { get; private set; }

			public LocalizedString Phenomenon { get; private set; }

			public LocalizedString[] Causes { get; private set; }

			public LocalizedString[] Actions { get; private set; }
		}

		private const string ResourceNamespace = "Briririx.DataTypes.Snapshot.QualityAnalyser";

		private static readonly RulesDescription _instance = new RulesDescription();

		private readonly Dictionary<int, DescriptionEntry> _entries = new Dictionary<int, DescriptionEntry>();

		public static RulesDescription Instance()
		{
			return _instance;
		}

		/// <summary>The rule of the given number (1..1023).</summary>
		public DescriptionEntry this[int ruleNumber]
		{
			get
			{
				lock (_entries)
				{
					DescriptionEntry entry;
					if (!_entries.TryGetValue(ruleNumber, out entry))
					{
						entry = new DescriptionEntry(ruleNumber,
							new LocalizedString(ResourceNamespace, "Rule." + ruleNumber + ".Phenomenon", "Phenomenon the snapshot expert system's rule found."),
							new LocalizedString[0], new LocalizedString[0]);
						_entries.Add(ruleNumber, entry);
					}
					return entry;
				}
			}
		}
	}
}
