using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ALVATEC;
using ALVATEC.NorleRix;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using Microsoft.Win32;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AlvatecPort
{
    /// <summary>
    /// Upload and Download of the AlvatecPort DTM (087) as the frame invokes them, against the
    /// server stand-in's FF port device (its state kept by the server for the whole test): the
    /// device model (085) opens its COM port through the comm server (009) at the default ALVATEC,
    /// identifies the device and reads or writes its blocks' parameters through its FF device
    /// communication (086).
    /// </summary>
    [Collection("Alvatec")]
    public class UpDownloadTests
    {
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public readonly ConcurrentDictionary<string, bool> Finished = new ConcurrentDictionary<string, bool>();
            public readonly List<string> Errors = new List<string>();
            public void OnErrorMessage(string systemTag, string errorMessage) { Errors.Add(errorMessage); }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { Finished[invokeId] = success; }
        }

        /// <summary>
        /// Runs with the server serving at the default ALVATEC port (the port DTM has no ALVATEC
        /// address of its own).
        /// </summary>
        private static void WithServer(Action run)
        {
            using (new AlvatecTestSetup())
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(AlvatecConst.RegistrySettings.REGKEY_PF_SETTINGS))
                {
                    key.SetValue("Port", 25061);
                }
                new AlvatecServiceCtrl().Start();
                Assert.True(AlvatecTestSetup.WaitForServer(25061));
                run();
            }
        }

        private static void WithDtm(Action<global::Briririx.AlvatecPort.Dtm.AlvatecPort, Frame, global::Briririx.AlvatecPort.DeviceModel.AlvatecPortOfflineDeviceModel> run)
        {
            Frame frame = new Frame();
            global::Briririx.AlvatecPort.Dtm.AlvatecPort dtm = new global::Briririx.AlvatecPort.Dtm.AlvatecPort();
            // a window the DTM shows meanwhile, also while it is released (a message of the comm
            // server's dropped connection), is closed (a timer: it ticks in the windows' modal loops)
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                closer.Tick += delegate
                {
                    foreach (System.Windows.Forms.Form window in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Visible).ToArray())
                    {
                        frame.Errors.Add("window " + window.Text);
                        window.Close();
                    }
                };
                closer.Start();
                Assert.True(dtm.Environment("Tests_7", frame));
                Assert.True(dtm.InitNew("ALVATECPortMain.GenericFDTMain"));
                try
                {
                    DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase)
                        .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                    run(dtm, frame, (global::Briririx.AlvatecPort.DeviceModel.AlvatecPortOfflineDeviceModel)application.GetModule("DeviceModel").MainPort.ModuleDataset.DataObjectContainer);
                }
                finally
                {
                    Assert.True(dtm.ReleaseDtm());
                }
            }
        }

        private static bool Invoke(IDtm dtm, Frame frame, string functionId)
        {
            Assert.True(dtm.InvokeFunctionRequest(functionId, "<FDT><FunctionCall functionId=\"" + functionId + "\" /></FDT>"));
            Assert.True(AlvatecTestSetup.WaitFor(() => frame.Finished.ContainsKey(functionId), 60000), functionId + " never ends");
            return frame.Finished[functionId];
        }

        [Fact]
        public void UploadTakesTheDevicesParametersIntoTheProject()
        {
            WithServer(() => WithDtm((dtm, frame, dataset) =>
            {
                Assert.True(Invoke(dtm, frame, "Upload"), string.Join("; ", frame.Errors));
                // what the device holds, and what the device model keeps of the transfer
                Assert.Equal(global::PrireLin.Services.ProtocolSpecific.FF.EResourceWriteLock.Locked, dataset.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value);
                Assert.Equal(1, dataset.ResourceBlock.Last_UpDownload_ST_REV.Value);
                Assert.Equal("FF-PORT-1", dataset.OnlineOfflineDatasetSync.LastUpDownloadSerial.Value.Trim());
            }));
        }

        [Fact]
        public void DownloadWritesTheProjectsParametersToTheDevice()
        {
            WithServer(() =>
            {
                WithDtm((dtm, frame, dataset) =>
                {
                    dataset.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value = global::PrireLin.Services.ProtocolSpecific.FF.EResourceWriteLock.Unlocked;
                    Assert.True(Invoke(dtm, frame, "Download"), string.Join("; ", frame.Errors));
                });
                // another project takes it from the device (which was write-locked)
                WithDtm((dtm, frame, dataset) =>
                {
                    Assert.True(Invoke(dtm, frame, "Upload"), string.Join("; ", frame.Errors));
                    Assert.Equal(global::PrireLin.Services.ProtocolSpecific.FF.EResourceWriteLock.Unlocked, dataset.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value);
                });
            });
        }

        /// <summary>
        /// A project uploaded from a write-locked device keeps the lock: its download restores the
        /// lock before the block modes, whose write the device then refuses, and the download fails;
        /// the connection the comm server aborts then is dropped, so the next upload goes online again.
        /// </summary>
        [Fact]
        public void TheDeviceRefusesTheModesWrittenAfterTheLockADownloadRestores()
        {
            WithServer(() => WithDtm((dtm, frame, dataset) =>
            {
                Assert.True(Invoke(dtm, frame, "Upload"));
                Assert.False(Invoke(dtm, frame, "Download"));
                Assert.Contains(frame.Errors, e => e.Contains("0x4)"));
                // the comm server dropped the connection after the refused write: the next upload goes online again
                bool done;
                frame.Finished.TryRemove("Upload", out done);
                Assert.True(Invoke(dtm, frame, "Upload"), string.Join("; ", frame.Errors));
            }));
        }

        /// <summary>
        /// Going online, the device model tells where the device's blocks (their ST_REVs) differ from
        /// the project's: a new project's do; after an upload they agree, so going online again (the
        /// comm server dropped the connection after the refused download) tells nothing.
        /// </summary>
        [Fact]
        public void GoingOnlineTellsWhetherTheDevicesDataDifferFromTheProject()
        {
            WithServer(() => WithDtm((dtm, frame, dataset) =>
            {
                Assert.True(Invoke(dtm, frame, "Upload"));
                Assert.True(AlvatecTestSetup.WaitFor(() => frame.Errors.Contains("window Device data"), 30000), string.Join("; ", frame.Errors));
                Assert.False(Invoke(dtm, frame, "Download"));
                frame.Errors.Clear();
                bool done;
                frame.Finished.TryRemove("Upload", out done);
                Assert.True(Invoke(dtm, frame, "Upload"), string.Join("; ", frame.Errors));
                Assert.False(AlvatecTestSetup.WaitFor(() => frame.Errors.Contains("window Device data"), 5000));
            }));
        }
    }
}
