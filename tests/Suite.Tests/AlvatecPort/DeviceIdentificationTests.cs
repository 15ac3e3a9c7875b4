using System.Reflection;
using ALVATEC;
using ALVATEC.NorleRix;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using Briririx.DataTypes.AlvatecPort;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using Microsoft.Win32;
using PrireLin.Services.ProtocolSpecific.FF;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AlvatecPort
{
    /// <summary>
    /// The AlvatecPort DTM (087) goes online as its upload and download wait for it: the device model
    /// (085) opens its COM port through the comm server (009) at the default ALVATEC, where the
    /// server stand-in plays the port's FF device, and identifies the device through its FF device
    /// communication (086); released, it closes the port again.
    /// </summary>
    [Collection("Alvatec")]
    public class DeviceIdentificationTests
    {
        private sealed class Frame : IFdtContainer
        {
        }

        [Fact]
        public void TheDeviceModelIdentifiesThePortsDevice()
        {
            using (new AlvatecTestSetup())
            {
                // the port DTM has no ALVATEC address of its own: the server serves at its default port
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(AlvatecConst.RegistrySettings.REGKEY_PF_SETTINGS))
                {
                    key.SetValue("Port", 25061);
                }
                new AlvatecServiceCtrl().Start();
                global::Briririx.AlvatecPort.Dtm.AlvatecPort dtm = new global::Briririx.AlvatecPort.Dtm.AlvatecPort();
                Assert.True(dtm.Environment("Tests_6", new Frame()));
                Assert.True(dtm.InitNew("ALVATECPortMain.GenericFDTMain"));
                try
                {
                    DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase)
                        .GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
                    global::Briririx.AlvatecPort.DeviceModel.StaticMainPort deviceModel = (global::Briririx.AlvatecPort.DeviceModel.StaticMainPort)application.GetModule("DeviceModel").MainPort;
                    AsyncResult result = null;
                    SequenceContext context = new SequenceContext(deviceModel.ModuleName);
                    context.OnExecutionFinished += c => result = c.ExecutionResult.Result;
                    deviceModel.Sequence_WaitOnline(context);
                    Assert.True(AlvatecTestSetup.WaitFor(() => result != null, 30000), "the device model never goes online");
                    Assert.True(result.ResponseCode.IsSuccess(), result.ResponseCode.ToString());

                    global::Briririx.AlvatecPort.DeviceModel.AlvatecPortOnlineDeviceModel online = deviceModel.OnlineDeviceModel;
                    Assert.Equal(0x502B46u, online.ResourceBlock.FFResourceBlockParameters.MANUFAC_ID.Value);
                    Assert.Equal("FF-PORT-1", online.ResourceBlock.FFResourceBlockParameters.SERIAL_NUMBER.Value.Trim());
                    Assert.Equal(EResourceWriteLock.Locked, online.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value);
                    Assert.Equal(AlvatecPortTypeEnum.Standard, online.AddressInformation.PortType.Value);
                }
                finally
                {
                    Assert.True(dtm.ReleaseDtm());
                }
            }
        }
    }
}
