namespace PrireLin.Components.GUI.NativeControls.AdvancedTooltip
{
    /// <summary>Where a tooltip stands at its positioning control: at which of its corners.</summary>
    public enum TooltipPosition
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
