/*
 * Defines the online view of the H1 voltage. It holds the device value H1_U and four low/high
 * alarm and warning state flags, and it applies rules that make the value and the inherited
 * WarningLow and WarningHigh members depend on BOARD_TYPE through NotApplicableOnDartBoard. The
 * session subclass adds nothing beyond the session-only marking.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.ProtocolSpecific.FF;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
    /// <summary>
    /// WarningLow and WarningHigh are named by string and get the same propagation inhibition and
    /// board-type dependency as Actual, so all three stay consistent only while these names match
    /// the inherited members.
    /// </summary>
    [DeviceModelOnlyContainer]
    [ApplyTo("WarningLow", typeof(ApplicablePropagationInhibitedAttribute))]
    [ApplyTo("WarningLow", typeof(DependencyAttribute), typeof(NotApplicableOnDartBoard), "^.^.System.BOARD_TYPE")]
    [ApplyTo("WarningHigh", typeof(ApplicablePropagationInhibitedAttribute))]
    [ApplyTo("WarningHigh", typeof(DependencyAttribute), typeof(NotApplicableOnDartBoard), "^.^.System.BOARD_TYPE")]
    public class H1_U_OnlineContainer : H1_U_OfflineContainer
    {
        /// <summary>
        /// Voltage in V DC, read as a float and shown with one decimal; for example, 18.25 is
        /// shown as 18.3.
        /// </summary>
        [NoConstraints]
        [DeviceParameter("H1_U")]
        [ConstantUnit(PrireLin.Services.Units.UnitEnum.VoltageDirectCurrent)]
        [ConstantDeviceFilter(typeof(FloatToDouble))]
        [ConstantFormatString("{0:0.0}")]
        [ApplicablePropagationInhibited]
        [Dependency(typeof(NotApplicableOnDartBoard), "^.^.System.BOARD_TYPE")]
        public DoubleDataObject Actual;

        /// <summary>
        /// One flag for each combination of severity and direction; none of the four names a device
        /// parameter or has constraints.
        /// </summary>
        [NoConstraints]
        [VirtualDeviceParameter]
        public BooleanDataObject AlarmLowState;

        [NoConstraints]
        [VirtualDeviceParameter]
        public BooleanDataObject AlarmHighState;

        [NoConstraints]
        [VirtualDeviceParameter]
        public BooleanDataObject WarningLowState;

        [NoConstraints]
        [VirtualDeviceParameter]
        public BooleanDataObject WarningHighState;
    }

    [SessionOnlyContainer]
    public class H1_U_OnlineSessionContainer : H1_U_OnlineContainer
    {
    }
}
