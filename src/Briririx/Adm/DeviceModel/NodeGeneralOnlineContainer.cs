using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using static Briririx.DataTypes.NodePolarityEnumList;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Class NodeGeneralOnlineContainer.
    /// </summary>
    public abstract class NodeGeneralOnlineContainer : DataObjectContainerBase
    {
        /// <summary>
        /// Node diagnostic state in accordance with NAMUR NE107
        /// </summary>
        [VirtualDeviceParameter]
        [NodeItemApplicable("^.IsListEntryValid")]
        public NodeStatusRecordDataObject STATUS;

        /// <summary>
        /// The extended NAMUR status for network nodes (Symptom and Diagnosis)
        /// </summary>
        [VirtualDeviceParameter]
        [NoConstraints]
        [ConstantHelp("Briririx.Adm.DeviceModel", "NodeDiagnosticState.Help", "1b8ad7c5-b548-4259-a78c-a93991fe9eee", "Summarized diagnostic state of the node.", "Device Model Parameter")]
        [Dependency(typeof(DiagnosticSegmentStateCalculationRule), "^.^.^.^.UIMode.SegmentId", "^.^.^.^.UIMode.Enabled", "STATUS.ConfiguredNodeAddressSet", "STATUS.AlarmActive", "STATUS.WarningActive", "STATUS.NodeActive")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "NodeDiagnosticState.Label", "6c75c334-8aba-4d54-8f04-158559818a00", "Node State", "Device Model Parameter")]
        public ExtendedNamurStatusDataObject DiagnosticState;
        
        /// <summary>
        /// Alive list appearances.
        /// </summary>
        [NoConstraints]
        [ConstantLabel("Briririx.Adm.DeviceModel", "NodeLiveListAppearances.Label", "c55e3a47-e7b6-48c1-a0de-2c8f29a3058f", "Node Live List Appearances", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "NodeLiveListAppearances.Help", "a9671fe6-9131-4f84-8191-6ccd051301ed", "Number of times the node has changed its state from inactive to active.", "Device Model Parameter")]
        [NodeItemApplicable("^.IsListEntryValid", "^.IsListEntryInRefList")]
        [VirtualDeviceParameter]
        public U16DataObject LIVE_LIST_APPEARANCES;

        /// <summary>
        /// Foundation Fieldbus Token Misses.
        /// </summary>
        [NoConstraints]
        [NodeItemApplicable("^.IsListEntryValid", "^.IsListEntryInRefList", "$.Management.C_FIELDBUS_TYPE", FieldbusTypeEnum.FF)]
        [ConstantLabel("Briririx.Adm.DeviceModel", "NodeFFTokenMisses.Label", "44d0e73c-63c2-4b09-8692-4c11a3de703a", "Number of FF Token Misses", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "NodeFFTokenMisses.Help", "98d041ca-0028-4ceb-a8e4-a0878a84b1c7", "Number of Foundation Fielbus Token Misses", "Device Model Parameter")]
        [VirtualDeviceParameter]
        public U16DataObject FF_TOKEN_MISSES;

        /// <summary>
        /// The node polarity.
        /// </summary>
        
        [NoConstraints]
        [VirtualDeviceParameter]
        [ConstantLabel("Briririx.Adm.DeviceModel", "NodePolarity.Label", "8dfc3fa5-5671-444e-8174-99df340a713f", "Polarity", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "NodePolarity.Help", "48e4e2d8-b12f-4b47-b35d-e322288decdb", "Node Polarity", "Device Model Parameter")]
        [NodeItemApplicable("^.IsListEntryValid", "^.IsListEntryInRefList")]
        [ConstantEnumerationDefault(255)]
        public GenericNonExtendableEnumerationDataObject<NodePolarityEnum> POLARITY;

        
        /// <summary>
        /// Foundation Fieldbus Token Misses historical.
        /// </summary>
        [NodeItemApplicable(AdmCapabilities.SupportsFFdiagnosis, "^.IsListEntryValid", "^.IsListEntryInRefList", "$.Management.C_FIELDBUS_TYPE", FieldbusTypeEnum.FF)]
        [NoConstraints]
        [VirtualDeviceParameter]
        public U16DataObject FF_TOKEN_MISSES_BM_HIS_ACT;
        
        /// <summary>
        /// Foundation Fieldbus failed pass through_ frames bitmask historical active.
        /// </summary>
        [NoConstraints]
        [VirtualDeviceParameter]
        [NodeItemApplicable(AdmCapabilities.SupportsFFdiagnosis, "^.IsListEntryValid", "^.IsListEntryInRefList", "$.Management.C_FIELDBUS_TYPE", FieldbusTypeEnum.FF)]
        public U32DataObject FF_PT_FRAMES_BM_HIS_ACT;

        /// <summary>
        /// Foundation Fieldbus Token Misses historical last.
        /// </summary>
        [NoConstraints]
        [NodeItemApplicable(AdmCapabilities.SupportsFFdiagnosis, "^.IsListEntryValid", "^.IsListEntryInRefList", "$.Management.C_FIELDBUS_TYPE", FieldbusTypeEnum.FF)]
        [VirtualDeviceParameter]
        public U16DataObject FF_TOKEN_MISSES_BM_HIS_LAST;

        /// <summary>
        /// Foundation Fieldbus failed pass through_ frames bitmask historical last.
        /// </summary>
        [NodeItemApplicable(AdmCapabilities.SupportsFFdiagnosis, "^.IsListEntryValid", "^.IsListEntryInRefList", "$.Management.C_FIELDBUS_TYPE", FieldbusTypeEnum.FF)]
        [NoConstraints]
        [VirtualDeviceParameter]
        public U32DataObject FF_PT_FRAMES_BM_HIS_LAST;

        /// <summary>
        /// The extended NAMUR status for network nodes (Symptom and Diagnosis)
        /// </summary>
        [NodeItemApplicable(AdmCapabilities.SupportsRSDiag, "^.IsListEntryValid", "^.IsListEntryInRefList")]
        [NoConstraints]
        [VirtualDeviceParameter]
        [ConstantHelp("Briririx.Adm.DeviceModel", "NodeCouplerAlarmDetectionState.Help", "8c5d3da8-0c03-4ef2-bf24-3c31a14938d9", "Summarized coupler alarms detection state of the node.", "Device Model Parameter")]
        [ConstantLabel("Briririx.Adm.DeviceModel", "NodeCouplerAlarmDetectionState.Label", "881c7534-2fc0-4316-a57c-e8d0ecc41884", "Coupler Alarms Detection", "Device Model Parameter")]
        public ExtendedNamurStatusDataObject CouplerAlarmsDetectionState;

    }

}
