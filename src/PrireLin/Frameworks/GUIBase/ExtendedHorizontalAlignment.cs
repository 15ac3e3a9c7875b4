namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// Where a label's text stands within its width.
    /// </summary>
    public enum ExtendedHorizontalAlignment
    {
        Left,

        Center,

        Right,

        Far = Right,

        /// <summary>The same as Center.</summary>
        Centered = Center,

        Default = Left
    }
}
