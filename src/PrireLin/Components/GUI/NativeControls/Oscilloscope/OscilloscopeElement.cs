namespace PrireLin.Components.GUI.NativeControls.Oscilloscope
{
    /// <summary>
    /// Parts of the oscilloscope drawn into an image.
    /// </summary>
    public enum OscilloscopeElement
    {
        /// <summary>
        /// Grid, signal and the visible analysis layers.
        /// </summary>
        FULL,

        /// <summary>Everything the oscilloscope shows (as FULL).</summary>
        All = FULL,
        /// <summary>The signal of both channels with grid and analysis (as FULL: a recording holds one signal).</summary>
        BothChannels = FULL
    }
}
