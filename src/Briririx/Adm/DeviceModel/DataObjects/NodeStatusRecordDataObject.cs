/*
 * Holds a node's status as eleven boolean data objects and converts between them and a single
 * status value. Reading RecordDeviceValue packs every member whose Value is true into one
 * NodeStatus flag set. Assigning it splits a NodeStatusDevice back into the members, writing each
 * one's DeviceValue. The attributes on each member supply its localized label and help text under
 * the Briririx.Adm.DeviceModel resource namespace. Some members also carry images for true and
 * false and an applicability rule.
 */
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.BasicDataTypes;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    public class NodeStatusRecordDataObject : SimpleRecordDataObjectBase
    {
        #region record members
        /// <summary>
        /// Maps to the NodeActive flag in the getter and to status.NodeActive in the setter;
        /// NoConstraints, as on every member here, places no limit on the value.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "NodeActive.Label", "be7487a4-fd26-4763-9a3f-868bf218f294" , "Active", "Node active")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "NodeActive.Help", "1de7514d-a9ab-4409-83bd-5131839f1dc2" , "Node is active.", "Node active")]
        [NoConstraints]
        public BooleanDataObject NodeActive;

        /// <summary>
        /// Maps to the AlarmActive flag and to status.AlarmActive; its label and help texts use the
        /// Device Model Parameter category shared by all members except NodeActive.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "NodeAlarmActive.Label", "b549af45-cb45-41a2-9b6e-104bc2b11219" , "Alarm Active", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "NodeAlarmActive.Help", "37f0ac40-98a4-4a78-9e4a-e7327125327b" , "Node Alarm Active", "Device Model Parameter")]
        [NoConstraints]
        public BooleanDataObject AlarmActive;

        /// <summary>
        /// Maps to the WarningActive flag and to status.WarningActive.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "NodeWarningActive.Label", "b7c11ef2-e5c5-4e37-9619-44b409312b3d" , "Warning Active", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "NodeWarningActive.Help", "420b712b-3721-48a4-81e4-b12d7126920d" , "Node Warning Active", "Device Model Parameter")]
        [NoConstraints]
        public BooleanDataObject WarningActive;

        /// <summary>
        /// Maps to the NodeMeasured flag and to status.NodeMeasured.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "NodeMeasured.Label", "730ebebe-bbe0-44a3-a144-26ad9b7127dc" , "Measured", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "NodeMeasured.Help", "cb025c44-f263-4054-887d-0012cc28ee5b" , "Node Measured", "Device Model Parameter")]
        [NoConstraints]
        public BooleanDataObject NodeMeasured;

        /// <summary>
        /// Maps to the NodeDataValid flag and to status.NodeDataValid.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "NodeDataValid.Label", "088386e8-c72a-4a4f-83e3-1abad1012e60" , "Data Valid", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "NodeDataValid.Help", "c0e154e5-d631-4b86-b9ac-a7e312d39190" , "Node Data Valid", "Device Model Parameter")]
        [NoConstraints]
        public BooleanDataObject NodeDataValid;

        /// <summary>
        /// The member name differs from its resource key NodeConfigured; it maps to the
        /// ConfiguredNodeAddressSet flag and to status.ConfiguredNodeAddressSet.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "NodeConfigured.Label", "0e2463d7-afb4-4107-9e46-668040d1269d" , "Node configured", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "NodeConfigured.Help", "221ba04e-e68e-4e7f-92ae-58f92fe117e0" , "Node configured", "Device Model Parameter")]
        [NoConstraints]
        public BooleanDataObject ConfiguredNodeAddressSet;

        /// <summary>
        /// Maps to the UnackAlarmActive flag and to status.UnackAlarmActive; its resource key is
        /// UnackNodeAlarmActive.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "UnackNodeAlarmActive.Label", "9a1f7ab1-2953-4014-800e-df82f312509f" , "Unacknowledged Alarm Active", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "UnackNodeAlarmActive.Help", "4535f4e1-8b1f-4149-9ace-4e812f19a35d" , "Unacknowledged Node Alarm Active", "Device Model Parameter")]
        [NoConstraints]
        public BooleanDataObject UnackAlarmActive;

        /// <summary>
        /// Maps to the UnackWarningActive flag and to status.UnackWarningActive, with resource key
        /// UnackNodeWarningActive.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "UnackNodeWarningActive.Label", "5b47eefd-1794-4f30-83ad-0ec149012564" , "Unacknowledged Warning Active", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "UnackNodeWarningActive.Help", "b41b364d-82c4-4f5d-a3cc-20411293e09d" , "Unacknowledged Node Warning Active", "Device Model Parameter")]
        [NoConstraints]
        public BooleanDataObject UnackWarningActive;

        /// <summary>
        /// Maps to the IsLAS flag and to status.IsLAS. Its applicability attribute lists the paths
        /// $.DeviceIdentification.SupportsAdmRevision5 and $.Management.FieldbusTypeIsFF, and only
        /// the true state gets an image.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "NodeIsLAS.Label", "5551beee-a266-4c53-9624-2e914da81ff6" , "Field Device is LAS", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "NodeIsLAS.Help", "c69194b1-0a3f-4c38-8e79-3d781bde61af" , "Indicates whether the Field Device is currently the LAS.", "Device Model Parameter")]
        [ConstantTrueImage("Briririx.Adm.DeviceStatus.Images", "DeviceStatus.IsLinkActiveScheduler", "cc17750b-e156-4a11-8242-1a603e1d3ab5")]
        [Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.ApplicableAndDeviceAccessIfArgumentsAreApplicable(new string[] { "$.DeviceIdentification.SupportsAdmRevision5", "$.Management.FieldbusTypeIsFF" })]
        [NoConstraints]
        public BooleanDataObject IsLAS;

        /// <summary>
        /// Maps to the CouplerAlarmReasonDetected flag; its applicability attribute refers to
        /// $.DeviceIdentification.SupportsNodeCouplerAlarms, and it has separate images for true
        /// and false.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "CouplerAlarmReasonDetected.Label", "37128959-bc8f-4b22-9091-d440638c0bb9" , "Coupler alarm reason detected", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "CouplerAlarmReasonDetected.Help", "6c2f88b2-f53d-4136-a283-2a768faf083f" , "Indicates whether the a coupler alarm reason is detected for this node.", "Device Model Parameter")]
        [Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.ApplicableAndDeviceAccessIfArgumentsAreApplicable(new string[] { "$.DeviceIdentification.SupportsNodeCouplerAlarms" })]
        [ConstantTrueImage("DataTypes.Namur.Icons", "DeviceStatus.OutOfSpecification", "99850f0c-3a92-4c27-8cc3-e2f742078098")]
        [ConstantFalseImage("DataTypes.Namur.Icons", "DeviceStatus.Ok", "a3657742-d072-49c8-9fcc-e6b6b02aad2c")]
        [NoConstraints]
        public BooleanDataObject CouplerAlarmReasonDetected;

        /// <summary>
        /// Same pattern as the alarm member above, with the same applicability path, for the
        /// CouplerWarningReasonDetected flag; only its true image differs from the alarm one.
        /// </summary>
        [ConstantLabel("Briririx.Adm.DeviceModel", "CouplerWarningReasonDetected.Label", "2431bb51-bf98-4f8f-b0ce-c2f592658217" , "Coupler warning reason detected", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "CouplerWarningReasonDetected.Help", "4ae4aca3-6f2d-400d-a9e8-58d975bb026f" , "Indicates whether the a coupler warning reason is detected for this node.", "Device Model Parameter")]
        [Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies.ApplicableAndDeviceAccessIfArgumentsAreApplicable(new string[] { "$.DeviceIdentification.SupportsNodeCouplerAlarms" })]
        [ConstantTrueImage("DataTypes.Namur.Icons", "DeviceStatus.MaintenanceRequired", "baf0d708-a451-40e0-95b8-71344383a4ec")]
        [ConstantFalseImage("DataTypes.Namur.Icons", "DeviceStatus.Ok", "e5c65422-193a-4f40-ba2a-55c41e189046")]
        [NoConstraints]
        public BooleanDataObject CouplerWarningReasonDetected;
        #endregion

        #region SimpleRecordDataObjectBase-implementation
        /// <summary>
        /// Getter and setter differ in type: the getter returns a NodeStatus, while the setter
        /// expects a NodeStatusDevice.
        /// </summary>
        public override BrinoLin.BasicDataTypes.CoDIAValue RecordDeviceValue
        {
            get
            {
                // Starts from the empty flag set and ORs in one flag per member whose Value is
                // true, so the order of the checks does not matter. For example, with only
                // NodeActive and IsLAS true the result is NodeStatus(NodeActive | IsLAS), and with
                // all members false it is NodeStatus(empty).
                NodeStatus.NodeStateEnum flags = NodeStatus.NodeStateEnum.empty;
                if (NodeActive.Value) flags |= NodeStatus.NodeStateEnum.NodeActive;
                if (AlarmActive.Value) flags |= NodeStatus.NodeStateEnum.AlarmActive;
                if (WarningActive.Value) flags |= NodeStatus.NodeStateEnum.WarningActive;
                if (NodeMeasured.Value) flags |= NodeStatus.NodeStateEnum.NodeMeasured;
                if (NodeDataValid.Value) flags |= NodeStatus.NodeStateEnum.NodeDataValid;
                if (ConfiguredNodeAddressSet.Value) flags |= NodeStatus.NodeStateEnum.ConfiguredNodeAddressSet;
                if (UnackAlarmActive.Value) flags |= NodeStatus.NodeStateEnum.UnackAlarmActive;
                if (UnackWarningActive.Value) flags |= NodeStatus.NodeStateEnum.UnackWarningActive;
                if (IsLAS.Value) flags |= NodeStatus.NodeStateEnum.IsLAS;
                if (CouplerAlarmReasonDetected.Value) flags |= NodeStatus.NodeStateEnum.CouplerAlarmReasonDetected;
                if (CouplerWarningReasonDetected.Value) flags |= NodeStatus.NodeStateEnum.CouplerWarningReasonDetected;                
                return new NodeStatus(flags);
            }
            set
            {
                // The as cast yields null for any value that is not a NodeStatusDevice, and the
                // next line then throws a NullReferenceException, so callers must pass that type.
                NodeStatusDevice status = value as NodeStatusDevice;
                // Each member receives a new BooleanValue through DeviceValue rather than Value,
                // which is what the getter reads; all eleven members are overwritten on each
                // assignment.
                NodeActive.DeviceValue = new BooleanValue(status.NodeActive);
                AlarmActive.DeviceValue = new BooleanValue(status.AlarmActive);
                WarningActive.DeviceValue = new BooleanValue(status.WarningActive);
                NodeMeasured.DeviceValue = new BooleanValue(status.NodeMeasured);
                NodeDataValid.DeviceValue = new BooleanValue(status.NodeDataValid);
                ConfiguredNodeAddressSet.DeviceValue = new BooleanValue(status.ConfiguredNodeAddressSet);
                UnackAlarmActive.DeviceValue = new BooleanValue(status.UnackAlarmActive);
                UnackWarningActive.DeviceValue = new BooleanValue(status.UnackWarningActive);
                IsLAS.DeviceValue = new BooleanValue(status.IsLAS);
                CouplerAlarmReasonDetected.DeviceValue = new BooleanValue(status.CouplerAlarmReasonDetected);
                CouplerWarningReasonDetected.DeviceValue = new BooleanValue(status.CouplerWarningReasonDetected);
            }
        }
        #endregion
    }
}
