/*
 * Maps one boolean argument onto an ENamurStatus enumeration data object that sits in the tree
 * node of the destination record. True becomes MaintenanceRequired and false becomes
 * ENamurStatus.A, and the source's synchronization flag is copied along with the value.
 * PerformDbCChecks enforces the argument shape that Calculate then casts without checking.
 * Calculatable returns true, so the rule never has to wait before calculating.
 */
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    public class ConnectionErrorForwarder : ParameterDependencyBase
    {
        /// <summary>
        /// Verifies the rule specific constraints
        /// </summary>
        public override void PerformDbCChecks()
        {
            // Calculate casts without checking and relies on these contracts: exactly one
            // argument, that argument a BooleanDataObject, and a rule data object that is writable
            // and a SimpleRecordDataObjectBase.
            DbC.Require(this, Arguments.Length == 1, "ConnectionErrorDependency requires one argument");
            DbC.Require(this, Arguments[0] is BooleanDataObject, "argument shall be from type BooleanDataObject");
            DbC.Require(this, this.DataObject.Writable, "Destination data object must be writeable");
            DbC.Require(this, this.DataObject is SimpleRecordDataObjectBase, "destination shall be from type GenericLabeledNonExtendableEnumerationDataObject<ENamurStatus>");
        }

        /// <summary>
        /// Defines, if the rule can be calculated
        /// </summary>
        /// <returns>False, if the rule must wait for an calculation, returns true otherwise</returns>
        public override bool Calculatable()
        {
            // Always true, because Calculate needs only the argument's current value.
            return true;
        }

        /// <summary>
        /// Perfoms the rule calculation
        /// </summary>
        /// <param name="sender">The DataObject which has triggered the caclulation</param>
        public override void Calculate(object sender) {
            
            // Both casts hold because PerformDbCChecks required these types.
            SimpleRecordDataObjectBase destination = (SimpleRecordDataObjectBase)DataObject;
            BooleanDataObject source = (BooleanDataObject)Arguments[0];
            // AdditionalParameters must be an object array whose first element is the string path
            // that is looked up in the destination's tree node. If the lookup yields an object of
            // another type, the cast below throws. A null result fails at the first Value
            // assignment.
            string searchString = (string)((object[])AdditionalParameters)[0];
            GenericNonExtendableEnumerationDataObject<ENamurStatus> destinationDO =
                (GenericNonExtendableEnumerationDataObject<ENamurStatus>)destination.Treenode.FindDataObject(searchString);

            // The value is a straight two-way choice, so no other status is ever written: true
            // gives MaintenanceRequired, false gives A.
            if (source.Value)
            {
                destinationDO.Value = ENamurStatus.MaintenanceRequired;
            }
            else
            {
                destinationDO.Value = ENamurStatus.A;
            }

            // The synchronization flag follows the source, so a source that is not yet
            // synchronized leaves the written status unsynchronized too.
            destinationDO.IsSourceSynchronized = source.IsSourceSynchronized;
            
        }
    }
}
