/*
 * Keeps a writable Boolean data object at the logical OR of its own current value and one Boolean
 * argument. PerformDbCChecks requires exactly one argument with the same runtime type as the
 * target, that argument being a BooleanDataObject, and a writable target. Calculate reads the
 * argument and writes the OR back to the target, but only while the argument's source is
 * synchronized. Once the target is true it stays true, because ORing a later false argument with
 * true still gives true.
 */
namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    using BrinoLin.BasicDataTypes;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Frameworks.DataObjects;

    /// <summary>
    /// Dependency used to calculate the logical max of one Boolean
    /// dataobject and another.
    /// </summary>
    public class BooleanOnlineMaxCalcRule : ArgumentListeningDependencyBase
    {
        #region IDataObjectDependency Members

        /// <summary>
        /// <see cref="PrireLin.Frameworks.DataObjects.RulesAndDependencies.IDataObjectDependency.PerformDbCChecks" />
        /// </summary>
        public override void PerformDbCChecks()
        {
            // Check right number of arguments
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                this,
                this.Arguments.Length == 1,
                "BooleanOnlineMaxCalcRule requires one argument");
            // Check same types
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                this,
                this.DataObject.GetType() == this.Arguments[0].GetType(),
                "Source and destination data objects must have same type");
            // Check type
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                this,
                this.Arguments[0] is BooleanDataObject,
                "Source data objects shall be from type BooleanDataObject");
            // Check writeability of destination data object
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                this,
                this.DataObject.Writable,
                "Destination data object must be writeable");
        }

        /// <summary>
        /// <see cref="PrireLin.Frameworks.DataObjects.RulesAndDependencies.DataObjectDependencyBase.Calculate" />
        /// </summary>
        public override void Calculate(object sender)
        {
            // The type check in PerformDbCChecks is what makes this as-cast yield a non-null
            // object.
            BooleanDataObject val = this.Arguments[0] as BooleanDataObject;
            // While the argument's source is not synchronized the target is left exactly as it is,
            // whatever the argument's current value.
            if (val.IsSourceSynchronized)
            {
                bool result = (val.Value) ||
                    ((this.DataObject as BooleanDataObject).Value);

                // The result is written through VariantValue as a new BooleanValue. For example,
                // argument true and target false give true, and argument false and target true
                // keep true.
                this.DataObject.VariantValue = new BooleanValue(result);
            }
        }

        #endregion IDataObjectDependency Members
    }
}
