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

        Both = BOTH_DIRECTIONS,

        /// <summary>
        /// The control grows in width (the name the project builder's dialogs use for Horizontal).
        /// </summary>
        Width = Horizontal,

        /// <summary>
        /// The control grows in height (the name the ZenraFen controls use for Vertical).
        /// </summary>
        Height = Vertical,

        AutoSizeNone = 3,

        /// <summary>The same as Vertical.</summary>
        VerticalOnly = Vertical,

        /// <summary>The same as Vertical.</summary>
        VerticalAutoSize = Vertical,

        /// <summary>The same as BOTH_DIRECTIONS.</summary>
        VerticalHorizontal = BOTH_DIRECTIONS,

        /// <summary>The height follows the content, growing and shrinking.</summary>
        VerticalShrink = Vertical,

        Vertically = Vertical,

        /// <summary>The same as Vertical.</summary>
        AutoSizeVertical = Vertical,

        /// <summary>The same as Horizontal.</summary>
        AutoSizeHorizontal = Horizontal,

        /// <summary>The same as Horizontal.</summary>
        HorizontalDirection = Horizontal,

        /// <summary>
        /// Growth directions as bits (the designer combines them: VerticalUp | VerticalDown |
        /// HorizontalRight); a combination of them is none of the plain values above, so the
        /// control grows as with BOTH_DIRECTIONS.
        /// </summary>
        /// <summary>The same as Vertical.</summary>
        VertSize = Vertical,
        VerticalUp = 4,

        VerticalDown = 8,

        HorizontalRight = 16
    }
}
