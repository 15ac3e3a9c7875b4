/*
 * Checks how a segment's status word, an alarm filter, the last alarm time and an error block turn
 * into a status list entry, its text and the segment and system NAMUR states. The Status helper
 * wraps GetSystemStatus and returns whether the entry is listed, with the localized text as a
 * plain string.
 */
using System;
using Briririx.DataTypes;
using Briririx.Services.CommonLibrary;
using BrinoLin.Infrastructure.Localization;
using PrireLin.DataTypes;
using Xunit;

namespace Suite.Tests.Briririx
{
    public class AdmSystemStatusTests
    {
        /// <summary>
        /// A null lastAlarm is passed as a false has-value flag with DateTime.MinValue, so "no
        /// alarm time" never relies on a real date.
        /// </summary>
        private static bool Status(uint state, int segment, EAlarmFilter filter, DateTime? lastAlarm, byte[] errorInfo,
            out string text, out ENamurStatus segmentStatus, out ENamurStatus systemStatus)
        {
            LocalizedString result;
            LocalizedImage icon;
            bool listed = AdmSystemStatusCalculation.GetSystemStatus(state, segment, filter, lastAlarm.HasValue,
                lastAlarm ?? DateTime.MinValue, errorInfo, out result, out icon, out segmentStatus, out systemStatus);
            text = result.ToString();
            return listed;
        }

        [Fact]
        public void SegmentAlarmIsListed()
        {
            string text;
            ENamurStatus segment, system;
            // segment 2 enabled (bit 22) with its alarm bit (bit 10)
            bool listed = Status((1u << 22) | (1u << 10), 2, EAlarmFilter.NoFilter, null, null, out text, out segment, out system);

            Assert.True(listed);
            Assert.Equal("Alarm", text);
            Assert.Equal(ENamurStatus.OutOfSpecification, segment);
            // The segment's alarm only reaches the segment status; the system status stays Ok.
            Assert.Equal(ENamurStatus.Ok, system);
        }

        [Fact]
        public void DisabledSegmentIsAGoodState()
        {
            string text;
            ENamurStatus segment, system;

            // With no enable bit set, segment 1 is reported as disabled, and NoFilter still lists
            // it.
            Assert.True(Status(0, 1, EAlarmFilter.NoFilter, null, null, out text, out segment, out system));
            Assert.Equal("Segment Disabled", text);
            Assert.Equal(ENamurStatus.Disabled, segment);
            // The same disabled segment is left out once the filter asks for current alarms only.
            Assert.False(Status(0, 1, EAlarmFilter.OnlyCurrentAlarms, null, null, out text, out segment, out system));
        }

        [Fact]
        public void GoodSegmentIsListedOnlyWithinTheFilterTime()
        {
            string text;
            ENamurStatus segment, system;
            // Bit 20 is the enable bit for segment 0, as bit 22 is for segment 2 above.
            uint enabled = 1u << 20;

            // An alarm 30 minutes old falls inside LastHour, so the good segment is listed.
            Assert.True(Status(enabled, 0, EAlarmFilter.LastHour, DateTime.Now.AddMinutes(-30), null, out text, out segment, out system));
            // Two hours old is outside LastHour, so the segment is not listed.
            Assert.False(Status(enabled, 0, EAlarmFilter.LastHour, DateTime.Now.AddHours(-2), null, out text, out segment, out system));
            // With no alarm time at all, not even the wider LastDay filter lists it.
            Assert.False(Status(enabled, 0, EAlarmFilter.LastDay, null, null, out text, out segment, out system));
        }

        [Fact]
        public void LockedPortNamesThePeerAddress()
        {
            string text;
            ENamurStatus segment, system;
            // The last four bytes are the peer whose address the expected text quotes.
            byte[] errorInfo = { 0x20, 0x00, 0x04, 0x01, 192, 168, 0, 7 };

            // Status word 0x20000 makes the calculation read errorInfo and report the port-locked
            // failure at system level.
            Status(0x20000, 0, EAlarmFilter.NoFilter, null, errorInfo, out text, out segment, out system);

            Assert.Equal("Opening ALVATEC Port failed (locked by 192.168.0.7)", text);
            Assert.Equal(ENamurStatus.Failure, system);
        }
    }
}
