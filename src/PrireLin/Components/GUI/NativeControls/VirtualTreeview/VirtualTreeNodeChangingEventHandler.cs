/*
 * Signature of handlers for SelectedNodeChanging, which may set Cancel to keep the selection.
 */
namespace PrireLin.Components.GUI.NativeControls.VirtualTreeview
{
    public delegate void VirtualTreeNodeChangingEventHandler(object sender, VirtualTreeNodeChangingEventArgs e);
}
