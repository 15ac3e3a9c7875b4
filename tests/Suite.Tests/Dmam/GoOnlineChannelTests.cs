/*
 * Builds a two-level frame tree, with a communication DTM at FdtFrame_1 and the device DTM as its
 * child FdtFrame_2. The device's identity comes from a file in a fresh state folder that
 * WIN32_STANDIN_DIR points at. The test starts an asynchronous read of the serial number data
 * object on the session communication server. It waits for the sequence context's finished event,
 * then expects success, a Connected state and the serial number from the file. The finally block
 * releases all DTMs, clears the variable and deletes the folder.
 */
using System;
using System.IO;
using System.Reflection;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.AsynchronousExecution;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using PrireLin.DataTypes;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.Dmam
{
    /// <summary>
    /// The DM-AM below the ALVATEC in the frame (the USB stand-in's DM-AM on the ALVATEC's direct
    /// port): a read of its sessions' communication takes the device model online through the
    /// ALVATEC's channel (open, online services, identification with its init data writes) and
    /// reads the device's serial number; the release goes offline again.
    /// </summary>
    [Collection("Alvatec")]
    public class GoOnlineChannelTests
    {
        [Fact]
        public void TheDmamGoesOnlineThroughTheAlvatecsChannelAndReadsItsSerialNumber()
        {
            string state = Path.Combine(Path.GetTempPath(), "dmam-usb-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(state);
            // Tab-separated fields ending in a newline. The first, DMAM0042, is the value checked
            // below as the serial number.
            File.WriteAllText(Path.Combine(state, "fdh1-usb"), "DMAM0042\tDM-AM-1\t1.00\tDM-AM\n");
            // The variable is process-wide, so tests that set it share one xUnit collection, which
            // runs them one at a time.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", state);
            FdtFrame.Frame frame = new FdtFrame.Frame();
            try
            {
                Assert.True(frame.AddNode("FdtFrame_1", frame.CreateDtm("ALVATECCommMain.GenericFDTMain"), null, "ALVATECCommMain.GenericFDTMain"));
                Assert.True(frame.AddChild("FdtFrame_1", "DM_AMMain.GenericFDTMain", "FdtFrame_2"));
                DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frame.GetDtmForSystemTag("FdtFrame_2"));
                DeviceModelStaticMainPortBase deviceModel = (DeviceModelStaticMainPortBase)application.GetModule("DeviceModel").MainPort;
                global::Briririx.Dmam.DeviceModel.SystemOnlineDeviceModel online = (global::Briririx.Dmam.DeviceModel.SystemOnlineDeviceModel)deviceModel.OnlineDeviceModel;
                SequenceContext context = new SequenceContext(deviceModel.SequenceDomain);
                bool finished = false;
                // The handler only sets the flag, and WaitFor polls that flag for up to 60000 ms.
                context.OnExecutionFinished += delegate { finished = true; };
                deviceModel.SessionExplicitDataObjectCommunicationServer.Sequence_ReadMultipleDataObjectsRequest(context, 1, online.DeviceIdentification.SERIAL_NUMBER);
                Assert.True(AlvatecTestSetup.WaitFor(() => finished, 60000), "the read never ends");
                // On failure, the message shows the response code of the execution result.
                Assert.True(context.ExecutionResult.IsSuccessful(), context.ExecutionResult.Result.ResponseCode.ToString());
                Assert.Equal(EConnectionState.Connected, online.CommunicationInformation.ConnectionState.Value);
                Assert.Equal("DMAM0042", online.DeviceIdentification.SERIAL_NUMBER.Value.Trim());
            }
            finally
            {
                frame.ReleaseAll();
                Environment.SetEnvironmentVariable("WIN32_STANDIN_DIR", null);
                Directory.Delete(state, true);
            }
        }
    }
}
