/*
 * Checks VirtualTreeview: building nodes from an XML definition with templates, selecting nodes,
 * and the hosted Xceed view. A NodeCreating handler turns segment and transducer levels into
 * ZenraFen navigation node classes, and their Initialize reads an index from the "idx" property.
 * Selection changes can be cancelled through SelectedNodeChanging, and a disabled node is not
 * selected. The Xceed view selects through the same tree. A tree serialized with its definition
 * reloads with property and collapse changes kept.
 */
using System.Xml;
using Briririx.ZenraFen.Controls.DeviceNavigation;
using PrireLin.Components.GUI.NativeControls.VirtualTreeview;
using Xunit;

namespace Suite.Tests.GuiControls
{
    public class VirtualTreeviewTests
    {
        /// <summary>
        /// One "segment" template carrying a DataPath with a {0} placeholder, a root "dgw" node
        /// with a segment instance (idx 3), and a transducer node (idx 7). The transducer node is
        /// also registered as special node "Adm7" and starts collapsed.
        /// </summary>
        private const string Definition =
            "<VirtualTreeview><NodeTemplates>" +
            "<NodeTemplate id='segment' name='segment' NavigationLevel='AdmSegment' DataPath='Segments[{0}]'/>" +
            "</NodeTemplates>" +
            "<Node name='dgw' text='DGW' NavigationLevel='Overview' collapsed='False'>" +
            "<Node template='segment' idx='3' text='Segment 3'/>" +
            "<Node name='adm' NavigationLevel='AdmTransducer' idx='7' specialNode='Adm7' collapsed='True'/>" +
            "</Node></VirtualTreeview>";

        /// <summary>
        /// Nodes whose NavigationLevel matches neither case keep NewNode unset, so the tree creates
        /// its default node class for them (here the "dgw" node).
        /// </summary>
        private static VirtualTreeview Load(string definition)
        {
            VirtualTreeview tree = new VirtualTreeview();
            // the node classes by navigation level, as the ZenraFen navigation tree makes them
            tree.NodeCreating += (sender, e) =>
            {
                string level = e.Template.Properties["NavigationLevel"];
                if (level == ZenraFenNavigationLevel.AdmSegment.ToString())
                {
                    e.NewNode = new ZenraFenNavigationSegmentNode(e.Template);
                }
                else if (level == ZenraFenNavigationLevel.AdmTransducer.ToString())
                {
                    e.NewNode = new ZenraFenNavigationAdmNode(e.Template);
                }
            };
            XmlDocument document = new XmlDocument();
            document.LoadXml(definition);
            tree.LoadTemplate(document);
            return tree;
        }

        [Fact]
        public void NodesAreMadeFromTheirTemplatesAndTheNavigationNodesReadTheirIndex()
        {
            VirtualTreeview tree = Load(Definition);

            VirtualTreeNode dgw = tree.RootNode.Nodes[0];
            Assert.Equal("DGW", dgw.Text);
            // GetAllSubNodes counts every descendant of the root: dgw, segment and adm, three in
            // all.
            Assert.Equal(3, tree.RootNode.GetAllSubNodes().Count);

            ZenraFenNavigationSegmentNode segment = Assert.IsType<ZenraFenNavigationSegmentNode>(dgw.Nodes[0]);
            Assert.Same(dgw, segment.Parent);
            Assert.Equal("segment", segment.Name);
            segment.Initialize(null);
            // The segment was given idx 3 and reads SegmentIndex 2, one less, while the transducer
            // below keeps its idx 7 as AdmAddress.
            Assert.Equal(2, segment.SegmentIndex);
            // The template's DataPath is kept with its {0} placeholder; Initialize does not fill
            // in the index.
            Assert.Equal("Segments[{0}]", segment.DataPath.ToString());

            ZenraFenNavigationAdmNode adm = Assert.IsType<ZenraFenNavigationAdmNode>(tree.SpecialNodes["Adm7"]);
            adm.Initialize(null);
            Assert.Equal(7, adm.AdmAddress);
            Assert.True(adm.Collapsed);
            Assert.Same(adm, tree.GetNodesByName("adm")[0]);
        }

