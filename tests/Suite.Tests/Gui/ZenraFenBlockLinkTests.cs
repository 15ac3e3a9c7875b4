/*
 * Builds a navigation tree from an XML template with a block root and two MDI nodes, plus a link
 * grid with one column whose cell names a node. The grid's delegate resolves the cell's value to
 * the tree node of that name. A mouse-down on the painted cell, or a space key release, selects
 * that node. Once the cell names a disabled node, space leaves the earlier selection in place.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Briririx.ZenraFen.Controls;
using Briririx.ZenraFen.Controls.DeviceNavigation;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters;
using Xunit;

namespace Suite.Tests.Gui
{
    public class ZenraFenBlockLinkTests
    {
        /// <summary>
        /// The node names here are the values the link cell must hold for GetNodeByName to find
        /// them.
        /// </summary>
        private const string Tree =
            "<VirtualTreeview><Node name='Blocks' NavigationLevel='FunctionBlockRoot'>" +
            "<Node name='MDI 1' NavigationLevel='FunctionBlockMDI'/>" +
            "<Node name='MDI 2' NavigationLevel='FunctionBlockMDI'/>" +
            "</Node></VirtualTreeview>";

        /// <summary>
        /// Invokes a protected Control handler by reflection, the same way as in the alarm list
        /// test.
        /// </summary>
        private static void Call(Control control, string method, System.EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        [Fact]
        public void ALinkCellSelectsItsBlockInTheNavigationTreeByClickAndBySpace()
        {
            using (Form form = new Form())
            using (ZenraFenNavigationTreeviewOnline tree = new ZenraFenNavigationTreeviewOnline())
            using (LinkGrid links = new LinkGrid())
            {
                form.Controls.Add(tree);
                form.Controls.Add(links);
                form.Show();
                XmlDocument definition = new XmlDocument();
                definition.LoadXml(Tree);
                tree.VT.LoadTemplate(definition);
                tree.Enabled = true;

                // the block overview's way: a link column whose cell names the block's tree node
                CodiaColumn column = new CodiaColumn("FB", TextCellAdapter.ColumnDataType);
                column.Width = 120;
                // Column, delegate and link cell are set up between BeginInit and EndInit, and the
                // row's EndEdit comes before EndInit.
                links.BeginInit();
                links.AddColumns(column);
                // Resolves a cell to the tree node whose name equals the cell's string value,
                // looked up from the root node.
                links.SetNavigationTreeNodeDelegate(cell => tree.VT.RootNode.GetNodeByName((string)cell.Value, true));
                CodiaRow row = links.AddNewRow();
                links.SetLinkLabelCell(row[column]);
                row.EndEdit();
                links.EndInit();
                // The cell value is set after EndInit, and later changes to it are followed when
                // the link is used again.
                row[column].Value = "MDI 2";

                ExtendedGridControl grid = links.InnerGridControl;
                // Painting onto a 400 by 100 bitmap gives the cell a display rectangle to press
                // into.
                using (Bitmap bitmap = new Bitmap(400, 100))
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    Call(grid, "OnPaint", new PaintEventArgs(graphics, new Rectangle(0, 0, 400, 100)));
                }
                Rectangle link = row[column].DisplayRectangle;
                Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, link.X + 2, link.Y + link.Height / 2, 0));

                VirtualTreeNode block = tree.VT.SelectedNode;
                Assert.Equal("MDI 2", block.Name);
                // Selecting the view node also makes the tree's selected item the node's assigned
                // item.
                Assert.Same(block.AssignedNode, tree.SelectedItem);

                // another node chosen in the tree; the space key on the link goes back to the block
                tree.GetTreeNode(tree.VT.RootNode.GetNodeByName("MDI 1", true)).Select();
                Assert.Equal("MDI 1", tree.VT.SelectedNode.Name);
                Call(grid, "OnKeyUp", new KeyEventArgs(Keys.Space));
                Assert.Same(block, tree.VT.SelectedNode);

                // a disabled node is not followed
                tree.VT.RootNode.GetNodeByName("MDI 1", true).Enabled = false;
                // The link now names MDI 1, which is disabled, so space leaves MDI 2 selected.
                row[column].Value = "MDI 1";
                Call(grid, "OnKeyUp", new KeyEventArgs(Keys.Space));
                Assert.Same(block, tree.VT.SelectedNode);
            }
        }
    }
}
