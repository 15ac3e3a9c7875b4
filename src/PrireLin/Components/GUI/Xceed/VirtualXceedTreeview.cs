using System;
using System.ComponentModel;
using System.Drawing;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;
using global::Xceed.SmartUI;
using global::Xceed.SmartUI.Controls.TreeView;

namespace PrireLin.Components.GUI.Xceed
{
    /// <summary>
    /// A SmartUI tree view showing the nodes of its virtual tree (VT): one tree node each (the
    /// node's AssignedNode) with its text, image, collapsed state and disabled state (gray).
    /// Selecting a node in the view selects it in VT, where the switch may be cancelled (the view
    /// then keeps the old selection); a selection made in VT is shown by the view.
    /// </summary>
    public class VirtualXceedTreeview : SmartTreeView
    {
        private readonly VirtualTreeview _vt = new VirtualTreeview();
        private bool _syncing;

        public VirtualXceedTreeview()
        {
            _vt.TreeChanged += delegate { if (!_syncing) { Rebuild(); } };
            _vt.SelectedNodeChanged += delegate { ShowSelection(); };
        }

        public VirtualXceedTreeview(IContainer container)
            : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>A view made for the designer of the type given; the view needs nothing of it.</summary>
        public VirtualXceedTreeview(Type callerType)
            : this()
        {
        }

        /// <summary>The virtual tree the view shows.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VirtualTreeview VT
        {
            get { return _vt; }
        }

        /// <summary>The view's tree node of a node of VT (null while it is not shown).</summary>
        public Node GetTreeNode(VirtualTreeNode node)
        {
            return node == null ? null : node.AssignedNode as Node;
        }

        private void Rebuild()
        {
            _syncing = true;
            try
            {
                SuspendUpdate();
                Items.Clear();
                AddNodes(_vt.RootNode, Items);
                SelectedItem = GetTreeNode(_vt.SelectedNode);
            }
            finally
            {
                ResumeUpdate();
                _syncing = false;
            }
        }

        private void AddNodes(VirtualTreeNode parent, SmartItemCollection items)
        {
            foreach (VirtualTreeNode node in parent.Nodes)
            {
                Node item = new Node(node.Text ?? node.Name ?? string.Empty);
                item.Tag = node;
                item.Image = node.Image;
                item.Enabled = node.Enabled;
                item.Expanded = !node.Collapsed;
                item.ExpandedChanged += ItemExpandedChanged;
                node.AssignedNode = item;
                items.Add(item);
                AddNodes(node, item.Items);
            }
        }

        private void ItemExpandedChanged(object sender, EventArgs e)
        {
            if (_syncing)
            {
                return;
            }
            _syncing = true;
            try
            {
                Node item = (Node)sender;
                ((VirtualTreeNode)item.Tag).Collapsed = !item.Expanded;
            }
            finally
            {
                _syncing = false;
            }
        }

        /// <summary>The view follows VT: a node chosen in the view is selected in VT, and the view shows what VT took.</summary>
        protected override void OnSelectedItemChanged(EventArgs e)
        {
            if (!_syncing)
            {
                SmartItem item = SelectedItem;
                _vt.SelectedNode = item == null ? null : item.Tag as VirtualTreeNode;
                ShowSelection();
            }
            base.OnSelectedItemChanged(e);
        }

        private void ShowSelection()
        {
            _syncing = true;
            try
            {
                SelectedItem = GetTreeNode(_vt.SelectedNode);
            }
            finally
            {
                _syncing = false;
            }
        }
    }
}
