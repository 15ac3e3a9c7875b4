/*
 * Drives the device navigation trees through a fake data manager. Show places a tree in a form,
 * initializes it with the fake and shows the form. The fake then pushes values into the observers
 * the tree registered, as if they came from the device. Each test publishes a status or block
 * tags, then walks the tree's nodes by index. It checks icons, node texts, and what selecting a
 * node reports as level, data path, address and segment.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Briririx.DataTypes.ZenraFen;
using Briririx.ZenraFen.Controls.DeviceNavigation;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;

namespace Suite.Tests.Gui
{
    public class ZenraFenNavigationTreeTests
    {
        /// <summary>The GUI's data manager as the tree sees it: keeps its observers.</summary>
        private class DataManager : IDataManager
        {
            /// <summary>
            /// Every observer the tree registers, in order; Publish searches them by subscribed
            /// path.
            /// </summary>
            public readonly List<Observer> Observers = new List<Observer>();

            public void AddObserver(Observer observer) { Observers.Add(observer); }

            public void AddObserver(ObserverCollection observers) { Observers.AddRange(observers); }

            public void Read(int clientReference, DataPath dataPath, ReadCompleteNotificationDelegate done) { }

            public void Read(BrinoLin.Services.Application.DataAccess.DataReference[] references, ReadCompleteNotificationDelegate done) { }

            public void Read(BrinoLin.Services.Application.DataAccess.DataReference reference, ReadCompleteNotificationDelegate done) { }

            public void Write(int clientReference, DataPath dataPath, CoDIAValue value) { }

            public void Write(int clientReference, DataPath dataPath, CoDIAValue value, WriteCompleteNotificationDelegate done) { }

            public void Publish(string path, CoDIAValue value)
            {
                // Single throws unless exactly one observer subscribes to the path, compared by
                // its string form, so publishing an unsubscribed or twice-subscribed path fails
                // here.
                Observer observer = Observers.Single(o => o.Subscriptions.Values.Any(p => p.ToString() == path));
                // The key of the matching subscription is the reference that observer holds for
                // the path, and the published data carries it back.
                int reference = observer.Subscriptions.Single(s => s.Value.ToString() == path).Key;
                observer.Publish(new SubscriptionData(null, reference, value, true, false, path));
            }
        }

        private static DataManager Show(Form form, ZenraFenNavigationTreeviewOffline tree)
        {
            InteractionManager interaction = new InteractionManager(form);
            GuiManager gui = new GuiManager(form, interaction);
            // The resource manager is fetched under the device type name and version registered on
            // the line before.
            CodiaResourceManager.RegisterDeviceType("Suite.Tests.Gui", "1");
            IResourceManager resources = CodiaResourceManager.GetResourceManager("Suite.Tests.Gui", "1");
            DataManager data = new DataManager();
            tree.Dock = DockStyle.Fill;
            form.Controls.Add(tree);
            ((IManagedSessionController)tree).Initialize(gui, interaction, gui, resources);
            tree.Initialize(data, interaction, gui, resources);
            form.Show();
            return data;
        }

        [Fact]
        public void OnlineTreeSubscribesTheAdmStatusAndShowsItsIcon()
        {
            using (Form form = new Form())
            {
                ZenraFenNavigationTreeviewOnline tree = new ZenraFenNavigationTreeviewOnline();
                DataManager data = Show(form, tree);

                data.Publish("TransducerBlockAdm[2].TreeXDStatus", new I32Value((int)TreeExpertSystemStatusEnum.WARNING));
                // This is the third ADM node under the root's second child. Index 2 matches
                // TransducerBlockAdm[2], the same node the offline test reads as address 3.
                Node adm3 = (Node)((Node)((Node)tree.Items[0]).Items[1]).Items[2];
                Assert.NotNull(adm3.Image);
            }
        }

        [Fact]
        public void OfflineTreeShowsTheSessionsAdmSegmentAndBlockNodesFromItsConfig()
        {
            using (Form form = new Form())
            {
                ZenraFenNavigationTreeviewOffline tree = new ZenraFenNavigationTreeviewOffline { TemplateFilter = "Offline" };
                DataManager data = Show(form, tree);

                // The trailing space in this tag does not reach the node text, which is asserted
                // below as ADM_PUMPS.
                data.Publish("TransducerBlockAdm[2].BLOCK_TAG", new StringValue("ADM_PUMPS "));
                data.Publish("ResourceBlock.BLOCK_TAG", new StringValue("RB_1"));
                Node overview = (Node)tree.Items[0];
                // The resource block's tag becomes the first child's text, and the ADM and IO
                // group nodes follow in that order.
                Assert.Equal(new[] { "RB_1", "ADM Transducer Blocks", "IO Transducer Block" },
                    overview.Items.Cast<Node>().Select(n => n.Text));
                Node adms = (Node)overview.Items[1];
                Assert.Equal(16, adms.Items.Count);
                Node adm3 = (Node)adms.Items[2];
                Assert.Equal("ADM_PUMPS", adm3.Text);
                Assert.Equal(new[] { "Segment 1", "Segment 2", "Segment 3", "Segment 4" },
                    adm3.Items.Cast<Node>().Select(n => n.Text));

                tree.SelectedItem = adm3.Items[1];
                Assert.Equal(ZenraFenNavigationLevel.AdmSegment, tree.NavigationLevel);
                // Trace: node index 2 gives TransducerBlockAdm[2] and address 3, and segment node
                // index 1 gives Segment[1] and segment index 1. So the address counts from one and
                // the segment index from zero.
                Assert.Equal("TransducerBlockAdm[2].Segment[1]", tree.FullDataPath.ToString());
                Assert.Equal(3, tree.AdmAddress);
                Assert.Equal(1, tree.SegmentIndex);
            }
        }
    }
}
