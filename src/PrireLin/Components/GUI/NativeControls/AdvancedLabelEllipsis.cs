namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// How an <see cref="AdvancedLabel"/> shortens text that does not fit.
    /// </summary>
    public enum AdvancedLabelEllipsis
    {
        /// <summary>
        /// The text is clipped.
        /// </summary>
        None = 0,

        /// <summary>
        /// An ellipsis ("...") ends the text when it does not fit.
        /// </summary>
        Auto = 1,

        /// <summary>
        /// The name the stand-alone host's about box uses for <see cref="Auto"/>.
        /// </summary>
        End = Auto,

        EndEllipsis = Auto
    }
}
