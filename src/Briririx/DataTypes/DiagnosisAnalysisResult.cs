using System;
using BrinoLin.Infrastructure.Localization;
using Briririx.DataTypes.Snapshot;

namespace Briririx.DataTypes
{
    /// <summary>
    /// One finding of the snapshot expert system as a diagnosis lists it: the phenomenon with its
    /// quality, the possible causes and the action for each cause (Causes[i] goes with Actions[i]).
    /// An outdated result is one that the latest analysis no longer reports; it keeps the time
    /// (UTC) it was found.
    /// </summary>
    [Serializable]
    public class DiagnosisAnalysisResult : ICloneable
    {
        public DiagnosisAnalysisResult(int resultIdentifier, STEQuality quality, LocalizedString phenomenon, LocalizedString[] causes, LocalizedString[] actions)
            : this(resultIdentifier, quality, phenomenon, causes, actions, false)
        {
        }

        public DiagnosisAnalysisResult(int resultIdentifier, STEQuality quality, LocalizedString phenomenon, LocalizedString[] causes, LocalizedString[] actions, bool outdated)
        {
            ResultIdentifier = resultIdentifier;
            Quality = quality;
            Phenomenon = phenomenon;
            Causes = causes;
            Actions = actions;
            IsOutdated = outdated;
            Timestamp = DateTime.UtcNow;
        }

        /// <summary>The same finding, outdated or not.</summary>
        public DiagnosisAnalysisResult(DiagnosisAnalysisResult result, bool outdated)
            : this(result.ResultIdentifier, result.Quality, result.Phenomenon, result.Causes, result.Actions, outdated)
        {
            Timestamp = result.Timestamp;
        }

        /// <summary>The number of the expert system's rule that found it.</summary>
        public int ResultIdentifier { get; private set; }

        public STEQuality Quality { get; private set; }

        public LocalizedString Phenomenon { get; private set; }

        public LocalizedString[] Causes { get; private set; }

        public LocalizedString[] Actions { get; private set; }

        public bool IsOutdated { get; private set; }

        /// <summary>When the finding was made (UTC).</summary>
        public DateTime Timestamp { get; private set; }

        public object Clone()
        {
            return new DiagnosisAnalysisResult(this, IsOutdated);
        }
    }
}
