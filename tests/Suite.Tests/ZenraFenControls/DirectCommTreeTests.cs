/*
 * Builds a form with an interaction manager, a GUI manager and the direct-comm navigation tree,
 * fed by the IoBoardControlTests data manager. It checks that the tree follows the published
 * UiMode.Locked flag and that selecting a node writes a UiMode.SelectSegment start command.
 */
using System.Linq;
using System.Windows.Forms;
using Briririx.ZenraFen.Controls.DeviceNavigation;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;

namespace Suite.Tests.ZenraFenControls
{
    public class DirectCommTreeTests
    {
        [Fact]
        public void TreeRequestsTheSelectedSegmentsUiModeAndIsLockedWhileAnotherHoldsIt()
        {
            using (Form form = new Form())
            {
                InteractionManager interaction = new InteractionManager(form);
                GuiManager gui = new GuiManager(form, interaction);
                IResourceManager resources = IoBoardControlTests.Resources();
                IoBoardControlTests.DataManager data = new IoBoardControlTests.DataManager();
                ZenraFenNavigationTreeviewDirectComm tree = new ZenraFenNavigationTreeviewDirectComm { RequireUIMode = true, Dock = DockStyle.Fill };
                form.Controls.Add(tree);
                ((IManagedSessionController)tree).Initialize(gui, interaction, gui, resources);
                // The tree is initialized as a session controller and as a data component, both
                // before the form is shown.
                tree.Initialize(data, interaction, gui, resources);
                form.Show();
                // With the connection up and no lock published, the tree is enabled.
                gui.ConnectionState = ConnectionState.Connected;
                Assert.True(tree.Enabled);

                // Publish reaches the tree only because initialization subscribed UiMode.Locked.
                data.Publish("UiMode.Locked", new BooleanValue(true));
                Assert.False(tree.Enabled);
                data.Publish("UiMode.Locked", new BooleanValue(false));
                Assert.True(tree.Enabled);

                // First top item, its second child, then that child's third child; its second
                // child is selected.
                Node adm3 = (Node)((Node)((Node)tree.Items[0]).Items[1]).Items[2];
                tree.SelectedItem = adm3.Items[1];
                // The last SelectSegment write is checked; the request must start with the single
                // argument "1".
                CommandValue request = (CommandValue)data.Written.Last(w => w.Key == "UiMode.SelectSegment").Value;
                Assert.Equal(ECommandState.Start, request.Value.State);
                Assert.Equal(new[] { "1" }, request.Value.Arguments);
            }
        }
    }
}
