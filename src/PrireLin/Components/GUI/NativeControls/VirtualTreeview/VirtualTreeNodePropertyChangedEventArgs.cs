using System;

namespace PrireLin.Components.GUI.NativeControls.VirtualTreeview
{
    /// <summary>A property (Text, Image, Collapsed, Enabled) of a node of a virtual tree changed.</summary>
    public class VirtualTreeNodePropertyChangedEventArgs : EventArgs
    {
        public VirtualTreeNodePropertyChangedEventArgs(VirtualTreeNode node, string propertyName)
        {
            Node = node;
            PropertyName = propertyName;
        }

        public VirtualTreeNode Node { get; private set; }

        public string PropertyName { get; private set; }
    }
}
