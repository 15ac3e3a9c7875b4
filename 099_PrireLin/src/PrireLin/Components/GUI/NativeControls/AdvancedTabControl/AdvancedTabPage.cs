namespace PrireLin.Components.GUI.NativeControls.AdvancedTabControl
{
    /// <summary>
    /// A page of the horizontal <see cref="AdvancedTabControl"/>.
    /// </summary>
    public class AdvancedTabPage : AdvancedTabPageBase
    {
    }
}
