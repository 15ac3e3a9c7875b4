namespace PrireLin.Components.GUI.NativeControls.Oscilloscope
{
    /// <summary>
    /// Sets which time range of the current recording the screen shows.
    /// </summary>
    public class OscilloscopeZoomManager
    {
        private readonly OscilloscopeImageCreator _owner;

        public OscilloscopeZoomManager(OscilloscopeImageCreator owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Spreads the range from start to end (milliseconds) over all horizontal divisions.
        /// </summary>
        public void ZoomToRange(double start, double end)
        {
            OscilloscopeDisplayData displayData = _owner.DisplayData;
            displayData.TimeOffset = start;
            displayData.TimePerDivision = (end - start) / displayData.HorizontalDivisions;
        }

        /// <summary>Shows the whole recording (also one whose samples are still to come).</summary>
        public void Zoom1to1()
        {
            ZoomToRange(0.0, _owner.DisplayData.TimeLength);
        }

        /// <summary>
        /// Fits the vertical scale to the samples of the recording: the screen spans the largest
        /// absolute sample value (the recording's full amplitude where there are no samples).
        /// </summary>
        public void PerformVerticalAutoscaling()
        {
            double peak = 0.0;
            foreach (double sample in _owner.DataStore.Data.Samples)
                peak = System.Math.Max(peak, System.Math.Abs(sample));
            _owner.DisplayData.Amplitude = 2 * peak;
        }
    }
}
