using System.Collections.Concurrent;
using System.Reflection;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AdmDtm
{
    /// <summary>
    /// Upload and Download of the ADM DTM as the frame invokes them in the project ALVATEC / port /
    /// ADM (the ADM stand-in on the port): both end with the device's save request (C_SAVE_DATA_CMD),
    /// which the device model writes and reads until the ADM has cleared it.
    /// </summary>
    [Collection("Alvatec")]
    public class UpDownloadTests
    {
        private static bool Invoke(FdtFrame.Frame frame, IDtm adm, string functionId)
        {
            ConcurrentDictionary<string, bool> finished = (ConcurrentDictionary<string, bool>)typeof(FdtFrame.Frame).GetField("_finished", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frame);
            bool earlier;
            finished.TryRemove(functionId, out earlier);
            Assert.True(adm.InvokeFunctionRequest(functionId, "<FDT><FunctionCall functionId=\"" + functionId + "\" /></FDT>"));
            Assert.True(AlvatecTestSetup.WaitFor(() => finished.ContainsKey(functionId), 120000), functionId + " never ends");
            return finished[functionId];
        }

        private static global::Briririx.Adm.DeviceModel.SystemOfflineDeviceModelBase Dataset(IDtm adm)
        {
            DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(adm);
            return (global::Briririx.Adm.DeviceModel.SystemOfflineDeviceModelBase)application.GetModule("DeviceModel").MainPort.ModuleDataset.DataObjectContainer;
        }

        /// <summary>
        /// The device's values go into the project (the stand-in's registers are 0), and after the
        /// save the device information (its serial number) is read into it.
        /// </summary>
        [Fact]
        public void UploadTakesTheAdmsParametersIntoTheProject()
        {
            OnlineGuiTests.WithAdm((frame, adm) =>
            {
                Assert.NotEqual(0, Dataset(adm).Management.C_HISTORY_PERIOD.Value);
                Assert.True(Invoke(frame, adm, "Upload"));
                Assert.Equal(0, Dataset(adm).Management.C_HISTORY_PERIOD.Value);
                Assert.Equal("00000001", Dataset(adm).OnlineOfflineSynchronization.LastUpDownload_SerialNumber.Value.Trim());
            });
        }

        /// <summary>
        /// The project's value written by the download is what the next upload reads from the device.
        /// </summary>
        [Fact]
        public void DownloadWritesTheProjectsParametersToTheAdm()
        {
            OnlineGuiTests.WithAdm((frame, adm) =>
            {
                Dataset(adm).Management.C_HISTORY_PERIOD.Value = 240;
                Assert.True(Invoke(frame, adm, "Download"));
                Dataset(adm).Management.C_HISTORY_PERIOD.Value = 1440;
                Assert.True(Invoke(frame, adm, "Upload"));
                Assert.Equal(240, Dataset(adm).Management.C_HISTORY_PERIOD.Value);
            });
        }

        /// <summary>
        /// A download whose reset of the node addresses the ADM refuses fails, and the download's
        /// offline model still holds the node addresses it had before.
        /// </summary>
        [Fact]
        public void AFailedNodeAddressResetKeepsTheNodeAddresses()
        {
            string refused = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "AdmDevice.refused");
            // the C_NODE_ADDRESS register of the first node written (segment 0, node 0): the writes that
            // follow it meet the comm server dropping the connection
            System.IO.File.WriteAllText(refused, "fdsh://:1 4200\n");
            try
            {
                OnlineGuiTests.WithAdm((frame, adm) =>
                {
                    Dataset(adm).Segment_[0].Nodes.CONFIGURED_NODES_LIST[0].General.Address.ADDRESS.Value = 17;
                    Dataset(adm).Segment_[0].Nodes.CONFIGURED_NODES_LIST[0].General.Address.CONFIGURED.Value = true;
                    Assert.False(Invoke(frame, adm, "Download"));
                    DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(adm);
                    global::Briririx.Adm.DeviceModel.SystemOfflineDeviceModelBase offline = (global::Briririx.Adm.DeviceModel.SystemOfflineDeviceModelBase)((global::Briririx.Adm.DeviceModel.DownloadPort)application.GetModule("DeviceModel").GetPort("Download")).OfflineSessionDataObjectContainer;
                    Assert.Equal(17, offline.Segment_[0].Nodes.CONFIGURED_NODES_LIST[0].General.Address.ADDRESS.Value);
                    Assert.True(offline.Segment_[0].Nodes.CONFIGURED_NODES_LIST[0].General.Address.CONFIGURED.Value);
                });
            }
            finally
            {
                System.IO.File.Delete(refused);
            }
        }
    }
}
