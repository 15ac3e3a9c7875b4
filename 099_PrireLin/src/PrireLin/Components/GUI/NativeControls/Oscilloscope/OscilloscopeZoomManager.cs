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
    }
}
