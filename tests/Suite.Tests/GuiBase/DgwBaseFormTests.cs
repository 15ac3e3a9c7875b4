/*
 * Checks that the base device GUI form shows a warning in its message area whenever the resource
 * block's ADM mode is not mode 2. The warning goes again once the mode returns to 2. A fake
 * subscription server records what the GUI manager subscribes during Initialize. The test then
 * answers that subscription itself and feeds mode values through publish notifications.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Briririx.DataTypes.ZenraFen;
using Briririx.ZenraFen.Controls;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Services.Application.DataAccess;
using PrireLin.Services.Application.DataAccess.ExtendedBaseSubscriptionService;
using Xunit;

namespace Suite.Tests.GuiBase
{
    public class DgwBaseFormTests
    {
        /// <summary>The GUI port's subscription server as the GUI manager calls it: keeps the subscribed paths.</summary>
        private class SubscriptionServer : IExtendedBaseSubscriptionServer
        {
            /// <summary>
            /// Subscribed and Requests grow together in SubscribeRequest, so an index found in one
            /// is valid in the other.
            /// </summary>
            public readonly List<DataReference[]> Subscribed = new List<DataReference[]>();
            public readonly List<int> Requests = new List<int>();

            public void PublishRequest(int requestId, int subscriptionId) { }
            public void SubscribeRequest(int requestId, DataReference[] dataReferences) { Subscribed.Add(dataReferences); Requests.Add(requestId); }
            public void UnsubscribeRequest(int requestId, int subscriptionId) { }
            public void ExecuteMultipleRequest(int requestId, SubscribeRequestContainer[] subscribeRequests, UnsubscribeRequestContainer[] unsubscribeRequests) { }
        }

        [Fact]
        public void TheWrongAdmModeWarningStandsWhileTheResourceBlockIsOutOfItsOperatingMode()
        {
            using (Form form = new Form())
            using (DgwBaseForm gui = new DgwBaseForm())
            {
                form.Controls.Add(gui);
                SubscriptionServer server = new SubscriptionServer();
                CodiaResourceManager.RegisterDeviceType("Suite.Tests.GuiBase", "1");
                gui.Initialize(CodiaResourceManager.GetResourceManager("Suite.Tests.GuiBase", "1"), server, null);

                int request = server.Subscribed.FindIndex(s => s.Any(r => r.DataObjectReference.ToString() == "ResourceBlock.DgwResourceBlockParameters.ADM_MODE_DM"));
                DataReference admMode = server.Subscribed[request].Single(r => r.DataObjectReference.ToString() == "ResourceBlock.DgwResourceBlockParameters.ADM_MODE_DM");
                // Answers the request that carried the ADM mode reference with subscription id 7,
                // the same id the notifications below carry.
                gui.GuiManager.SubscribeResponse(server.Requests[request], null, new[] { admMode.ClientReference }, 7);
                // The form holds only the GUI, so its first control is the GUI, and the message
                // area is that control's one child of this type.
                MessageArea area = form.Controls[0].Controls.OfType<MessageArea>().Single();

                // 2: the FF mode
                foreach (int mode in new[] { (int)AdmModeEnum.Service, 2, (int)AdmModeEnum.AlvatecMode, 2 })
                {
                    gui.GuiManager.PublishNotification(new[] { new PublishNotificationData(7, new[] {
                        new SubscriptionData(null, admMode.ClientReference, new I32Value(mode), true, false, "ADM_MODE_DM") }) });
                    // Trace: Service gives one message and 2 clears it. AlvatecMode raises it
                    // again, and the final 2 clears it, so the count never goes above one.
                    Assert.Equal(mode == 2 ? 0 : 1, area.Messages.Count);
                }
            }
        }
    }
}
