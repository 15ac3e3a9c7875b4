using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;

namespace PrireLin.Components.GUI.Xceed
{
    /// <summary>
    /// A tree view showing the nodes of its virtual tree (VT): their texts, images, collapsed
    /// states and disabled state (gray). Selecting a node in the view selects it in VT, where the
    /// switch may be cancelled (the view then keeps the old selection); a selection made in VT is
    /// shown by the view.
    /// </summary>
    public class VirtualXceedTreeview : UserControl
    {
        private readonly VirtualTreeview _vt = new VirtualTreeview();
        private readonly TreeView _treeView = new TreeView();
        private readonly ImageList _images = new ImageList();
        private readonly Dictionary<VirtualTreeNode, TreeNode> _treeNodes = new Dictionary<VirtualTreeNode, TreeNode>();
        private bool _syncing;

        public VirtualXceedTreeview()
        {
            _treeView.Dock = DockStyle.Fill;
            _treeView.HideSelection = false;
            _treeView.ImageList = _images;
            _treeView.BeforeSelect += TreeViewBeforeSelect;
            _treeView.AfterExpand += delegate(object sender, TreeViewEventArgs e) { SetCollapsed(e.Node, false); };
            _treeView.AfterCollapse += delegate(object sender, TreeViewEventArgs e) { SetCollapsed(e.Node, true); };
            Controls.Add(_treeView);
            _vt.TreeChanged += delegate { if (!_syncing) { Rebuild(); } };
            _vt.SelectedNodeChanged += delegate { ShowSelection(); };
        }

        public VirtualXceedTreeview(IContainer container)
            : this()
        {
            container.Add(this);
        }

        /// <summary>The virtual tree the view shows.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VirtualTreeview VT
        {
            get { return _vt; }
        }

        /// <summary>The view's tree node of a node of VT (null while it is not shown).</summary>
        public TreeNode GetTreeNode(VirtualTreeNode node)
        {
            TreeNode treeNode;
            return node != null && _treeNodes.TryGetValue(node, out treeNode) ? treeNode : null;
        }

        private void Rebuild()
        {
            _syncing = true;
            try
            {
                _treeView.BeginUpdate();
                _treeView.Nodes.Clear();
                _treeNodes.Clear();
                _images.Images.Clear();
                AddNodes(_vt.RootNode, _treeView.Nodes);
                ApplyCollapsed(_treeView.Nodes);
                _treeView.SelectedNode = GetTreeNode(_vt.SelectedNode);
                _treeView.EndUpdate();
            }
            finally
            {
                _syncing = false;
            }
        }

        private void AddNodes(VirtualTreeNode parent, TreeNodeCollection treeNodes)
        {
            foreach (VirtualTreeNode node in parent.Nodes)
            {
                TreeNode treeNode = new TreeNode(node.Text ?? node.Name ?? string.Empty);
                treeNode.Tag = node;
                if (!node.Enabled)
                {
                    treeNode.ForeColor = SystemColors.GrayText;
                }
                if (node.Image != null)
                {
                    _images.Images.Add(node.Image);
                    treeNode.ImageIndex = treeNode.SelectedImageIndex = _images.Images.Count - 1;
                }
                treeNodes.Add(treeNode);
                _treeNodes[node] = treeNode;
                AddNodes(node, treeNode.Nodes);
            }
        }

        private static void ApplyCollapsed(TreeNodeCollection treeNodes)
        {
            foreach (TreeNode treeNode in treeNodes)
            {
                if (((VirtualTreeNode)treeNode.Tag).Collapsed)
                {
                    treeNode.Collapse();
                }
                else
                {
                    treeNode.Expand();
                }
                ApplyCollapsed(treeNode.Nodes);
            }
        }

        private void SetCollapsed(TreeNode treeNode, bool collapsed)
        {
            if (_syncing)
            {
                return;
            }
            _syncing = true;
            try
            {
                ((VirtualTreeNode)treeNode.Tag).Collapsed = collapsed;
            }
            finally
            {
                _syncing = false;
            }
        }

        private void TreeViewBeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (_syncing)
            {
                return;
            }
            VirtualTreeNode node = (VirtualTreeNode)e.Node.Tag;
            // the view follows VT: it shows the selection once VT took it
            e.Cancel = true;
            _vt.SelectedNode = node;
        }

        private void ShowSelection()
        {
            _syncing = true;
            try
            {
                _treeView.SelectedNode = GetTreeNode(_vt.SelectedNode);
            }
            finally
            {
                _syncing = false;
            }
        }
    }
}
