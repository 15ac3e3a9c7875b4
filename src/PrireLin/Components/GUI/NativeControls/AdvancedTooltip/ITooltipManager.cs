namespace PrireLin.Components.GUI.NativeControls.AdvancedTooltip
{
    /// <summary>
    /// The tooltip service of a GUI that the tooltip proxies of its controls join.
    /// </summary>
    public interface ITooltipManager
    {
    }
}
