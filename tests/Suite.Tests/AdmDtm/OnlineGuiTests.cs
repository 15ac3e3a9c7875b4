using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALVATEC;
using ALVATEC.NorleRix;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy;
using Jigfdt.Fdt100;
using Microsoft.Win32;
using PrireLin.DataTypes;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AdmDtm
{
    /// <summary>
    /// The ADM DTM in the frame's topology as a user builds it (ALVATEC, its port, the ADM below
    /// the port), against the ALVATEC server stand-in with the ADM stand-in attached on the port
    /// DTM's address ("fdsh://", MODBUS address 1): its online GUIs open on the device model's
    /// online GUI ports and show the device's identification (product code, software revision) read from it;
    /// the ADM's release closes its connection through the port's channel.
    /// </summary>
    [Collection("Alvatec")]
    public class OnlineGuiTests
    {
        /// <summary>
        /// The project ALVATEC / port / ADM in the frame stand-in, the ADM's GUI of the function
        /// opened on it; the job gets the GUI's form and the port it works on.
        /// </summary>
        internal static void WithAdmGui(string functionId, Action<Control, DataAccessServerOnlinePortBase> job)
        {
            WithAdmGui(functionId, (gui, port, adm) => job(gui, port));
        }

        /// <summary>
        /// The same; the job gets the ADM DTM too.
        /// </summary>
        internal static void WithAdmGui(string functionId, Action<Control, DataAccessServerOnlinePortBase, IDtm> job)
        {
            WithAdm((frame, adm) =>
            {
                using (global::Briririx.Adm.Dtm.AdmGui gui = new global::Briririx.Adm.Dtm.AdmGui())
                {
                    Assert.True(gui.Init(adm, "<FDT><FunctionCall functionId=\"" + functionId + "\" /></FDT>"));
                    DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(adm);
                    job(gui.Controls.Cast<Control>().Single(), (DataAccessServerOnlinePortBase)application.GetModule("DeviceModel").GetPort(functionId == "SlimOnline" ? "SlimOnlineGui" : functionId), adm);
                    Assert.True(gui.PrepareToRelease());
                }
            });
        }

        /// <summary>
        /// The project ALVATEC / port / ADM in the frame stand-in; the job gets the frame and the ADM.
        /// </summary>
        internal static void WithAdm(Action<FdtFrame.Frame, IDtm> job)
        {
            using (new AlvatecTestSetup())
            using (Timer closer = new Timer { Interval = 100 })
            {
                // going online tells that the ADM stand-in (its registers 0) holds no configuration: the message is closed
                closer.Tick += delegate { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Text == "Device data").ToArray()) box.Close(); };
                closer.Start();
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(AlvatecConst.RegistrySettings.REGKEY_PF_SETTINGS))
                    key.SetValue("Port", (int)global::Briririx.Services.AlvatecConst.DefaultPort);
                File.WriteAllText(Path.Combine(Path.GetTempPath(), "ALVATECService.config.xml"), "<config><tagALVATEC>PLANT-A</tagALVATEC><nConfigRevision>1</nConfigRevision><pArrConfig>" +
                    "<item><portHandle><name>fdsh://</name><tag>P-1</tag></portHandle><dmaHandle><dmaAddress>1</dmaAddress><tag>ADM-1</tag></dmaHandle></item></pArrConfig></config>");
                string attached = Path.Combine(Path.GetTempPath(), "AdmDevice.attached");
                File.WriteAllText(attached, "fdsh://:1\n");
                new AlvatecServiceCtrl().Start();
                Assert.True(AlvatecTestSetup.WaitFor(() => { try { new System.Net.Sockets.TcpClient("127.0.0.1", global::Briririx.Services.AlvatecConst.DefaultPort).Close(); return true; } catch (System.Net.Sockets.SocketException) { return false; } }, 20000));
                FdtFrame.Frame frame = new FdtFrame.Frame();
                try
                {
                    Assert.True(frame.AddNode("FdtFrame_1", frame.CreateDtm("ALVATECCommMain.GenericFDTMain"), null, "ALVATECCommMain.GenericFDTMain"));
                    Assert.True(frame.AddChild("FdtFrame_1", "ALVATECPortMain.GenericFDTMain", "FdtFrame_2"));
                    Assert.True(frame.AddChild("FdtFrame_2", "DMEMain.GenericFDTMain", "FdtFrame_3"));
                    IDtm adm = (IDtm)frame.GetDtmForSystemTag("FdtFrame_3");
                    job(frame, adm);
                    frame.ReleaseDtmForSystemTag("FdtFrame_3");
                    // the ADM's close through the port's channel is answered: the port keeps no connection of it
                    Assert.True(adm.ReleaseDtm());
                    IDtm port = (IDtm)frame.GetDtmForSystemTag("FdtFrame_2");
                    object channel = ((DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(port)).GetModule("FdtAdapter").GetPort("FdtToModbus");
                    object proxy = channel.GetType().GetField("_commAdapter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(channel);
                    Assert.Empty((System.Collections.IDictionary)proxy.GetType().GetField("_commReferences", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(proxy));
                    frame.ReleaseDtmForSystemTag("FdtFrame_2");
                }
                finally
                {
                    frame.ReleaseAll();
                    File.Delete(attached);
                }
            }
        }

        /// <summary>
        /// The GUI session's identification read from the device as its data access reads it (the
        /// sessions' explicit communication, which takes the device model online first through the
        /// ADM's parent channel): the session holds the device's product code and revision.
        /// </summary>
        internal static void ReadIdentification(DataAccessServerOnlinePortBase port)
        {
            // (once the port's session is up: the GUI's connection activates the port)
            Assert.True(AlvatecTestSetup.WaitFor(() => port.FindSessionDataObject("DeviceIdentification.SW_REVISION") != null, 20000), "no session");
            DataObjectBase product = port.FindSessionDataObject("DeviceIdentification.PRODUCT_CODE"), revision = port.FindSessionDataObject("DeviceIdentification.SW_REVISION");
            BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(port.MainPort.SequenceDomain);
            bool finished = false;
            context.OnExecutionFinished += delegate { finished = true; };
            port.MainPort.SessionExplicitDataObjectCommunicationServer.Sequence_ReadMultipleDataObjectsRequest(context, 1, product, revision);
            Assert.True(AlvatecTestSetup.WaitFor(() => finished, 60000), "the read never ends");
            Assert.True(context.ExecutionResult.IsSuccessful(), context.ExecutionResult.Result.ResponseCode.ToString());
            Assert.Equal(EConnectionState.Connected, port.MainPort.OnlineDeviceModel.CommunicationInformation.ConnectionState.Value);
            Assert.Equal("HD2-DM-A", ((StringDataObject)product).Value.Trim());
            Assert.Equal("1.00", ((StringDataObject)revision).Value.Trim());
        }

        [Fact]
        public void TheAdvancedOnlineGuiOpensOnTheAdmAndItsSessionReadsTheAdmsIdentification()
        {
            WithAdmGui("OnlineGui", (gui, port) =>
            {
                Assert.IsType<global::Briririx.Adm.Gui.Online.OnlineGui>(gui);
                ReadIdentification(port);
            });
        }

        /// <summary>
        /// The device model gone online, the GUI's subscriptions bring the device's values: the port
        /// reads the subscribed device parameters through the sessions' communication, and the
        /// label shows the ADM's serial number (the stand-in's "00000001").
        /// </summary>
        [Fact]
        public void TheAdvancedOnlineGuiShowsTheSerialNumberReadForItsSubscription()
        {
            WithAdmGui("OnlineGui", WaitForSerialNumber);
        }

        /// <summary>
        /// The serial number shown, the GUI's subscribed parameters are monitored.
        /// </summary>
        private static void WaitForSerialNumber(Control gui, DataAccessServerOnlinePortBase port)
        {
            Control label = gui.Controls.Find("labelSystemInfoSerialNo", true).Single();
            Assert.True(AlvatecTestSetup.WaitFor(() => label.Controls.Cast<Control>().Any(text => text.Text.Trim() == "00000001"), 60000), "no serial number shown");
        }

        /// <summary>
        /// While the GUI is open its subscribed device parameters are read again and again: a
        /// history period the ADM takes after the first read (written to the device, past the
        /// session's data object) reaches the session without the GUI being opened again.
        /// </summary>
        [Fact]
        public void AValueTheAdmTakesWhileTheOnlineGuiIsOpenReachesItsSession()
        {
            WithAdmGui("OnlineGui", (gui, port) =>
            {
                WaitForSerialNumber(gui, port);
                DataObjectBase period = port.FindSessionDataObject("Management.C_HISTORY_PERIOD");
                // (read from the ADM: till then the session holds the default, 1440)
                Assert.True(AlvatecTestSetup.WaitFor(() => period.VariantValue.ToString() == "0", 30000), "the ADM's period never reached the session: " + period.VariantValue);
                BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(port.MainPort.SequenceDomain);
                bool written = false;
                context.OnExecutionFinished += delegate { written = true; };
                port.MainPort.SessionExplicitDataObjectCommunicationServer.Sequence_WriteMultipleDataObjectValuesRequest(context, 1, new IDataObjectBase[] { period }, new BrinoLin.BasicDataTypes.CoDIAValue[] { new BrinoLin.BasicDataTypes.U16Value(15) });
                Assert.True(AlvatecTestSetup.WaitFor(() => written, 30000), "the write never ends");
                Assert.True(context.ExecutionResult.IsSuccessful());
                Assert.True(AlvatecTestSetup.WaitFor(() => period.VariantValue.ToString() == "15", 30000), "the ADM's new value never reached the session");
            });
        }

        /// <summary>
        /// Communication Info, invoked as the frame invokes a function without a GUI while the
        /// online GUI is open, shows the device parameters the device model communication monitors.
        /// </summary>
        [Fact]
        public void CommunicationInfoShowsTheParametersTheOnlineGuiMonitors()
        {
            WithAdmGui("OnlineGui", (gui, port, adm) =>
            {
                WaitForSerialNumber(gui, port);
                string shown = null;
                using (Timer closer = new Timer { Interval = 100 })
                {
                    closer.Tick += delegate
                    {
                        foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Text != "Device data").ToArray())
                        {
                            FieldInfo text = window.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                            shown = window.Text + ": " + (text == null ? null : text.GetValue(window));
                            window.Close();
                        }
                    };
                    closer.Start();
                    Assert.True(adm.InvokeFunctionRequest("DumpMonitoredParameters", "<FDT><FunctionCall functionId=\"DumpMonitoredParameters\" /></FDT>"));
                    Assert.True(AlvatecTestSetup.WaitFor(() => shown != null, 30000), "no Communication Info shown");
                }
                Assert.StartsWith("Communication Info: ", shown);
                Assert.Contains("SERIAL_NUMBER", shown);
            });
        }

        /// <summary>
        /// With the ADM not attached (another address on the port) its connect times out at the
        /// ALVATEC server: the port DTM's ConnectResponse carries the device's error to the ADM,
        /// whose communication tells the user that the device does not answer.
        /// </summary>
        [Fact]
        public void TheAdvancedOnlineGuiTellsThatTheAdmDoesNotAnswer()
        {
            WithAdm((frame, adm) =>
            {
                File.WriteAllText(Path.Combine(Path.GetTempPath(), "AdmDevice.attached"), "fdsh://:5\n");
                string shown = null;
                using (Timer closer = new Timer { Interval = 100 })
                using (global::Briririx.Adm.Dtm.AdmGui gui = new global::Briririx.Adm.Dtm.AdmGui())
                {
                    closer.Tick += delegate
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Text == "HD2-DM-A").ToArray())
                        {
                            shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                            box.Close();
                        }
                    };
                    closer.Start();
                    Assert.True(gui.Init(adm, "<FDT><FunctionCall functionId=\"OnlineGui\" /></FDT>"));
                    Assert.True(AlvatecTestSetup.WaitFor(() => shown != null, 60000), "no message");
                    Assert.True(gui.PrepareToRelease());
                }
                Assert.StartsWith("The connection to the device could not be opened: the device does not answer.", shown);
            });
        }

        [Fact]
        public void TheSlimOnlineGuiOpensOnTheAdmAndItsSessionReadsTheAdmsIdentification()
        {
            WithAdmGui("SlimOnline", (gui, port) =>
            {
                Assert.IsType<global::Briririx.Adm.Gui.SlimOnline.SlimOnlineGui>(gui);
                ReadIdentification(port);
            });
        }
    }
}
