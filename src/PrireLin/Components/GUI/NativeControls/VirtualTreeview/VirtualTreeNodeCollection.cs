/*
 * Keeps a node's children in order and tells the owning tree of each add, remove or sort so it can
 * raise TreeChanged. A collection made without an owner is a plain result list: it sets no Parent
 * and notifies no tree.
 */
using System.Collections;
using System.Collections.Generic;

namespace PrireLin.Components.GUI.NativeControls.VirtualTreeview
{
    /// <summary>
    /// The child nodes of a virtual tree node, or a list of nodes found in a tree.
    /// </summary>
    public class VirtualTreeNodeCollection : List<VirtualTreeNode>
    {
        private readonly VirtualTreeNode _owner;

        public VirtualTreeNodeCollection()
        {
        }

        internal VirtualTreeNodeCollection(VirtualTreeNode owner)
        {
            _owner = owner;
        }

        /// <summary>Appends a child; the node's Parent becomes the collection's owner.</summary>
        public new void Add(VirtualTreeNode node)
        {
            if (_owner != null)
            {
                node.Parent = _owner;
            }
            base.Add(node);
            // TreeView is looked up from the owner's root on each call, so changes to a subtree
            // not yet attached to a tree raise nothing.
            if (_owner != null && _owner.TreeView != null)
            {
                _owner.TreeView.OnStructureChanged();
            }
        }

        public new bool Remove(VirtualTreeNode node)
        {
            bool removed = base.Remove(node);
            // Parent is cleared only when the node was really in the list.
            if (removed && _owner != null)
            {
                node.Parent = null;
                if (_owner.TreeView != null)
                {
                    _owner.TreeView.OnStructureChanged();
                }
            }
            return removed;
        }

        public void Sort(IComparer comparer)
        {
            // The non-generic comparer is wrapped as a Comparison, and List.Sort is not stable, so
            // nodes that compare equal may change places.
            base.Sort((x, y) => comparer.Compare(x, y));
            if (_owner != null && _owner.TreeView != null)
            {
                _owner.TreeView.OnStructureChanged();
            }
        }
    }
}
