/*
 * Builds an oscilloscope record and calls the private static TrimToTrigger of
 * SnapshotOscilloscopeContainer through reflection. A trigger at 5.5 ms lies inside the second
 * telegram, and the trim keeps that telegram with a margin before and after it. A trigger with no
 * telegram before it, past the record's end, or NaN makes the trim return false.
 */
using System;
using System.Reflection;
using Briririx.Adm.DeviceModel.Snapshot;
using PrireLin.Components.GUI.NativeControls.Oscilloscope;
using Xunit;

namespace Suite.Tests.AdmDeviceModel
{
    public class SnapshotOscilloscopeTrimTests
    {
        // 1000 samples of 0.01 ms, +-1 V: the bus rests at 0 V and carries two telegrams
        // (1.00..1.98 ms and 5.00..5.98 ms) toggling -0.5/+0.5 V every 0.02 ms.
        private static OscilloscopeData Record(double triggerPosition)
        {
            OscilloscopeData data = new OscilloscopeData(2000, DataFilterState.Unfiltered, FieldbusType.FF_H1, 10.0, 1.0,
                "trigger", 1.0, triggerPosition, DateTime.MinValue, "");
            byte[] bytes = new byte[2000];
            for (int i = 0; i < 1000; i++)
            {
                bool inTelegram = i >= 100 && i < 200 || i >= 500 && i < 600;
                // 32768 is the middle of the 16 bit range and reads as 0 V, while 16384 and 49152
                // read as -0.5 V and +0.5 V; i / 2 flips every two samples, which is every 0.02
                // ms.
                int raw = !inTelegram ? 32768 : (i / 2) % 2 == 0 ? 16384 : 49152;
                // Each sample takes two bytes, high byte first, which is why the buffer holds 2000
                // bytes.
                bytes[2 * i] = (byte)(raw >> 8);
                bytes[2 * i + 1] = (byte)raw;
            }
            data.SetData(bytes);
            return data;
        }

        private static bool TrimToTrigger(OscilloscopeData data)
        {
            // If the method is renamed or stops being static, GetMethod returns null and the
            // Invoke call throws.
            MethodInfo trim = typeof(SnapshotOscilloscopeContainer).GetMethod("TrimToTrigger", BindingFlags.NonPublic | BindingFlags.Static);
            return (bool)trim.Invoke(null, new object[] { data });
        }

        [Fact]
        public void RecordIsCutToTheTelegramBeforeTheTriggerWithItsMargins()
        {
            OscilloscopeData data = Record(5.5);

            Assert.True(TrimToTrigger(data));
            // 5.00 - 0.128 = 4.872 ms (sample 487) to 5.98 + 0.192 = 6.172 ms (sample 617).
            Assert.Equal(131, data.Samples.Length);
            // Index 12 is sample 499, still at rest; index 13 is sample 500, the telegram's first
            // value, -0.5 V because 500 / 2 is even.
            Assert.Equal(0.0, data.Samples[12]);
            Assert.Equal(-0.5, data.Samples[13]);
            // The last index, 130, is sample 617, which lies after the telegram ends at sample
            // 599, so it reads 0 V.
            Assert.Equal(0.0, data.Samples[130]);
        }

        [Fact]
        public void RecordWithoutTelegramBeforeTheTriggerOrTriggerOutsideIsRejected()
        {
            Assert.False(TrimToTrigger(Record(0.5)));
            // 12.0 ms lies beyond the record's 10 ms (1000 samples of 0.01 ms).
            Assert.False(TrimToTrigger(Record(12.0)));
            Assert.False(TrimToTrigger(Record(double.NaN)));
        }
    }
}
