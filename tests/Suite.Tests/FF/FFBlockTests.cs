/*
 * Decorates a small online FF block and drives its records through DeviceValue byte arrays in both
 * directions: device bytes decoded into members, and member writes re-encoded into the bytes. The
 * actual mode in MODE_BLK decides IsDAWritable for parameters carrying DAWritableInBlockMode,
 * whether the attribute is declared directly or laid onto a nested record through ApplyTo.
 * FEATURES_SEL decides, through a Dependency, whether the write-lock command can be written. Each
 * test builds a fresh block, so mode and feature values never carry over between tests.
 */
using System;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.ProtocolSpecific.FF;
using Xunit;

namespace Suite.Tests.FF
{
    /// <summary>
    /// The FF block data objects: the records exchanged with the device as byte strings (MODE_BLK,
    /// ALARM_SUM, FD_SIMULATE, a DS-65 value and status) and the online block's rule that parameters marked
    /// DAWritableInBlockMode are writable only in their block modes.
    /// </summary>
    public class FFBlockTests
    {
        /// <summary>
        /// An online resource block with one parameter writable out of service only and the
        /// simulation record's member made writable in manual mode through ApplyTo.
        /// </summary>
        public class OosOnlyBlock : FFOnlineBlock
        {
            /// <summary>
            /// OOS_ONLY is writable only while the actual mode is OOS; DAWritable alone does not
            /// make it writable in other modes.
            /// </summary>
            [DAWritableInBlockMode(EBlockMode.OOS)]
            [DAWritable]
            [NoConstraints]
            public U8DataObject OOS_ONLY;

            /// <summary>
            /// ApplyTo places the mode rule on the inherited ENABLE_DISABLE member without
            /// redeclaring it. Manual and OOS are both allowed here, so the tests can tell this
            /// rule apart from the OOS-only one.
            /// </summary>
            [ApplyTo("ENABLE_DISABLE", typeof(DAWritableInBlockModeAttribute), EBlockMode.Man | EBlockMode.OOS)]
            public class SimulationRecord : FFDiagnosticSimulationRecord
            {
            }

            public SimulationRecord SIMULATION;

            public DS_65_DataObjectRecord OUT;

            public FFResourceBlockOnlineContainer FFResourceBlockParameters;

            /// <summary>
            /// The Dependency names FEATURES_SEL by its path from the block, so a new FEATURES_SEL
            /// value changes whether ActivateWriteLock is writable.
            /// </summary>
            [DAWritable]
            [NoConstraints]
            [Dependency(typeof(DAWritableIfFeatureWriteLockEnabled), "FFResourceBlockParameters.FEATURES_SEL")]
            public CommandDataObject ActivateWriteLock;
        }

        private static OosOnlyBlock DecoratedBlock()
        {
            // Every test takes its own block from here, so modes and features set by one test
            // never reach another.
            OosOnlyBlock block = new OosOnlyBlock();
            block.Decorate(string.Empty, false, null, true);
            return block;
        }

        [Fact]
        public void ModeBlockIsExchangedAsTargetActualPermittedNormalBytes()
        {
            OosOnlyBlock block = DecoratedBlock();
            // The MODE_BLK bytes are target, actual, permitted and normal, in that order. The
            // asserts trace them: 0x80 gives OOS, 0x08 gives Auto, and 0x88 gives OOS and Auto
            // together.
            block.MODE_BLK.DeviceValue = new ByteArrayValue(new byte[] { 0x80, 0x08, 0x88, 0x08 });

            Assert.Equal((uint)EBlockMode.OOS, block.MODE_BLK.TARGET.Value);
            Assert.Equal((uint)EBlockMode.Auto, block.MODE_BLK.ACTUAL.Value);
            Assert.Equal((uint)(EBlockMode.OOS | EBlockMode.Auto), block.MODE_BLK.PERMITTED.Value);
            Assert.Equal((uint)EBlockMode.Auto, block.MODE_BLK.NORMAL.Value);
            Assert.True(block.MODE_BLK.ACTUAL.IsSourceSynchronized);

            // Writing one member re-encodes the whole record; only the first byte changes, from
            // 0x80 to 0x08.
            block.MODE_BLK.TARGET.Value = (uint)EBlockMode.Auto;
            Assert.Equal(new byte[] { 0x08, 0x08, 0x88, 0x08 }, ((ByteArrayValue)block.MODE_BLK.DeviceValue).Value);

            // A three-byte value is rejected and leaves the members as they were, so TARGET is
            // still the Auto written above.
            Assert.ThrowsAny<Exception>(() => block.MODE_BLK.DeviceValue = new ByteArrayValue(new byte[] { 0x80, 0x08, 0x88 }));
            Assert.Equal((uint)EBlockMode.Auto, block.MODE_BLK.TARGET.Value);
        }

