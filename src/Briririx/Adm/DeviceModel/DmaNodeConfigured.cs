/*
 * Abstract device-model container for a configured node: it holds validity flags, the raw node
 * record and three device description strings that rules recompute from RAW_DATA.DEV_ID.
 * Subclasses supply the address, the configured flag and the ordered object lists returned by the
 * getters. Synchronize copies a source node into this one in a fixed order: first the raw record,
 * then the configuration objects, then the alarm configuration objects. Objects are paired by
 * array position, and each value is assigned as a clone rather than as the source's own value
 * object.
 */
using System;
using System.Linq;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;

using PrireLin;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication;
using PrireLin.Infrastructure.Helper;

using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Synchronize pairs objects by index, so subclasses must return objects of matching kinds in
    /// the same order for both the source and target nodes.
    /// </summary>
    [TreenodeCommContext("Area", "Node")]
    abstract public class DmaNodeConfigured : DataObjectContainerBase
    {

        /// <summary>
        /// Specifies whether the list contains a valid entry.
        /// </summary>
        [Dependency(typeof(ListEntryValidDependency), new string[] { "General.Address.CONFIGURED" })]
        [NoConstraints]
        public BooleanDataObject IsListEntryValid;

        /// <summary>
        /// Specifies whether the list entry is in ReferenceList
        /// </summary>
        [NoConstraints]
        public BooleanDataObject IsListEntryInRefList;

        /// <summary>
        /// Returns whether an address entry is configured.
        /// </summary>
        abstract public Boolean IsConfigured { get; set; }

        /// <summary>
        /// Gets or sets the node address.
        /// </summary>
        abstract public Byte Address { get; set; }

        /// <summary>
        /// raw data
        /// </summary>
        [DeviceParameterWritable("C_NODE_RAW")]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.ReadAll)]
        public NodeRawRecordDataObject RAW_DATA;

        /// <summary>
        /// Returns all dataobjects of this instance which are used for interaction with the device.
        /// @note Only call this methode for empty lists or lists with valid entries! 
        /// </summary>
        abstract public IDataObjectBase[] GetConfigObjects();
        /// <summary>
        /// Alarm configuration objects are synchronized after the configuration objects, and their
        /// pairing is checked separately.
        /// </summary>
        abstract public IDataObjectBase[] GetAlarmConfigObjects();
        /// <summary>
        /// Synchronize does not use this address record.
        /// </summary>
        abstract public ConfiguredNodeAddressRecordDataObject GetAddressObject();

        /// <summary>
        /// NodeFieldDeviceTypeRule recomputes this from RAW_DATA.DEV_ID. Its applicability is based
        /// on IsListEntryValid and on the management C_FIELDBUS_TYPE compared with
        /// FieldbusTypeEnum.FF.
        /// </summary>
        [NoConstraints]
        [ConstantLabel("Briririx.Adm.DeviceModel", "NodeDeviceType.Label", "08203471-533b-4d7f-9958-4cdb8eb093ea", "Device Type", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "NodeDeviceType.Help", "9bd89785-1e3c-4bf1-9853-2f4c9d4e52ab", "Node Device Type", "Device Model Parameter")]
        [Dependency(typeof(NodeFieldDeviceTypeRule), new string[] { "RAW_DATA.DEV_ID" })]
        [NodeItemApplicable("IsListEntryValid", "$.Management.C_FIELDBUS_TYPE", FieldbusTypeEnum.FF)]
        public StringDataObject DeviceType;

        /// <summary>
        /// Derived from RAW_DATA.DEV_ID like DeviceType, but through
        /// NodeFieldDeviceManufacturerRule.
        /// </summary>
        [NoConstraints]
        [ConstantLabel("Briririx.Adm.DeviceModel", "NodeDeviceManufacturer.Label", "981a70d3-b726-49ca-856f-9e815376e801", "Device Manufacturer", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "NodeDeviceManufacturer.Help", "2841f5bb-37f4-4195-808c-d4210d3b48d0", "Node Device Manufacturer", "Device Model Parameter")]
        [Dependency(typeof(NodeFieldDeviceManufacturerRule), new string[] { "RAW_DATA.DEV_ID" })]
        [NodeItemApplicable("IsListEntryValid", "$.Management.C_FIELDBUS_TYPE", FieldbusTypeEnum.FF)]
        public StringDataObject DeviceManufacturer;

        /// <summary>
        /// Derived from RAW_DATA.DEV_ID like DeviceType, but through NodeFieldDeviceFunctionRule.
        /// </summary>
        [NoConstraints]
        [ConstantLabel("Briririx.Adm.DeviceModel", "NodeDeviceFunction.Label", "da5852f2-ced4-48bb-9303-db3647262706", "Device Function", "Device Model Parameter")]
        [ConstantHelp("Briririx.Adm.DeviceModel", "NodeDeviceFunction.Help", "985980d1-9788-4c0d-b5a8-dcb4b22d05a5", "Node Device Function", "Device Model Parameter")]
        [Dependency(typeof(NodeFieldDeviceFunctionRule), new string[] { "RAW_DATA.DEV_ID" })]
        [NodeItemApplicable("IsListEntryValid", "$.Management.C_FIELDBUS_TYPE", FieldbusTypeEnum.FF)]
        public StringDataObject DeviceFunction;

        /// <summary>
        /// Synchronizes the node useful data
        /// </summary>
        /// <param name="syncSourceNode">source node of the synchronization</param>
        public void Synchronize(DmaNodeConfigured syncSourceNode)
        {

            // The raw record is copied first. The three device description fields are declared as
            // depending on RAW_DATA.DEV_ID, so they follow this value.
            RAW_DATA.RecordDeviceValue = (CoDIAValue)syncSourceNode.RAW_DATA.RecordDeviceValue.Clone();

            // sync configuration data
            IDataObjectBase[] syncSourceConfigObjects = syncSourceNode.GetConfigObjects();
            // Both arrays come from the same abstract method, one on each node, so their contents
            // line up only by position.
            IDataObjectBase[] configObjects = GetConfigObjects();

            // Only the shorter length is copied. For example, with 5 source objects and 3 target
            // objects, indices 0 to 2 are copied and the other two are ignored. If either array is
            // empty, nothing is copied.
            for (Int32 i = 0; i < Math.Min(syncSourceConfigObjects.Length, configObjects.Length); i++)
                if (syncSourceConfigObjects[i] is RecordDataObjectBase)
                {
                    // Record objects are copied as one whole RecordDeviceValue. Any other object
                    // is cast directly to IAttribute, so a target that does not implement
                    // IAttribute throws InvalidCastException.
                    DbC.Assert(this, configObjects[i] is RecordDataObjectBase, "source dataobject type does not match target dataobject type", null);
                    (configObjects[i] as RecordDataObjectBase).RecordDeviceValue = (CoDIAValue)(syncSourceConfigObjects[i] as RecordDataObjectBase).RecordDeviceValue.Clone();
                }
                else
                    ((IAttribute)configObjects[i]).VariantValue = (CoDIAValue)((IAttribute)syncSourceConfigObjects[i]).VariantValue.Clone();

            // sync alarm config data
            IDataObjectBase[] syncSourceAlarmConfigObjects = syncSourceNode.GetAlarmConfigObjects();
            // Alarm objects are fetched only after every configuration value has been assigned.
            IDataObjectBase[] alarmConfigObjects = GetAlarmConfigObjects();

            // This uses the same rule as the configuration loop: the shorter array sets the count,
            // independent of the configuration arrays' lengths.
            for (Int32 i = 0; i < Math.Min(syncSourceAlarmConfigObjects.Length, alarmConfigObjects.Length); i++)
                if (syncSourceAlarmConfigObjects[i] is RecordDataObjectBase)
                {
                    // A record source paired with a non-record target at the same index is
                    // reported through the contract assertion before the copy is made.
                    DbC.Assert(this, alarmConfigObjects[i] is RecordDataObjectBase, "source dataobject type does not match target dataobject type", null);
                    (alarmConfigObjects[i] as RecordDataObjectBase).RecordDeviceValue = (CoDIAValue)(syncSourceAlarmConfigObjects[i] as RecordDataObjectBase).RecordDeviceValue.Clone();
                }
                else
                    ((IAttribute)alarmConfigObjects[i]).VariantValue = (CoDIAValue)((IAttribute)syncSourceAlarmConfigObjects[i]).VariantValue.Clone();
        }

    }

}
