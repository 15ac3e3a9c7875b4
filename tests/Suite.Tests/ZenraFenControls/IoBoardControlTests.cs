/*
 * Supplies a fake data manager that records observers and writes and pushes a value to whichever
 * observer subscribed a path, plus a resource-manager helper; DirectCommTreeTests uses both. The
 * test shows the IO overview on a form, publishes two board types and checks which grid rows and
 * sections stay visible.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Briririx.ZenraFen.Controls.Online;
using Briririx.ZenraFen.Controls.Parameterization.Online;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using Xunit;

namespace Suite.Tests.ZenraFenControls
{
    public class IoBoardControlTests
    {
        /// <summary>The GUI's data manager as a control sees it: keeps its observers and writes.</summary>
        internal class DataManager : IDataManager
        {
            /// <summary>
            /// Observers in the order added; Publish uses the first one that subscribed the path.
            /// </summary>
            public readonly List<Observer> Observers = new List<Observer>();
            public readonly List<KeyValuePair<string, CoDIAValue>> Written = new List<KeyValuePair<string, CoDIAValue>>();

            public void AddObserver(Observer observer) { Observers.Add(observer); }

            public void AddObserver(ObserverCollection observers) { Observers.AddRange(observers); }

            /// <summary>
            /// Reads are ignored and their callbacks never run, so controls get data only through
            /// Publish.
            /// </summary>
            public void Read(int clientReference, DataPath dataPath, ReadCompleteNotificationDelegate done) { }

            public void Read(BrinoLin.Services.Application.DataAccess.DataReference[] references, ReadCompleteNotificationDelegate done) { }

            public void Read(BrinoLin.Services.Application.DataAccess.DataReference reference, ReadCompleteNotificationDelegate done) { }

            /// <summary>
            /// Forwards with a null callback; the recording overload never invokes its callback.
            /// </summary>
            public void Write(int clientReference, DataPath dataPath, CoDIAValue value) { Write(clientReference, dataPath, value, null); }

            public void Write(int clientReference, DataPath dataPath, CoDIAValue value, WriteCompleteNotificationDelegate done)
            {
                Written.Add(new KeyValuePair<string, CoDIAValue>(dataPath.ToString(), value));
            }

            public void Publish(string path, CoDIAValue value)
            {
                // First throws if no observer subscribed the path, so publishing an unused path
                // fails the test at once.
                Observer observer = Observers.First(o => o.Subscriptions.Values.Any(p => p.ToString() == path));
                // The subscription's key is the client reference that the observer expects back
                // with the value.
                int reference = observer.Subscriptions.First(s => s.Value.ToString() == path).Key;
                // Flags are null here, unlike the offline GUI port.
                observer.Publish(new SubscriptionData(null, reference, value, true, false, path));
            }
        }

        internal static IResourceManager Resources()
        {
            // The device type is registered before its resource manager is fetched.
            CodiaResourceManager.RegisterDeviceType("Suite.Tests.ZenraFenControls", "1");
            return CodiaResourceManager.GetResourceManager("Suite.Tests.ZenraFenControls", "1");
        }

        /// <summary>
        /// Walks visible controls recursively, so a hidden container hides its whole subtree; for
        /// each CodiaGrid it lists the data paths of visible rows only.
        /// </summary>
        private static IEnumerable<string> VisibleRows(Control parent)
        {
            return parent.Controls.OfType<Control>().Where(c => c.Visible).SelectMany(c => c is CodiaGrid
                ? ((CodiaGrid)c).InnerGridControl.DataRows.OfType<CodiaRow>().Where(r => r.Visible).Select(r => r.DataPath.ToString())
                : VisibleRows(c));
        }

        [Fact]
        public void OverviewHidesWhatTheExternalCabinetBoardLacksAndShowsItForTheFf420Board()
        {
            using (Form form = new Form())
            {
                InteractionManager interaction = new InteractionManager(form);
                GuiManager gui = new GuiManager(form, interaction);
                // Row paths come back as bare names such as "BINARY_INPUT_3", so the assertions
                // compare those names.
                TBIOOverview overview = new TBIOOverview { DataPath = new DataPath("TransducerBlockIO"), DataPathValid = true };
                form.Controls.Add(overview);
                DataManager data = new DataManager();
                ((IManagedDataComponent)overview).Initialize(data, interaction, gui, Resources());
                form.Show();
                // Searches nested controls; Single requires exactly one section with that name.
                Control onOff = overview.Controls.Find("sectionOnOffControllers", true).Single();

                // The external cabinet board hides the on/off section and leaves only five rows;
                // they are sorted so the order of controls does not matter.
                data.Publish("TransducerBlockIO.IOParameters.IO_BOARD_INFO.BOARD_TYPE", new I32Value((int)SU20IOBoardType.TBIO_CAB_EXTERNAL));
                Assert.False(onOff.Visible);
                Assert.Equal(new[] { "BINARY_INPUT_3", "BINARY_INPUT_4", "BINARY_INPUT_5", "BINARY_INPUT_6", "COMMON_ALARM_OUTPUT" },
                    VisibleRows(overview).OrderBy(p => p));

                // For the FF420 board the section returns, with relay and humidity rows among the
                // visible ones.
                data.Publish("TransducerBlockIO.IOParameters.IO_BOARD_INFO.BOARD_TYPE", new I32Value((int)SU20IOBoardType.TBIO_FF420));
                Assert.True(onOff.Visible);
                Assert.Contains("RELAY_OUTPUT_1", VisibleRows(overview));
                Assert.Contains("HUMIDITY_INPUT_INT", VisibleRows(overview));
            }
        }
    }
}
