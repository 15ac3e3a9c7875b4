/*
 * Carries the previously and newly selected nodes to SelectedNodeChanged handlers; both are fixed
 * when the arguments are built.
 */
using System;

namespace PrireLin.Components.GUI.NativeControls.VirtualTreeview
{
    /// <summary>The selection moved from OldNode to NewNode.</summary>
    public class VirtualTreeNodeChangedEventArgs : EventArgs
    {
        public VirtualTreeNodeChangedEventArgs(VirtualTreeNode oldNode, VirtualTreeNode newNode)
        {
            // OldNode is null when nothing was selected before, and NewNode is null when the
            // selection was cleared.
            OldNode = oldNode;
            NewNode = newNode;
        }

        public VirtualTreeNode OldNode { get; private set; }

        public VirtualTreeNode NewNode { get; private set; }
    }
}
