/*
 * Derives a Boolean flag that tells whether the first history period is still being recorded, and
 * while it is, writes a label giving the remaining time. Four arguments are expected: three U32
 * data objects, where the value uint.MaxValue means recording is in progress, and one U16 data
 * object holding the remaining minutes. If any argument is insecure, the flag is forced to false
 * and the label is not touched. Otherwise the flag is true when any of the three counters equals
 * uint.MaxValue. In that case the remaining minutes are split into days, hours and minutes for the
 * localized label.
 */
namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    using BrinoLin.Infrastructure.Localization;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Frameworks.DataObjects.Framework;

    public class HistoryStatisticsRecordingInProgressRule : ArgumentListeningDependencyBase
    {
        public override void PerformDbCChecks()
        {
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(
                this,
                this.Arguments.Length == 4,
                "Four arguments needed");
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(
                this,
                this.Arguments[0] is U32DataObject,
                "Need a dataobject derived from U32DataObject as first argument.");
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(
                this,
                this.Arguments[1] is U32DataObject,
                "Need a dataobject derived from U32DataObject as second argument");
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(
                this,
                this.Arguments[2] is U32DataObject,
                "Need a dataobject derived from U32DataObject as third argument.");
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(
                this,
                this.Arguments[3] is U16DataObject,
                "Need a dataobject derived from U16DataObject as third argument.");
        }

        /// <summary>
        /// Returns true unconditionally, so this rule never declines to calculate on its own.
        /// </summary>
        public override bool Calculatable() { return true; }

        public override void Calculate(object sender)
        {
            bool isNotApplicable = false;

            foreach (IAttribute argument in this.Arguments)
            {
                PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase dataObject = argument as PrireLin.Frameworks.DataObjects.Framework.IDataObjectBase;
                // A single insecure argument is enough to set the flag. The loop does not stop
                // early, but the outcome is the same.
                isNotApplicable |= dataObject.IsInsecure;
            }

            if (isNotApplicable == true)
            {
                (this.DataObject as BooleanDataObject).Value = false;
                // Returning here leaves the previous Label unchanged.
                return;
            }

            // Any of the first three counters at uint.MaxValue counts as in progress. The U16
            // argument plays no part in this test.
            bool inProgress = (((this.Arguments[0] as U32DataObject).Value == uint.MaxValue) ||
                            ((this.Arguments[1] as U32DataObject).Value == uint.MaxValue)) ||
             ((this.Arguments[2] as U32DataObject).Value == uint.MaxValue);

            (this.DataObject as BooleanDataObject).Value = inProgress;

            // The Label is written only while the flag is true. When the flag turns false, the
            // last label that was set is kept.
            if (inProgress)
            {
                int remainingTime = (this.Arguments[3] as U16DataObject).Value;
                // Splits the minutes into whole days, then whole hours, with the remainder left as
                // minutes. For example, 1505 gives 1 day with 65 left over, then 1 hour and 5
                // minutes.
                int days = remainingTime / 1440;
                remainingTime = remainingTime % 1440;
                int hours = remainingTime / 60;
                remainingTime = remainingTime % 60;               
                (this.DataObject as BooleanDataObject).Label = new BrinoLin.BasicDataTypes.LocalizedStringValue(
                    "Briririx.Adm.DeviceModel",
                    "SegmentStatistics.RecordingInProgress.DynamicLabel",
                    "74652914-cf4c-42b2-acab-9588e8ee6301",
                    "Recording first History Period... ({0} days, {1} hours and {2} minutes remaining)",
                    "Label used to indicates the remaining time until first history period is recorded",
                    days, hours, remainingTime);
            }
        }
    }

}
