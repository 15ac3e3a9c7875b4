using Briririx.Adm.DeviceModel.DataObjects;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using Xunit;

namespace Suite.Tests.AdmDeviceModel
{
    /// <summary>
    /// The oscilloscope trigger timeout of an ADM (010's OsciTriggerTimeoutRecordDataObject): one
    /// device word, 0 meaning "trigger indefinitely", otherwise the timeout in seconds.
    /// </summary>
    public class OscilloscopeTriggerTests
    {
        public class Measurement : DataObjectContainerBase
        {
            [NoConstraints]
            public BooleanDataObject ExternalRecording;
        }

        public class Settings : DataObjectContainerBase
        {
            public Measurement C_OSZI_MEASUREMENT;

            public OsciTriggerTimeoutRecordDataObject TriggerTimeout;
        }

        [Fact]
        public void TimeoutIsOneDeviceWordWithZeroForInfinite()
        {
            Settings settings = new Settings();
            settings.Decorate(null, false, null, true);

            // Infinite is the default: the device gets 0.
            Assert.Equal((ushort)0, ((U16Value)settings.TriggerTimeout.DeviceValue).Value);

            settings.TriggerTimeout.DeviceValue = new U16Value(30);
            Assert.False(settings.TriggerTimeout.Infinite.Value);
            Assert.Equal((ushort)30, settings.TriggerTimeout.Timeout.Value);
            Assert.Equal((ushort)30, ((U16Value)settings.TriggerTimeout.DeviceValue).Value);

            // The device's 0 switches to infinite and keeps the last timeout for the user.
            settings.TriggerTimeout.DeviceValue = new U16Value(0);
            Assert.True(settings.TriggerTimeout.Infinite.Value);
            Assert.Equal((ushort)30, settings.TriggerTimeout.Timeout.Value);
            Assert.Equal((ushort)0, ((U16Value)settings.TriggerTimeout.DeviceValue).Value);
        }
    }
}
