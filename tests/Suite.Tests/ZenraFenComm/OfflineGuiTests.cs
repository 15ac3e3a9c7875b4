/*
 * Tests drive the offline GUI through a fake GUI port that serves as both its subscription server
 * and its data-access server. Start fills the port's value table and registers a resource manager.
 * It builds the GUI and sets the port's Client to the GUI's manager before Initialize, so every
 * subscribe and publish request is answered within the call. Subscriptions land in the port's
 * dictionary. Change then updates one value and pushes it to the subscriptions that include its
 * path, while writes are only recorded for the assertions. Private GUI fields are reached by
 * reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Briririx.DataTypes;
using Briririx.ZenraFenComm.Gui.OfflineGui;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Components.GUI.Xceed.Grid;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Services.Application.DataAccess;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Xunit;

namespace Suite.Tests.ZenraFenComm
{
    public class OfflineGuiTests
    {
        /// <summary>
        /// The device model's GUI port as the offline GUI sees it: it publishes the values it
        /// holds for what is subscribed (every object applicable and writable) and records writes.
        /// </summary>
        private sealed class GuiPort : IExtendedBaseSubscriptionServer, IDataAccessServer
        {
            /// <summary>
            /// Maps each subscription id to the references of its subscribe request, kept in
            /// request order so Publish answers in that order.
            /// </summary>
            private readonly Dictionary<int, DataReference[]> _subscriptions = new Dictionary<int, DataReference[]>();
            /// <summary>
            /// Values keyed by the path string that DataObjectReference.ToString() yields; a
            /// subscribed path with no entry here is never published.
            /// </summary>
            public readonly Dictionary<string, CoDIAValue> Values = new Dictionary<string, CoDIAValue>();
            /// <summary>
            /// Every write in the order received, as path and value; no write response is ever sent
            /// back.
            /// </summary>
            public readonly List<KeyValuePair<string, CoDIAValue>> Writes = new List<KeyValuePair<string, CoDIAValue>>();
            /// <summary>
            /// Must be set before the GUI's Initialize, because SubscribeRequest and PublishRequest
            /// answer through it.
            /// </summary>
            public GuiManager Client;

            public void SubscribeRequest(int requestId, DataReference[] dataReferences)
            {
                // Ids start at 1 and count up (first subscription 1, second 2); UnsubscribeRequest
                // removes nothing, so Count + 1 never repeats an id.
                int subscriptionId = _subscriptions.Count + 1;
                _subscriptions[subscriptionId] = dataReferences;
                Client.SubscribeResponse(requestId, null, new int[0], subscriptionId);
            }

            public void PublishRequest(int requestId, int subscriptionId)
            {
                // Passing null publishes every subscribed path that has a value, which is the
                // GUI's initial data.
                Client.PublishResponse(requestId, null, new[] { Publish(subscriptionId, null) });
            }

            /// <summary>The device model changes a value: every subscription of it is notified.</summary>
            public void Change(string path, CoDIAValue value)
            {
                Values[path] = value;
                List<PublishNotificationData> notifications = new List<PublishNotificationData>();
                foreach (int subscriptionId in _subscriptions.Keys)
                {
                    PublishNotificationData data = Publish(subscriptionId, path);
                    // A subscription without the changed path yields an empty array and is left
                    // out, so only subscriptions holding that path are notified.
                    if (data.Data.Length > 0)
                    {
                        notifications.Add(data);
                    }
                }
                // Called even when no subscription matched, with an empty array.
                Client.PublishNotification(notifications.ToArray());
            }

            /// <summary>
            /// only == null selects all references; otherwise just the one whose path equals it,
            /// e.g. "DgwScan.DgwIpList" after Change on that path.
            /// </summary>
            private PublishNotificationData Publish(int subscriptionId, string only)
            {
                List<SubscriptionData> data = new List<SubscriptionData>();
                foreach (DataReference reference in _subscriptions[subscriptionId])
                {
                    string path = reference.DataObjectReference.ToString();
                    CoDIAValue value;
                    if ((only == null || only == path) && Values.TryGetValue(path, out value))
                    {
                        // The client reference is echoed back so the GUI can match the value to
                        // its own subscription; Flags marks it applicable and writable.
                        data.Add(new SubscriptionData(new Flags(), reference.ClientReference, value, true, false, path));
                    }
                }
                return new PublishNotificationData(subscriptionId, data.ToArray());
            }

            public void WriteDataObjectsRequest(int requestId, WriteRequestData[] writeRequestDatas)
            {
                foreach (WriteRequestData write in writeRequestDatas)
                {
                    Writes.Add(new KeyValuePair<string, CoDIAValue>(write.DataObjectReference.ToString(), write.Value));
                }
            }

            /// <summary>
            /// The remaining requests are accepted and ignored; none of them sends a response.
            /// </summary>
            public void UnsubscribeRequest(int requestId, int subscriptionId) { }
            public void ExecuteMultipleRequest(int requestId, SubscribeRequestContainer[] subscribeRequests, UnsubscribeRequestContainer[] unsubscribeRequests) { }
            public void SetAccessModeRequest(int requestId, DataAccessMode accessMode) { }
            public void ReadDataObjectsRequest(int requestId, DataReference[] dataReferences) { }
            public void CommitRequest(int requestId) { }
            public void RollbackRequest(int requestId) { }
            public void FreezeRequest(int requestId) { }
        }

        /// <summary>
        /// Stateless flags: always writable and applicable, TestBinaryAnd always true, so Clone can
        /// return the same instance.
        /// </summary>
        private sealed class Flags : IBasicDataObjectFlagsValue
        {
            public bool IsDAWritable { get { return true; } }
            public bool IsNotApplicable { get { return false; } }
            public bool IsApplicable { get { return true; } }
            public bool TestBinaryAnd(IBasicDataObjectFlagsValue other) { return true; }
            public IBasicDataObjectFlagsValue Clone() { return this; }
        }

        /// <summary>
        /// Reads a non-public instance field declared on the owner's runtime type; a wrong name
        /// makes GetField return null and the call throw.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static GenericListValue<DgwData> Gateways(params DgwData[] gateways)
        {
            return new GenericListValue<DgwData>(gateways);
        }

        private static DgwData Gateway(int id, string ipAddress, string tag)
        {
            // Only the id, the second address and the tag vary; the fourth argument is "47" joined
            // with the id, e.g. "472" for id 2, as the grid test expects.
            return new DgwData(id, "10.0.0.0", ipAddress, "255.255.255.0", "10.0.0.1", "47" + id, tag, string.Empty);
        }

        /// <summary>The offline GUI, started as the DTM starts it, on the port's values.</summary>
        private static OfflineGui Start(GuiPort port)
        {
            // Starting state: two gateways, selection index 0 (the "AutoDetect" entry), so the
            // autodetect hint is expected to show.
            port.Values["DgwScan.DgwList"] = Gateways(Gateway(1, "10.0.0.5", "GW-A"), Gateway(2, "10.0.0.6", "GW-B"));
            port.Values["DgwScan.DgwIpList"] = new I32Value(0);
            port.Values["DgwScan.DgwIpList.EnumerationList"] = new EnumerationListValue(new[]
            {
                new EnumerationListEntry(new LocalizedStringValue(new UnlocalizedString("AutoDetect")), 0),
                new EnumerationListEntry(new LocalizedStringValue(new UnlocalizedString("10.0.0.5 [GW-A]")), 1)
            });
            port.Values["Settings.Tag"] = new StringValue("TAG1");
            port.Values["DgwScan.SelectDevice"] = CommandValue.DefaultInstance;
            CodiaResourceManager.RegisterDeviceType("Suite.Tests.ZenraFenComm", "1");
            OfflineGui gui = new OfflineGui();
            // Wired before Initialize so the GUI's first subscriptions can be answered.
            port.Client = gui.GuiManager;
            gui.Initialize(CodiaResourceManager.GetResourceManager("Suite.Tests.ZenraFenComm", "1"), port, port);
            return gui;
        }

        [Fact]
        public void OfflineGuiShowsTheGatewaysAndTheAutodetectHintAndFollowsTheirChanges()
        {
            GuiPort port = new GuiPort();
            using (OfflineGui gui = Start(port))
            {
                ExtendedGridControl grid = Field<ExtendedGridControl>(Field<DgwListControl>(gui, "dgwListControl"), "gridDgwList");
                MessageArea hint = Field<MessageArea>(gui, "messageareaAutodetectHint");
                // The initial publish gives one row per gateway.
                Assert.Equal(2, grid.DataRows.Count);
                // The second row holds gateway 2's values in column order.
                Assert.Equal(new object[] { "10.0.0.0", "10.0.0.6", "472", "GW-B" },
                             new[] { grid.DataRows[1].Cells[0].Value, grid.DataRows[1].Cells[1].Value, grid.DataRows[1].Cells[2].Value, grid.DataRows[1].Cells[3].Value });
                Assert.Equal("TAG1", Field<PrireLin.Frameworks.GUIBase.StandardControls.StringTextbox>(gui, "tetxtboxDtmTag").Value);
                // Index 0 is selected, so exactly one hint message is shown.
                Assert.Single(hint.Messages);

                // a device address chosen: no hint; the scan lost gateway 2, renamed 1, found 3
                port.Change("DgwScan.DgwIpList", new I32Value(1));
                Assert.Empty(hint.Messages);
                // Kept so the next list can be checked for updating this row in place rather than
                // replacing it.
                Xceed.Grid.DataRow first = grid.DataRows[0];
                port.Change("DgwScan.DgwList", Gateways(Gateway(3, "10.0.0.7", "GW-C"), Gateway(1, "10.0.0.5", "GW-A2")));
                // Gateway 2 is gone and gateway 3 is new; gateway 1 keeps its row with the new
                // tag, and the added row carries id 3 as its Tag.
                Assert.Equal(2, grid.DataRows.Count);
                Assert.Same(first, grid.DataRows[0]);
                Assert.Equal("GW-A2", first.Cells[3].Value);
                Assert.Equal(3, grid.DataRows[1].Tag);

                // Returning to index 0 brings the single hint message back.
                port.Change("DgwScan.DgwIpList", new I32Value(0));
                Assert.Single(hint.Messages);
            }
        }

        [Fact]
        public void DoubleClickOnAGatewaySelectsIt()
        {
            GuiPort port = new GuiPort();
            using (OfflineGui gui = Start(port))
            {
                ExtendedGridControl grid = Field<ExtendedGridControl>(Field<DgwListControl>(gui, "dgwListControl"), "gridDgwList");
                // rows from the top: column titles, the subnet's title, gateway 1, gateway 2
                int rowHeight = (int)typeof(Xceed.Grid.GridControl).GetProperty("RowHeight", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
                // y = 3 * rowHeight + 2 lands just inside the fourth row from the top, gateway 2;
                // the click count is 2.
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 2, 10, 3 * rowHeight + 2, 0);
                // The mouse-down is sent before the double click, as a real double click would
                // send it.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { click });
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { click });

                // Exactly one write, to SelectDevice: a Start command whose only argument "2" is
                // the clicked gateway's id.
                Assert.Equal("DgwScan.SelectDevice", Assert.Single(port.Writes).Key);
                CommandValue command = (CommandValue)port.Writes[0].Value;
                Assert.Equal(ECommandState.Start, command.State);
                Assert.Equal(new[] { "2" }, command.Arguments);
            }
        }
    }
}
