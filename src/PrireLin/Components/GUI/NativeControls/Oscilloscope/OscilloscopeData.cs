using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace PrireLin.Components.GUI.NativeControls.Oscilloscope
{
    /// <summary>
    /// One oscilloscope recording: the samples of the bus signal in volts, taken every
    /// SampleInterval milliseconds, and the amplitude range (volts, full scale) it was recorded with.
    /// Stored as XML: &lt;OscilloscopeData SampleInterval="ms" Amplitude="V" [RecordDate="ISO 8601"] [Description="text"]
    /// [FieldbusType=".." FilterState=".." TriggerText="text" TriggerTimestamp="n" TriggerPosition="ms"]&gt;&lt;Samples&gt;v v ...&lt;/Samples&gt;
    /// [&lt;MiscData&gt;&lt;Item Key="k" Value="v"/&gt;...&lt;/MiscData&gt;]&lt;/OscilloscopeData&gt;.
    /// A recording read from a device holds two bytes a sample (big-endian, 0..65535 spanning
    /// -range..+range volts, as the device spans its trigger level 0..255).
    /// </summary>
    public class OscilloscopeData
    {
        /// <summary>
        /// The extension (without the dot) of an oscilloscope recording's file.
        /// </summary>
        public const string DefaultFileExtension = "osc";

        private const string RootElement = "OscilloscopeData";
        private const string SamplesElement = "Samples";

        private const string MiscDataElement = "MiscData";

        private readonly double _sampleInterval;
        private int _size;
        private readonly double _amplitude;
        private double[] _samples;
        private DateTime _recordDate;
        private readonly double _range;
        private Dictionary<string, string> _miscData = new Dictionary<string, string>();

        /// <summary>
        /// A recording of a device, its samples still to come (SetData): byteCount bytes (two a
        /// sample) over timeLength milliseconds, recorded with the range of +-range volts.
        /// triggerTimestamp is the device's time of the trigger, triggerPosition the trigger's time
        /// in the recording in milliseconds (NaN where unknown).
        /// </summary>
        public OscilloscopeData(int byteCount, DataFilterState filterState, FieldbusType fieldbusType, double timeLength, double range,
            string triggerText, double triggerTimestamp, double triggerPosition, DateTime recordDate, string description)
        {
            int sampleCount = byteCount / 2;
            _size = byteCount;
            _sampleInterval = sampleCount > 0 ? timeLength / sampleCount : 0.0;
            _range = range;
            _amplitude = 2 * range;
            _samples = new double[0];
            FilterState = filterState;
            FieldbusType = fieldbusType;
            TriggerText = triggerText;
            TriggerTimestamp = triggerTimestamp;
            TriggerPosition = triggerPosition;
            _recordDate = recordDate;
            Description = description;
        }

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
            _range = _amplitude / 2;
            TriggerTimestamp = double.NaN;
            TriggerPosition = double.NaN;
            if (root.HasAttribute("FieldbusType"))
                FieldbusType = (FieldbusType)Enum.Parse(typeof(FieldbusType), root.GetAttribute("FieldbusType"));
            if (root.HasAttribute("FilterState"))
                FilterState = (DataFilterState)Enum.Parse(typeof(DataFilterState), root.GetAttribute("FilterState"));
            if (root.HasAttribute("TriggerText"))
                TriggerText = root.GetAttribute("TriggerText");
            if (root.HasAttribute("TriggerTimestamp"))
                TriggerTimestamp = double.Parse(root.GetAttribute("TriggerTimestamp"), CultureInfo.InvariantCulture);
            if (root.HasAttribute("TriggerPosition"))
                TriggerPosition = double.Parse(root.GetAttribute("TriggerPosition"), CultureInfo.InvariantCulture);
            XmlNode miscNode = root[MiscDataElement];
            if (miscNode != null)
            {
                foreach (XmlElement item in miscNode.ChildNodes.OfType<XmlElement>())
                    _miscData[item.GetAttribute("Key")] = item.GetAttribute("Value");
            }

            List<double> samples = new List<double>();
            XmlNode samplesNode = root[SamplesElement];
            if (samplesNode != null)
            {
                foreach (string value in samplesNode.InnerText.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    samples.Add(double.Parse(value, CultureInfo.InvariantCulture));
            }
            _samples = samples.ToArray();
            _size = 2 * _samples.Length;
        }

        /// <summary>The recording's size in the device's bytes (two a sample).</summary>
        public int Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Keeps the samples of the bytes firstByte..lastByte (two bytes a sample) only, e.g. a
        /// transfer that stopped after 1024 of 4096 bytes: CutData(0, 1023, true). With resize the
        /// recording's Size becomes the bytes kept.
        /// </summary>
        public void CutData(int firstByte, int lastByte, bool resize)
        {
            int first = Math.Max(0, firstByte / 2);
            int last = Math.Min(_samples.Length - 1, lastByte / 2);
            double[] kept = new double[Math.Max(0, last - first + 1)];
            if (kept.Length > 0)
            {
                Array.Copy(_samples, first, kept, 0, kept.Length);
            }
            _samples = kept;
            if (resize)
            {
                _size = Math.Max(0, lastByte - firstByte + 1);
            }
        }

        /// <summary>
        /// Milliseconds from the first to the last sample (as the data store shows the recording).
        /// </summary>
        private double TimeLength
        {
            get { return _samples.Length > 1 ? (_samples.Length - 1) * _sampleInterval : 0.0; }
        }

        /// <summary>True where the time (milliseconds from the start) lies within the recording.</summary>
        public bool IsValidTime(double time)
        {
            return time >= 0.0 && time <= TimeLength;
        }

        /// <summary>Limits a time to the recording: below 0 gives 0, beyond the end its last sample's time.</summary>
        public double EnsureValidTime(double time)
        {
            return Math.Max(0.0, Math.Min(TimeLength, time));
        }

        /// <summary>
        /// The index in the device's bytes (two a sample, as CutData takes them) of the sample
        /// nearest to the time, e.g. 0.5 ms at 0.25 ms a sample gives 4.
        /// </summary>
        public double TimeToIndex(double time)
        {
            return _sampleInterval > 0.0 ? 2 * Math.Round(time / _sampleInterval) : 0.0;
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
                    _dirty = true;
                    EventHandler handler = DirtyChanged;
                    if (handler != null)
                        handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Raised when the recording changes (its record date), and when it is marked saved.
        /// </summary>
        public event EventHandler DirtyChanged;

        private bool _dirty;

        /// <summary>True once the recording changed since it was made, read or last saved.</summary>
        public bool IsDirty
        {
            get { return _dirty; }
        }

        /// <summary>Marks the recording as saved.</summary>
        public void ResetDirtyState()
        {
            if (_dirty)
            {
                _dirty = false;
                EventHandler handler = DirtyChanged;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
        }

        public string Description { get; private set; }

        public FieldbusType FieldbusType { get; private set; }

        public DataFilterState FilterState { get; private set; }

        /// <summary>What triggered the recording, as the user reads it.</summary>
        public string TriggerText { get; private set; }

        /// <summary>The device's time of the trigger (NaN where unknown).</summary>
        public double TriggerTimestamp { get; private set; }

        /// <summary>Milliseconds from the recording's start to its trigger (NaN where unknown).</summary>
        public double TriggerPosition { get; private set; }

        /// <summary>Further values the device handed with the recording, by name.</summary>
        public Dictionary<string, string> MiscData
        {
            get { return _miscData; }
            set { _miscData = value; }
        }

        /// <summary>
        /// Takes the device's bytes of the recording as its samples: two a sample, big-endian,
        /// 0..65535 spanning -range..+range volts.
        /// </summary>
        public void SetData(byte[] data)
        {
            double[] samples = new double[data.Length / 2];
            for (int i = 0; i < samples.Length; i++)
            {
                int raw = (data[2 * i] << 8) | data[2 * i + 1];
                samples[i] = (raw - 32768) * _range / 32768.0;
            }
            _samples = samples;
        }

        /// <summary>
        /// Writes the recording into the (empty) document, in the XML form the constructor reads.
        /// </summary>
        public void SaveToXml(XmlDocument document)
        {
            document.AppendChild(document.ImportNode(SaveToXml().DocumentElement, true));
        }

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
            root.SetAttribute("FieldbusType", FieldbusType.ToString());
            root.SetAttribute("FilterState", FilterState.ToString());
            if (TriggerText != null)
                root.SetAttribute("TriggerText", TriggerText);
            if (!double.IsNaN(TriggerTimestamp))
                root.SetAttribute("TriggerTimestamp", TriggerTimestamp.ToString("R", CultureInfo.InvariantCulture));
            if (!double.IsNaN(TriggerPosition))
                root.SetAttribute("TriggerPosition", TriggerPosition.ToString("R", CultureInfo.InvariantCulture));
            root.AppendChild(samples);
            if (_miscData.Count > 0)
            {
                XmlElement misc = document.CreateElement(MiscDataElement);
                foreach (KeyValuePair<string, string> entry in _miscData)
                {
                    XmlElement item = document.CreateElement("Item");
                    item.SetAttribute("Key", entry.Key);
                    item.SetAttribute("Value", entry.Value);
                    misc.AppendChild(item);
                }
                root.AppendChild(misc);
            }
            document.AppendChild(root);
            return document;
        }
    }
}
