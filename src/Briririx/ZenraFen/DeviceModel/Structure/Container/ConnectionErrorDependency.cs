/*
 * Sets a named ENamurStatus child of a record from an error flag and a bit-enumeration code.
 * Calculate finds the child named by the first additional parameter and tests the code against the
 * uint mask in the second. If no masked bit is set, the result is Disabled; otherwise the flag
 * chooses SimulationMode or OK.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.Framework;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

    public class ConnectionErrorDependency : ParameterDependencyBase
    {
        #region ParameterDependencyBase

        /// <summary>
        /// Expects exactly two arguments, the boolean flag and then the code. The destination must
        /// be a writable record whose tree holds the target child.
        /// </summary>
        public override void PerformDbCChecks()
        {
            DataObject.Require(this, this.Arguments.Length == 2, "ConnectionErrorDependency requires three arguments");
            DataObject.Require(this, this.Arguments[0] is BooleanDataObject, "argument shall be from type BooleanDataObject");
            DataObject.Require(this, this.Arguments[1] is BitEnumerationDataObjectBase, "argument shall be from type BitEnumerationDataObjectBase");
            DataObject.Require(this, this.DataObject.Writable, "Destination data object must be writeable");
            DataObject.Require(this, this.DataObject is SimpleRecordDataObjectBase, "destination shall be from type GenericLabeledNonExtendableEnumerationDataObject<ENamurStatus>");
        }

        public override bool Calculatable()
        {
            return true;
        }
        public override void Calculate(object sender)
        {
            SimpleRecordDataObjectBase status = (SimpleRecordDataObjectBase)this.DataObject;
            BooleanDataObject errorFlag = (BooleanDataObject)this.Arguments[0];
            BitEnumerationDataObjectBase code = (BitEnumerationDataObjectBase)this.Arguments[1];

            // AdditionalParameters must be object[] { string, uint }. The mask has to be boxed as
            // uint, because unboxing a boxed int as uint throws InvalidCastException.
            string elementName = (string)((object[])this.AdditionalParameters)[0];
            uint mask = (uint)(((object[])this.AdditionalParameters)[1]);

            GenericNonExtendableEnumerationDataObject<ENamurStatus> target = (GenericNonExtendableEnumerationDataObject<ENamurStatus>)((status.Treenode as IDataObjectNavigation).FindDataObject(elementName));

            // Example: with mask 0x4, code 0x6 passes (0x6 & 0x4 = 0x4), so the flag decides. Code
            // 0x3 gives 0 and therefore Disabled whatever the flag says.
            if ((code.Value & mask) == 0)
                target.Value = ENamurStatus.Disabled;
            else if (errorFlag.Value)
                target.Value = ENamurStatus.SimulationMode;
            else
                target.Value = ENamurStatus.OK;
            // This updates the target child's synchronization, not the record's, from both
            // sources.
            target.IsSourceSynchronized = code.IsSourceSynchronized && errorFlag.IsSourceSynchronized;
        }

        #endregion ParameterDependencyBase
    }
}
