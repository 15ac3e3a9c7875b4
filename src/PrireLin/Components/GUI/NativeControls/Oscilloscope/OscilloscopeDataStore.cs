using System;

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
            // a recording still to come is shown over the samples its size holds (two bytes a sample)
            int sampleCount = Math.Max(data.Samples.Length, data.Size / 2);
            _displayData = new OscilloscopeDisplayData(sampleCount > 1 ? (sampleCount - 1) * data.SampleInterval : 0.0);
            data.DirtyChanged += delegate { OnPropertiesChanged("RecordDate"); };
        }

        /// <summary>Names the property of the recording that changed.</summary>
        public class OsciPropertyChangedEventArgs : EventArgs
        {
            public OsciPropertyChangedEventArgs(string propertyName)
            {
                PropertyName = propertyName;
            }

            public string PropertyName { get; private set; }
        }

        /// <summary>Raised when a property of the recording shown changes (its record date).</summary>
        public event EventHandler<OsciPropertyChangedEventArgs> PropertiesChanged;

        private void OnPropertiesChanged(string propertyName)
        {
            EventHandler<OsciPropertyChangedEventArgs> handler = PropertiesChanged;
            if (handler != null)
                handler(this, new OsciPropertyChangedEventArgs(propertyName));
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
