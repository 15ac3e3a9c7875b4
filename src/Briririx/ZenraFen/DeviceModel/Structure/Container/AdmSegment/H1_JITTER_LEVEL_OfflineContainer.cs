/*
 * Declares, through attributes alone, the offline settings of a jitter high alarm: a warning
 * record and an enable flag, both tied to named device parameters, plus a limit and a hysteresis
 * in microseconds. There are no methods; the attributes set each value's defaults, units and
 * device mapping.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Services.Units;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment {
    public class H1_JITTER_LEVEL_OfflineContainer : DataObjectContainerBase {
        /// <summary>
        /// Starts as null and is tied to device parameter "H1_JITTER_HI_MR" with a full-refresh
        /// context entry, so readers must allow for null.
        /// </summary>
        [DeviceParameterWritable("H1_JITTER_HI_MR")]
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.FullRefresh)]
        public H1_JITTER_LEVEL_WarningHighConfigRecord WarningHigh = null;

        /// <summary>
        /// The device side is converted through U8ToBoolean, the default is true, and writes are
        /// tied to the OOS block mode.
        /// </summary>
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "AlarmHighEnabled", "96940ee8-560c-4de2-a036-f26865994f2f", "Alarm High Enabled", "Alarm parameter")]
        [DeviceParameterWritable("H1_JITTER_HI_HI_OOS")]
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.FullRefresh)]
        [ConstantBooleanDefault(true)]
        [NoConstraints()]
        [ConstantDeviceFilter(typeof(U8ToBoolean))]
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [Persistent()]
        public BooleanDataObject AlarmHighEnabled;

        /// <summary>
        /// Defaults to 3.2 µs and is formatted with one decimal place; it has no min or max bounds.
        /// </summary>
        [ConstantDoubleDefault(3.2)]
        [ConstantUnit(UnitEnum.Microsecond)]
        [ConstantFormatString("{0:0.0}")]
        [NoConstraints()]
        public DoubleDataObject AlarmHighLimit;

        /// <summary>
        /// Defaults to 0.5 µs; nothing here ties it to the limit or keeps it below the limit.
        /// </summary>
        [ConstantDoubleDefault(0.5)]
        [ConstantUnit(UnitEnum.Microsecond)]
        [ConstantFormatString("{0:0.0}")]
        [NoConstraints()]
        public DoubleDataObject Hysteresis;
    }
}
