/*
 * Checks that DiagnosticGatewaysListControl groups gateway items by access point, titles each
 * group with its scan state, and writes commands back through its control manager. The list is
 * connected to the manager shared with AlvatecAlarmListTests, which records every write as "path
 * value". Four items are published: two local gateways, one under a newly created remote access
 * point, and one access point where no gateway was found. Moving the grid's current row writes the
 * locate path with the row's IP address. Clicking a group's remove icon writes the remove command
 * for a remote access point once, and does nothing for the local subnet.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Briririx.Alvatec.Controls;
using Briririx.DataTypes;
using BrinoLin.BasicDataTypes;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using Xunit;

namespace Suite.Tests.GuiControls
{
    public class DiagnosticGatewaysListTests
    {
        /// <summary>
        /// Paints the whole grid into an off-screen bitmap first, so that row display rectangles
        /// are filled in before they are read. It then sends a left mouse-down 2 pixels inside the
        /// right edge of the group's header row, at its vertical middle. Single() requires the
        /// group to have exactly one GroupManagerRow header.
        /// </summary>
        private static void ClickRemoveIcon(ExtendedGridControl grid, Xceed.Grid.Group group)
        {
            using (Bitmap bitmap = new Bitmap(grid.Width, grid.Height))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                Suite.Tests.Gui.AlvatecAlarmListTests.Call(grid, "OnPaint", new PaintEventArgs(graphics, new Rectangle(0, 0, grid.Width, grid.Height)));
            }
            Rectangle title = group.HeaderRows.OfType<Xceed.Grid.GroupManagerRow>().Single().DisplayRectangle;
            // For a header rectangle at (0, 20) with width 780 and height 24, the click lands at x
            // = 778, y = 32, over the icon at the right end of the title.
            Suite.Tests.Gui.AlvatecAlarmListTests.Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, title.Right - 2, title.Y + title.Height / 2, 0));
        }

        [Fact]
        public void GatewaysAreGroupedByAccessPointAndTheSelectionAndTheRemoveIconWriteTheirCommands()
        {
            using (Form form = new Form { Size = new Size(800, 400) })
            using (DiagnosticGatewaysListControl list = new DiagnosticGatewaysListControl { Dock = DockStyle.Fill })
            {
                // the data paths the offline GUI (077) and the topology wizard (079) give it
                list.DataPath = new DataPath("DiagnosticGatewayProperties.DiagnosticGatewayList");
                list.DataPathRemoveAccessPoint = new DataPath("DiagnosticGatewayProperties.RemoveAccessPointCommand");
                list.LocateGatewayList = new DataPath("DiagnosticGatewayProperties.LocateGatewayList");
                list.DataPathValid = true;
                form.Controls.Add(list);
                form.Show();
                // the offline GUI's control manager as the list sees it
                Suite.Tests.Gui.AlvatecAlarmListTests.Manager manager = new Suite.Tests.Gui.AlvatecAlarmListTests.Manager();
                list.Connect(manager);

                // The remove command is published as Inactive before the list data arrives, so the
                // remove icon can write it on the first click.
                manager.Publish("DiagnosticGatewayProperties.RemoveAccessPointCommand", new CommandValue(ECommandState.Inactive));
                // The last item has no tag and no IP, only an access point, a NotFound status and
                // the value 17. That value shows up in its group title as "(0x17)".
                manager.Publish("DiagnosticGatewayProperties.DiagnosticGatewayList", new GenericListValue<DiagnosticGatewayDeviceItem>(new[] {
                    new DiagnosticGatewayDeviceItem("DGW-1", "127.0.1.1", "", DiagnosticGatewayStatus.Available, DiagnosticGatewayFlags.Local, 0, null),
                    new DiagnosticGatewayDeviceItem("DGW-2", "127.0.1.2", "", DiagnosticGatewayStatus.Available, DiagnosticGatewayFlags.Local, 0, null),
                    new DiagnosticGatewayDeviceItem("DGW-3", "127.0.4.1", "127.0.0.4", DiagnosticGatewayStatus.NewlyCreated, DiagnosticGatewayFlags.None, 0, null),
                    new DiagnosticGatewayDeviceItem("", "", "127.0.0.5", DiagnosticGatewayStatus.NotFound, DiagnosticGatewayFlags.None, 17, null) }));

                ExtendedGridControl grid = Suite.Tests.Gui.AlvatecAlarmListTests.FindGrid(list);
                // Every item gets a data row, including the NotFound entry with empty tag and
                // address.
                Assert.Equal(4, grid.DataRows.Count);
                // one group an access point, titled with its scan state
                Assert.Equal(new[] { "127.0.0.4: Not scanned yet", "127.0.0.5: No Diagnostic Gateway found (0x17)", "Local Subnet" },
                    grid.Groups.Select(g => g.Title).OrderBy(t => t));

                // selecting a gateway hands it on to be located; a subnet where none was found gives nothing to locate
                grid.CurrentRow = grid.DataRows.Single(r => (string)r.Cells["columnTag"].Value == "DGW-2");
                // The NotFound row has an empty IP, so the locate write carries an empty value:
                // the second expected entry ends with a space and nothing after it.
                grid.CurrentRow = grid.DataRows.Single(r => (string)r.Cells["IP Address"].Value == "");
                Assert.Equal(new[] { "DiagnosticGatewayProperties.LocateGatewayList 127.0.1.2", "DiagnosticGatewayProperties.LocateGatewayList " }, manager.Written);
                // Cleared so the remove-icon assertion below sees only the writes caused by the
                // clicks.
                manager.Written.Clear();

                // the local subnet has no remove icon; a remote one's removes its access point, once until the command is ready again
                ClickRemoveIcon(grid, grid.Groups.Single(g => g.Title == "Local Subnet"));
                Xceed.Grid.Group remote = grid.Groups.Single(g => g.Title.StartsWith("127.0.0.4"));
                ClickRemoveIcon(grid, remote);
                // No new command state is published between the two clicks, so the second click on
                // the same group writes nothing and exactly one remove entry is expected.
                ClickRemoveIcon(grid, remote);
                Assert.Equal(new[] { "DiagnosticGatewayProperties.RemoveAccessPointCommand 127.0.0.4" }, manager.Written);
            }
        }
    }
}
