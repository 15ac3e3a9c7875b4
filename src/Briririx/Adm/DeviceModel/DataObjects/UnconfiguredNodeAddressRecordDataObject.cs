/*
 * A list record holding one node address, whose U8 ADDRESS field is the whole device value of the
 * record. The field's Max bound depends on the fieldbus type parameter, and the field applies only
 * while the list entry is valid.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    public class UnconfiguredNodeAddressRecordDataObject : SimpleRecordDataObjectBase
    {
        /// <summary>
        /// NodeAddressMaxCalcDependency recalculates Max whenever $.Management.C_FIELDBUS_TYPE
        /// changes. The min/max constraint is attached with dependency usage NotAllowed.
        /// </summary>
        [AttributeDependency("Max", typeof(NodeAddressMaxCalcDependency), new string[] { "$.Management.C_FIELDBUS_TYPE"})]
        [ConstantHelpAttribute("Briririx.Adm.DeviceModel", "UnconfiguredNodeAddress.Help", "39d48948-30be-4e53-a500-52f0ff709a0e", "Node Address", "Device Model Parameter")]
        [ConstantLabelAttribute("Briririx.Adm.DeviceModel", "UnconfiguredNodeAddress.Label", "00f0216c-2649-445f-8d46-b46e63d5d5f1", "Node Address", "Device Model Parameter")] 
        [Constraint(typeof(MinMaxConstraintIfModified), Usage = EConstraintDependencyUsage.NotAllowed)]
        [NodeItemApplicable("^.^.IsListEntryValid")]
		public PrireLin.Frameworks.DataObjects.U8DataObject ADDRESS;

        /// <summary>
        /// Reading or writing the record's device value reads or writes ADDRESS's device value
        /// directly.
        /// </summary>
        public override BrinoLin.BasicDataTypes.CoDIAValue RecordDeviceValue
        {
            get { return ADDRESS.DeviceValue; }
            set { ADDRESS.DeviceValue = value; }
        }
    }
}
