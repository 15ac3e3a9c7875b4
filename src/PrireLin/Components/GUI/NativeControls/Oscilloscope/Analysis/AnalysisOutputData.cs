namespace PrireLin.Components.GUI.NativeControls.Oscilloscope.Analysis
{
    /// <summary>
    /// The sections (telegrams) an analysis found in a recording: section i starts at StartTimes[i]
    /// and spans SectionWidths[i] milliseconds.
    /// </summary>
    public class AnalysisOutputData
    {
        public AnalysisOutputData(double[] startTimes, double[] sectionWidths)
        {
            StartTimes = startTimes;
            SectionWidths = sectionWidths;
        }

        public double[] StartTimes { get; private set; }

        public double[] SectionWidths { get; private set; }
    }
}
