using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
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
    }
}
