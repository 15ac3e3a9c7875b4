namespace PrireLin.Components.GUI.ShellControls.ModalDialogFramework
{
    /// <summary>
    /// Called when a custom dialog shown through the interaction manager closes.
    /// </summary>
    public delegate void CustomDialogClosedEventHandler(object sender, CustomDialogClosedEventArgs e);
}
