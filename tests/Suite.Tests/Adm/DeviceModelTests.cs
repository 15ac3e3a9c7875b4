/*
 * Creates the DTM the way a frame would, with Environment on a no-op frame and then InitNew, and
 * checks what its device application builds; each test releases the DTM in a finally block. Both
 * tests reach the device application by reading the proxy base's non-public _application field
 * through reflection, then look up the DeviceModel module. The first test checks the type of the
 * module's main port and the product code preset in its new dataset. The second configures one
 * node on the commissioning session's segment and checks which data objects the segment
 * configuration setter returns.
 */
using System.Reflection;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.Adm
{
    /// <summary>
    /// The ADM DTM (017) as an FDT frame creates it: its device application holds the ADM device
    /// model (010), whose main port presets the product code of a new dataset.
    /// </summary>
    public class DeviceModelTests
    {
        /// <summary>
        /// Does nothing on every callback; Environment only needs an object that is both a
        /// container and an event sink.
        /// </summary>
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public void OnErrorMessage(string systemTag, string errorMessage) { }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { }
        }

        [Fact]
        public void ANewDtmHoldsTheDeviceModelWithItsProductCode()
        {
            global::Briririx.Adm.Dtm.Adm dtm = new global::Briririx.Adm.Dtm.Adm();
            // Environment must succeed before InitNew, and InitNew creates the new dataset whose
            // product code is checked below.
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("DMEMain.GenericFDTMain"));
            try
            {
                // If the field were renamed, GetField would return null and the GetValue call on
                // it would throw, failing the test before any assertion.
                DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase)
                    .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                // IsType checks the exact type of the main port and returns it cast to that type.
                global::Briririx.Adm.DeviceModel.StaticMainPort deviceModel = Assert.IsType<global::Briririx.Adm.DeviceModel.StaticMainPort>(application.GetModule("DeviceModel").MainPort);
                Assert.Equal("HD2-DM-A", deviceModel.Dataset.DeviceIdentification.PRODUCT_CODE.Value);
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }

        /// <summary>
        /// In mobile mode the segment download of the commissioning sends the nodes' identities
        /// (raw data and address) and none of their limits.
        /// </summary>
        [Fact]
        public void AMobileSegmentDownloadSendsTheNodesIdentitiesOnly()
        {
            global::Briririx.Adm.Dtm.Adm dtm = new global::Briririx.Adm.Dtm.Adm();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("DMEMain.GenericFDTMain"));
            try
            {
                DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase)
                    .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                global::Briririx.Adm.DeviceModel.CommissioningSessionBase session = (global::Briririx.Adm.DeviceModel.CommissioningSessionBase)
                    ((global::PrireLin.Frameworks.BaseModules.OnlinePortBase)application.GetModule("DeviceModel").GetPort("CommissioningGui")).SessionDataObjectContainer;
                // Index list {0} marks segment node 0 as the only configured node, and it gets
                // address 20, so the setter sees exactly one configured node.
                session.Commissioning.Segment.ConfiguredNodesIndexList.Value = new byte[] { 0 };
                session.Commissioning.Segment.Node[0].Address.Value = 20;

                global::PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase[] objects =
                    new global::Briririx.Adm.DeviceModel.Algorithms.Commissioning.ConfigurationSetter.SegmentConfigurationSetter(session.Commissioning.Segment).SetConfiguration(session.Segment_[0], true);
                global::Briririx.Adm.DeviceModel.DmaNodeConfigured node = session.Segment_[0].Nodes.CONFIGURED_NODES_LIST[0];
                Assert.Contains(node.RAW_DATA, objects);
                Assert.Contains(node.GetAddressObject(), objects);
                // A count of 2 means nothing beyond the node's raw data and its address object was
                // returned.
                Assert.Equal(2, objects.Length);
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
