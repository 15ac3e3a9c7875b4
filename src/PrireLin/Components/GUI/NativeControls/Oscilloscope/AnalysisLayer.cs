namespace PrireLin.Components.GUI.NativeControls.Oscilloscope
{
    /// <summary>
    /// Layers of the signal analysis drawn over the signal.
    /// </summary>
    public enum AnalysisLayer
    {
        /// <summary>
        /// A line at each edge of the signal.
        /// </summary>
        Markers,
        /// <summary>
        /// The level (1 high, 0 low) of each pulse between two edges.
        /// </summary>
        Payload,
        /// <summary>
        /// The telegram: from its first to its last edge.
        /// </summary>
        DataTypeElements
    }
}
