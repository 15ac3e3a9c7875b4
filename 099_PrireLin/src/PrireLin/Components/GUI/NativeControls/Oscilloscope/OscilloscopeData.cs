using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace PrireLin.Components.GUI.NativeControls.Oscilloscope
{
    /// <summary>
    /// One oscilloscope recording: the samples of the bus signal in volts, taken every
    /// SampleInterval milliseconds, and the amplitude range (volts, full scale) it was recorded with.
    /// Stored as XML: &lt;OscilloscopeData SampleInterval="ms" Amplitude="V" [RecordDate="ISO 8601"] [Description="text"]&gt;&lt;Samples&gt;v v ...&lt;/Samples&gt;&lt;/OscilloscopeData&gt;.
    /// </summary>
    public class OscilloscopeData
    {
        /// <summary>
        /// The extension (without the dot) of an oscilloscope recording's file.
        /// </summary>
        public const string DefaultFileExtension = "osc";

        private const string RootElement = "OscilloscopeData";
        private const string SamplesElement = "Samples";

        private readonly double _sampleInterval;
        private readonly double _amplitude;
        private readonly double[] _samples;
        private DateTime _recordDate;

        /// <summary>
        /// Throws a FormatException when the document is no oscilloscope recording.
        /// </summary>
        public OscilloscopeData(XmlDocument data)
        {
            XmlElement root = data.DocumentElement;
            if (root == null || root.Name != RootElement)
                throw new FormatException("No " + RootElement + " element found.");

            _sampleInterval = double.Parse(root.GetAttribute("SampleInterval"), CultureInfo.InvariantCulture);
            _amplitude = double.Parse(root.GetAttribute("Amplitude"), CultureInfo.InvariantCulture);
            if (root.HasAttribute("RecordDate"))
                RecordDate = DateTime.Parse(root.GetAttribute("RecordDate"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            Description = root.GetAttribute("Description");

            List<double> samples = new List<double>();
            XmlNode samplesNode = root[SamplesElement];
            if (samplesNode != null)
            {
                foreach (string value in samplesNode.InnerText.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    samples.Add(double.Parse(value, CultureInfo.InvariantCulture));
            }
            _samples = samples.ToArray();
        }

        /// <summary>
        /// Milliseconds between two samples.
        /// </summary>
        public double SampleInterval
        {
            get { return _sampleInterval; }
        }

        /// <summary>
        /// Full vertical range in volts, centred on 0 V.
        /// </summary>
        public double Amplitude
        {
            get { return _amplitude; }
        }

        /// <summary>
        /// When the recording was taken (DateTime.MinValue where the file names no date).
        /// </summary>
        public DateTime RecordDate
        {
            get { return _recordDate; }
            set
            {
                if (value != _recordDate)
                {
                    _recordDate = value;
                    EventHandler handler = DirtyChanged;
                    if (handler != null)
                        handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Raised when the recording changes (its record date).
        /// </summary>
        public event EventHandler DirtyChanged;

        public string Description { get; private set; }

        public double[] Samples
        {
            get { return _samples; }
        }

        /// <summary>
        /// The recording in the XML form the constructor reads.
        /// </summary>
        public XmlDocument SaveToXml()
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement(RootElement);
            root.SetAttribute("SampleInterval", _sampleInterval.ToString("R", CultureInfo.InvariantCulture));
            root.SetAttribute("Amplitude", _amplitude.ToString("R", CultureInfo.InvariantCulture));
            if (_recordDate != DateTime.MinValue)
                root.SetAttribute("RecordDate", _recordDate.ToString("o", CultureInfo.InvariantCulture));
            if (!string.IsNullOrEmpty(Description))
                root.SetAttribute("Description", Description);
            XmlElement samples = document.CreateElement(SamplesElement);
            string[] values = new string[_samples.Length];
            for (int i = 0; i < _samples.Length; i++)
                values[i] = _samples[i].ToString("R", CultureInfo.InvariantCulture);
            samples.InnerText = string.Join(" ", values);
            root.AppendChild(samples);
            document.AppendChild(root);
            return document;
        }
    }
}
