namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// Where a control's caption stands beside a higher edit control.
    /// </summary>
    public enum VerticalAlignment
    {
        Top,

        Middle,

        /// <summary>The same as Middle.</summary>
        Center = Middle,

        Bottom,
        /// <summary>The caption stands level with the edit control's first line of text (at its top).</summary>
        FirstLine = Top,
        /// <summary>The caption is not moved: it stays at the top.</summary>
        None = Top
    }
}
