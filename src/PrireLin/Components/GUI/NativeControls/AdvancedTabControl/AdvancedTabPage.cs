namespace PrireLin.Components.GUI.NativeControls.AdvancedTabControl
{
    /// <summary>
    /// A page of the horizontal <see cref="AdvancedTabControl"/>.
    /// </summary>
    public class AdvancedTabPage : AdvancedTabPageBase
    {
        /// <summary>The widest its tab may be (0: as its text needs); the control's limit applies as well.</summary>
        public int MaximumTabWidth { get; set; }
    }
}
