using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Services.Units;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment {
    /// <summary>
    /// Offline alarm settings for the segment signal level: warning record, high-alarm enable flag,
    /// limit and hysteresis.
    /// </summary>
    public class H1_SIGNAL_LEVEL_MAX_OfflineContainer : DataObjectContainerBase {
        [DeviceParameterWritable("H1_SIGNAL_LEVEL_HI_MR")]
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.FullRefresh)]
        public H1_SIGNAL_LEVEL_MAX_WarningConfigRecord WarningHigh = null;

        /// <summary>
        /// Stored as a U8 on the device and shown as a boolean. It can only be written while the
        /// block is Out of Service, and a write triggers a full refresh.
        /// </summary>
        [ConstantBooleanDefault(true)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "AlarmHighEnabled", "b8f36326-9c05-4afb-bf18-002983d5807d", "Alarm High Enabled", "Alarm parameter")]
        [ConstantDeviceFilter(typeof(U8ToBoolean))]
        [DeviceParameterWritable("H1_SIGNAL_LEVEL_HI_HI_OOS")]
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.FullRefresh)]
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [Persistent()]
        [NoConstraints()]
        public BooleanDataObject AlarmHighEnabled;

        /// <summary>
        /// Defaults to 1200 µV rms and has no min or max bounds, unlike the noise limit.
        /// </summary>
        [ConstantUnit(UnitEnum.microvolt_rms)]
        [ConstantDoubleDefault(1200.0)]
        [NoConstraints()]
        public DoubleDataObject AlarmHighLimit;

        /// <summary>
        /// Hysteresis in µV rms, default 50. Nothing here ties it to the limit or keeps it below
        /// the limit.
        /// </summary>
        [ConstantUnit(UnitEnum.microvolt_rms)]
        [NoConstraints()]
        [ConstantDoubleDefault(50.0)]
        public DoubleDataObject Hysteresis;
    }
}
