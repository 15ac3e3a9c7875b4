namespace PrireLin.Components.GUI.NativeControls.Oscilloscope
{
    /// <summary>
    /// One finding of the signal analysis: a time range (milliseconds; a point where Start equals
    /// End) and the text shown with it.
    /// </summary>
    public class OscilloscopeAnalysisElement
    {
        public OscilloscopeAnalysisElement(double start, double end, string text)
        {
            Start = start;
            End = end;
            Text = text;
        }

        public double Start { get; private set; }

        public double End { get; private set; }

        public string Text { get; private set; }
    }
}
