using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using Xunit;

namespace Suite.Tests.AdmDeviceModel
{
    /// <summary>
    /// The diagnostic state an ADM item shows (010's DiagnosticSegmentStateCalculationRule): a disabled
    /// item shows disabled (with failure if it has one), an enabled one its worst state (failure, then
    /// alarm, then warning), and an item of another segment than the one shown only as belonging there.
    /// </summary>
    public class DiagnosticStateTests
    {
        [Fact]
        public void WorstStateOfTheItemIsShown()
        {
            Assert.Equal(ExtendedNamurStatus.DisabledFailure, DiagnosticSegmentStateCalculationRule.Calculate(1, 1, true, false, true, true, true));
            Assert.Equal(ExtendedNamurStatus.Disabled, DiagnosticSegmentStateCalculationRule.Calculate(1, 1, true, false, true, true, false));
            Assert.Equal(ExtendedNamurStatus.IsInMyErrorSegment, DiagnosticSegmentStateCalculationRule.Calculate(1, 1, true, true, true, true, true));
            Assert.Equal(ExtendedNamurStatus.IsInMyAlarmSegment, DiagnosticSegmentStateCalculationRule.Calculate(1, 1, true, true, true, true, false));
            Assert.Equal(ExtendedNamurStatus.IsInMyWarningSegment, DiagnosticSegmentStateCalculationRule.Calculate(1, 1, true, true, false, true, false));
            Assert.Equal(ExtendedNamurStatus.IsInMyOkSegment, DiagnosticSegmentStateCalculationRule.Calculate(1, 1, true, true, false, false, false));
        }

        [Fact]
        public void ItemsOfAnotherSegmentShowOnlyWhereTheyBelong()
        {
            Assert.Equal(ExtendedNamurStatus.IsInOtherAlarmSegment, DiagnosticSegmentStateCalculationRule.Calculate(1, 2, true, true, true, false, false));
            Assert.Equal(ExtendedNamurStatus.IsInOtherOkSegment, DiagnosticSegmentStateCalculationRule.Calculate(1, 2, true, true, false, false, false));
            // Without the UI mode every segment counts as the one shown.
            Assert.Equal(ExtendedNamurStatus.IsInMyAlarmSegment, DiagnosticSegmentStateCalculationRule.Calculate(1, 2, false, true, true, false, false));
        }
    }
}
