using System.Collections.Generic;

namespace PrireLin.Components.GUI.NativeControls.Oscilloscope
{
    /// <summary>
    /// The findings of one analysis layer and whether they are drawn.
    /// </summary>
    public class OscilloscopeAnalysisLayer
    {
        private readonly List<OscilloscopeAnalysisElement> _elements = new List<OscilloscopeAnalysisElement>();

        public OscilloscopeAnalysisLayer()
        {
            Visible = true;
        }

        public bool Visible { get; set; }

        public IList<OscilloscopeAnalysisElement> Elements
        {
            get { return _elements; }
        }
    }
}
