using System.Collections.Generic;

namespace PrireLin.Components.GUI.NativeControls.Oscilloscope.Analysis
{
    /// <summary>
    /// Finds the edges of a recorded bus signal: where it crosses the middle between its lowest and
    /// highest value by more than a tenth of the peak-to-peak swing (so noise on a level makes no
    /// edge). Parsing succeeds when the signal has at least one pulse, i.e. two edges.
    /// </summary>
    public class Analyser
    {
        private const double HysteresisPart = 0.1;
        private const double SectionGapFactor = 8.0;

        private readonly List<double> _edgeTimes = new List<double>();
        private readonly List<bool> _highAfterEdge = new List<bool>();

        public Analyser(OscilloscopeDataStore dataStore)
        {
            double[] samples = dataStore.Data.Samples;
            if (samples.Length < 2)
                return;

            double min = samples[0];
            double max = samples[0];
            foreach (double sample in samples)
            {
                if (sample < min) min = sample;
                if (sample > max) max = sample;
            }

            double middle = (min + max) / 2.0;
            double hysteresis = (max - min) * HysteresisPart;
            if (hysteresis <= 0.0)
                return;

            bool high = samples[0] >= middle;
            for (int i = 1; i < samples.Length; i++)
            {
                if (high && samples[i] < middle - hysteresis || !high && samples[i] > middle + hysteresis)
                {
                    high = !high;
                    _edgeTimes.Add(i * dataStore.Data.SampleInterval);
                    _highAfterEdge.Add(high);
                }
            }
        }

        public bool ParsingSuccessful
        {
            get { return _edgeTimes.Count >= 2; }
        }

        /// <summary>
        /// Time (milliseconds) of each edge, in order.
        /// </summary>
        public IList<double> EdgeTimes
        {
            get { return _edgeTimes; }
        }

        /// <summary>
        /// The telegrams (layer 2) of the recording, each from its first to its last edge: a
        /// telegram ends where the bus rests longer than SectionGapFactor times the shortest
        /// distance of two edges (half a bit of the line code).
        /// </summary>
        public AnalysisOutputData GetL2ShortDataWithFullLength()
        {
            List<double> starts = new List<double>();
            List<double> widths = new List<double>();
            double shortest = double.MaxValue;
            for (int i = 1; i < _edgeTimes.Count; i++)
                shortest = System.Math.Min(shortest, _edgeTimes[i] - _edgeTimes[i - 1]);
            int first = 0;
            for (int i = 1; i <= _edgeTimes.Count; i++)
            {
                if (i == _edgeTimes.Count || _edgeTimes[i] - _edgeTimes[i - 1] > SectionGapFactor * shortest)
                {
                    starts.Add(_edgeTimes[first]);
                    widths.Add(_edgeTimes[i - 1] - _edgeTimes[first]);
                    first = i;
                }
            }
            return new AnalysisOutputData(starts.ToArray(), widths.ToArray());
        }

        /// <summary>
        /// For each edge: whether the signal is high after it.
        /// </summary>
        public IList<bool> HighAfterEdge
        {
            get { return _highAfterEdge; }
        }
    }
}
