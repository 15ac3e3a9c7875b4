/*
 * Signature of handlers for NodePropertyChanged, raised just before TreeChanged.
 */
namespace PrireLin.Components.GUI.NativeControls.VirtualTreeview
{
    public delegate void VirtualTreeNodePropertyChangedEventHandler(object sender, VirtualTreeNodePropertyChangedEventArgs e);
}
