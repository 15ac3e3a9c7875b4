using System;

namespace PrireLin.Components.GUI.NativeControls.VirtualTreeview
{
    /// <summary>
    /// A node is about to be created from its definition; the handler may put a node of its own
    /// class (made from Template) into NewNode.
    /// </summary>
    public class VirtualTreeNodeCreationEventArgs : EventArgs
    {
        public VirtualTreeNodeCreationEventArgs(VirtualTreeNodeTemplate template)
        {
            Template = template;
        }

        public VirtualTreeNodeTemplate Template { get; private set; }

        public VirtualTreeNode NewNode { get; set; }
    }
}
