using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// A tree view whose nodes each may have a check box (or none). A click on a node's box, or
    /// the space key on the selected node, ticks or clears it and raises AfterCheck.
    /// </summary>
    public class TreeViewCB : TreeView
    {
        private readonly Dictionary<TreeNode, TreeViewCheckBoxState> _states = new Dictionary<TreeNode, TreeViewCheckBoxState>();
        private readonly ImageList _stateImages = new ImageList();

        public TreeViewCB()
        {
            _stateImages.ImageSize = new Size(16, 16);
            _stateImages.Images.Add(StateImage(null));
            _stateImages.Images.Add(StateImage(CheckBoxState.UncheckedNormal));
            _stateImages.Images.Add(StateImage(CheckBoxState.CheckedNormal));
            StateImageList = _stateImages;
        }

        /// <summary>Adds a node (under the parent, at the top with none) with the text, image and check box given.</summary>
        public TreeNode AddTreeNode(TreeNode parent, string text, int imageIndex, TreeViewCheckBoxState state)
        {
            TreeNode node = new TreeNode(text, imageIndex, imageIndex);
            if (parent == null)
            {
                Nodes.Add(node);
            }
            else
            {
                parent.Nodes.Add(node);
            }
            SetTreeNodeState(node, state);
            return node;
        }

        public TreeViewCheckBoxState GetTreeNodeState(TreeNode node)
        {
            TreeViewCheckBoxState state;
            return _states.TryGetValue(node, out state) ? state : TreeViewCheckBoxState.None;
        }

        public void SetTreeNodeState(TreeNode node, TreeViewCheckBoxState state)
        {
            _states[node] = state;
            node.StateImageIndex = (int)state;
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            // the box stands just before the node's image and text
            int boxRight = e.Node.Bounds.Left - (ImageList != null ? ImageList.ImageSize.Width : 0);
            if (e.Button == MouseButtons.Left && e.X < boxRight && e.X >= boxRight - _stateImages.ImageSize.Width - 4)
            {
                Toggle(e.Node);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Space && SelectedNode != null)
            {
                Toggle(SelectedNode);
                e.Handled = true;
            }
        }

        /// <summary>Ticks or clears the node's box (a node without one stays so).</summary>
        public void Toggle(TreeNode node)
        {
            TreeViewCheckBoxState state = GetTreeNodeState(node);
            if (state == TreeViewCheckBoxState.None)
            {
                return;
            }
            SetTreeNodeState(node, state == TreeViewCheckBoxState.Checked ? TreeViewCheckBoxState.Unchecked : TreeViewCheckBoxState.Checked);
            OnAfterCheck(new TreeViewEventArgs(node, TreeViewAction.ByMouse));
        }

        private static Bitmap StateImage(CheckBoxState? state)
        {
            Bitmap image = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.Transparent);
                if (state.HasValue)
                {
                    ControlPaint.DrawCheckBox(g, new Rectangle(1, 1, 13, 13), state.Value == CheckBoxState.CheckedNormal ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                }
            }
            return image;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _stateImages.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
