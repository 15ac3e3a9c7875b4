/*
 * Holds the offline copy of one signal level set: low and high warning records, two alarm enable
 * flags, and percent-of-range alarm limits and hysteresis. The warning records and the enable
 * flags name device parameters with a {0} placeholder, so the same container serves any instance
 * whose number goes into that slot. Each of them is also tagged with the Enabled refresh type.
 * Both enable flags pass through a U8ToBoolean filter, default to true, are persistent and can be
 * written only in OOS block mode.
 */
using PrireLin.Frameworks.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects;
using PrireLin;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Infrastructure;
using PrireLin.Services.ProtocolSpecific.FF;
using PrireLin.Services.Units;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmNode
{
    public class DeviceSignalLevelOfflineContainer : DataObjectContainerBase
    {
        /// <summary>
        /// The dependency paths declared on DeviceSignalLevelRecordHigh reach this field by the
        /// name WarningLow, so renaming it cuts the link between the two warning limits.
        /// </summary>
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Enabled)]
        [DeviceParameterWritable("DEVICE_{0}_SIGNAL_LEVEL_LO_MR", DeviceAccessFilter = typeof(FDStaticDeviceAccessFilter))]
        public DeviceSignalLevelRecordLow WarningLow;

        /// <summary>
        /// DeviceSignalLevelRecordLow refers to this field as WarningHigh when it bounds the low
        /// warning.
        /// </summary>
        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Enabled)]
        [DeviceParameterWritable("DEVICE_{0}_SIGNAL_LEVEL_HI_MR", DeviceAccessFilter = typeof(FDStaticDeviceAccessFilter))]
        public DeviceSignalLevelRecordHigh WarningHigh;

        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Enabled)]
        [DeviceParameterWritable("DEVICE_{0}_SIGNAL_LEVEL_LO_LO_OOS", DeviceAccessFilter = typeof(FDStaticDeviceAccessFilter))]
        [ConstantDeviceFilter(typeof(PrireLin.Frameworks.DataObjects.Filters.U8ToBoolean))]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "AlarmLowEnabled", "ff11f822-6bde-4568-ad2e-02d88efce59b", "Alarm Low Enabled", "Label Node Signal Level Alarm Low Enabled")]
        [ConstantBooleanDefault(true)]
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [NoConstraints]
        [Persistent]
        public BooleanDataObject AlarmLowEnabled;

        [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Enabled)]
        [DeviceParameterWritable("DEVICE_{0}_SIGNAL_LEVEL_HI_HI_OOS", DeviceAccessFilter = typeof(FDStaticDeviceAccessFilter))]
        [ConstantDeviceFilter(typeof(PrireLin.Frameworks.DataObjects.Filters.U8ToBoolean))]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "AlarmHighEnabled", "5acd4683-2b9b-4089-b09d-20db4d0087e2", "Alarm High Enabled", "Label Node Signal Level Alarm High Enabled")]
        [ConstantBooleanDefault(true)]
        [DAWritableInBlockMode(EBlockMode.OOS)]
        [NoConstraints]
        [Persistent]
        public BooleanDataObject AlarmHighEnabled;

        /// <summary>
        /// The limits and the hysteresis carry a unit and a default but no device parameter
        /// attribute. The defaults are 200 for low, 1200 for high and 50 for hysteresis, all in
        /// percent of range.
        /// </summary>
        [ConstantUnit(UnitEnum.PERCENT_OF_RANGE)]
        [ConstantDoubleDefault(200)]
        [NoConstraints]
        public DoubleDataObject AlarmLowLimit;

        [ConstantUnit(UnitEnum.PERCENT_OF_RANGE)]
        [ConstantDoubleDefault(1200)]
        [NoConstraints]
        public DoubleDataObject AlarmHighLimit;

        /// <summary>
        /// Both warning records read this value through their ^.Hysteresis dependency path, so it
        /// must keep this name.
        /// </summary>
        [ConstantUnit(UnitEnum.PERCENT_OF_RANGE)]
        [ConstantDoubleDefault(50)]
        [NoConstraints]
        public DoubleDataObject Hysteresis;
    }
}
