/*
 * Checks that OscilloscopeData converts raw device bytes into volts over the recorded range, and
 * that saving to XML and reading it back keeps the samples and metadata.
 */
using System;
using System.Xml;
using PrireLin.Components.GUI.NativeControls.Oscilloscope;
using Xunit;

namespace Suite.Tests.GuiControls
{
    public class OscilloscopeDataTests
    {
        [Fact]
        public void DeviceBytesBecomeVoltsOverTheRangeAndSurviveTheFile()
        {
            // 4 samples over 0.016 ms, recorded with +-2 V: 0x0000 is -2 V, 0x8000 0 V, 0xC000 +1 V.
            OscilloscopeData data = new OscilloscopeData(8, DataFilterState.Unfiltered, FieldbusType.ProfibusDP, 0.016, 2.0,
                "Telegram from address 5", 1234, 0.008, new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc), "uploaded");
            // Samples are read as big-endian 16-bit pairs, with volts = (raw / 32768 - 1) * 2. For
            // example, 0x4000 = 16384 gives (0.5 - 1) * 2 = -1 V.
            data.SetData(new byte[] { 0x00, 0x00, 0x80, 0x00, 0xC0, 0x00, 0x40, 0x00 });
            data.MiscData.Add("InternalMasterEnabled", "True");

            Assert.Equal(new[] { -2.0, 0.0, 1.0, -1.0 }, data.Samples);
            // The interval is the 0.016 ms duration divided by the 4 samples, 0.004, compared to
            // 12 decimal places.
            Assert.Equal(0.004, data.SampleInterval, 12);
            // The amplitude is the full span of the +-2 V range, 4 V.
            Assert.Equal(4.0, data.Amplitude);

            XmlDocument document = new XmlDocument();
            // The round trip goes through an XmlDocument in memory, so the constructor that reads
            // the document must restore every field written here.
            data.SaveToXml(document);
            OscilloscopeData read = new OscilloscopeData(document);
            Assert.Equal(data.Samples, read.Samples);
            Assert.Equal(FieldbusType.ProfibusDP, read.FieldbusType);
            Assert.Equal(0.008, read.TriggerPosition);
            Assert.Equal("Telegram from address 5", read.TriggerText);
            Assert.Equal("True", read.MiscData["InternalMasterEnabled"]);
            Assert.Equal("uploaded", read.Description);
        }
    }
}
