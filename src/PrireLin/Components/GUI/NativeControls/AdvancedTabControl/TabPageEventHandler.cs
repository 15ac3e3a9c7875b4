namespace PrireLin.Components.GUI.NativeControls.AdvancedTabControl
{
    /// <summary>Handler of an event about a tab page.</summary>
    public delegate void TabPageEventHandler(object sender, TabPageEventArgs e);
}
