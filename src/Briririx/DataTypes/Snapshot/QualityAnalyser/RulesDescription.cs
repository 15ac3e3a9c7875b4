using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.DataTypes.Snapshot.QualityAnalyser
{
	/// <summary>
	/// The expert system's rules table: a device reports a rule by its number (bits 0-9 of an
	/// expert message), the table gives the rule's phenomenon and its causes with their actions.
	/// It is read once from the embedded RulesDescription.xml (Rule elements with Number,
	/// Phenomenon and Cause/Action ids of the resource namespace the root names); a number the
	/// table does not hold names the resources "Rule&lt;number&gt;.Phenomenon" without causes.
	/// </summary>
	public class RulesDescription
	{
		/// <summary>
		/// The argument a rule result names (bits 10-12 of an expert message): an ADM names the limit
		/// (UL, OL, RL, LL), an FDH-1 the value (U, DC unbalance, level, noise, jitter; its codes are
		/// not in the repository, numbered in the callers' order); ArgumentInvalid is no code.
		/// </summary>
		public enum EArgument
		{
			NONE,
			UL,
			OL,
			RL,
			LL,
			ArgumentU = 1,
			ArgumentDcUnbalance = 2,
			ArgumentLevel = 3,
			ArgumentNoise = 4,
			ArgumentJitter = 5,
			ArgumentInvalid = 8
		}

		/// <summary>One rule of the table.</summary>
		public class DescriptionEntry
		{
			public DescriptionEntry(int number, LocalizedString phenomenon, LocalizedString[] causes, LocalizedString[] actions)
			{
				Number = number;
				Phenomenon = phenomenon;
				Causes = causes;
				Actions = actions;
			}

			public int Number { get; private set; }
			public LocalizedString Phenomenon { get; private set; }
			public LocalizedString[] Causes { get; private set; }
			public LocalizedString[] Actions { get; private set; }
		}

		private const string ResourceName = "Briririx.DataTypes.Snapshot.QualityAnalyser.RulesDescription.xml";
		private static readonly object _lock = new object();
		private static RulesDescription _instance;
		private readonly Dictionary<int, DescriptionEntry> _entries = new Dictionary<int, DescriptionEntry>();
		private readonly string _resourceNamespace;

		public static RulesDescription Instance()
		{
			lock (_lock)
			{
				if (_instance == null)
				{
					using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceName))
					{
						XmlDocument doc = new XmlDocument();
						doc.Load(stream);
						_instance = new RulesDescription(doc.DocumentElement);
					}
				}
				return _instance;
			}
		}

		private RulesDescription(XmlElement root)
		{
			_resourceNamespace = root.GetAttribute("ResourceNamespace");
			foreach (XmlElement rule in root.SelectNodes("Rule"))
			{
				int number = int.Parse(rule.GetAttribute("Number"));
				List<LocalizedString> causes = new List<LocalizedString>();
				List<LocalizedString> actions = new List<LocalizedString>();
				foreach (XmlElement cause in rule.SelectNodes("Cause"))
				{
					causes.Add(new LocalizedString(_resourceNamespace, cause.GetAttribute("Id"), null));
					actions.Add(new LocalizedString(_resourceNamespace, cause.GetAttribute("Action"), null));
				}
				_entries[number] = new DescriptionEntry(number, new LocalizedString(_resourceNamespace, rule.GetAttribute("Phenomenon"), null), causes.ToArray(), actions.ToArray());
			}
		}

		public DescriptionEntry this[int ruleNumber]
		{
			get
			{
				DescriptionEntry entry;
				if (!_entries.TryGetValue(ruleNumber, out entry))
					entry = new DescriptionEntry(ruleNumber, new LocalizedString(_resourceNamespace, "Rule" + ruleNumber + ".Phenomenon", null), new LocalizedString[0], new LocalizedString[0]);
				return entry;
			}
		}
	}
}
