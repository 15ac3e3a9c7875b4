/*
 * Derives a warning maximum limit as the warning low limit plus twice the hysteresis, rounded up
 * to one decimal place, and only after both inputs are source-synchronized.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using GenericType1 = System.Double;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class WarningMaxLimitMinRule : ArgumentListeningDependencyBase
    {
        #region DbC checks
        public override void PerformDbCChecks()
        {
            // Argument 0 is the warning low limit and argument 1 the hysteresis.
            DbC.Require(this, Arguments.Length == 2, "WarningMaxLimitMinRule requires exactly two arguments - WarningLowLimit and Hysteresis");

            DbC.Require(this, DataObject is DoubleDataObject, "Destination data objects shall be from type DoubleDataObject");
            DbC.Require(this, Arguments[0] is DoubleDataObject, "Source data objects shall be from type DoubleDataObject");
            DbC.Require(this, Arguments[1] is DoubleDataObject, "Source data objects shall be from type DoubleDataObject");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
        }
        #endregion

        #region Implementations

        /// <summary>
        /// Returns false while any argument is still unsynchronized, so no limit is computed from
        /// incomplete source values.
        /// </summary>
        public override bool Calculatable()
        {
            foreach (IAttribute source in this.Arguments)
            {
                if (!((IDataObjectStateWritable)source).IsSourceSynchronized) 
                    return false;
            }
            return true;
        }

        public override void Calculate(object sender)
        {

            // calculation per formula
            GenericType1 warningLowLimit = (this.Arguments[0] as DoubleDataObject).Value;
            GenericType1 hysteresis = (this.Arguments[1] as DoubleDataObject).Value;
            
            // The result is rounded up at the first decimal place. For example, a low limit of
            // 10.03 and a hysteresis of 0.5 give 11.03, then 110.3, then 111, so the limit is
            // 11.1. Math.Ceiling rounds toward positive infinity, so negative results move toward
            // zero.
            GenericType1 newWarningMaxLimit =
                Math.Ceiling((warningLowLimit + (2 * hysteresis)) * 10)
                / 10;

            (this.DataObject as DoubleDataObject).Value = newWarningMaxLimit;
        }
        #endregion
    }
}
