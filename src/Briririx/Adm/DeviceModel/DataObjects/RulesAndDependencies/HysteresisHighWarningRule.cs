/*
 * Sets up a rule that derives a double value from two double arguments, WarningHighLimit and
 * AbsMax per its precondition message. The calculation itself is inherited from MinCalcDependency;
 * this class adds only the precondition checks and the recalculation triggers.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class HysteresisHighWarningRule : MinCalcDependency
    {
        #region ISubscriber-implementation
        /// <summary>
        /// Returns false at the first argument whose source is not synchronized, so a calculation
        /// waits until every argument is synchronized.
        /// </summary>
        public override bool Calculatable()
        {
            foreach (IAttribute attribute in Arguments)
                if (!((IDataObjectStateWritable)attribute).IsSourceSynchronized)
                    return false;
            return true;
        }

        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 2, "HysteresisHighWarningRule requires exactly two arguments - WarningHighLimit and AbsMax");
            DbC.Require(this, DataObject is DoubleDataObject, "Destination data objects shall be from type DoubleDataObject");
            DbC.Require(this, Arguments[0] is DoubleDataObject, "Source data objects shall be from type DoubleDataObject");
            DbC.Require(this, Arguments[1] is DoubleDataObject, "Source data objects shall be from type DoubleDataObject");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
        }

        /// <summary>
        /// Notifications that change neither the value nor the flags cause no recalculation.
        /// </summary>
        protected override bool NeedsCalculate(object sender, IPublishingReasons reason, object argument)
        {
            return reason.ValueChanged || reason.FlagsChanged;
        }
        #endregion
    }
}
