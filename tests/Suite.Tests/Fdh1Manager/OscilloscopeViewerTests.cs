/*
 * Opens a synthetic oscilloscope recording, built by Record and Pulse from
 * OscilloscopeAnalysisTests, in an OscilloscopeViewer through a minimal editor host. It checks
 * that a fresh open is not dirty and that the bytes GetData returns parse to the same samples and
 * sample interval.
 */
using System.Text;
using System.Xml;
using BrinoLin.Infrastructure.Localization;
using Briririx.Fdh1.Shared.Documents;
using PrireLin.Components.GUI.NativeControls.Oscilloscope;
using Suite.Tests.Briririx;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    public class OscilloscopeViewerTests
    {
        /// <summary>
        /// Host answers every editor callback with a fixed value or no action, so the viewer runs
        /// without a real host: temp file names come back unchanged, and settings are never stored.
        /// </summary>
        private class Host : IInternalEditorHost
        {
            public string HostResourcesPath { get { return "."; } }
            public string GetTempFile(string fileName) { return fileName; }
            public string GetPersistentSetting(string key) { return null; }
            public void SetPersistentSetting(string key, string value) { }
            public void Save(IInternalEditor sender) { }
            public void Close(IInternalEditor sender) { }
        }

        [Fact]
        public void AnOscilloscopeDocumentOpensCleanAndIsSavedBackAsTheSameRecording()
        {
            CodiaResourceManager.RegisterDeviceType("Suite.Tests.Fdh1", "1");
            IResourceManager resources = CodiaResourceManager.GetResourceManager("Suite.Tests.Fdh1", "1");
            string record = OscilloscopeAnalysisTests.Record(0.01, OscilloscopeAnalysisTests.Pulse(10, 10, 10));

            using (var viewer = new OscilloscopeViewer())
            {
                viewer.Initialize(new Host(), resources, "Recording 1", Encoding.UTF8.GetBytes(record));
                Assert.False(viewer.IsDirty);

                var saved = new XmlDocument();
                // The saved bytes are decoded as UTF-8, and a leading U+FEFF is trimmed so LoadXml
                // sees the root element first.
                saved.LoadXml(Encoding.UTF8.GetString(viewer.GetData(true)).TrimStart('\uFEFF'));
                var original = new XmlDocument();
                original.LoadXml(record);
                // Comparing parsed samples and interval rather than raw text lets the saved XML
                // differ in layout while still holding the same recording.
                Assert.Equal(new OscilloscopeData(original).Samples, new OscilloscopeData(saved).Samples);
                Assert.Equal(0.01, new OscilloscopeData(saved).SampleInterval);
            }
        }
    }
}
