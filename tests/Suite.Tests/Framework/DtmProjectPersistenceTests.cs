/*
 * Creates a DTM with a minimal frame, changes two settings in its device model, saves it to a
 * memory stream and releases it. It then loads the stream into a new instance and checks the two
 * settings and its offline functions. Settings reaches the device model through the proxy's
 * private _application field by reflection. The Collection attribute puts the class in the
 * "PfdcpUdp" collection, so xUnit does not run it in parallel with the other classes of that
 * collection.
 */
using System.IO;
using System.Reflection;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.Framework
{
    /// <summary>
    /// A DTM's project as the frame saves and loads it: the modules' datasets go into the frame's
    /// stream and come back into a new instance of the DTM.
    /// </summary>
    [Collection("PfdcpUdp")]
    public class DtmProjectPersistenceTests
    {
        /// <summary>
        /// Stands in as the container and event sink that Environment needs; every event is
        /// ignored.
        /// </summary>
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public void OnErrorMessage(string systemTag, string errorMessage) { }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { }
        }

        private static global::Briririx.ZenraFenComm.DeviceModel.Structure.SettingsContainer Settings(DTMTransparentProxyBase dtm)
        {
            // GetField returns null when no field of that name exists, and GetValue would then
            // throw a NullReferenceException.
            DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
            return ((global::Briririx.ZenraFenComm.DeviceModel.StaticMainPort)application.GetModule("DeviceModel").MainPort).Dataset.Settings;
        }

        [Fact]
        public void ADtmProjectSavedByTheFrameLoadsItsDatasetBack()
        {
            MemoryStream project = new MemoryStream();
            global::Briririx.ZenraFenComm.Dtm.ZenraFenComm saved = new global::Briririx.ZenraFenComm.Dtm.ZenraFenComm();
            // Environment, with a system tag and the frame, comes before InitNew.
            Assert.True(saved.Environment("Tests_1", new Frame()));
            Assert.True(saved.InitNew("DTM_ZENRAFEN_COMM.DTMMain"));
            try
            {
                Settings(saved).Tag.Value = "GW-TAG";
                Settings(saved).IpAddress.Value = "127.0.0.9";
                // Saves before the release; the finally releases the DTM even when an assertion
                // fails.
                Assert.True(saved.Save(project));
            }
            finally
            {
                Assert.True(saved.ReleaseDtm());
            }

            // Rewinds the stream so Load reads from its start.
            project.Position = 0;
            global::Briririx.ZenraFenComm.Dtm.ZenraFenComm loaded = new global::Briririx.ZenraFenComm.Dtm.ZenraFenComm();
            // The new instance gets its environment, and Load then takes the place of InitNew.
            Assert.True(loaded.Environment("Tests_1", new Frame()));
            try
            {
                Assert.True(loaded.Load(project));
                Assert.Equal("GW-TAG", Settings(loaded).Tag.Value);
                Assert.Equal("127.0.0.9", Settings(loaded).IpAddress.Value);
                // GetFunctions returns XML text; the OfflineGui function has to be listed after
                // loading.
                Assert.Contains("functionId=\"OfflineGui\"", loaded.GetFunctions("offline"));
            }
            finally
            {
                Assert.True(loaded.ReleaseDtm());
            }
        }
    }
}
