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
        /// For each edge: whether the signal is high after it.
        /// </summary>
        public IList<bool> HighAfterEdge
        {
            get { return _highAfterEdge; }
        }
    }
}
