using System;
using System.Windows.Forms;
using Briririx.Shared.Gui.ProjectBuilder.Data;
using System.Drawing;

namespace Briririx.Shared.Gui.ProjectBuilder.Controls
{
	/// <summary>
	/// TreeView with helpers that add, find, expand and grey out project nodes by filter path. Its
	/// default margin is zero.
	/// </summary>
	public class TreeViewEx : TreeView
	{
		#region Public methods of the TreeViewEx
		/// <summary>
		/// Checks nodes for navigation. All nodes which filter-path fit
		/// with the given are displayed in normal color, all other are grey.
		/// If dragDrop is true, all parent nodes will expand. The method
		/// returns the first node that is a segment and fits.
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="strCompare"></param>
		/// <param name="dragDrop"></param>
		/// <returns></returns>
		public TreeNode MarkNodes(TreeNodeCollection nodes, string strCompare, bool dragDrop) {
			TreeNode firstVisibleSegment = null;

			// firstVisibleSegment stays null when no segment matches, so callers must handle a
			// null result.
			MarkNodes( nodes, strCompare, dragDrop, ref firstVisibleSegment );

			return firstVisibleSegment;
		}

		/// <summary>
		/// Add a node to the TreeView. If a node with the same text already
		/// exists on this level, that node is returned instead.
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="text"></param>
		/// <param name="tag"></param>
		/// <param name="imageIndex"></param>
		/// <returns></returns>
		public TreeNode AddNode(TreeNodeCollection nodes, string text, object tag, int imageIndex) {
			// Return an existing node with the same text
			foreach( TreeNode existingNode in nodes )
				if( existingNode.Text == text ) return existingNode;

			// Create new node
			TreeNode newNode = new TreeNode(text, imageIndex, imageIndex);

			// Fillup node
			newNode.Tag = tag;

			// Add to nodes
			nodes.Add(newNode);

			// Return the created node
			return newNode;
		}

		/// <summary>
		/// Find the matching node for the given title string in given nodecollection.
		/// Find only on same level, no deep search implemented here.
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="title"></param>
		/// <returns></returns>
		public static TreeNode FindChildNode(TreeNodeCollection nodes, string title) {
			// Find entry
			foreach( TreeNode searchNode in nodes )
				// If found -> return it
				if( searchNode.Text == title ) return searchNode;

			// If not return nothing
			return null;
		}

		/// <summary>
		/// Find the matching node for the given tag in given nodecollection.
		/// Search only trough one level if deepSearch is set to false
		/// </summary>
		/// <param name="nodes">TreeNodes on which to search</param>
		/// <param name="tag">Object to search for</param>
		/// <returns></returns>
		public static TreeNode FindSubChildNodeForGivenTag( TreeNodeCollection nodes, object tag, bool deepSearch) {
			TreeNode tn             = null;
			FindSubChildNodeForGivenTag(ref tn, nodes, tag, deepSearch);
			return tn;
		}

		/// <summary>
		/// Tags are compared by reference, so an equal but distinct object does not match. Once a
		/// result is set, no further subtrees are searched. A later sibling whose tag matches still
		/// replaces a result found deeper.
		/// </summary>
		private static void FindSubChildNodeForGivenTag(ref TreeNode resNode, TreeNodeCollection nodes, object tag, bool deepSearch) {
			// Find entry
			foreach( TreeNode searchNode in nodes ) {
				if( searchNode.Tag == tag ) {
					resNode = searchNode;
					return;
				} else {
					if( resNode == null ) {
						if( deepSearch )
							FindSubChildNodeForGivenTag(ref resNode, searchNode.Nodes, tag, deepSearch);
					}
				}
			}
		}

		/// <summary>
		/// Expand nodes up to the given level
		/// </summary>
		/// <param name="level"></param>
		public void ExpandAll(int level) {
			int curLevel=1;
			ExpandAll(this.Nodes, level, curLevel);

		}

		/// <summary>
		/// Level counts from 1 at the root collection. Level 1 or less expands nothing, level 2
		/// expands only top-level nodes, and level 3 also expands their children.
		/// </summary>
		private void ExpandAll(TreeNodeCollection nodes, int level, int curLevel) {

			if ( level > curLevel ) {
				curLevel++;
				foreach( TreeNode tn in nodes ) {
					tn.Expand();
					ExpandAll(tn.Nodes, level, curLevel);
				}
			}

		}

		/// <summary>
		/// p is in screen coordinates. The result is null when no node lies at that point.
		/// </summary>
		public TreeNode GetTreeNodeAt(Point p) {
			// Translate p-coordinates to fit with tree coordinates
			Point clientPoint = PointToClient(p);

			// check what tree node is at position
			return GetNodeAt(clientPoint);
		}
		#endregion

		#region Private/Internal methods of the TreeViewEx

		/// <summary>
		/// Mark nodes which match strCompare and finds the first node that fits.
		/// </summary>
		/// <param name="nodes"></param>
		/// <param name="strCompare"></param>
		/// <param name="dragDrop"></param>
		/// <param name="firstVisibleSegment"></param>
		/// <returns></returns>
		private bool MarkNodes(TreeNodeCollection nodes, string strCompare, bool dragDrop, ref TreeNode firstVisibleSegment) {

			bool foundMatch           = false;
			bool containsMatch        = false;
			ALVATECItem nodeItem;                                                    // Temporary stored node

			// Loop trough all nodes
			foreach( TreeNode node in nodes ) {
				containsMatch = false;

				// Find object
				nodeItem = node.Tag as ALVATECItem;

				// If its a segment -> search and mark is more direct
				if( nodeItem is Segment ) {
					// If it has no device -> dont look at it (execption)
					if( (nodeItem as Segment).Device == null )
						continue;
					// If matche fits -> set node to visible
					else if( (nodeItem as Segment).Device.FilterPath.StartsWith(strCompare) ) {
						// An empty strCompare matches every segment that has a device. A null
						// strCompare makes StartsWith throw.
						containsMatch = true;

						// Keeps only the first match in depth-first order.
						if( firstVisibleSegment == null )
							firstVisibleSegment = node;
					}
				} else {
					// Call mark method for this node
					containsMatch = MarkNodes(node.Nodes, strCompare, dragDrop, ref firstVisibleSegment);
				}

				// If it contains the match or is itself a match -> set node to visible
				if( containsMatch ) {
					node.ForeColor = SystemColors.ControlText;
					node.Expand();
				} else {
					// Collapsing is skipped during drag and drop so the user's expanded state is
					// kept while dragging.
					node.ForeColor = SystemColors.GrayText;
					// If not dragDrop operation -> collapse
					if( !dragDrop ) node.Collapse();
				}

				foundMatch |= containsMatch;
			}

			return foundMatch;
		}
		#endregion

		#region Properties of the ExtendedTreeView class
		protected override Padding DefaultMargin
		{
			get {
				return Padding.Empty;
			}
		}
		#endregion
	}
}
