/*
 * Creates the device's DTM against an empty frame, initializes a new dataset and uses reflection
 * to check that its device application holds the expected device model main port with the product
 * code preset. The DTM is released whatever the assertions do.
 */
using System.Reflection;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.Dmam
{
    /// <summary>
    /// The DM-AM DTM (052) as an FDT frame creates it: its device application holds the DM-AM
    /// device model (051, on 010's), whose main port presets the product code of a new dataset.
    /// </summary>
    public class DeviceModelTests
    {
        /// <summary>
        /// Empty container handed to the DTM; each IDtmEvents callback is accepted and discarded.
        /// </summary>
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public void OnErrorMessage(string systemTag, string errorMessage) { }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { }
        }

        [Fact]
        public void ANewDtmHoldsTheDmamDeviceModelWithItsProductCode()
        {
            global::Briririx.Dmam.Dtm.Dmam dtm = new global::Briririx.Dmam.Dtm.Dmam();
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("DM_AMMain.GenericFDTMain"));
            try
            {
                // The device application sits in a private field declared on the proxy base type,
                // so reflection looks it up on that type rather than on the DTM's own type.
                DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase)
                    .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                // IsType fails unless the main port is exactly this type, and returns it already
                // cast.
                global::Briririx.Dmam.DeviceModel.StaticMainPort deviceModel = Assert.IsType<global::Briririx.Dmam.DeviceModel.StaticMainPort>(application.GetModule("DeviceModel").MainPort);
                Assert.Equal("DM-AM", deviceModel.Dataset.DeviceIdentification.PRODUCT_CODE.Value);
            }
            finally
            {
                // Release runs in finally so the DTM is released even when an assertion above
                // throws.
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
