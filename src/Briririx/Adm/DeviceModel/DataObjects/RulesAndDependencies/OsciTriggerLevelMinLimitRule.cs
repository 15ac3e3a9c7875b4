#region Using Directives

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;

#endregion

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    /// <summary>
    /// Oscilloscope negative trigger level limit rule.
    /// Use this dependency class as a negative trigger level limit
    /// and set or refresh its value to satisfy the OsciRecordAmplitudeDataObject
    /// maximum and minimum limits.
    /// </summary>
    public class OsciTriggerLevelMinLimitRule : ArgumentListeningDependencyBase
    {
        #region Abstract methods from Base class

        /// <summary>
        /// Validation checks done for this rule.
        /// </summary>
        public override void PerformDbCChecks()
        {
            // The target must be writable, because Calculate assigns its value on every argument
            // change.
            DbC.Require(this, this.Arguments.Length == 1, "Exactly one argument expected!");
            DbC.Require(this, this.Arguments[0] is OsciRecordAmplitudeDataObject, "Argument have to be a OsciRecordAmplitudeDataObject");
            // The value assigned is the amplitude set by the argument, negated, so it serves as
            // the lower trigger level.
            DbC.Require(this, this.DataObject.Writable, "Destination data object must be writable");
        }

        /// <summary>
        /// Calculate and set new value to this rule dependency parameter.
        /// </summary>
        /// <param name="sender"></param>
        public override void Calculate(object sender)
        {
            (this.DataObject as DoubleDataObject).Value = OsciRecordAmplitudeEnum.GetAmplitudeValue((this.Arguments[0] as OsciRecordAmplitudeDataObject).Value) * -1;
        }

        #endregion
    }
}
