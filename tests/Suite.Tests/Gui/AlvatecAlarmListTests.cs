/*
 * Drives an alarm diagnostics list control through a control manager that keeps the list's
 * observers and records its writes. The test publishes alarm lists and the state of the open
 * command by data path and finds the list's grid. It paints the grid onto a bitmap so that cells
 * get display rectangles, then sends a mouse-down into a row's Open cell through Control's
 * non-public handlers. It checks that a segment with Guid.Empty as UUID writes nothing, that one
 * write goes out until the command is published as Inactive again, and that rows follow a
 * republished list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Alvatec.Controls;
using Briririx.DataTypes;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using Xunit;

namespace Suite.Tests.Gui
{
    public class AlvatecAlarmListTests
    {
        /// <summary>A GUI's control manager as a list control sees it (the diagnostics GUI's, the offline GUI's): keeps its observers, records its writes.</summary>
        internal class Manager : IControlManager, IDataManager
        {
            /// <summary>
            /// Filled by the subscriptions the list registers; Publish looks up the subscriber of a
            /// path here.
            /// </summary>
            public readonly List<Observer> Observers = new List<Observer>();
            /// <summary>
            /// One entry per write: the data path, a space, then the arguments joined by commas,
            /// for example "OpenAdmDTMCommand " followed by the segment UUID.
            /// </summary>
            public readonly List<string> Written = new List<string>();

            public IResourceManager ResourceManager
            {
                get
                {
                    // The device type is registered before its resource manager is fetched, and
                    // each get repeats both calls.
                    CodiaResourceManager.RegisterDeviceType("Suite.Tests.Gui", "1");
                    return CodiaResourceManager.GetResourceManager("Suite.Tests.Gui", "1");
                }
            }

            public IInteractionManager InteractionManager { get { return null; } }

            public void RegisterManageableControl(IManageableControl control) { }

            public void UnregisterManageableControl(IManageableControl control) { }

            public void RegisterObserver(Observer observer) { Observers.Add(observer); }

            public void AddObserver(Observer observer) { Observers.Add(observer); }

            public void AddObserver(ObserverCollection observers) { Observers.AddRange(observers); }

            public void Read(int clientReference, DataPath dataPath, ReadCompleteNotificationDelegate done) { }

            public void Read(BrinoLin.Services.Application.DataAccess.DataReference[] references, ReadCompleteNotificationDelegate done) { }

            public void Read(BrinoLin.Services.Application.DataAccess.DataReference reference, ReadCompleteNotificationDelegate done) { }

            public void Write(DataPath dataPath, CoDIAValue value) { Write(0, dataPath, value, null); }

            public void Write(int clientReference, DataPath dataPath, CoDIAValue value) { Write(clientReference, dataPath, value, null); }

            public void Write(int clientReference, DataPath dataPath, CoDIAValue value, WriteCompleteNotificationDelegate done)
            {
                // A command's arguments are written, otherwise the value's string array; any other
                // value type makes the cast throw. A null array is written as empty, so the entry
                // then ends with the space.
                string[] arguments = value is CommandValue ? ((CommandValue)value).Arguments : ((StringArrayValue)value).Value;
                Written.Add(dataPath + " " + string.Join(",", arguments ?? new string[0]));
            }

            public void Publish(string path, CoDIAValue value)
            {
                // Single throws unless exactly one observer subscribes to the path, and exactly
                // one of its subscriptions matches; that subscription's key is the reference
                // passed with the published data.
                Observer observer = Observers.Single(o => o.Subscriptions.Values.Any(p => p.ToString() == path));
                int reference = observer.Subscriptions.Single(s => s.Value.ToString() == path).Key;
                observer.Publish(new SubscriptionData(null, reference, value, true, false, path));
            }
        }

        /// <summary>
        /// Builds an alarm item for port P1 and ADM A1 with the given segment tag and UUID, plus
        /// localized status text, an empty icon and a time text.
        /// </summary>
        private static AlvatecAlarmsAndWarningsItem Alarm(string segment, Guid uuid)
        {
            AlvatecAlarmsAndWarningsItem alarm = new AlvatecAlarmsAndWarningsItem();
            alarm.PortTag = "P1";
            alarm.AdmTag = "A1";
            alarm.SegmentTag = segment;
            alarm.SegmentUuid = uuid;
            alarm.StatusText = new LocalizedString("Suite.Tests.Gui", "Alarm", "8f1c2a10-0000-4000-8000-000000000001", "Alarm", null);
            alarm.StatusIcon = new LocalizedImage();
            alarm.LastAlarmTime = new LocalizedString("Suite.Tests.Gui", "Time", "8f1c2a10-0000-4000-8000-000000000002", "now", null);
            return alarm;
        }

        /// <summary>
        /// Depth-first search in Controls order: returns the first ExtendedGridControl found under
        /// parent, or null when there is none.
        /// </summary>
        internal static ExtendedGridControl FindGrid(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                ExtendedGridControl grid = child as ExtendedGridControl ?? FindGrid(child);
                if (grid != null)
                {
                    return grid;
                }
            }
            return null;
        }

        /// <summary>
        /// Invokes a protected Control handler such as OnPaint or OnMouseDown by reflection, so
        /// events can be raised without real input.
        /// </summary>
        internal static void Call(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// The grid is painted on an 800 by 300 bitmap first so the Open cell has a display
        /// rectangle. The left button is then pressed 2 pixels inside that cell's left edge,
        /// halfway down.
        /// </summary>
        private static void ClickOpen(ExtendedGridControl grid, Xceed.Grid.DataRow row)
        {
            using (Bitmap bitmap = new Bitmap(800, 300))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                Call(grid, "OnPaint", new PaintEventArgs(graphics, new Rectangle(0, 0, 800, 300)));
            }
            Rectangle button = row.Cells["Open"].DisplayRectangle;
            Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, button.X + 2, button.Y + button.Height / 2, 0));
        }

        [Fact]
        public void TheOpenButtonOfASegmentWithADtmOpensItOnceUntilTheCommandIsReadyAgain()
        {
            using (Form form = new Form())
            using (AlarmDiagnosticsListControl list = new AlarmDiagnosticsListControl())
            {
                // The list subscribes to this path, and Publish("AlarmsAndWarnings", ...) feeds it
                // the alarm items.
                list.DataPath = new DataPath("AlarmsAndWarnings");
                list.DataPathValid = true;
                form.Controls.Add(list);
                form.Show();
                Manager manager = new Manager();
                list.Connect(manager);

                Guid uuid = Guid.NewGuid();
                manager.Publish("AlarmsAndWarnings", new GenericListValue<AlvatecAlarmsAndWarningsItem>(new[] { Alarm("S1", uuid), Alarm("S2", Guid.Empty) }));
                // The open command's state arrives under "$.OpenAdmDTMCommand"; clicks are written
                // only after an Inactive state has been published here.
                manager.Publish("$.OpenAdmDTMCommand", new CommandValue(ECommandState.Inactive));

                ExtendedGridControl grid = FindGrid(list);
                Assert.Equal(2, grid.DataRows.Count);
                Xceed.Grid.DataRow withDtm = grid.DataRows.Single(r => (string)r.Cells["Segment"].Value == "S1");
                Xceed.Grid.DataRow withoutDtm = grid.DataRows.Single(r => (string)r.Cells["Segment"].Value == "S2");

                // S2 carries Guid.Empty as its UUID, so clicking its Open cell writes nothing.
                ClickOpen(grid, withoutDtm);
                Assert.Empty(manager.Written);

                // Two clicks on S1 produce a single write with S1's UUID, because no Inactive
                // state was published between them.
                ClickOpen(grid, withDtm);
                ClickOpen(grid, withDtm);
                Assert.Equal(new[] { "OpenAdmDTMCommand " + uuid }, manager.Written);

                // Republishing Inactive lets the next click write again, bringing the count to
                // two.
                manager.Publish("$.OpenAdmDTMCommand", new CommandValue(ECommandState.Inactive));
                ClickOpen(grid, withDtm);
                Assert.Equal(2, manager.Written.Count);

                // a segment gone from the list loses its row
                manager.Publish("AlarmsAndWarnings", new GenericListValue<AlvatecAlarmsAndWarningsItem>(new[] { Alarm("S2", Guid.Empty) }));
                Assert.Equal("S2", grid.DataRows.Single().Cells["Segment"].Value);

                // a segment that gets its DTM opens that one
                Guid added = Guid.NewGuid();
                manager.Publish("AlarmsAndWarnings", new GenericListValue<AlvatecAlarmsAndWarningsItem>(new[] { Alarm("S2", added) }));
                manager.Publish("$.OpenAdmDTMCommand", new CommandValue(ECommandState.Inactive));
                ClickOpen(grid, grid.DataRows.Single());
                Assert.Equal("OpenAdmDTMCommand " + added, manager.Written.Last());
            }
        }
    }
}
