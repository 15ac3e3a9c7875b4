namespace PrireLin.Components.GUI.NativeControls.AdvancedTabControl
{
    /// <summary>
    /// An empty, unselectable tab that leaves a gap of <see cref="SpacerWidth"/> in the horizontal
    /// strip, with a separator line if <see cref="ShowLine"/> is set.
    /// </summary>
    public class AdvancedSpacerTab : AdvancedTabPage
    {
        public int SpacerWidth { get; set; } = 12;

        public bool ShowLine { get; set; }
    }
}
