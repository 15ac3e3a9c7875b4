/*
 * Signature of handlers for NodeCreated, raised once a loaded node is attached and before its
 * children load.
 */
namespace PrireLin.Components.GUI.NativeControls.VirtualTreeview
{
    public delegate void VirtualTreeNodeEventHandler(object sender, VirtualTreeNodeEventArgs e);
}
