/*
 * Checks that the offline device navigation tree follows the values published for its segments and
 * switches its data path when a segment node is selected. A fake data manager keeps the observers
 * the tree adds and delivers a value to the one subscription that holds a path. The tree is
 * initialised both as session controller and as data component. It is fed each segment's enable
 * flag and tag, and then a segment node is selected while its path-change events are recorded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Briririx.Adm.Controls.DeviceNavigation;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using Xceed.SmartUI.Controls.TreeView;
using Xunit;

namespace Suite.Tests.AdmControls
{
    public class DeviceNavigationTreeviewTests
    {
        /// <summary>The GUI's data manager as the tree sees it: keeps its observers.</summary>
        private class DataManager : IDataManager
        {
            /// <summary>
            /// Filled by the tree through AddObserver during its data-component Initialize; Publish
            /// searches this list.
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
                // Single throws when no observer, or more than one, subscribes to the path, so
                // every publish also checks that the tree subscribed to it exactly once.
                Observer observer = Observers.Single(o => o.Subscriptions.Values.Any(p => p.ToString() == path));
                int reference = observer.Subscriptions.Single(s => s.Value.ToString() == path).Key;
                observer.Publish(new SubscriptionData(null, reference, value, true, false, path));
            }
        }

        /// <summary>
        /// Searches the child controls depth-first and returns the first T found, or null if there
        /// is none.
        /// </summary>
        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        [Fact]
        public void SelectingAnEnabledSegmentSwitchesTheTreesDataPathToIt()
        {
            using (Form form = new Form())
            {
                InteractionManager interaction = new InteractionManager(form);
                GuiManager gui = new GuiManager(form, interaction);
                CodiaResourceManager.RegisterDeviceType("Suite.Tests.AdmControls", "1");
                IResourceManager resources = CodiaResourceManager.GetResourceManager("Suite.Tests.AdmControls", "1");
                DataManager data = new DataManager();
                DeviceNavigationTreeviewOffline tree = new DeviceNavigationTreeviewOffline { Dock = DockStyle.Fill };
                form.Controls.Add(tree);
                ((IManagedSessionController)tree).Initialize(gui, interaction, gui, resources);
                ((IManagedDataComponent)tree).Initialize(data, interaction, gui, resources);
                form.Show();
                List<string> paths = new List<string>();
                // Invalid paths are recorded as "invalid" so the list shows every change in order,
                // valid or not.
                tree.FullDataPathChanged += (sender, e) => paths.Add(e.DataPathValid ? e.DataPath.ToString() : "invalid");

                data.Publish("Segment[1].General.C_H1_ENABLE", new BooleanValue(true));
                data.Publish("Segment[1].General.Tag", new StringValue("Pump line"));
                data.Publish("Segment[2].General.C_H1_ENABLE", new BooleanValue(false));
                SmartTreeView view = Find<SmartTreeView>(tree);
                // Segment 1's node is the second child of the first root item; its text comes from
                // the published tag.
                Node segment1 = (Node)view.Items[0].Items[1];
                Assert.Equal("Pump line", segment1.Text);
                Assert.True(segment1.Enabled);

                view.SelectedItem = segment1;
                Assert.True(tree.DataPathValid);
                Assert.Equal("Segment[1]", tree.FullDataPath.ToString());
                Assert.Equal("Segment[1]", paths.Last());
                // Zero means that selecting the node left no observer registration for the tree
                // suspended.
                Assert.Equal(0, gui.GetObserverRegistrationSuspendedCount(tree));
            }
        }
    }
}
