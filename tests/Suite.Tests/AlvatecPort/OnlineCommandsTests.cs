using System.Linq;
using System.Reflection;
using ALVATEC;
using ALVATEC.NorleRix;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using Microsoft.Win32;
using PrireLin.DataTypes;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AlvatecPort
{
    /// <summary>
    /// The online GUI's (091) header commands Remove Writelock and Set ALVATEC mode on the device
    /// model's (085) OnlineGui port, against the server stand-in's FF port device (write-locked at
    /// its start): the session's commands are carried out by the online device model's, which
    /// write the device's WRITE_LOCK and ADM_MODE through the port's FF communication (086).
    /// </summary>
    [Collection("Alvatec")]
    public class OnlineCommandsTests
    {
        private sealed class Frame : IFdtContainer
        {
        }

        private static bool Run(CommandDataObject command)
        {
            command.StartCommand();
            Assert.True(AlvatecTestSetup.WaitFor(() => command.State == ECommandState.Success || command.State == ECommandState.Error, 30000), command.Name + " never ends: " + command.State);
            return command.State == ECommandState.Success;
        }

        [Fact]
        public void RemoveWritelockThenSetAlvatecMode()
        {
            using (new AlvatecTestSetup())
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(AlvatecConst.RegistrySettings.REGKEY_PF_SETTINGS))
                {
                    key.SetValue("Port", 25061);
                }
                new AlvatecServiceCtrl().Start();
                Assert.True(AlvatecTestSetup.WaitFor(() => { try { new System.Net.Sockets.TcpClient("127.0.0.1", 25061).Close(); return true; } catch (System.Net.Sockets.SocketException) { return false; } }, 20000));
                global::Briririx.AlvatecPort.Dtm.AlvatecPort dtm = new global::Briririx.AlvatecPort.Dtm.AlvatecPort();
                Assert.True(dtm.Environment("Tests_8", new Frame()));
                Assert.True(dtm.InitNew("ALVATECPortMain.GenericFDTMain"));
                try
                {
                    using (global::Briririx.AlvatecPort.Dtm.AlvatecPortGui gui = new global::Briririx.AlvatecPort.Dtm.AlvatecPortGui())
                    using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        closer.Tick += delegate
                        {
                            foreach (System.Windows.Forms.Form window in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Visible).ToArray())
                                window.Close();
                        };
                        closer.Start();
                        Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"AlvatecPortOnlineGui\" /></FDT>"));
                        DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                        DataAccessServerOnlinePortBase port = (DataAccessServerOnlinePortBase)application.GetModule("DeviceModel").GetPort("OnlineGui");
                        global::Briririx.AlvatecPort.DeviceModel.AlvatecPortOnlineDeviceModel device = (global::Briririx.AlvatecPort.DeviceModel.AlvatecPortOnlineDeviceModel)port.MainPort.OnlineDeviceModel;
                        // the device model online (identified) as the GUI shows the device's write lock
                        port.MainPort.Sequence_WaitOnline(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(port.MainPort.SequenceDomain));
                        Assert.True(AlvatecTestSetup.WaitFor(() => device.CommunicationInformation.ConnectionState.Value == EConnectionState.Connected, 30000), "not online");
                        Assert.Equal(global::PrireLin.Services.ProtocolSpecific.FF.EResourceWriteLock.Locked, device.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value);
                        Assert.True(Run((CommandDataObject)port.FindSessionDataObject("RemoveWriteLock")));
                        Assert.Equal(global::PrireLin.Services.ProtocolSpecific.FF.EResourceWriteLock.Unlocked, device.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value);
                        Assert.True(Run((CommandDataObject)port.FindSessionDataObject("SwitchToAlvatecMode")));
                        Assert.Equal(global::Briririx.DataTypes.ZenraFen.AdmModeEnum.AlvatecMode, device.ResourceBlock.DgwResourceBlockParameters.ADM_MODE.Value);
                        Assert.True(gui.PrepareToRelease());
                    }
                }
                finally
                {
                    Assert.True(dtm.ReleaseDtm());
                }
            }
        }
    }
}
