namespace PrireLin.Components.GUI.NativeControls.AdvancedTooltip
{
    /// <summary>
    /// A control that shows the tooltips of the controls inside it through a tooltip manager it
    /// is given when the GUI starts and leaves when the GUI ends.
    /// </summary>
    public interface ITooltipProxy
    {
        void InitializeTooltipProxy(ITooltipManager tooltipManager);

        void ReleaseTooltipProxy();
    }
}
