/*
 * Shows the folders and segments of a database root as a tree, and rebuilds it through Populate
 * whenever the root or one of the filter properties changes. While Populate runs, shownNodes holds
 * every node of the previous build, and CreateNode reuses the node whose Tag equals the item
 * instead of making a new one. Icons come from the document manager's file type info and are
 * cached in the image list by extension. After each rebuild the bold highlight and the selection
 * are applied again through Find. Sort moves a single node into place using the same order as the
 * build: folders first, then by label, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using Briririx.Fdh1.Shared.Database;
using Briririx.Fdh1.Shared.Interfaces;
using Briririx.Services;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Fdh1.Shared.Controls
{
    /// <summary>
    /// The tree of a project database: its folders and segments (each node's Tag is the
    /// Fdh1DataBaseItem), folders first, each level sorted by label, with the icons of the document
    /// manager. The unspecific and the customized segment are shown only where asked for; the
    /// highlighted item (the active segment) is shown in bold. Drops are allowed.
    /// </summary>
    public class Fdh1Treeview : TreeView
    {
        /// <summary>Which database items the tree shows.</summary>
        public enum TreeElements
        {
            OnlyFolders,
            OnlySegmentsAndFolders
        }

        /// <summary>
        /// Shared by all nodes; GetImageKey adds an image the first time its extension is needed.
        /// </summary>
        private readonly ImageList images = new ImageList();
        /// <summary>
        /// Null leaves the tree empty.
        /// </summary>
        private Fdh1Root databaseRoot;
        /// <summary>
        /// Null gives nodes no icon.
        /// </summary>
        private IDocumentManager documentManager;
        private Fdh1DataBaseItem highlightedItem;
        /// <summary>
        /// Nodes of the previous build, for CreateNode to reuse; non-null only while Populate runs,
        /// and each node is removed once reused.
        /// </summary>
        private List<TreeNode> shownNodes;
        private TreeElements visibleTreeElements = TreeElements.OnlySegmentsAndFolders;
        private bool showUnspecificSegment = true;
        private bool showCustomizedSegment = true;

        public Fdh1Treeview()
        {
            // Icons are kept at 32 bits per pixel.
            this.images.ColorDepth = ColorDepth.Depth32Bit;
            this.ImageList = this.images;
            // items are moved and files added by dropping them on the tree (the management GUI turns it off)
            this.AllowDrop = true;
        }

        /// <summary>
        /// Each setter rebuilds the whole tree at once, even when the value is unchanged.
        /// </summary>
        public TreeElements VisibleTreeElements
        {
            get { return this.visibleTreeElements; }
            set
            {
                this.visibleTreeElements = value;
                this.Populate();
            }
        }

        public bool ShowUnspecificSegment
        {
            get { return this.showUnspecificSegment; }
            set
            {
                this.showUnspecificSegment = value;
                this.Populate();
            }
        }

        public bool ShowCustomizedSegment
        {
            get { return this.showCustomizedSegment; }
            set
            {
                this.showCustomizedSegment = value;
                this.Populate();
            }
        }

        /// <summary>The item shown in bold (null: none).</summary>
        public Fdh1DataBaseItem HighlightedItem
        {
            get { return this.highlightedItem; }
            set
            {
                // Assigning the current value (as Populate does) finds the same node as old and
                // new; its font is reset and then made bold again, so a newly built node gets the
                // bold font too.
                TreeNode old = this.Find(this.highlightedItem);
                this.highlightedItem = value;
                if (old != null)
                {
                    old.NodeFont = null;
                }
                TreeNode node = this.Find(value);
                if (node != null)
                {
                    // A new bold font, derived from the tree's font at this moment.
                    node.NodeFont = new Font(this.Font, FontStyle.Bold);
                }
            }
        }

        /// <summary>
        /// Nothing to set up; the tree takes no strings or services from the framework.
        /// </summary>
        public void Initialize(IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
        {
        }

        public void Release(ReleaseReason reason)
        {
        }

        /// <summary>Shows the database of the root (null: none).</summary>
        public void SetDatabaseRoot(Fdh1Root root, IDocumentManager documentManager)
        {
            this.databaseRoot = root;
            this.documentManager = documentManager;
            this.Populate();
        }

        /// <summary>
        /// Builds the tree again from the database; the selected item stays selected. An item shown
        /// before keeps its node (callers go on with it, e.g. expand a drop's target node) and so
        /// whether it is expanded.
        /// </summary>
        public void Populate()
        {
            // The item is remembered, not the node, since the node may be replaced by the rebuild.
            Fdh1DataBaseItem selected = this.SelectedNode == null ? null : this.SelectedNode.Tag as Fdh1DataBaseItem;
            this.BeginUpdate();
            try
            {
                this.shownNodes = new List<TreeNode>();
                // Collects nodes at every depth before Clear, so that CreateNode can still hand
                // them out.
                CollectNodes(this.Nodes, this.shownNodes);
                this.Nodes.Clear();
                if (this.databaseRoot != null)
                {
                    this.AddChildren(this.databaseRoot.GetSubFolders(), this.databaseRoot.GetSegments(), this.Nodes);
                }
            }
            finally
            {
                // Cleared even when adding throws, so later AddFolderNode or AddSegmentNode calls
                // never reuse stale nodes; nodes that were not reused are dropped.
                this.shownNodes = null;
                this.EndUpdate();
            }
            this.HighlightedItem = this.highlightedItem;
            if (selected != null)
            {
                // If the item is no longer shown, Find gives null and the selection is cleared.
                this.SelectedNode = this.Find(selected);
            }
        }

        /// <summary>
        /// Adds the folder with its whole subtree, with the same filters and sorting; called
        /// outside Populate it always makes new nodes.
        /// </summary>
        public TreeNode AddFolderNode(Folder folder, TreeNodeCollection nodes)
        {
            TreeNode node = this.CreateNode(folder, nodes);
            this.AddChildren(folder.GetSubFolders(), folder.GetSegments(), node.Nodes);
            return node;
        }

        public TreeNode AddSegmentNode(Segment segment, TreeNodeCollection nodes)
        {
            return this.CreateNode(segment, nodes);
        }

        /// <summary>The node of the item, or null.</summary>
        public TreeNode Find(Fdh1DataBaseItem item)
        {
            // Depth-first search for the first node whose Tag equals the item.
            return item == null ? null : Find(item, this.Nodes);
        }

        /// <summary>Shows the segment's label and icon (its status) anew.</summary>
        public void RefreshSegment(Guid segmentUuid)
        {
            // Null when there is no root, the uuid is unknown, or the segment is not shown;
            // nothing changes then.
            Segment segment = this.databaseRoot == null ? null : this.databaseRoot.GetSegment(segmentUuid);
            TreeNode node = segment == null ? null : this.Find(segment);
            if (node != null)
            {
                // The Tag is replaced because the root may return another object that Find matched
                // only through Equals.
                node.Tag = segment;
                node.Text = segment.Label;
                // The node keeps its place even if the label changed; Sort moves it.
                node.ImageKey = node.SelectedImageKey = this.GetImageKey(segment);
            }
        }

        /// <summary>Puts the node in its place among its siblings (folders first, then by label).</summary>
        public void Sort(TreeNode node)
        {
            if (node == null)
            {
                return;
            }
            // Top-level nodes sit in the tree's own collection.
            TreeNodeCollection siblings = node.Parent == null ? this.Nodes : node.Parent.Nodes;
            // Removing the node would lose the selection, so it is noted and restored after the
            // insert.
            bool selected = object.ReferenceEquals(this.SelectedNode, node);
            siblings.Remove(node);
            int index = 0;
            // Skips every sibling that sorts before or equal to the node. Example: siblings folder
            // "A", segment "b", segment "d"; segment "c" stops at "d", index 2, and goes between
            // "b" and "d".
            while (index < siblings.Count && Compare(siblings[index], node) <= 0)
            {
                index++;
            }
            siblings.Insert(index, node);
            if (selected)
            {
                this.SelectedNode = node;
            }
        }

        private void AddChildren(List<Folder> folders, List<Segment> segments, TreeNodeCollection nodes)
        {
            // Sorts the given lists in place. Folders and their subtrees are added in both modes;
            // only segments depend on the mode.
            folders.Sort((a, b) => string.Compare(a.Label, b.Label, StringComparison.CurrentCultureIgnoreCase));
            foreach (Folder folder in folders)
            {
                this.AddFolderNode(folder, nodes);
            }
            if (this.visibleTreeElements == TreeElements.OnlyFolders)
            {
                return;
            }
            segments.Sort((a, b) => string.Compare(a.Label, b.Label, StringComparison.CurrentCultureIgnoreCase));
            foreach (Segment segment in segments)
            {
                // The two special segments are left out by uuid at every level, not only at the
                // top.
                if ((segment.Uuid == Fdh1Const.UnspecificSegmentUuid && !this.showUnspecificSegment)
                    || (segment.Uuid == Fdh1Const.CustomizedSegmentUuid && !this.showCustomizedSegment))
                {
                    continue;
                }
                this.AddSegmentNode(segment, nodes);
            }
        }

        private TreeNode CreateNode(Fdh1DataBaseItem item, TreeNodeCollection nodes)
        {
            // A reused node is taken out of the list so it can't serve two items; its old children
            // are cleared because AddChildren builds them again.
            TreeNode node = this.shownNodes == null ? null : this.shownNodes.Find(n => item.Equals(n.Tag));
            if (node == null)
            {
                node = new TreeNode();
            }
            else
            {
                this.shownNodes.Remove(node);
                node.Nodes.Clear();
            }
            node.Text = item.Label;
            node.Tag = item;
            // The same icon is used whether the node is selected or not.
            node.ImageKey = node.SelectedImageKey = this.GetImageKey(item);
            nodes.Add(node);
            return node;
        }

        private string GetImageKey(Fdh1DataBaseItem item)
        {
            if (this.documentManager == null)
            {
                return null;
            }
            var info = this.documentManager.GetFileTypeInfo(item);
            if (info == null || info.Icon == null)
            {
                return null;
            }
            // The first item of an extension supplies the icon; later items with that extension
            // reuse it even if their icon differs.
            if (!this.images.Images.ContainsKey(info.Extension))
            {
                this.images.Images.Add(info.Extension, info.Icon);
            }
            return info.Extension;
        }

        private static void CollectNodes(TreeNodeCollection nodes, List<TreeNode> collected)
        {
            foreach (TreeNode node in nodes)
            {
                collected.Add(node);
                CollectNodes(node.Nodes, collected);
            }
        }

        private static TreeNode Find(Fdh1DataBaseItem item, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (item.Equals(node.Tag))
                {
                    return node;
                }
                TreeNode found = Find(item, node.Nodes);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static int Compare(TreeNode a, TreeNode b)
        {
            // Folders come before all other nodes; nodes of the same kind compare by Text (the
            // label), ignoring case in the current culture, which matches the sort in AddChildren.
            bool aFolder = a.Tag is Folder, bFolder = b.Tag is Folder;
            if (aFolder != bFolder)
            {
                return aFolder ? -1 : 1;
            }
            return string.Compare(a.Text, b.Text, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
