using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Briririx.Adm.Controls.Oscilloscope;
using PrireLin.Frameworks.BaseModules;
using Suite.Tests.Alvatec;
using Xunit;

namespace Suite.Tests.Dmam
{
    /// <summary>
    /// The DM-AM's oscilloscope (the ADM GUI 027 on 051's oscilloscope port) opened from the frame
    /// on the DM-AM below the ALVATEC, the USB stand-in's DM-AM attached: Start records on the DM-AM
    /// through the device model's recording (007's oscilloscope transactions).
    /// </summary>
    [Collection("Alvatec")]
    public class OscilloscopeRecordingTests
    {
        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// The user starts a recording: the DM-AM records its segment's signal, the recording is
        /// transferred and shown (the bus's telegrams swing past +-0.2 V in the default range of
        /// 0.625 Vpp), and saved it holds the same samples.
        /// </summary>
        [Fact]
        public void TheOscilloscopeRecordsTheDmamsSegmentAndTheRecordingIsSaved()
        {
            HistoryExportTests.WithDmamGui<DataAccessServerOnlinePortBase>("Oscilloscope", (gui, port, state) =>
            {
                object control = Field(gui, "oscilloscopeControl");
                Control start = (Control)Field(control, "buttonStartRecording");
                ListView recent = (ListView)Field(control, "listviewRecentRecordings");
                Assert.True(AlvatecTestSetup.WaitFor(() => port.MainPort.OnlineDeviceModel.CommunicationInformation.ConnectionState.Value == PrireLin.DataTypes.EConnectionState.Connected, 60000), "never connected");
                Assert.True(AlvatecTestSetup.WaitFor(() => start.Enabled, 30000), "Start never enabled");
                ((Button)start).PerformClick();
                Assert.True(AlvatecTestSetup.WaitFor(() => recent.Items.Count == 1 && ((RecentOsciRecording)recent.Items[0].Tag).State != RecentOsciRecordingState.Recording, 60000),
                    "no recording done: " + port.FindSessionDataObject("Oscilloscope.Recording.RecordingError").VariantValue);
                double[] samples = ((RecentOsciRecording)recent.Items[0].Tag).OsciDataStore.Data.Samples;
                Assert.Equal(32768, samples.Length);
                Assert.True(samples.Max() > 0.2 && samples.Min() < -0.2, samples.Min() + " .. " + samples.Max());
                // saved in a folder that stays (Mono's file dialogs start in the last one used)
                string saved = Path.Combine(Path.GetTempPath(), "dmam-osci-" + Guid.NewGuid().ToString("N") + ".xml");
                ((SaveFileDialog)Field(control, "dialogSaveOsciXmlFile")).InitialDirectory = Path.GetTempPath();
                try
                {
                    AdmGui.OscilloscopeGuiTests.ClickAndChooseFile((ToolStripItem)Field(gui, "menuitemSaveAs"), null, saved);
                    System.Xml.XmlDocument file = new System.Xml.XmlDocument();
                    file.Load(saved);
                    Assert.Equal(samples, new PrireLin.Components.GUI.NativeControls.Oscilloscope.OscilloscopeData(file).Samples);
                }
                finally
                {
                    File.Delete(saved);
                }
            });
        }
    }
}
