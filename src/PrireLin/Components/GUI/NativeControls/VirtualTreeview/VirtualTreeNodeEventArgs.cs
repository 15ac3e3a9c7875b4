using System;

namespace PrireLin.Components.GUI.NativeControls.VirtualTreeview
{
    /// <summary>A node of a virtual tree was created.</summary>
    public class VirtualTreeNodeEventArgs : EventArgs
    {
        public VirtualTreeNodeEventArgs(VirtualTreeNode node)
        {
            Node = node;
        }

        public VirtualTreeNode Node { get; private set; }
    }
}
