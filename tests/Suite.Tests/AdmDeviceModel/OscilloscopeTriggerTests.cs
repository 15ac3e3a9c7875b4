using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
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

        /// <summary>The record settings' shown values, as the ADM's oscilloscope record settings declare them.</summary>
        public class Info : DataObjectContainerBase
        {
            public OsciMeasurementRecordDataObject C_OSZI_MEASUREMENT;

            public OsciTriggerTimeoutRecordDataObject C_OSZI_TIMEOUT;

            [Dependency(typeof(OsciValueForwarder), new string[] { "C_OSZI_MEASUREMENT.Amplitude" })]
            [NoConstraints]
            public OsciRecordAmplitudeDataObject C_OSZI_MEASUREMENT_Amplitude_Info;

            [Dependency(typeof(OsciSummarizedStatusRule), new string[] { "C_OSZI_TIMEOUT.Infinite", "C_OSZI_TIMEOUT.Timeout", "C_OSZI_MEASUREMENT.ExternalRecording" })]
            [NoConstraints]
            public LocalizedStringDataObject C_OSZI_TIMEOUT_Info;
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

        /// <summary>
        /// The shown trigger timeout of a timeout the device delivered is marked synchronized with it.
        /// </summary>
        [Fact]
        public void TheShownTimeoutIsSynchronizedWithTheDevicesTimeout()
        {
            Info info = new Info();
            info.Decorate(null, false, null, true);

            info.C_OSZI_TIMEOUT.DeviceValue = new U16Value(30);
            Assert.True((info.C_OSZI_TIMEOUT_Info.Flags & EDataObjectFlags.SourceSynchronized) != 0);
        }

        /// <summary>
        /// The shown amplitude takes the device's amplitude, marked as coming from a valid source.
        /// </summary>
        [Fact]
        public void TheShownAmplitudeIsForwardedFromAValidSource()
        {
            Info info = new Info();
            info.Decorate(null, false, null, true);

            info.C_OSZI_MEASUREMENT.DeviceValue = new U16Value(0x0001);
            Assert.Equal(1, info.C_OSZI_MEASUREMENT_Amplitude_Info.Value);
            EDataObjectFlags flags = info.C_OSZI_MEASUREMENT_Amplitude_Info.Flags;
            Assert.Equal(EDataObjectFlags.HasSource | EDataObjectFlags.SourceSynchronized, flags & (EDataObjectFlags.HasSource | EDataObjectFlags.SourceSynchronized | EDataObjectFlags.Invalid | EDataObjectFlags.InvalidDependencyData));
        }
    }
}