        [Fact]
        public void ModeDependentParametersFollowTheActualMode()
        {
            OosOnlyBlock block = DecoratedBlock();
            Assert.False(block.OOS_ONLY.IsDAWritable);
            Assert.False(block.SIMULATION.ENABLE_DISABLE.IsDAWritable);
            // STRATEGY is a control: it is writable before any mode is read and again in Auto,
            // while the two mode-bound members are not.
            Assert.True(block.STRATEGY.IsDAWritable);

            // An actual-mode byte of 0x80 is OOS, which both rules allow.
            block.MODE_BLK.DeviceValue = new ByteArrayValue(new byte[] { 0x80, 0x80, 0x98, 0x08 });
            Assert.True(block.OOS_ONLY.IsDAWritable);
            Assert.True(block.SIMULATION.ENABLE_DISABLE.IsDAWritable);

            // Changing ACTUAL alone is enough. In Man only the ApplyTo rule, which allows Man or
            // OOS, still holds.
            block.MODE_BLK.ACTUAL.DeviceValue = new U32Value((uint)EBlockMode.Man);
            Assert.False(block.OOS_ONLY.IsDAWritable);
            Assert.True(block.SIMULATION.ENABLE_DISABLE.IsDAWritable);

            // Auto matches neither rule, so both mode-bound members become read-only again.
            block.MODE_BLK.ACTUAL.DeviceValue = new U32Value((uint)EBlockMode.Auto);
            Assert.False(block.OOS_ONLY.IsDAWritable);
            Assert.False(block.SIMULATION.ENABLE_DISABLE.IsDAWritable);
            Assert.True(block.STRATEGY.IsDAWritable);
        }

        [Fact]
        public void RecordsUseTheDeviceByteLayout()
        {
            OosOnlyBlock block = DecoratedBlock();
            FFAlarmSummaryRecord alarms = block.FFResourceBlockParameters.ALARM_SUM;
            // ALARM_SUM is four 16-bit big-endian fields: CURRENT, UNACKNOWLEDGED, UNREPORTED and
            // DISABLED. For example, the bytes 0x01,0x00 read as 0x0100.
            alarms.DeviceValue = new ByteArrayValue(new byte[] { 0x00, 0x80, 0x01, 0x00, 0x00, 0x00, 0x12, 0x34 });
            Assert.Equal(0x0080u, (uint)alarms.CURRENT.Value);
            Assert.Equal(0x0100u, (uint)alarms.UNACKNOWLEDGED.Value);
            Assert.Equal(0u, (uint)alarms.UNREPORTED.Value);
            Assert.Equal(0x1234u, (uint)alarms.DISABLED.Value);
            // Writing DISABLED rewrites only its own two bytes, so 0x12,0x34 become 0x00,0x81.
            alarms.DISABLED.Value = (EAlarmSum)0x0081;
            Assert.Equal(new byte[] { 0x00, 0x80, 0x01, 0x00, 0x00, 0x00, 0x00, 0x81 }, ((ByteArrayValue)alarms.DeviceValue).Value);

            FFDiagnosticSimulationRecord simulation = block.FFResourceBlockParameters.FD_SIMULATE;
            // FD_SIMULATE is two 32-bit big-endian values followed by a one-byte flag. The asserts
            // show that 0x01 reads as false and that true is written as 0x02.
            simulation.DeviceValue = new ByteArrayValue(new byte[] { 0x00, 0x00, 0x01, 0x00, 0x80, 0x00, 0x00, 0x02, 0x01 });
            Assert.Equal(0x00000100u, simulation.DIAGNOSTIC_SIMULATE_VALUE.Value);
            Assert.Equal(0x80000002u, simulation.DIAGNOSTIC_VALUE.Value);
            Assert.False(simulation.ENABLE_DISABLE.Value);
            simulation.ENABLE_DISABLE.Value = true;
            Assert.Equal(new byte[] { 0x00, 0x00, 0x01, 0x00, 0x80, 0x00, 0x00, 0x02, 0x02 }, ((ByteArrayValue)simulation.DeviceValue).Value);
            // Eight bytes, one short of the nine-byte layout, are rejected.
            Assert.ThrowsAny<Exception>(() => simulation.DeviceValue = new ByteArrayValue(new byte[8]));

            // DS-65 is a status byte followed by a big-endian IEEE float. 0x41200000 reads as
            // 10.0, and -2.5 is written as 0xC0200000 with the status byte kept.
            block.OUT.DeviceValue = new ByteArrayValue(new byte[] { 0x80, 0x41, 0x20, 0x00, 0x00 });
            Assert.Equal(0x80, (int)block.OUT.Status.Value);
            Assert.Equal(10.0, block.OUT.Value.Value);
            block.OUT.Value.Value = -2.5;
            Assert.Equal(new byte[] { 0x80, 0xC0, 0x20, 0x00, 0x00 }, ((ByteArrayValue)block.OUT.DeviceValue).Value);
        }
    

        [Fact]
        public void WriteLockCanBeSetOnlyWithTheSoftWriteLockFeatureSelected()
        {
            // Before FEATURES_SEL has been read, the command starts read-only.
            OosOnlyBlock block = DecoratedBlock();
            Assert.False(block.ActivateWriteLock.IsDAWritable);

            // Reports is set in both cases, so the hard write-lock case differs from the soft one
            // by a single bit, and only SoftWriteLock opens the command.
            block.FFResourceBlockParameters.FEATURES_SEL.DeviceValue = new U32Value((uint)(EResourceFeatures.Reports | EResourceFeatures.SoftWriteLock));
            Assert.True(block.ActivateWriteLock.IsDAWritable);

            block.FFResourceBlockParameters.FEATURES_SEL.DeviceValue = new U32Value((uint)(EResourceFeatures.Reports | EResourceFeatures.HardWriteLock));
            Assert.False(block.ActivateWriteLock.IsDAWritable);
        }
    }
}
