using System.Drawing;

namespace PrireLin.Components.GUI.NativeControls.Oscilloscope
{
    /// <summary>
    /// Colours and line widths an oscilloscope is drawn with; widths are in pixels at the theme's
    /// resolution.
    /// </summary>
    public class OscilloscopeTheme
    {
        /// <summary>
        /// Line widths are given for a 96 dpi screen and scaled to the theme's resolution.
        /// </summary>
        private const float ScreenDpi = 96f;

        public Color BackColor { get; private set; }
        public Color GridColor { get; private set; }
        public Color SignalColor { get; private set; }
        public Color MarkerColor { get; private set; }
        public Color ElementColor { get; private set; }
        public float LineWidth { get; private set; }
        public float FontSize { get; private set; }

        /// <summary>
        /// Black on white for paper, lines one screen pixel wide at the given resolution
        /// (e.g. 300 dpi gives 3.125 pixels).
        /// </summary>
        public static OscilloscopeTheme DefaultPrintingTheme(int dpiX, int dpiY)
        {
            return new OscilloscopeTheme
            {
                BackColor = Color.White,
                GridColor = Color.LightGray,
                SignalColor = Color.Black,
                MarkerColor = Color.Blue,
                ElementColor = Color.FromArgb(48, Color.Green),
                LineWidth = dpiX / ScreenDpi,
                FontSize = 8f * dpiY / ScreenDpi
            };
        }
    }
}
