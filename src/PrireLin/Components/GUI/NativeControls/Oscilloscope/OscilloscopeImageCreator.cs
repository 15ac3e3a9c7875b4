using System;
using System.Drawing;
using PrireLin.Components.GUI.NativeControls.Oscilloscope.Analysis;

namespace PrireLin.Components.GUI.NativeControls.Oscilloscope
{
    /// <summary>
    /// Draws a recording into a bitmap without an oscilloscope control on screen (for reports and
    /// printing): the grid, the part of the signal the display data selects and the visible layers
    /// of its analysis.
    /// </summary>
    public class OscilloscopeImageCreator
    {
        private readonly OscilloscopeTheme _theme;
        private readonly OscilloscopeLocalization _localization;
        private readonly OscilloscopeZoomManager _zoomManager;
        private OscilloscopeDataStore _dataStore;

        public OscilloscopeImageCreator(OscilloscopeTheme theme, OscilloscopeLocalization localization)
        {
            _theme = theme;
            _localization = localization;
            _zoomManager = new OscilloscopeZoomManager(this);
        }

        /// <summary>
        /// Setting a new recording drops the analysis of the one before; the recording is shown
        /// with the divisions set so far.
        /// </summary>
        public OscilloscopeDataStore DataStore
        {
            get { return _dataStore; }
            set
            {
                if (value != null)
                {
                    value.DisplayData.HorizontalDivisions = DisplayData.HorizontalDivisions;
                    value.DisplayData.VerticalDivisions = DisplayData.VerticalDivisions;
                }
                _dataStore = value;
                AnalysisData = null;
            }
        }

        private readonly OscilloscopeDisplayData _noRecordingDisplayData = new OscilloscopeDisplayData(0.0);

        /// <summary>The view on the recording (while there is none: the divisions it will be shown with).</summary>
        public OscilloscopeDisplayData DisplayData
        {
            get { return _dataStore != null ? _dataStore.DisplayData : _noRecordingDisplayData; }
        }

        public OscilloscopeZoomManager ZoomManager
        {
            get { return _zoomManager; }
        }

        /// <summary>
        /// Analysis of the current recording; null until AnalyzeData found a signal in it.
        /// </summary>
        public OscilloscopeAnalysisData AnalysisData { get; private set; }

        public void AnalyzeData()
        {
            Analyser analyser = new Analyser(_dataStore);
            AnalysisData = analyser.ParsingSuccessful ? new OscilloscopeAnalysisData(analyser) : null;
        }

        public Bitmap CreateImage(Size size, OscilloscopeElement elements)
        {
            Bitmap image = new Bitmap(size.Width, size.Height);
            OscilloscopeDisplayData display = DisplayData;
            OscilloscopeData data = _dataStore.Data;
            double viewLength = display.TimePerDivision * display.HorizontalDivisions;

            Func<double, float> timeToX = t => (float)((t - display.TimeOffset) / viewLength * size.Width);
            // 0 V in the middle, the amplitude range (the display's, else the recording's) over the full height.
            double amplitude = display.Amplitude > 0 ? display.Amplitude : data.Amplitude;
            Func<double, float> voltToY = v => (float)(size.Height / 2.0 - v / amplitude * size.Height);

            using (Graphics graphics = Graphics.FromImage(image))
            using (Pen gridPen = new Pen(_theme.GridColor, _theme.LineWidth))
            using (Pen signalPen = new Pen(_theme.SignalColor, _theme.LineWidth))
            using (Pen markerPen = new Pen(_theme.MarkerColor, _theme.LineWidth))
            using (Brush elementBrush = new SolidBrush(_theme.ElementColor))
            using (Brush textBrush = new SolidBrush(_theme.MarkerColor))
            using (Font font = new Font(FontFamily.GenericSansSerif, _theme.FontSize, GraphicsUnit.Pixel))
            {
                graphics.Clear(_theme.BackColor);

                for (int i = 1; i < display.HorizontalDivisions; i++)
                {
                    float x = (float)i * size.Width / display.HorizontalDivisions;
                    graphics.DrawLine(gridPen, x, 0, x, size.Height);
                }
                for (int i = 1; i < display.VerticalDivisions; i++)
                {
                    float y = (float)i * size.Height / display.VerticalDivisions;
                    graphics.DrawLine(gridPen, 0, y, size.Width, y);
                }

                if (AnalysisData != null)
                {
                    if (AnalysisData[AnalysisLayer.DataTypeElements].Visible)
                    {
                        foreach (OscilloscopeAnalysisElement element in AnalysisData[AnalysisLayer.DataTypeElements].Elements)
                        {
                            float left = timeToX(element.Start);
                            graphics.FillRectangle(elementBrush, left, 0, timeToX(element.End) - left, size.Height);
                        }
                    }
                    if (AnalysisData[AnalysisLayer.Markers].Visible)
                    {
                        foreach (OscilloscopeAnalysisElement element in AnalysisData[AnalysisLayer.Markers].Elements)
                        {
                            float x = timeToX(element.Start);
                            graphics.DrawLine(markerPen, x, 0, x, size.Height);
                        }
                    }
                    if (AnalysisData[AnalysisLayer.Payload].Visible)
                    {
                        foreach (OscilloscopeAnalysisElement element in AnalysisData[AnalysisLayer.Payload].Elements)
                            graphics.DrawString(element.Text, font, textBrush, (timeToX(element.Start) + timeToX(element.End)) / 2, 0);
                    }
                }

                // Only the samples in view (and one beyond each edge so the line reaches it).
                double[] samples = data.Samples;
                int first = Math.Max(0, (int)Math.Floor(display.TimeOffset / data.SampleInterval));
                int last = Math.Min(samples.Length - 1, (int)Math.Ceiling((display.TimeOffset + viewLength) / data.SampleInterval));
                for (int i = first; i < last; i++)
                    graphics.DrawLine(signalPen, timeToX(i * data.SampleInterval), voltToY(samples[i]), timeToX((i + 1) * data.SampleInterval), voltToY(samples[i + 1]));
            }

            return image;
        }
    }
}
