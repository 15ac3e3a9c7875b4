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

        Bottom
    }
}
