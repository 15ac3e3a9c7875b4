/*
 * Checks the ALVATEC offline GUI's topology tab in two ways. The first runs a separate frame
 * process and matches its console output against the expected tree. The second works in-process:
 * an FdtFrame places a port DTM below the ALVATEC node, and the GUI is hosted in a shown form.
 * Reflection on private fields then reaches the tab control, the tree view and the device model's
 * offline session. From there the test follows one path: the tree fills, selecting the port
 * updates the session's port properties, and a serialized gateway is dragged over and dropped on
 * the port. The gateway is then written into the session's topology and shown again in the tree.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using Briririx.Alvatec.Controls.AlvatecTopology;
using Briririx.Alvatec.DeviceModel.Structure;
using Briririx.DataTypes;
using Briririx.DataTypes.ALVATECTopology;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using BrinoLin.BasicDataTypes;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The offline GUI's topology tab (077 on 071's OfflineGui port, 070's tree) on the project's
    /// topology: the ALVATEC with the port DTM the frame placed below it.
    /// </summary>
    public class OfflineGuiTopologyTabTests
    {
        /// <summary>
        /// From the frame, as a user picks the ALVATEC after adding a port DTM below it: its offline
        /// GUI opens (not the port's) and its topology tree holds the port below the ALVATEC.
        /// </summary>
        [Fact]
        public void TheParentsOfflineGuiOpenedFromTheFrameShowsThePortBelowIt()
        {
            // the frame runs as its own process, as a user starts it
            string output;
            // The arguments name the parent DTM, the child added below it, the node to open and
            // the OfflineGui function; ended tells whether the process finished within the given
            // limit.
            bool ended = global::Suite.Tests.FdtHost.FrameProcess.Run("ALVATECCommMain.GenericFDTMain --add-child ALVATECPortMain.GenericFDTMain --dtm FdtFrame_1 OfflineGui", 60000, out output);
            Assert.True(ended, "the frame never ends: " + output);
            // Requires the "opened OfflineGui" line, then, after any lines, a line starting with
            // <ALVATEC>, any lines indented by one space, and finally the port's entry indented by
            // two spaces, one level below the ALVATEC.
            Assert.Matches(@"opened OfflineGui\n(.*\n)*<ALVATEC>.*\n( .*\n)*  <fdsh://,PORT001>Port", output);
        }

        /// <summary>
        /// The tree shows the project's topology offline; selecting the port shows its properties,
        /// and a diagnostic gateway dropped on it becomes the port's address.
        /// </summary>
        [Fact]
        public void TheTreeShowsTheProjectsPortAndTakesAGatewayDroppedOnIt()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            IDtm alvatec = frame.CreateDtm("ALVATECCommMain.GenericFDTMain");
            // The parent must already be a node under id FdtFrame_1 before AddChild can put the
            // port below it by that id.
            Assert.True(frame.AddNode("FdtFrame_1", alvatec, null, "ALVATECCommMain.GenericFDTMain"));
            try
            {
                Assert.True(frame.AddChild("FdtFrame_1", "ALVATECPortMain.GenericFDTMain", "FdtFrame_2"));
                // The form is shown so that the tree is laid out and its nodes have bounds, which
                // the drag points below are computed from.
                using (Form window = new Form { Size = new Size(1000, 800) })
                using (global::Briririx.Alvatec.Dtm.AlvatecGui gui = new global::Briririx.Alvatec.Dtm.AlvatecGui { Dock = DockStyle.Fill })
                {
                    Assert.True(gui.Init(alvatec, "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                    window.Controls.Add(gui);
                    window.Show();
                    global::Briririx.Alvatec.OfflineGui.AlvatecOfflineGui offline = gui.Controls.OfType<global::Briririx.Alvatec.OfflineGui.AlvatecOfflineGui>().Single();
                    // Selects the topology page before the tree on it is read, as a user would
                    // open that tab.
                    AlvatecTestSetup.Field<PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControl>(offline, "extendedTabControlALVATEC").SelectedTabPage = AlvatecTestSetup.Field<PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPage>(offline, "extendedTabPageALVATECTopology");
                    AlvatecTopologyTreeview tree = AlvatecTestSetup.Field<AlvatecTopologyTreeview>(offline, "alvatecTopologyTreeview");
                    TreeView view = AlvatecTestSetup.Field<TreeView>(tree, "treeViewTopology");
                    // Waits for exactly one root with two children: the port from the project and
                    // the diagnostic gateway port.
                    Assert.True(AlvatecTestSetup.WaitFor(() => view.Nodes.Count == 1 && view.Nodes[0].Nodes.Count == 2, 20000), "the tree never shows the ALVATEC, its port and its diagnostic gateway port");
                    // Of the two children, only the project's port is tagged with a TEPort; Single
                    // fails if none or both are.
                    TreeNode portNode = view.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Tag is TEPort);

                    // The DTM object is a transparent proxy whose private _application holds the
                    // device application; the OfflineGui port of its DeviceModel module keeps the
                    // session the GUI is bound to.
                    DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase)
                        .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(alvatec);
                    AlvatecOfflineSession session = AlvatecTestSetup.Field<AlvatecOfflineSession>(application.GetModule("DeviceModel").GetPort("OfflineGui"), "_session");
                    view.SelectedNode = portNode;
                    string portTag = ((TEPort)portNode.Tag).Tag;
                    // Selecting the node should push the port's tag into the session's port
                    // properties; the Length check stops an empty tag from passing as a match.
                    Assert.True(AlvatecTestSetup.WaitFor(() => session.PortProperties.Tag.Value == portTag && portTag.Length > 0, 20000), "the port's properties never show: " + session.PortProperties.Tag.Value);

                    XmlDocument document = new XmlDocument();
                    XmlElement element = document.CreateElement("DiagnosticGatewayDeciceValue");
                    // Builds the drag payload, a gateway item named GW-1 serialized into an XML
                    // element whose InnerXml is then offered as text.
                    new PersistentGenericValue<DiagnosticGatewayDeviceItem>(new DiagnosticGatewayDeviceItem("GW-1", "127.0.0.9", "127.0.0.1", DiagnosticGatewayStatus.NotAssigned, DiagnosticGatewayFlags.None, 0, "")).Serialize(element);
                    document.AppendChild(element);
                    // as a drag from the gateway list arrives at the tree: over the ALVATEC it is refused,
                    // over the port linked, then dropped there
                    DataObject data = new DataObject(DataFormats.Text, document.InnerXml);
                    // OnDragOver and OnDragDrop are protected members of Control, so reflection
                    // calls them on the topology control instead of running a real drag.
                    MethodInfo dragOver = typeof(Control).GetMethod("OnDragOver", BindingFlags.Instance | BindingFlags.NonPublic);
                    // DragEventArgs carry screen coordinates, so a point 2 pixels inside the root
                    // node's bounds is converted from tree client coordinates.
                    Point over = view.PointToScreen(new Point(view.Nodes[0].Bounds.X + 2, view.Nodes[0].Bounds.Y + 2));
                    DragEventArgs args = new DragEventArgs(data, 0, over.X, over.Y, DragDropEffects.Link, DragDropEffects.None);
                    dragOver.Invoke(tree, new object[] { args });
                    // Effect starts as None, the last constructor argument; over the ALVATEC the
                    // handler leaves it None, and over the port it sets Link.
                    Assert.Equal(DragDropEffects.None, args.Effect);
                    Point drop = view.PointToScreen(new Point(portNode.Bounds.X + 2, portNode.Bounds.Y + 2));
                    args = new DragEventArgs(data, 0, drop.X, drop.Y, DragDropEffects.Link, DragDropEffects.None);
                    dragOver.Invoke(tree, new object[] { args });
                    Assert.Equal(DragDropEffects.Link, args.Effect);
                    // plain text dropped there is ignored
                    typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new DragEventArgs(new DataObject(DataFormats.Text, "GW-1"), 0, drop.X, drop.Y, DragDropEffects.Link, args.Effect) });
                    // Passes the Link effect from the last drag-over as the allowed effect, as it
                    // would be for a drop that was accepted.
                    typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new DragEventArgs(data, 0, drop.X, drop.Y, DragDropEffects.Link, args.Effect) });
                    // The session's topology holds a single port; after the drop, its tag becomes
                    // the gateway's name and its address the gateway's address.
                    Assert.True(AlvatecTestSetup.WaitFor(() => session.Topology.Tree.Value.Ports.Single().Tag == "GW-1", 20000), "the dropped gateway never reaches the port");
                    Assert.Equal("127.0.0.9", session.Topology.Tree.Value.Ports.Single().Address.Address);
                    // A node text containing GW-1 shows that the change in the session has reached
                    // the view.
                    Assert.True(AlvatecTestSetup.WaitFor(() => view.Nodes[0].Nodes.Cast<TreeNode>().Any(n => n.Text.Contains("GW-1")), 20000), "the tree never shows the port's new tag");
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                // Sits in finally, so the frame's DTMs are released even after a failed assertion.
                frame.ReleaseAll();
            }
        }
    }
}
