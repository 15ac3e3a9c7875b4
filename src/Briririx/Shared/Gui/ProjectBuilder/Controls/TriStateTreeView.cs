using System.Collections.Generic;
using System.Windows.Forms;

namespace Briririx.Shared.Gui.ProjectBuilder.Controls
{
    /// <summary>
    /// A tree with a check box at each node whose branch state follows its children: checked when
    /// all are checked, unchecked when none is, indeterminate when some are. Checking a node (by
    /// the user) checks or unchecks its whole branch and updates the nodes above it.
    /// </summary>
    public class TriStateTreeView : TreeViewEx
    {
        private readonly HashSet<TreeNode> _indeterminate = new HashSet<TreeNode>();
        private bool _updating;

        public TriStateTreeView()
        {
            CheckBoxes = true;
        }

        /// <summary>The state of the node's check box.</summary>
        public CheckBoxState GetTreeNodeState(TreeNode node)
        {
            if (node == null)
                return CheckBoxState.None;
            if (_indeterminate.Contains(node))
                return CheckBoxState.Indeterminate;
            return node.Checked ? CheckBoxState.Checked : CheckBoxState.Unchecked;
        }

        /// <summary>
        /// Sets the node's state from its children's states, and (recursively) those of the nodes
        /// above it.
        /// </summary>
        public void SetParentTreeNodeStateRecursively(TreeNode node, bool recursively)
        {
            for (; node != null; node = recursively ? node.Parent : null)
            {
                bool anyChecked = false;
                bool anyUnchecked = false;
                foreach (TreeNode child in node.Nodes)
                {
                    CheckBoxState state = GetTreeNodeState(child);
                    anyChecked |= state != CheckBoxState.Unchecked;
                    anyUnchecked |= state != CheckBoxState.Checked;
                }
                SetState(node, anyChecked && !anyUnchecked, anyChecked && anyUnchecked);
            }
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (_updating)
                return;
            _indeterminate.Remove(e.Node);
            if (e.Action == TreeViewAction.Unknown)
                return;
            SetBranch(e.Node.Nodes, e.Node.Checked);
            SetParentTreeNodeStateRecursively(e.Node.Parent, true);
        }

        private void SetBranch(TreeNodeCollection nodes, bool isChecked)
        {
            foreach (TreeNode node in nodes)
            {
                SetState(node, isChecked, false);
                SetBranch(node.Nodes, isChecked);
            }
        }

        private void SetState(TreeNode node, bool isChecked, bool indeterminate)
        {
            _updating = true;
            try
            {
                node.Checked = isChecked;
            }
            finally
            {
                _updating = false;
            }
            if (indeterminate)
                _indeterminate.Add(node);
            else
                _indeterminate.Remove(node);
        }
    }
}
