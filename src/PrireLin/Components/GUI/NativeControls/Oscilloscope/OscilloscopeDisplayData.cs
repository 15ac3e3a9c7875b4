using System;

namespace PrireLin.Components.GUI.NativeControls.Oscilloscope
{
    /// <summary>
    /// What part of a recording is shown: the screen is split into divisions, the view starts at
    /// TimeOffset and each horizontal division spans TimePerDivision milliseconds.
    /// </summary>
    public class OscilloscopeDisplayData
    {
        private readonly double _timeLength;

        public OscilloscopeDisplayData(double timeLength)
        {
            _timeLength = timeLength;
            HorizontalDivisions = 10;
            VerticalDivisions = 8;
            TimePerDivision = timeLength / HorizontalDivisions;
        }

        /// <summary>
        /// Length of the whole recording in milliseconds.
        /// </summary>
        public double TimeLength
        {
            get { return _timeLength; }
        }

        public int HorizontalDivisions { get; set; }

        public int VerticalDivisions { get; set; }

        public double TimePerDivision { get; set; }

        /// <summary>
        /// Volts the screen's full height spans, centred on 0 V (0: the recording's amplitude).
        /// </summary>
        public double Amplitude { get; set; }

        /// <summary>
        /// Time shown at the left edge of the screen.
        /// </summary>
        public double TimeOffset { get; set; }

        /// <summary>
        /// Limits a time to the recording: below 0 gives 0, beyond the end gives TimeLength.
        /// </summary>
        public double EnsureValidTime(double time)
        {
            return Math.Max(0.0, Math.Min(_timeLength, time));
        }
    }
}
