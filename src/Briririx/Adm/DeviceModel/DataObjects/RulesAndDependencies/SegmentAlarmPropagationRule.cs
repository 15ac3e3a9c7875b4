/*
 * Copies one segment's alarm flag from a system alarm status record into a writable destination
 * data object. The checks require a single SystemAlarmStatusRecordDataObject argument and a
 * writable destination. Calculate reads the segment number from the destination's Context under
 * the key "Segment" as a U32Value and writes the matching flag as a BooleanValue.
 */
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	public class SegmentAlarmPropagationRule : ArgumentListeningDependencyBase
	{
		/// <summary>
		/// Performs the design by contract checks.
		/// </summary>
		public override void PerformDbCChecks()
		{
			DbC.Require(this, this.Arguments.Length == 1, "SegmentAlarmPropagationRule requires D_ALARM_STATUS as parameter.");
			DbC.Require(this, this.Arguments[0] is SystemAlarmStatusRecordDataObject, "Parameter must be of type SystemAlarmStatusRecordDataObject.");
			DbC.Require(this, this.DataObject.Writable, "Destination data object must be writeable");
		}

		public override void Calculate(object sender)
		{
		    IDataObjectBase dataObject = this.DataObject as IDataObjectBase;

            // The U32 value is cast to int, so a value above int.MaxValue becomes negative and
            // lands in the default branch.
            int segment = (int)(dataObject.Context["Segment"] as U32Value).Value;

            switch (segment)
            {
                case 0:
                    dataObject.VariantValue = new BooleanValue(((SystemAlarmStatusRecordDataObject)this.Arguments[0]).Segment0AlarmActive.Value);
                    break;
                case 1:
                    dataObject.VariantValue = new BooleanValue(((SystemAlarmStatusRecordDataObject)this.Arguments[0]).Segment1AlarmActive.Value);
                    break;
                case 2:
                    dataObject.VariantValue = new BooleanValue(((SystemAlarmStatusRecordDataObject)this.Arguments[0]).Segment2AlarmActive.Value);
                    break;
                case 3:
                    dataObject.VariantValue = new BooleanValue(((SystemAlarmStatusRecordDataObject)this.Arguments[0]).Segment3AlarmActive.Value);
                    break;
                // Only segments 0 to 3 have a flag in the record; any other number fails the
                // contract, and this branch writes nothing to the destination.
                default:
                    DbC.Fail(this, "Invalid segment number: " + segment);
                    break;
            }
		}
	}
}
