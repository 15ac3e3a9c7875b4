namespace PrireLin.Components.GUI.NativeControls.AdvancedTabControl
{
    /// <summary>
    /// A page of the <see cref="AdvancedVerticalTabControl"/>.
    /// </summary>
    public class AdvancedVerticalTabPage : AdvancedTabPageBase
    {
    }
}
