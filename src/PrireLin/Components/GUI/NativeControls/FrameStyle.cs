namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>The frame a button group draws around its items.</summary>
    public enum FrameStyle
    {
        /// <summary>No frame.</summary>
        NoFrame = 0,

        /// <summary>A thin single-line frame.</summary>
        Flat = 1
    }
}
