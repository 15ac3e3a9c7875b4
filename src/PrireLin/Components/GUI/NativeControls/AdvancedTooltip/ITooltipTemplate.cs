namespace PrireLin.Components.GUI.NativeControls.AdvancedTooltip
{
    /// <summary>What a tooltip shows.</summary>
    public interface ITooltipTemplate
    {
        string Text { get; set; }
    }
}
