/*
 * Keeps a writable double data object at the smaller of its own current value and one double
 * argument. PerformDbCChecks requires exactly one argument, requires both the argument and the
 * target to be DoubleDataObject, and requires a writable target. Calculate applies Math.Min to the
 * two values and writes the result back into the target, so each calculation can only keep or
 * lower the stored value.
 */
namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    using BrinoLin.BasicDataTypes;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Frameworks.DataObjects;

    /// <summary>
    /// Dependency used to calculate the minimum between two double
    /// dataobjects.
    /// </summary>
    public class DoubleOnlineMinCalcRule : ArgumentListeningDependencyBase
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
                "OnlineMinCalcRule requires one argument");
            // Check types
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                this,
                this.DataObject is DoubleDataObject,
                "Destination data objects shall be from type DoubleDataObject");
            // Both sides are checked separately, because Calculate casts the argument and the
            // target to DoubleDataObject independently.
            BrinoLin.Infrastructure.DesignByContract.DbC.Require(
                this,
                this.Arguments[0] is DoubleDataObject,
                "Source data objects shall be from type DoubleDataObject");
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
            // This as-cast yields a non-null object only because PerformDbCChecks requires the
            // argument to be a DoubleDataObject.
            DoubleDataObject source = this.Arguments[0] as DoubleDataObject;

            // No IsSourceSynchronized check guards this step, so the minimum is taken on every
            // call. For example, source 3.5 and target 7.0 give 3.5, and a later source of 9.0
            // keeps 3.5.
            double result = System.Math.Min(source.Value,
                (this.DataObject as DoubleDataObject).Value);

            // The target is updated through VariantValue with a new DoubleValue rather than
            // through its typed Value property.
            this.DataObject.VariantValue = new DoubleValue(result);
        }

        #endregion IDataObjectDependency Members
    }
}
