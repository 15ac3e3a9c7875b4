namespace PrireLin.Frameworks.GUIBase.StandardControls.Grid
{
    /// <summary>The line at an edge of a grid column's cells.</summary>
    public enum CellBorderStyle
    {
        None,
        Solid
    }
}
