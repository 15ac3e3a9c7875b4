namespace PrireLin.Components.GUI.NativeControls.Oscilloscope
{
    /// <summary>
    /// A recording together with the view on it that an oscilloscope shows.
    /// </summary>
    public class OscilloscopeDataStore
    {
        private readonly OscilloscopeData _data;
        private readonly OscilloscopeDisplayData _displayData;

        public OscilloscopeDataStore(OscilloscopeData data)
        {
            _data = data;
            int sampleCount = data.Samples.Length;
            _displayData = new OscilloscopeDisplayData(sampleCount > 1 ? (sampleCount - 1) * data.SampleInterval : 0.0);
        }

        public OscilloscopeData Data
        {
            get { return _data; }
        }

        public OscilloscopeDisplayData DisplayData
        {
            get { return _displayData; }
        }
    }
}
