using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using Briririx.DataTypes;
using Xunit;

namespace Suite.Tests.AdmDeviceModel
{
    /// <summary>
    /// The trunk alarm of an ADM segment (010's ApplicableAndDeviceAccessIfArgumentsAreApplicable):
    /// applicable, and read from the device, only while the device supports trunk alarms and the
    /// board is neither a DART nor a standalone board; a virtual parameter keeps its device access.
    /// </summary>
    public class TrunkAlarmApplicabilityTests
    {
        public class Segment : DataObjectContainerBase
        {
            [NoConstraints]
            public BooleanDataObject SupportsTrunkAlarms;

            [NoConstraints]
            public BooleanDataObject IsNotDartOrStandaloneBoard;

            [ApplicableAndDeviceAccessIfArgumentsAreApplicable("SupportsTrunkAlarms", "IsNotDartOrStandaloneBoard")]
            [DeviceParameter]
            [NoConstraints]
            public BooleanDataObject H1_TRUNKALARM;

            [ApplicableAndDeviceAccessIfArgumentsAreApplicable("SupportsTrunkAlarms")]
            [DeviceParameter]
            [VirtualDeviceParameter]
            [NoConstraints]
            public BooleanDataObject H1_TRUNKALARM_DETECTED;
        }

        [Fact]
        public void AnyArgumentNotApplicableMakesTheAlarmNotApplicableAndDeniesDeviceAccess()
        {
            Segment segment = new Segment();
            segment.Decorate(null, false, null, true);
            Assert.False(segment.H1_TRUNKALARM.IsNotApplicable);
            Assert.False(segment.H1_TRUNKALARM.IsDeviceAccessDenied);

            segment.IsNotDartOrStandaloneBoard.IsNotApplicable = true;
            Assert.True(segment.H1_TRUNKALARM.IsNotApplicable);
            Assert.True(segment.H1_TRUNKALARM.IsDeviceAccessDenied);

            segment.IsNotDartOrStandaloneBoard.IsNotApplicable = false;
            Assert.False(segment.H1_TRUNKALARM.IsNotApplicable);
            Assert.False(segment.H1_TRUNKALARM.IsDeviceAccessDenied);

            segment.SupportsTrunkAlarms.IsNotApplicable = true;
            Assert.True(segment.H1_TRUNKALARM_DETECTED.IsNotApplicable);
            Assert.False(segment.H1_TRUNKALARM_DETECTED.IsDeviceAccessDenied);
        }

        /// <summary>
        /// The same rule as the reports rate a segment by (TopologyRules, from the combined board type
        /// the device reports: board type in the high byte): trunk alarms on a board that detects them,
        /// where the topology settings are ignored or a surge protector is attached.
        /// </summary>
        [Fact]
        public void ACombinedBoardTypeSupportsTrunkAlarmsByItsBoardTypeAndTheTopology()
        {
            BoardCombinedTypeEnumList.BoardTypeEnum dart = (BoardCombinedTypeEnumList.BoardTypeEnum)(((int)BoardTypeEnumList.BoardTypeEnum.Dart << 8) | 2);
            BoardCombinedTypeEnumList.BoardTypeEnum bis = (BoardCombinedTypeEnumList.BoardTypeEnum)(((int)BoardTypeEnumList.BoardTypeEnum.BIS << 8) | 2);
            uint surgeProtector = (uint)TopologyOptionsEnum.SurgeProtectorAttached;

            Assert.False(TopologyRules.BoardTypeSupportsTrunkAlarm(dart));
            Assert.True(TopologyRules.BoardTypeSupportsTrunkAlarm(bis));
            Assert.False(TopologyRules.TrunkAlarmSupported(true, surgeProtector, dart));
            Assert.True(TopologyRules.TrunkAlarmSupported(false, surgeProtector, bis));
            Assert.True(TopologyRules.TrunkAlarmSupported(true, 0, bis));
            Assert.False(TopologyRules.TrunkAlarmSupported(false, 0, bis));
        }
    }
}
