namespace PrireLin.Components.GUI.NativeControls.AdvancedTabControl
{
    /// <summary>
    /// An empty, unselectable tab that leaves a gap of <see cref="SpacerHeight"/> in the vertical
    /// strip, with a separator line if <see cref="ShowLine"/> is set.
    /// </summary>
    public class AdvancedVerticalSpacerTab : AdvancedVerticalTabPage
    {
        public int SpacerHeight { get; set; } = 20;

        public bool ShowLine { get; set; }
    }
}
