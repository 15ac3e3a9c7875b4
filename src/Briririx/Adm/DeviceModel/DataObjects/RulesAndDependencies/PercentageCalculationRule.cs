/*
 * Formats how large a share of a total a set of parts makes up, and writes the result as text into
 * a string data object. Argument 0 is the total, and every further argument is a U32 or U16 part;
 * a value equal to its type's maximum marks that part as unavailable. Calculate first propagates
 * not-applicable from any argument and then checks availability. It then sums the parts and, if
 * the sum does not exceed the total, formats the sum and the ratio. The first additional parameter
 * is the format, or the second one when the sum is zero and a second one is given.
 */
namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    using System;
    using PrireLin;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
   
    public class PercentageCalculationRule : ParameterDependencyBase
    {
        #region IDataObjectDependency Members

        /// <summary>
        /// Performs the DbC checks.
        /// </summary>
        public override void PerformDbCChecks()
        {
            // At least the total plus one part is required.
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(
                 this,
                 this.Arguments.Length >= 2,
                 "At least two arguments needed");
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(
                this,
                this.Arguments[0] is U32DataObject,
                "Need a dataobject derived from U32DataObject as first argument");
            // Each part after the total may have either width, because Calculate converts both
            // kinds to uint.
            for (int i = 1; i < this.Arguments.Length; ++i)
            {
                BrinoLin.Infrastructure.DesignByContract.DbC.Assert(
                    this,
                    (this.Arguments[i] is U32DataObject) || (this.Arguments[i] is U16DataObject),
                    "Need a dataobject derived from U32DataObject or U16DataObject as additional argument.");
            }
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(
                this,
                this.DataObject is StringDataObject,
                "Target Dataobject has to be StringDataObject");
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(
                this,
                ((this.AdditionalParameters != null)
                && ((this.AdditionalParameters.Length >= 1) || (this.AdditionalParameters.Length <= 2))),
                 "Need a format string as additional parameter!");
        }

        /// <summary>
        /// Check if Calculate should be called.
        /// </summary>
        /// <returns>flag whether Calculate() should be executed or not</returns>      
        public override bool Calculatable()
        {
            return true;
        }

        #endregion
        #region DataObjectDependencyBase Members

        /// <summary>
        /// <see cref="PrireLin.Frameworks.DataObjects.RulesAndDependencies.DataObjectDependencyBase.Calculate" />
        /// </summary>
        /// <param name="sender">will be ignored</param>
        public override void Calculate(object sender)
        {
            // Synchronization is gathered as an AND, and not-applicable as an OR, over all
            // arguments in a single pass.
            bool isSourceSynchronized = true;
            bool isNotApplicable = false;
            int index;

            for (index = 0; index < this.Arguments.Length; index++)
            {
                isSourceSynchronized &= this.Arguments[index].IsSourceSynchronized;
                isNotApplicable |= this.Arguments[index].IsNotApplicable;
            }

            // When any argument is not applicable, the target shows "-" and keeps its previous
            // IsSourceSynchronized value.
            if (isNotApplicable == true)
            {
                this.DataObject.IsNotApplicable = true;
                (this.DataObject as StringDataObject).Value = "-";
                return;
            }

            uint totalSeconds = (this.Arguments[0] as U32DataObject).Value;
            // The array holds one slot per part, so slot index - 1 corresponds to argument index.
            uint[] seconds = new uint[this.Arguments.Length - 1];
            for (index = 1; index < this.Arguments.Length; index++)
            {
                // A U16 part at ushort.MaxValue is widened to uint.MaxValue, so both widths share
                // one marker for unavailable. For example, 65535 becomes 4294967295.
                if ((this.Arguments[index] is U16DataObject)
                && ((this.Arguments[index] as U16DataObject).Value == ushort.MaxValue))
                {
                    seconds[index - 1] = uint.MaxValue;
                }
                else
                {
                    seconds[index - 1] = System.Convert.ToUInt32(
                        this.Arguments[index].VariantValue.BoxedValue);
                }
                if (seconds[index - 1] == uint.MaxValue)
                {
                    isNotApplicable = true;
                    // One unavailable part is enough, so the scan stops at the first one it finds.
                    break;
                }
            }

            // A total of uint.MaxValue is treated the same way as an unavailable part.
            if (isNotApplicable || (totalSeconds == uint.MaxValue))
            {
                this.DataObject.IsNotApplicable = true;
                (this.DataObject as StringDataObject).Value = "-";
                return;
            }
            this.DataObject.IsNotApplicable = false;
            // Synchronization is copied to the target only on this path, after every availability
            // check has passed.
            this.DataObject.IsSourceSynchronized = isSourceSynchronized;

            uint overallSeconds = 0;
            for (int i = 0; i < seconds.Length; i++)
            {
                overallSeconds += seconds[i];
            }

            // When the parts add up to more than the total, the string value is left unchanged and
            // only the flags set above change.
            if (overallSeconds <= totalSeconds)
            {
                double percentage = 0.0;
                // A zero total leaves the ratio at 0.0 instead of dividing by zero. For example,
                // parts 30 and 15 over a total of 180 give a sum of 45 and a ratio of 0.25.
                if(totalSeconds > 0)
                    percentage = (double)overallSeconds / (double)totalSeconds;

                // The format receives the sum as {0} and the ratio as {1}. A second additional
                // parameter, when present, is used only when the sum is zero.
                if(overallSeconds == 0 && this.AdditionalParameters.Length == 2)
                    (this.DataObject as StringDataObject).Value 
                        = string.Format(AdditionalParameters[1].ToString(), overallSeconds, percentage);
                else
                    (this.DataObject as StringDataObject).Value = 
                        string.Format(this.AdditionalParameters[0].ToString(), overallSeconds, percentage);
            }
        }
        #endregion
    }// class PercentageCalculationRule
}
