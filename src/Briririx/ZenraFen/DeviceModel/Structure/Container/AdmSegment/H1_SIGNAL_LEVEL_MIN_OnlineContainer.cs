/*
 * Adds the online members for the minimum H1 signal level to the offline container it extends: a
 * measured value plus low alarm and low warning flags. The session subclass adds no members and
 * only carries the session-only marking.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.ProtocolSpecific.FF;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
    [DeviceModelOnlyContainer]
    public class H1_SIGNAL_LEVEL_MIN_OnlineContainer : H1_SIGNAL_LEVEL_MIN_OfflineContainer
    {
        /// <summary>
        /// Read from device parameter H1_SIGNAL_LEVEL_MIN as a U16, converted to double, and always
        /// in microvolt rms.
        /// </summary>
        [NoConstraints]
        [DeviceParameter("H1_SIGNAL_LEVEL_MIN")]
        [ConstantUnit(PrireLin.Services.Units.UnitEnum.microvolt_rms)]
        [ConstantDeviceFilter(typeof(U16ToDouble))]
        public DoubleDataObject Actual;

        /// <summary>
        /// Both flags carry no device parameter name and no constraints.
        /// </summary>
        [NoConstraints]
        [VirtualDeviceParameter]
        public BooleanDataObject AlarmLowState;

        [NoConstraints]
        [VirtualDeviceParameter]
        public BooleanDataObject WarningLowState;
    }

    [SessionOnlyContainer]
    public class H1_SIGNAL_LEVEL_MIN_OnlineSessionContainer : H1_SIGNAL_LEVEL_MIN_OnlineContainer
    {
    }

}
