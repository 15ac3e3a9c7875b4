namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// How a <see cref="CollapsibleSplitter"/> paints its background. Transparent paints none,
    /// Line a single line, DarkGrey a dark fill; every other style a fill in the control colour.
    /// </summary>
    public enum CollapsibleSplitterBackground
    {
        Standard,
        Blended,
        ControlVisualStyle,
        DarkGrey,
        Flat,
        Full,
        Gradient,
        Line,
        Metro,
        Reduced,
        Style2,
        Style3,
        System,
        ToolBar,
        Transparent,
        Vista
    }
}
