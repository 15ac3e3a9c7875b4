namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>How an <see cref="AdvancedProgressBar"/> shows progress.</summary>
    public enum ProgressBarType
    {
        /// <summary>The bar shows its Value.</summary>
        Standard,

        /// <summary>A block runs through the bar while it is started (the progress is not known).</summary>
        Marquee
    }
}
