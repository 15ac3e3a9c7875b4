namespace PrireLin.Components.GUI.NativeControls.AdvancedTabControl
{
    /// <summary>
    /// Handler of a tab page that is about to close.
    /// </summary>
    public delegate void TabPageCancelEventHandler(object sender, TabPageCancelEventArgs e);
}
