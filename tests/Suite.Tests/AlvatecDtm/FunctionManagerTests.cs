/*
 * Checks that the function manager's window functions follow the DmamOnlyInTopology value
 * published on its FdtAdapter subscription client. The offline, topology and diagnostics functions
 * start enabled. They are disabled while true is published, while the reports function stays
 * enabled, and they are enabled again after false is published. Notifications are pushed straight
 * into the port's own client, so no adapter runs.
 */
using System.Linq;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.FunctionManager;
using PrireLin.Services.Application.DataAccess;
using Xunit;

namespace Suite.Tests.AlvatecDtm
{
    /// <summary>
    /// The ALVATEC function manager follows the FDT adapter's DmamOnlyInTopology: while it is
    /// published true, the offline, topology and diagnostics windows are only used in the background.
    /// </summary>
    public class FunctionManagerTests
    {
        [Fact]
        public void PublishedDmamOnlyInTopologyKeepsTheWindowsInTheBackground()
        {
            global::Briririx.Alvatec.FunctionManager.StaticMainPort port = new global::Briririx.Alvatec.FunctionManager.StaticMainPort();
            // The client the port itself holds for the "FdtAdapter" service. Calling
            // PublishNotification on it delivers the value the same way the adapter's publication
            // would.
            BaseSubscriptionClient adapter = (BaseSubscriptionClient)port.GetServiceClient("FdtAdapter", typeof(IBaseSubscriptionServer));
            string[] windows = { "Briririx.Alvatec.OfflineGui", "Briririx.Alvatec.TopologyGui", "Briririx.Alvatec.DiagnosticsGui" };
            // The descriptors are taken once and checked again after each publication, so these
            // same objects must have their Enabled value changed.
            PrireLinFunctionDescriptor[] functions = port.GetFunctions().Where(f => windows.Contains(f.ModuleName)).ToArray();
            Assert.Equal(3, functions.Length);
            Assert.All(functions, f => Assert.True(f.Enabled));

            adapter.PublishNotification(new[] { Published(true) });
            Assert.All(functions, f => Assert.False(f.Enabled));
            Assert.True(port.GetFunctions().Single(f => f.ModuleName == "Briririx.Alvatec.ReportsGui").Enabled);

            adapter.PublishNotification(new[] { Published(false) });
            Assert.All(functions, f => Assert.True(f.Enabled));
        }

        /// <summary>
        /// Wraps a single SubscriptionData, named "DmamOnlyInTopology" and holding the given
        /// Boolean, in one notification.
        /// </summary>
        private static PublishNotificationData Published(bool dmamOnlyInTopology)
        {
            return new PublishNotificationData(0, new[] { new SubscriptionData(null, 0, new BooleanValue(dmamOnlyInTopology), true, false, "DmamOnlyInTopology") });
        }
    }
}
