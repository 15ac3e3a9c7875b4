using System;
using System.Collections.Generic;
using PrireLin.Components.GUI.NativeControls.Oscilloscope.Analysis;

namespace PrireLin.Components.GUI.NativeControls.Oscilloscope
{
    /// <summary>
    /// The analysis of a recording, one layer per AnalysisLayer; all layers start visible.
    /// </summary>
    public class OscilloscopeAnalysisData
    {
        private readonly Dictionary<AnalysisLayer, OscilloscopeAnalysisLayer> _layers = new Dictionary<AnalysisLayer, OscilloscopeAnalysisLayer>();

        public OscilloscopeAnalysisData(Analyser analyser)
        {
            foreach (AnalysisLayer layer in Enum.GetValues(typeof(AnalysisLayer)))
                _layers[layer] = new OscilloscopeAnalysisLayer();

            IList<double> edges = analyser.EdgeTimes;
            for (int i = 0; i < edges.Count; i++)
            {
                this[AnalysisLayer.Markers].Elements.Add(new OscilloscopeAnalysisElement(edges[i], edges[i], string.Empty));
                if (i + 1 < edges.Count)
                    this[AnalysisLayer.Payload].Elements.Add(new OscilloscopeAnalysisElement(edges[i], edges[i + 1], analyser.HighAfterEdge[i] ? "1" : "0"));
            }
            this[AnalysisLayer.DataTypeElements].Elements.Add(new OscilloscopeAnalysisElement(edges[0], edges[edges.Count - 1], "Telegram"));
        }

        public OscilloscopeAnalysisLayer this[AnalysisLayer layer]
        {
            get { return _layers[layer]; }
        }

        public void HideAll()
        {
            foreach (OscilloscopeAnalysisLayer layer in _layers.Values)
                layer.Visible = false;
        }
    }
}
