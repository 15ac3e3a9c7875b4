/*
 * Signature of handlers for SelectedNodeChanged, called after the selection moved.
 */
namespace PrireLin.Components.GUI.NativeControls.VirtualTreeview
{
    public delegate void VirtualTreeNodeChangedEventHandler(object sender, VirtualTreeNodeChangedEventArgs e);
}
