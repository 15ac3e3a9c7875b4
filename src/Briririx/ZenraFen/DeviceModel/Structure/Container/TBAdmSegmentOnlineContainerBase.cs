using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;

using Briririx.DataTypes.ZenraFen;
using Briririx.ZenraFen.DeviceModel.DataObjects;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    /// <summary>
    /// What the online segment containers (TBAdmSegmentOnlineContainer of the device model and
    /// TBAdmSegmentOnlineSessionContainer of the sessions) share beyond the segment's constants and
    /// topology of the offline base: the configured (18, as offline) and unconfigured (18, the rows
    /// the segment view shows) field devices, the segment alarm and non-commissioned status bitmaps
    /// (SegmentAlarmsEnum, SegmentNonCommStatusEnum) with the power supply and trunk alarm states that
    /// SegmentSubscriber splits out of the alarms, the segment mode as the resource block's
    /// SEGMENT_MODE_INFO gives it (split per segment by AdmSegmentModeSplitter), the expert system, and
    /// what the device model keeps across connections: the segment's identifier in the frame's
    /// topology (tag import) and the date of the last history export.
    /// </summary>
    public abstract class TBAdmSegmentOnlineContainerBase : TBAdmSegmentOfflineContainerBase
    {
        [DataObjectContainerArray(18)]
        public TBAdmFDConfiguredOnlineContainer[] FDConfigured;

        [DataObjectContainerArray(18)]
        public TBAdmFDUnconfiguredOnlineContainer[] FDUnconfigured;

        [DeviceParameter]
        [DynamicEnumerationEnum(typeof(SegmentAlarmsEnum))]
        [NoConstraints]
        public BitEnumerationDataObject H1_SEGMENT_ALARMS;

        [DeviceParameter]
        [DynamicEnumerationEnum(typeof(SegmentNonCommStatusEnum))]
        [NoConstraints]
        public BitEnumerationDataObject H1_SEGMENT_NONCOMM_STATUS;

        [VirtualDeviceParameter]
        [NoConstraints]
        public BooleanDataObject PS_A_OOS;

        [VirtualDeviceParameter]
        [NoConstraints]
        public BooleanDataObject PS_B_OOS;

        [VirtualDeviceParameter]
        [NoConstraints]
        public BooleanDataObject TRUNK_ALARM_OOS;

        [VirtualDeviceParameter]
        [ConstantDeviceFilter(typeof(U8ToI32))]
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<SegmentModeEnum> RB_H1_MODE;

        [DeviceParameter]
        [NoConstraints]
        public SegmentExpertSystemRecord EXPERT_SYSTEM;

        /// <summary>Number of field devices active on the segment (the topology limits depend on it).</summary>
        [DeviceParameter]
        [NoConstraints]
        public U8DataObject H1_NUM_ACTIVE_NODES;

        /// <summary>Whether there is communication on the segment (U8 on the device, as H1_TRUNK_ALARM).</summary>
        [DeviceParameter]
        [ConstantDeviceFilter(typeof(U8ToBoolean))]
        [NoConstraints]
        public BooleanDataObject H1_COMMUNICATION_ACTIVE;

        [OnlinePersistent]
        [NoConstraints]
        public StringDataObject FrameTopologyIdentifier;

        [ConstantLabel("Briririx.Adm.DeviceModel", "HistoryExport_LastExportDate", "932287b6-c744-43a2-902d-bde36bc1ed12", "Last export date", "Indicates the date of the last valid history data export process.")]
        [OnlinePersistent]
        [NoConstraints]
        public DateTimeDataObject LastHistoryExportDate;
    }
}
