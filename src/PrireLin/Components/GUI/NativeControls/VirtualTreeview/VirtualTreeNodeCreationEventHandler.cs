/*
 * Signature of handlers for NodeCreating, which may supply NewNode before the default node is
 * built.
 */
namespace PrireLin.Components.GUI.NativeControls.VirtualTreeview
{
    public delegate void VirtualTreeNodeCreationEventHandler(object sender, VirtualTreeNodeCreationEventArgs e);
}
