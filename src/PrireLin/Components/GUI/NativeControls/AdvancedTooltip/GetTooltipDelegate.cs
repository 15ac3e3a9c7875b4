namespace PrireLin.Components.GUI.NativeControls.AdvancedTooltip
{
    /// <summary>Gives the tooltip of the control for the event (null: none).</summary>
    public delegate ITooltipTemplate GetTooltipDelegate(object control, TooltipEvent ttEvent);
}
