/*
 * Runs the AlvatecPort DTM online against the ALVATEC test server and drives its online GUI. The
 * tests cover going online and releasing while reads are running, and removing the write lock and
 * switching the ADM mode through session commands. They also cover writing a chosen target mode
 * and Alert Key with Update, and removing the write lock from the GUI banner as an operator before
 * a Download. StartDtm writes port 25061 into the registry, starts the service and waits until it
 * accepts connections before it creates the DTM. The xUnit collection keeps these tests from
 * running in parallel with others in it.
 */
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
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.GUIBase.StandardControls;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AlvatecPort
{
    /// <summary>
    /// The online GUI's (091) header commands Remove Writelock and Set ALVATEC mode on the device
    /// model's (085) OnlineGui port, against the server stand-in's FF port device (write-locked at
    /// its start): the session's commands are carried out by the online device model's, which
    /// write the device's WRITE_LOCK and ADM_MODE through the port's FF communication (086). The
    /// IO block's mode selector (a record member, MODE_BLK.TARGET) lists its modes, the IO board view
    /// shows for the device's FF420 board, and Update writes the mode chosen and the Alert Key typed in it.
    /// </summary>
    [Collection("Alvatec")]
    public class OnlineCommandsTests
    {
        /// <summary>
        /// Starts the command and waits up to 30 seconds for it to end in Success or Error. It
        /// returns true only for Success, so Assert.True over Run fails on Error or timeout.
        /// </summary>
        private static bool Run(CommandDataObject command)
        {
            command.StartCommand();
            Assert.True(AlvatecTestSetup.WaitFor(() => command.State == ECommandState.Success || command.State == ECommandState.Error, 30000), command.Name + " never ends: " + command.State);
            return command.State == ECommandState.Success;
        }

        /// <summary>The server stand-in started, and an AlvatecPort DTM for its port device.</summary>
        private static global::Briririx.AlvatecPort.Dtm.AlvatecPort StartDtm(string environment, AlvatecDtm.GatewayCommandsTests.Frame frame = null, string userLevel = null)
        {
            // The service's port setting is written before the service is started; the poll below
            // connects to the same 25061.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(AlvatecConst.RegistrySettings.REGKEY_PF_SETTINGS))
            {
                key.SetValue("Port", 25061);
            }
            new AlvatecServiceCtrl().Start();
            // Tries a TCP connection on each poll, where a SocketException means nothing listens
            // yet; it gives up after 20 seconds.
            Assert.True(AlvatecTestSetup.WaitFor(() => { try { new System.Net.Sockets.TcpClient("127.0.0.1", 25061).Close(); return true; } catch (System.Net.Sockets.SocketException) { return false; } }, 20000));
            global::Briririx.AlvatecPort.Dtm.AlvatecPort dtm = new global::Briririx.AlvatecPort.Dtm.AlvatecPort();
            // Without a frame argument a new GatewayCommandsTests.Frame is used; the Download test
            // passes its own frame so it can read Finished afterwards.
            Assert.True(dtm.Environment(environment, frame ?? new AlvatecDtm.GatewayCommandsTests.Frame()));
            // the frame's user, as the frame hands it on
            Assert.True(userLevel == null || dtm.Config("<FDT><UserInformation userLevel=\"" + userLevel + "\" /></FDT>"));
            Assert.True(dtm.InitNew("ALVATECPortMain.GenericFDTMain"));
            return dtm;
        }

        private static DataAccessServerOnlinePortBase OnlineGuiPort(global::Briririx.AlvatecPort.Dtm.AlvatecPort dtm)
        {
            // Follows the same private _application route as the offline tests and returns the
            // DeviceModel module's OnlineGui port.
            DeviceApplication application = (DeviceApplication)typeof(DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dtm);
            return (DataAccessServerOnlinePortBase)application.GetModule("DeviceModel").GetPort("OnlineGui");
        }

        /// <summary>
        /// The GUI closed and the DTM released while the GUI's records (the IO board's) are still
        /// read from the device: the device model goes offline once the reads ended.
        /// </summary>
        [Fact]
        public void TheDtmReleasesWhileTheOnlineGuiReadsTheDevice()
        {
            using (new AlvatecTestSetup())
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // going online tells that the new project differs from the device: the message is closed
                closer.Tick += delegate { foreach (System.Windows.Forms.Form box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Visible).ToArray()) box.Close(); };
                // The timer is started before the GUI opens, so it is already running when the
                // online message appears.
                closer.Start();
                global::Briririx.AlvatecPort.Dtm.AlvatecPort dtm = StartDtm("Tests_9");
                using (global::Briririx.AlvatecPort.Dtm.AlvatecPortGui gui = new global::Briririx.AlvatecPort.Dtm.AlvatecPortGui())
                {
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"AlvatecPortOnlineGui\" /></FDT>"));
                    DeviceModelStaticMainPortBase model = OnlineGuiPort(dtm).MainPort;
                    // Sequence_WaitOnline is started on the model's own sequence domain, and the
                    // test then waits on ConnectionState instead of on the sequence.
                    model.Sequence_WaitOnline(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(model.SequenceDomain));
                    global::Briririx.AlvatecPort.DeviceModel.AlvatecPortOnlineDeviceModel device = (global::Briririx.AlvatecPort.DeviceModel.AlvatecPortOnlineDeviceModel)model.OnlineDeviceModel;
                    Assert.True(AlvatecTestSetup.WaitFor(() => device.CommunicationInformation.ConnectionState.Value == EConnectionState.Connected, 30000), "not online");
                    // The GUI and the DTM are released right after connecting, while the IO
                    // board's records may still be read, and ReleaseDtm must still return true.
                    Assert.True(gui.PrepareToRelease());
                }
                Assert.True(dtm.ReleaseDtm());
            }
        }

        [Fact]
        public void RemoveWritelockThenSetAlvatecMode()
        {
            using (new AlvatecTestSetup())
            {
                global::Briririx.AlvatecPort.Dtm.AlvatecPort dtm = StartDtm("Tests_8");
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
                        DataAccessServerOnlinePortBase port = OnlineGuiPort(dtm);
                        global::Briririx.AlvatecPort.DeviceModel.AlvatecPortOnlineDeviceModel device = (global::Briririx.AlvatecPort.DeviceModel.AlvatecPortOnlineDeviceModel)port.MainPort.OnlineDeviceModel;
                        // the device model online (identified) as the GUI shows the device's write lock
                        port.MainPort.Sequence_WaitOnline(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(port.MainPort.SequenceDomain));
                        Assert.True(AlvatecTestSetup.WaitFor(() => device.CommunicationInformation.ConnectionState.Value == EConnectionState.Connected, 30000), "not online");
                        // The test server's device starts write-locked, so Locked must be read
                        // here.
                        Assert.Equal(global::PrireLin.Services.ProtocolSpecific.FF.EResourceWriteLock.Locked, device.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value);
                        // the port device's FF420 board on its fieldbus (Standard) port: the IO board view shows (locked)
                        System.Windows.Forms.Control online = gui.Controls.OfType<global::Briririx.AlvatecPort.Gui.Online.OnlineGui>().Single();
                        // The Alert Key field sits inside the tbio control, and its private
                        // _textBox gives the text box whose ReadOnly flag tells a locked view from
                        // an unlocked one.
                        IntegerTextbox alertKey = (IntegerTextbox)online.Controls.Find("tbio", true).Single().Controls.Find("integerAlertKey", true).Single();
                        System.Windows.Forms.TextBox alertKeyBox = (System.Windows.Forms.TextBox)typeof(NumericTextboxBase).GetField("_textBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(alertKey);
                        // While the device is locked, the IO board panel is visible and the Alert
                        // Key is read-only.
                        Assert.True(AlvatecTestSetup.WaitFor(() => online.Controls.Find("panelZenraFen", true).Single().Visible && alertKeyBox.ReadOnly, 30000), "the IO board view is not shown");
                        Assert.False(online.Controls.Find("messageAreaContent", true).Single().Visible);
                        // The commands are looked up among the session data objects by name and
                        // run in this order, each awaited by Run before the next starts.
                        Assert.True(Run((CommandDataObject)port.FindSessionDataObject("RemoveWriteLock")));
                        Assert.Equal(global::PrireLin.Services.ProtocolSpecific.FF.EResourceWriteLock.Unlocked, device.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value);
                        Assert.True(Run((CommandDataObject)port.FindSessionDataObject("SwitchToAlvatecMode")));
                        Assert.Equal(global::Briririx.DataTypes.ZenraFen.AdmModeEnum.AlvatecMode, device.ResourceBlock.DgwResourceBlockParameters.ADM_MODE.Value);

                        // the IO block's mode selector lists the target modes; the one chosen is written to the device with Update
                        RadioButtonGroup modes = online.Controls.Find("modeBlockSelector", true).Single().Controls.OfType<RadioButtonGroup>().Single();
                        FFModeBlockRecord modeBlock = (FFModeBlockRecord)port.FindSessionDataObject("TransducerBlockIO.MODE_BLK");
                        // Waits for the modes to be listed and for the record to be synchronized
                        // from its source, so the choice below is a change against the device's
                        // values.
                        Assert.True(AlvatecTestSetup.WaitFor(() => modes.Items.Count > 0 && modeBlock.IsSourceSynchronized, 30000), "no modes listed");
                        Assert.Equal(new[] { "Auto", "Oos" }, modes.Items.Select(item => item.Text));
                        // Items[1] is Oos, by the order asserted just above.
                        modes.Items[1].Checked = true;
                        // Checking the item marks TARGET as modified in the session; nothing is on
                        // the device yet.
                        Assert.True(AlvatecTestSetup.WaitFor(() => modeBlock.TARGET.IsSessionModified, 10000), "mode not chosen");
                        // unlocked, the IO board view takes the Alert Key typed in; Update writes it with the mode
                        Assert.True(AlvatecTestSetup.WaitFor(() => !alertKeyBox.ReadOnly, 30000), "the IO board view stays locked");
                        alertKeyBox.Text = "17";
                        // The private Commit is invoked so that the typed 17 is taken into the
                        // data object.
                        typeof(NumericTextboxBase).GetMethod("Commit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(alertKey, null);
                        // Update
                        ((global::PrireLin.Frameworks.GUIBase.BaseControls.GuiManager)online.GetType().GetField("guiManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(online)).PerformSessionAction(global::PrireLin.Frameworks.GUIBase.SessionAction.Update);
                        // TARGET is no longer modified once the session value has been written.
                        Assert.True(AlvatecTestSetup.WaitFor(() => !modeBlock.TARGET.IsSessionModified, 30000), "mode not written");
                        // An explicit read on the online sequence domain refreshes MODE_BLK from
                        // the device, so the next check sees the device's value rather than the
                        // session's.
                        port.MainPort.ExplicitDataObjectCommunicationServer.Sequence_ReadDataObjectRequest(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(port.MainPort.OnlineSequenceDomain), device.TransducerBlockIO.MODE_BLK);
                        // The device is expected to report 128 for the Oos item chosen above.
                        Assert.True(AlvatecTestSetup.WaitFor(() => device.TransducerBlockIO.MODE_BLK.TARGET.Value == 128u, 30000), "the device's target mode: " + device.TransducerBlockIO.MODE_BLK.TARGET.Value);
                        // The same explicit read is repeated for ALERT_KEY, which must come back
                        // as the 17 typed in.
                        port.MainPort.ExplicitDataObjectCommunicationServer.Sequence_ReadDataObjectRequest(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(port.MainPort.OnlineSequenceDomain), device.TransducerBlockIO.ALERT_KEY);
                        Assert.True(AlvatecTestSetup.WaitFor(() => device.TransducerBlockIO.ALERT_KEY.Value == 17, 30000), "the device's alert key: " + device.TransducerBlockIO.ALERT_KEY.Value);
                        Assert.True(gui.PrepareToRelease());
                    }
                }
                finally
                {
                    Assert.True(dtm.ReleaseDtm());
                }
            }
        }

        /// <summary>
        /// From the frame, its user an operator: the online GUI shows the write-locked device's
        /// banner, whose Remove Writelock (clicked) unlocks the device, and the Download then writes.
        /// </summary>
        [Fact]
        public void AnOperatorRemovesTheWritelockFromItsBannerAndDownloads()
        {
            using (new AlvatecTestSetup())
            {
                AlvatecDtm.GatewayCommandsTests.Frame frame = new AlvatecDtm.GatewayCommandsTests.Frame();
                global::Briririx.AlvatecPort.Dtm.AlvatecPort dtm = StartDtm("Tests_10", frame, "operator");
                try
                {
                    // The GUI is hosted and shown in a 1000 by 800 window so the banner area is
                    // laid out and painted; the wait below calls Refresh before it reads the
                    // command bounds.
                    using (System.Windows.Forms.Form window = new System.Windows.Forms.Form { Size = new System.Drawing.Size(1000, 800) })
                    using (global::Briririx.AlvatecPort.Dtm.AlvatecPortGui gui = new global::Briririx.AlvatecPort.Dtm.AlvatecPortGui())
                    using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        // going online tells that the new project differs from the device: the message is closed
                        closer.Tick += delegate { foreach (System.Windows.Forms.Form box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Visible && f != window).ToArray()) box.Close(); };
                        closer.Start();
                        Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"AlvatecPortOnlineGui\" /></FDT>"));
                        gui.Dock = System.Windows.Forms.DockStyle.Fill;
                        window.Controls.Add(gui);
                        window.Show();
                        System.Windows.Forms.Control online = gui.Controls.OfType<global::Briririx.AlvatecPort.Gui.Online.OnlineGui>().Single();
                        System.Windows.Forms.Control banners = online.Controls.Find("headerMessageArea", true).Single();
                        // Reads MessageArea's private _commandBounds, a list of rectangle and
                        // command pairs, and returns the rectangle of the enabled Remove Writelock
                        // command. If no such command is listed, it returns the empty default
                        // Rectangle.
                        System.Func<System.Drawing.Rectangle> removeWritelock = () => ((System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<System.Drawing.Rectangle, global::PrireLin.Components.GUI.NativeControls.MessageArea.MessageCommand>>)typeof(global::PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea).GetField("_commandBounds", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(banners))
                            .Where(c => c.Value.Text == "Remove Writelock" && c.Value.Enabled).Select(c => c.Key).FirstOrDefault();
                        // Each poll repaints the banners before reading, so a newly shown banner
                        // has its bounds in place.
                        Assert.True(AlvatecTestSetup.WaitFor(() => { banners.Refresh(); return !removeWritelock().IsEmpty; }, 30000), "the Writelock banner never shows");
                        System.Drawing.Rectangle command = removeWritelock();
                        // Clicks the middle of the command through the protected OnMouseClick
                        // using the AlvatecAlarmListTests helper; for X 10 and Width 80, the click
                        // lands at x 50.
                        Suite.Tests.Gui.AlvatecAlarmListTests.Call(banners, "OnMouseClick", new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, command.X + command.Width / 2, command.Y + command.Height / 2, 0));
                        global::Briririx.AlvatecPort.DeviceModel.AlvatecPortOnlineDeviceModel device = (global::Briririx.AlvatecPort.DeviceModel.AlvatecPortOnlineDeviceModel)OnlineGuiPort(dtm).MainPort.OnlineDeviceModel;
                        // The click must end with the device's WRITE_LOCK reading Unlocked.
                        Assert.True(AlvatecTestSetup.WaitFor(() => device.ResourceBlock.FFResourceBlockParameters.WRITE_LOCK.Value == global::PrireLin.Services.ProtocolSpecific.FF.EResourceWriteLock.Unlocked, 30000), "the device stays locked");
                        Assert.True(gui.PrepareToRelease());
                        // Download is invoked once the GUI is released, and the frame's Finished
                        // map is then checked for the key Download and its success flag.
                        Assert.True(dtm.InvokeFunctionRequest("Download", "<FDT><FunctionCall functionId=\"Download\" /></FDT>"));
                        // A Download gets up to 60 seconds, longer than the other waits.
                        Assert.True(AlvatecTestSetup.WaitFor(() => frame.Finished.ContainsKey("Download"), 60000), "Download never ends");
                        Assert.True(frame.Finished["Download"]);
                    }
                }
                finally
                {
                    // The release sits in finally inside the setup's using, so the DTM is released
                    // before the setup is disposed even when a test fails.
                    Assert.True(dtm.ReleaseDtm());
                }
            }
        }
    }
}
