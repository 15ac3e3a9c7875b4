/*
 * Keeps a list of diagnosis results built from expert-system rule results, each either active or
 * marked outdated, and matches them to earlier entries by phenomenon text.
 * UpdateExpertSystemMessages merges new active and outdated messages into the current list,
 * ClearOutdatedMessages drops the outdated entries, and SetExpertSystemMessages replaces the list
 * outright.
 */
namespace Briririx.Adm.DeviceModel.DataObjects
{
	#region Using directives

	using System.Collections.Generic;
	using Briririx.DataTypes;
	using Briririx.DataTypes.Snapshot.QualityAnalyser;
	using BrinoLin.Infrastructure.Localization;
	using PrireLin.Frameworks.DataObjects;

	#endregion

	public class DiagnosisAnalysisResultArrayDataObject : GenericListDataObject<DiagnosisAnalysisResult>
	{
		public void UpdateExpertSystemMessages(ExpertSystemRuleResult[] messages)
		{
			this.UpdateExpertSystemMessages(messages, null);
		}

		public void UpdateExpertSystemMessages(ExpertSystemRuleResult[] activeMessages, ExpertSystemRuleResult[] outdatedMessages)
		{
			// The new list holds outdated messages first, then active ones, then any leftover
			// current entries; a phenomenon that appears in both message arrays gets two entries.
			var results = new List<DiagnosisAnalysisResult>();
			if (outdatedMessages != null)
			{
				foreach (var msg in outdatedMessages)
				{
					var existing = SearchDiagnosisAnalysisResult(this.Value, msg.Phenomenon);
					if (existing != null)
					{
						// An entry that is already outdated is reused as it is; an active one is
						// rebuilt with a trailing true, in the same argument position that
						// SetExpertSystemMessages fills from msg.Outdated.
						if (existing.IsOutdated)
						{
							results.Add(existing);
						}
						else
						{
							results.Add(new DiagnosisAnalysisResult(msg.PhenomenonId, msg.Quality, msg.Phenomenon, msg.Causes, msg.Actions, true));
						}
					}
					else
					{
						results.Add(new DiagnosisAnalysisResult(msg.PhenomenonId, msg.Quality, msg.Phenomenon, msg.Causes, msg.Actions, true));
					}
				}
			}
			if (activeMessages != null)
			{
				foreach (var msg in activeMessages)
				{
					var existing = SearchDiagnosisAnalysisResult(this.Value, msg.Phenomenon);
					if (existing != null)
					{
						// This mirrors the outdated case: a previously outdated entry is rebuilt
						// without the flag, and an active one is kept.
						if (existing.IsOutdated)
						{
							results.Add(new DiagnosisAnalysisResult(msg.PhenomenonId, msg.Quality, msg.Phenomenon, msg.Causes, msg.Actions));
						}
						else
						{
							results.Add(existing);
						}
					}
					else
					{
						results.Add(new DiagnosisAnalysisResult(msg.PhenomenonId, msg.Quality, msg.Phenomenon, msg.Causes, msg.Actions));
					}
				}
			}

			// Current entries that no incoming message names are not dropped; they are carried
			// over as outdated copies.
			foreach (var r in this.Value)
			{
				if (SearchDiagnosisAnalysisResult(results, r.Phenomenon) == null)
				{
					results.Add(new DiagnosisAnalysisResult(r, true));
				}
			}

			this.Value = results.ToArray();
		}

		public void ClearOutdatedMessages()
		{
			var remaining = new List<DiagnosisAnalysisResult>(Value);
			foreach (var r in Value)
			{
				if (r.IsOutdated) remaining.Remove(r);
			}

			Value = remaining.ToArray();
		}

		public void SetExpertSystemMessages(ExpertSystemRuleResult[] messages)
		{
			var results = new List<DiagnosisAnalysisResult>();
			// messages must not be null, and each entry takes its outdated state straight from its
			// rule result.
			foreach (var msg in messages)
			{
				results.Add(new DiagnosisAnalysisResult(msg.PhenomenonId, msg.Quality, msg.Phenomenon, msg.Causes, msg.Actions, msg.Outdated));
			}

			Value = results.ToArray();
		}

		/// <summary>
		/// NOTE: we need some kind of language independent identifier to make this check here safe!
		/// </summary>
		private static DiagnosisAnalysisResult SearchDiagnosisAnalysisResult(IEnumerable<DiagnosisAnalysisResult> results, LocalizedString phenomenonText)
		{
			foreach (var r in results)
			{
				if (r.Phenomenon.Equals(phenomenonText))
				{
					return r;
				}
			}

			return null;
		}
	}
}
