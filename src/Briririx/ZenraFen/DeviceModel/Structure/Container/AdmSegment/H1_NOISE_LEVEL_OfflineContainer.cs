/*
 * Declares, through attributes alone, the offline settings of a noise high alarm: a warning
 * record, an enable flag mapped to a writable device parameter, and a limit and hysteresis in
 * percent. It matches the jitter container in layout. Unlike that one, it puts explicit bounds on
 * the limit.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Services.Units;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment {
    public class H1_NOISE_LEVEL_OfflineContainer : DataObjectContainerBase {
        /// <summary>
        /// Starts as null and is tied to device parameter "H1_NOISE_HI_MR", so readers must allow
        /// for null.
        /// </summary>
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.FullRefresh)]
        [DeviceParameterWritable("H1_NOISE_HI_MR")]
        public H1_NOISE_LEVEL_WarningHighConfigRecord WarningHigh = null;

        /// <summary>
        /// Default true; the device value goes through U8ToBoolean, and writes are tied to the OOS
        /// block mode.
        /// </summary>
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "AlarmHighEnabled", "86a17b35-0d82-47ce-a8e3-15e87d252bf2", "Alarm High Enabled", "Alarm parameter")]
        [DeviceParameterWritable("H1_NOISE_HI_HI_OOS")]
        [ConstantBooleanDefault(true)]
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.FullRefresh)]
        [ConstantDeviceFilter(typeof(U8ToBoolean))]
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [Persistent()]
        [NoConstraints()]
        public BooleanDataObject AlarmHighEnabled;

        /// <summary>
        /// Defaults to 100% with both the normal and the absolute range set to 0 through 1000, even
        /// though NoConstraints is also applied.
        /// </summary>
        [ConstantUnit(UnitEnum.Percent)]
        [ConstantDoubleDefault(100.0)]
        [ConstantDoubleMax(1000.0)]
        [ConstantDoubleMin(0.0)]
        [ConstantDoubleAbsMax(1000.0)]
        [NoConstraints()]
        [ConstantDoubleAbsMin(0.0)]
        public DoubleDataObject AlarmHighLimit;

        /// <summary>
        /// Defaults to 25% and carries no min or max bounds, so nothing here keeps it below the
        /// limit.
        /// </summary>
        [ConstantDoubleDefault(25.0)]
        [ConstantUnit(UnitEnum.Percent)]
        [NoConstraints()]
        public DoubleDataObject Hysteresis;
    }
}
