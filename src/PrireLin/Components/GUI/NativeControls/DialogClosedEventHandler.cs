namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// Handler of a closed message box or dialog.
    /// </summary>
    public delegate void DialogClosedEventHandler(object sender, DialogClosedEventArgs e);
}
