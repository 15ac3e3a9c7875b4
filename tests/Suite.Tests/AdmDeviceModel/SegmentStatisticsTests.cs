/*
 * Covers two parts of the device model: a percentage rule that derives an error rating string from
 * three frame counters, and a record that maps four segment enable flags onto one 16 bit device
 * value. The rating test pins the thread culture to the invariant one and restores it in finally,
 * because the expected strings depend on the decimal separator. The segment test first sets the
 * device value and then a single flag, so reading and writing are checked against the same bit
 * layout.
 */
using System.Globalization;
using System.Threading;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Xunit;

namespace Suite.Tests.AdmDeviceModel
{
    /// <summary>
    /// Jobs of the ADM device model (010) on a segment: the error rating of its statistics, calculated
    /// from the frame counters as the statistics container declares it, and the segment enable flags
    /// read from the device and written back as one 16 bit value.
    /// </summary>
    public class SegmentStatisticsTests
    {
        public class Statistics : DataObjectContainerBase
        {
            public U32DataObject D_H1_RECEIVED_FRAMES;
            public U32DataObject D_H1_CRC_ERRORS;
            public U32DataObject D_H1_FRAMING_ERRORS;

            /// <summary>
            /// With every counter at zero the rating reads "0 %", the second format; once frames
            /// are counted it reads with one decimal, as in the first format.
            /// </summary>
            [ParameterDependency(typeof(PercentageCalculationRule), new object[] { "{1:0.0 %}", "{1:0 %}" },
                new string[] { "D_H1_RECEIVED_FRAMES", "D_H1_CRC_ERRORS", "D_H1_FRAMING_ERRORS" }), NoConstraints]
            public StringDataObject CurrentErrorRating;
        }

        public class Segment : DataObjectContainerBase
        {
            public SegmentStateRecordDataObject SegmentState;
        }

        [Fact]
        public void ErrorRatingFollowsTheFrameCounters()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under a culture with a decimal comma the rating would read "1,0 %" and the assertion
            // would fail.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Statistics statistics = new Statistics();
                statistics.Decorate(null, false, null, true);
                Assert.Equal("0 %", statistics.CurrentErrorRating.Value);

                statistics.D_H1_RECEIVED_FRAMES.Value = 1000;
                statistics.D_H1_CRC_ERRORS.Value = 7;
                statistics.D_H1_FRAMING_ERRORS.Value = 3;
                // (7 CRC + 3 framing errors) / 1000 frames = 1 %, shown with one decimal as "1.0
                // %".
                Assert.Equal("1.0 %", statistics.CurrentErrorRating.Value);
                Assert.False(statistics.CurrentErrorRating.IsNotApplicable);

                // A counter the device does not deliver (all bits set) makes the rating not applicable.
                statistics.D_H1_CRC_ERRORS.Value = uint.MaxValue;
                // The uint.MaxValue counter replaces the percentage with "-" rather than giving a
                // huge rating.
                Assert.Equal("-", statistics.CurrentErrorRating.Value);
                Assert.True(statistics.CurrentErrorRating.IsNotApplicable);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SegmentStateIsReadAndWrittenAsOneDeviceValue()
        {
            Segment segment = new Segment();
            segment.Decorate(null, false, null, true);
            // The member's Name carries the record's field name as a prefix, so members of
            // different records stay apart.
            Assert.Equal("SegmentState.Segment2Enabled", segment.SegmentState.Segment2Enabled.Name);

            // 0x05 is binary 0101: bit 0 sets Segment0Enabled and bit 2 sets Segment2Enabled,
            // while bits 1 and 3 stay clear.
            segment.SegmentState.DeviceValue = new U16Value(0x05);
            Assert.True(segment.SegmentState.Segment0Enabled.Value);
            Assert.False(segment.SegmentState.Segment1Enabled.Value);
            Assert.True(segment.SegmentState.Segment2Enabled.Value);
            Assert.False(segment.SegmentState.Segment3Enabled.Value);

            // Setting bit 3 adds 0x08 to the 0x05 read before, giving 0x0D, so the other flags
            // keep their device state.
            segment.SegmentState.Segment3Enabled.Value = true;
            Assert.Equal((ushort)0x0D, ((U16Value)segment.SegmentState.DeviceValue).Value);
        }
    }
}
