using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Adm.Controls.Oscilloscope;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.AdmDtm
{
    /// <summary>
    /// The ADM's oscilloscope GUI (027) opened from the frame on the ADM below ALVATEC and port,
    /// the ADM stand-in attached: Start records on the ADM through the device model's recording,
    /// again after a recording.
    /// </summary>
    [Collection("Alvatec")]
    public class OscilloscopeRecordingTests
    {
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// The user starts a recording: the ADM records its segment's signal, the recording is
        /// transferred and shown (the bus's telegrams swing past +-0.2 V in the default range of
        /// 0.625 Vpp), and saved (the toolbar's Save) it holds the same samples.
        /// </summary>
        [Fact]
        public void TheOscilloscopeRecordsTheAdmsSegmentAndTheRecordingIsSaved()
        {
            OnlineGuiTests.WithAdm((frame, adm) =>
            {
                string folder = Path.Combine(Path.GetTempPath(), "osci-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                using (Form window = new Form())
                using (global::Briririx.Adm.Dtm.AdmGui gui = new global::Briririx.Adm.Dtm.AdmGui { Dock = DockStyle.Fill })
                {
                    window.Controls.Add(gui);
                    window.Show();
                    Assert.True(gui.Init(adm, "<FDT><FunctionCall functionId=\"Oscilloscope\" /></FDT>"));
                    global::Briririx.Adm.Gui.Oscilloscope.OscilloscopeGui oscilloscope = gui.Controls.OfType<global::Briririx.Adm.Gui.Oscilloscope.OscilloscopeGui>().Single();
                    object control = Field(oscilloscope, "oscilloscopeControl");
                    Control start = (Control)Field(control, "buttonStartRecording");
                    ListView recent = (ListView)Field(control, "listviewRecentRecordings");
                    BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.DeviceApplication application = (BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.DeviceApplication)typeof(CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy.DTMTransparentProxyBase).GetField("_application", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(adm);
                    PrireLin.Frameworks.BaseModules.DataAccessServerOnlinePortBase port = (PrireLin.Frameworks.BaseModules.DataAccessServerOnlinePortBase)application.GetModule("DeviceModel").GetPort("OscilloscopeGui");
                    Assert.True(AlvatecTestSetup.WaitFor(() => port.MainPort.OnlineDeviceModel.CommunicationInformation.ConnectionState.Value == PrireLin.DataTypes.EConnectionState.Connected, 30000), "never connected");
                    Assert.True(AlvatecTestSetup.WaitFor(() => start.CanSelect, 30000), "Start never shown enabled");
                    ((Button)start).PerformClick();
                    Assert.True(AlvatecTestSetup.WaitFor(() => recent.Items.Count == 1 && ((RecentOsciRecording)recent.Items[0].Tag).State != RecentOsciRecordingState.Recording, 60000),
                        "no recording done: " + port.FindSessionDataObject("Oscilloscope.Recording.RecordingError").VariantValue);
                    RecentOsciRecording recording = (RecentOsciRecording)recent.Items[0].Tag;
                    double[] samples = recording.OsciDataStore.Data.Samples;
                    Assert.Equal(32768, samples.Length);
                    Assert.True(samples.Max() > 0.2 && samples.Min() < -0.2, samples.Min() + " .. " + samples.Max());
                    // the tab shows the whole recording (its view was set before the samples came)
                    var view = recording.AssignedOsciControl.DisplayData;
                    Assert.Equal((samples.Length - 1) * recording.OsciDataStore.Data.SampleInterval, view.TimePerDivision * view.HorizontalDivisions, 6);
                    string saved = Path.Combine(folder, "recording.xml");
                    // (Mono's dialog opens in the folder the last one of the process was left in, which a test before may have deleted: a message then)
                    ((FileDialog)Field(control, "dialogSaveOsciXmlFile")).InitialDirectory = folder;
                    // the user saves it with the toolbar's Save
                    ToolStripItem save = (ToolStripItem)Field(oscilloscope, "toolbuttonSaveFile");
                    Assert.True(save.Visible && save.Enabled, "Save not shown enabled");
                    AdmGui.OscilloscopeGuiTests.ClickAndChooseFile(save, window, saved);
                    System.Xml.XmlDocument file = new System.Xml.XmlDocument();
                    file.Load(saved);
                    Assert.Equal(samples, new PrireLin.Components.GUI.NativeControls.Oscilloscope.OscilloscopeData(file).Samples);
                    // more recordings without the GUI opened again: the user goes back to the settings' tab
                    PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControlBase tabs = (PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabControlBase)Field(control, "tabcontrolOsci");
                    for (int count = 2; count <= 3; count++)
                    {
                        tabs.SelectedTabPage = (PrireLin.Components.GUI.NativeControls.AdvancedTabControl.AdvancedTabPageBase)Field(control, "tabpageSettings");
                        Assert.True(AlvatecTestSetup.WaitFor(() => start.CanSelect, 30000), "Start stays disabled after recording " + (count - 1));
                        ((Button)start).PerformClick();
                        Assert.True(AlvatecTestSetup.WaitFor(() => recent.Items.Count == count && ((RecentOsciRecording)recent.Items[count - 1].Tag).State != RecentOsciRecordingState.Recording, 60000), "no recording " + count);
                    }
                    Assert.True(gui.PrepareToRelease());
                }
                Directory.Delete(folder, true);
            });
        }
    }
}
