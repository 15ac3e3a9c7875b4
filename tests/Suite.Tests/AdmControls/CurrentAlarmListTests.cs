/*
 * Drives a CurrentAlarmList inside a BaseForm through the GUI manager's subscription protocol and
 * checks what its grid shows. A fake subscription server records each subscribe request. The
 * Publish helper finds the request that carries a path, answers it and pushes one value under a
 * chosen subscription id. The test publishes an alarm list and reads the grid and its columns
 * through the control's non-public fields. It then publishes a value for the one alarm that names
 * a value path.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Adm.Controls.AlarmLists;
using Briririx.DataTypes;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Services.Application.DataAccess;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Xunit;

namespace Suite.Tests.AdmControls
{
    public class CurrentAlarmListTests
    {
        /// <summary>The GUI port's subscription server as the GUI manager calls it: keeps the subscribed paths.</summary>
        private class SubscriptionServer : IExtendedBaseSubscriptionServer
        {
            /// <summary>
            /// Each entry pairs a request id with the references asked for in that request; Publish
            /// needs both to answer the request later.
            /// </summary>
            public readonly List<KeyValuePair<int, DataReference[]>> Subscribed = new List<KeyValuePair<int, DataReference[]>>();

            /// <summary>
            /// Only subscribing is recorded; publish, unsubscribe and batched requests are accepted
            /// and ignored.
            /// </summary>
            public void PublishRequest(int requestId, int subscriptionId) { }
            public void SubscribeRequest(int requestId, DataReference[] dataReferences) { Subscribed.Add(new KeyValuePair<int, DataReference[]>(requestId, dataReferences)); }
            public void UnsubscribeRequest(int requestId, int subscriptionId) { }
            public void ExecuteMultipleRequest(int requestId, SubscribeRequestContainer[] subscribeRequests, UnsubscribeRequestContainer[] unsubscribeRequests) { }
        }

        /// <summary>Answers the subscription of the path and publishes the value under it.</summary>
        private static void Publish(GuiManager gui, SubscriptionServer server, string path, CoDIAValue value, int subscriptionId)
        {
            // Last picks the newest request that contains the path and throws when no request
            // does, so publishing a value also proves that the control subscribed to it.
            KeyValuePair<int, DataReference[]> request = server.Subscribed.Last(s => s.Value.Any(r => r.DataObjectReference.ToString() == path));
            // Single fails if the same path was asked for twice within one request.
            DataReference reference = request.Value.Single(r => r.DataObjectReference.ToString() == path);
            // The response carries the reference's client reference and the chosen subscription
            // id, and goes out before the notification that uses that id.
            gui.SubscribeResponse(request.Key, null, new[] { reference.ClientReference }, subscriptionId);
            gui.PublishNotification(new[] { new PublishNotificationData(subscriptionId, new[] {
                new SubscriptionData(null, reference.ClientReference, value, true, false, path) }) });
        }

        /// <summary>
        /// Builds one alarm entry; value may be null when the alarm has no value path, as for two
        /// of the three alarms below.
        /// </summary>
        private static AlarmListDeviceItem Alarm(int segment, int address, string alarm, string value, ExtendedNamurStatus type)
        {
            return new AlarmListDeviceItem(segment, address, alarm, value) { AlarmType = type };
        }

        [Fact]
        public void TheAdmsCurrentAlarmsAreListedByWhereTheyStandAndAWatchedValueIsShownLive()
        {
            using (Form form = new Form())
            using (BaseForm host = new BaseForm { Dock = DockStyle.Fill })
            {
                // as a GUI module holds it: a control the GUI framework manages
                CurrentAlarmList list = new CurrentAlarmList { DataPath = new DataPath("Diagnostics"), DataPathValid = true, Dock = DockStyle.Fill };
                host.Controls.Add(list);
                // The list is registered with the host's GUI manager before host.Initialize hands
                // that manager the fake server.
                host.GuiManager.SetManagedByGuiFramework(list, true);
                form.Controls.Add(host);
                // The device type and the alarm list's resource file are registered under the same
                // key that Initialize then loads the resource manager from.
                CodiaResourceManager.RegisterDeviceType("Suite.Tests.AdmControls.Alarms", "1");
                CodiaResourceManager.RegisterResourceFile("Suite.Tests.AdmControls.Alarms", typeof(CurrentAlarmList).Assembly.FullName,
                    "Briririx.Adm.Controls.AlarmLists.Diagnostics.Files.resources");
                SubscriptionServer server = new SubscriptionServer();
                host.Initialize(CodiaResourceManager.GetResourceManager("Suite.Tests.AdmControls.Alarms", "1"), server, null);
                form.Show();
                GuiManager gui = host.GuiManager;

                // Three alarms: segment -1 with no address, segment 0 with no address, and segment
                // 1 at address 17; the rows are checked in this order below.
                Publish(gui, server, "Diagnostics.CurrentAlarmList", new GenericListValue<AlarmListDeviceItem>(new[] {
                    Alarm(-1, -1, "A_PWR_PRI_LOW", "Session.SupplyVoltage.U_PWR_PRI.Actual", ExtendedNamurStatus.OutOfSpecification),
                    Alarm(0, -1, "A_H1_TRUNKALARM", null, ExtendedNamurStatus.MaintenanceRequired),
                    Alarm(1, 17, "A_NODE_JITTER", null, ExtendedNamurStatus.MaintenanceRequired) }), 1);

                // The grid and its columns are private fields of the control, read by reflection;
                // column indexes are looked up rather than assumed.
                ExtendedGridControl grid = (ExtendedGridControl)typeof(CurrentAlarmList).GetField("gridAlarmList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list);
                int category = ((Xceed.Grid.Column)typeof(CurrentAlarmList).GetField("columnAlarmCategory", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list)).Index;
                int description = ((Xceed.Grid.Column)typeof(CurrentAlarmList).GetField("columnAlarmDescription", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list)).Index;
                int valueColumn = ((Xceed.Grid.Column)typeof(CurrentAlarmList).GetField("columnAlarmValue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list)).Index;
                List<Xceed.Grid.DataRow> rows = grid.DataRows.Cast<Xceed.Grid.DataRow>().ToList();
                // Worked mapping as asserted: segment -1 gives "System", segment 0 gives "Segment
                // 1", and segment 1 with address 17 gives "Fielddevices of Segment 2".
                Assert.Equal(new[] { "System", "Segment 1", "Fielddevices of Segment 2" }, rows.Select(r => (string)r.Cells[category].Value));
                // alarms the catalogue does not describe are named by their reference, a field device's by its address too
                Assert.Equal("Address 17" + System.Environment.NewLine + "Unknown (A_NODE_JITTER)", rows[2].Cells[description].Value);

                // the supply alarm's value is subscribed below the session and shown as it is published
                Publish(gui, server, "SupplyVoltage.U_PWR_PRI.Actual", new DoubleValue(23.5), 2);
                // Only "23" is required, so the check holds whatever decimal separator or further
                // text the formatting of 23.5 adds.
                Assert.Contains("23", (string)rows[0].Cells[valueColumn].Value);
                // The trunk alarm was given no value path, so nothing fills its value cell.
                Assert.Null(rows[1].Cells[valueColumn].Value);
            }
        }
    }
}
