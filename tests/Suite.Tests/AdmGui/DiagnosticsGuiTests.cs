/*
 * Tests the diagnostics GUI's alarm summary line against a hand-driven subscription server in
 * place of the port's own. The GUI is hosted in a shown form and initialized with the local
 * SubscriptionServer, which records every subscribe request the GUI manager sends. The test finds
 * the request that carries CurrentAlarmSummary and answers it with subscription id 7. It then
 * publishes two alarm statuses under that id and checks that the summary label's text begins with
 * the sentence expected for each.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Briririx.Adm.Gui.Diagnostics;
using Briririx.DataTypes;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Services.Application.DataAccess;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Xunit;

namespace Suite.Tests.AdmGui
{
    public class DiagnosticsGuiTests
    {
        /// <summary>The diagnostics port's subscription server as the GUI manager calls it: keeps the subscribed paths.</summary>
        private class SubscriptionServer : IExtendedBaseSubscriptionServer
        {
            /// <summary>
            /// Each SubscribeRequest call is appended here as (request id, references), in call
            /// order, so the test can later pick the request that holds CurrentAlarmSummary.
            /// </summary>
            public readonly List<KeyValuePair<int, DataReference[]>> Subscribed = new List<KeyValuePair<int, DataReference[]>>();

            public void PublishRequest(int requestId, int subscriptionId) { }
            public void SubscribeRequest(int requestId, DataReference[] dataReferences) { Subscribed.Add(new KeyValuePair<int, DataReference[]>(requestId, dataReferences)); }
            public void UnsubscribeRequest(int requestId, int subscriptionId) { }
            public void ExecuteMultipleRequest(int requestId, SubscribeRequestContainer[] subscribeRequests, UnsubscribeRequestContainer[] unsubscribeRequests) { }
        }

        /// <summary>
        /// The diagnostics GUI (021) started as the FDT host starts it: each alarm summary the
        /// session publishes (CurrentAlarmSummary) is told in the summary line beside its picture.
        /// </summary>
        [Fact]
        public void TheAlarmSummaryOfTheSessionIsToldInTheSummaryLine()
        {
            using (Form form = new Form())
            using (DiagnosticsGui gui = new DiagnosticsGui { Dock = DockStyle.Fill })
            {
                form.Controls.Add(gui);
                // The device type and its resource file are registered under the same name and
                // version that GetResourceManager uses below, so registration has to come first.
                CodiaResourceManager.RegisterDeviceType("Suite.Tests.AdmGui.Diagnostics", "1");
                // the alarm catalogue of the alarm lists, as the DTM registers it
                CodiaResourceManager.RegisterResourceFile("Suite.Tests.AdmGui.Diagnostics", typeof(DiagnosticsGui).Assembly.FullName,
                    "Briririx.Adm.Controls.AlarmLists.Diagnostics.Files.resources");
                SubscriptionServer server = new SubscriptionServer();
                // Passing the local server routes the GUI manager's subscribe requests into
                // Subscribed instead of a live port.
                gui.Initialize(CodiaResourceManager.GetResourceManager("Suite.Tests.AdmGui.Diagnostics", "1"), server, null);
                form.Show();
                // Last takes the most recent request that references CurrentAlarmSummary, and it
                // throws if the GUI subscribed to none by this point.
                KeyValuePair<int, DataReference[]> request = server.Subscribed.Last(s => s.Value.Any(r => r.DataObjectReference.ToString() == "CurrentAlarmSummary"));
                DataReference reference = request.Value.First(r => r.DataObjectReference.ToString() == "CurrentAlarmSummary");
                // The response pairs the request id with the reference's client reference and
                // assigns subscription id 7; the notifications below must carry the same 7 to
                // reach this subscription.
                gui.GuiManager.SubscribeResponse(request.Key, null, new[] { reference.ClientReference }, 7);
                Control summary = gui.Controls.Find("advancedLabelSummary", true).Single();
                // MaintenanceRequired is published first and Ok after it, so the label has to
                // change its text and not merely keep the first one.
                foreach (KeyValuePair<ExtendedNamurStatus, string> status in new Dictionary<ExtendedNamurStatus, string> {
                    { ExtendedNamurStatus.MaintenanceRequired, "At least one 'Maintenance Required' warning is active." },
                    { ExtendedNamurStatus.Ok, "No alarms active." } })
                {
                    // The status reaches the GUI as an I32Value holding the enum's integer value,
                    // sent under subscription 7 with the same client reference and path.
                    gui.GuiManager.PublishNotification(new[] { new PublishNotificationData(7, new[] {
                        new SubscriptionData(null, reference.ClientReference, new I32Value((int)status.Key), true, false, "CurrentAlarmSummary") }) });
                    // StartsWith only requires the label to begin with the expected sentence, so
                    // any text that follows it is allowed.
                    Assert.StartsWith(status.Value, summary.Text);
                }
            }
        }
    }
}
