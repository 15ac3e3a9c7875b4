using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
    /// <summary>
    /// This class implements a data object dependency rule {two sanity values}, used for configuring a dependency between the
    /// high limit alarm threshold and the hysteresis
    /// </summary>
    public class WarningMaxLimitRuleIgnoreZero : ArgumentListeningDependencyBase
    {
        /// <summary>
        /// Initializes member
        /// </summary>
        public WarningMaxLimitRuleIgnoreZero() { }

        /// <summary>
        /// Performs checks whether members are initialized
        /// </summary>
        public override void PerformDbCChecks()
        {
            // Argument 0 must also be writable here, because the disabled branch changes its Min.
            DbC.Require(this, Arguments.Length == 3, @"WarningMaxLimitMinRule requires exactly 3 arguments - Value, WarningEnabled and Hysteresis");
            DbC.Require(this, DataObject is DoubleDataObject, @"Destination data objects shall be from type DoubleDataObject");
            DbC.Require(this, Arguments[0] is DoubleDataObject, @"Source data objects shall be from type DoubleDataObject");
            DbC.Require(this, Arguments[0].Writable, @"Source data objects must be writable");
            DbC.Require(this, Arguments[1] is BooleanDataObject, @"Source data objects shall be from type BooleanDataObject");
            DbC.Require(this, Arguments[2] is DoubleDataObject, @"Source data objects shall be from type DoubleDataObject");
            DbC.Require(this, DataObject.Writable, @"Destination data object must be writeable");
        }

        /// <summary>
        /// Determines whether calculation can be executed
        /// </summary>
        /// <returns>true -> Calculation can be executed
        ///          false -> Calculation can not be executed</returns>
        public override bool Calculatable()
        {
            // test if all arguments are sysnchronized
            foreach (IAttribute argument in Arguments)
                if (((IDataObjectStateWritable)argument).IsSourceSynchronized == false)
                    return false;

            // All three arguments must report IsSourceSynchronized before Calculate is allowed.
            return true;
        }

        /// <summary>
        /// Calculates the destination data object
        /// </summary>
        /// <param name="sender">Sender</param>
        public override void Calculate(object sender)
        {
            DoubleDataObject dObjAlarmThreshold = Arguments[0] as DoubleDataObject;
            BooleanDataObject bObjAlarmEnable = Arguments[1] as BooleanDataObject;
            DoubleDataObject dObjHysteresis = Arguments[2] as DoubleDataObject;
            DoubleDataObject dObjThreshold = this.DataObject as DoubleDataObject;

            // The warning maximum stays two hysteresis bands below the alarm threshold, rounded to
            // one decimal, e.g. alarm 80.0 and hysteresis 2.5 give 75.0.
            if (false != bObjAlarmEnable.Value)
            {
                /// Upper bound{must be reduced} - Twice the hysteresis
                dObjThreshold.Max = Math.Round(dObjAlarmThreshold.Value - 2.0 * dObjHysteresis.Value, 1);
                                                      
            }
            else
            {
                /// doesn't matter because ignored if feature is not enabled, but nevertheless, set a valid value
                dObjAlarmThreshold.Min = dObjAlarmThreshold.AbsMin;
                // Disabling restores the absolute limits so that neither value stays bound by the
                // other.
                dObjThreshold.Max = dObjThreshold.AbsMax;
            }
        }

    }
}
