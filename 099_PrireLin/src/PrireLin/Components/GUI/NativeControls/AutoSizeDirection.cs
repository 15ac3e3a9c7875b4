namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// The direction in which an auto-sized <see cref="AdvancedLabel"/> grows.
    /// </summary>
    public enum AutoSizeDirection
    {
        /// <summary>
        /// The label grows in width; the text stays on one line.
        /// </summary>
        Horizontal = 0,

        /// <summary>
        /// The label keeps its width and grows in height; the text wraps.
        /// </summary>
        Vertical = 1,

        /// <summary>
        /// The control grows in width and in height.
        /// </summary>
        BOTH_DIRECTIONS = 2,

        AutoSizeNone = 3
    }
}
