using System.ComponentModel;

namespace PrireLin.Components.GUI.NativeControls.VirtualTreeview
{
    /// <summary>The selection is about to move from OldNode to NewNode; Cancel keeps OldNode.</summary>
    public class VirtualTreeNodeChangingEventArgs : CancelEventArgs
    {
        public VirtualTreeNodeChangingEventArgs(VirtualTreeNode oldNode, VirtualTreeNode newNode)
        {
            OldNode = oldNode;
            NewNode = newNode;
        }

        public VirtualTreeNode OldNode { get; private set; }

        public VirtualTreeNode NewNode { get; private set; }
    }
}
