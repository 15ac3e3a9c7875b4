/*
 * Signature for handlers told which common dialog closed and how.
 */
namespace PrireLin.Components.GUI.ShellControls.ModalDialogFramework
{
    public delegate void CommonDialogClosedEventHandler(object sender, CommonDialogClosedEventArgs e);
}