        [Fact]
        public void ASelectionSwitchCanBeCancelledAndDisabledNodesAreNotSelected()
        {
            VirtualTreeview tree = Load(Definition);
            VirtualTreeNode dgw = tree.RootNode.Nodes[0];
            VirtualTreeNode segment = dgw.Nodes[0];
            VirtualTreeNode adm = dgw.Nodes[1];

            int changed = 0;
            tree.SelectedNodeChanged += (sender, e) => changed++;
            tree.SelectedNode = segment;
            Assert.Same(segment, tree.SelectedNode);

            // Cancels only a switch to adm, so after the attempt the selection stays on segment
            // and the changed count stays at 1.
            tree.SelectedNodeChanging += (sender, e) => e.Cancel = e.NewNode == adm;
            tree.SelectedNode = adm;
            Assert.Same(segment, tree.SelectedNode);
            Assert.Equal(1, changed);

            // a node under a disabled one counts as disabled once the tree inherits the state
            dgw.Enabled = false;
            Assert.True(segment.Enabled);
            tree.InheritNodeDisabledState = true;
            Assert.False(segment.Enabled);
            // Selecting the disabled dgw node is refused, and segment stays selected.
            tree.SelectedNode = dgw;
            Assert.Same(segment, tree.SelectedNode);
        }

        [Fact]
        public void TheViewSelectsThroughTheTreeAndKeepsItsSelectionWhenTheSwitchIsCancelled()
        {
            using (System.Windows.Forms.Form form = new System.Windows.Forms.Form())
            using (PrireLin.Components.GUI.Xceed.VirtualXceedTreeview view = new PrireLin.Components.GUI.Xceed.VirtualXceedTreeview())
            {
                form.Controls.Add(view);
                form.Show();
                XmlDocument document = new XmlDocument();
                document.LoadXml(Definition);
                view.VT.LoadTemplate(document);

                VirtualTreeNode dgw = view.VT.RootNode.Nodes[0];
                VirtualTreeNode segment = dgw.Nodes[0];
                VirtualTreeNode adm = dgw.Nodes[1];
                // Each tree node's AssignedNode is the SmartItem the view created for it, with the
                // node's text.
                Xceed.SmartUI.SmartItem segmentItem = (Xceed.SmartUI.SmartItem)segment.AssignedNode;
                Assert.Equal("Segment 3", segmentItem.Text);
                // The adm definition sets collapsed='True', so its view item starts unexpanded.
                Assert.False(view.GetTreeNode(adm).Expanded);

                segmentItem.Select();
                Assert.Same(segment, view.VT.SelectedNode);
                Assert.Same(segmentItem, view.SelectedItem);

                // This cancels every switch, so selecting the adm item in the view leaves both the
                // tree's selection and the view's item on segment.
                view.VT.SelectedNodeChanging += (sender, e) => e.Cancel = true;
                view.GetTreeNode(adm).Select();
                Assert.Same(segment, view.VT.SelectedNode);
                Assert.Same(segment, view.SelectedItem.Tag);

                // a click on the box before the DGW node collapses it in the tree
                typeof(System.Windows.Forms.Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(view, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 5, 5, 0) });
                Assert.True(dgw.Collapsed);
            }
        }

        [Fact]
        public void ASerializedTreeLoadsAgainWithItsChanges()
        {
            VirtualTreeview tree = Load(Definition);
            VirtualTreeNode segment = tree.RootNode.Nodes[0].Nodes[0];
            // Changing idx to 5 must survive serialization: after the reload, the copy reads
            // SegmentIndex 4.
            segment.Properties["idx"] = "5";
            segment.Collapsed = true;

            // The serialized XML goes through the same Load helper, so the reloaded nodes get the
            // ZenraFen node classes again.
            VirtualTreeview reloaded = Load(tree.Serialize(VirtualTreeViewComponents.TreeDefinition).OuterXml);

            ZenraFenNavigationSegmentNode copy = Assert.IsType<ZenraFenNavigationSegmentNode>(reloaded.RootNode.Nodes[0].Nodes[0]);
            copy.Initialize(null);
            Assert.Equal(4, copy.SegmentIndex);
            Assert.True(copy.Collapsed);
            Assert.Equal("Segment 3", copy.Text);
            Assert.NotNull(reloaded.SpecialNodes["Adm7"]);
        }
    }
}
