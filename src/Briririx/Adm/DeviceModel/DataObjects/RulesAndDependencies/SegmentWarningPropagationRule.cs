using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    /// <summary>
    /// Evaluates warning status information for segments, segments dependent on the context
	/// the dataobject is placed in. ( "Segment" is the name of context attribute)
    /// </summary>
    public class SegmentWarningPropagationRule : ArgumentListeningDependencyBase
    {
        /// <summary>
        /// Performs the DbC checks (adding Db.Require, Db.Ensures)
        /// </summary>
        public override void PerformDbCChecks()
        {
			DbC.Require(this, this.Arguments.Length == 1, "SegmentWarningPropagationRule requires D_ALARM_STATUS as parameter.");
			// The argument must be the decoded D_ALARM_STATUS record. Only its per segment warning
			// flags are read.
			DbC.Require(this, this.Arguments[0] is SystemAlarmStatusRecordDataObject, "Parameter must be of type SystemAlarmStatusRecordDataObject.");
			DbC.Require(this, this.DataObject.Writable, "Destination data object must be writeable");
        }

 		/// <summary>
		/// Calculates and sets the new value of the target property
		/// </summary>
		public override void Calculate( object sender ) 
		{
			// The segment number comes from the "Segment" context entry, which must hold a
			// U32Value. Any other type or a missing entry fails at the cast before the switch is
			// reached.
			IDataObjectBase target = this.DataObject as IDataObjectBase;
			SystemAlarmStatusRecordDataObject alarmDataObject = Arguments[0] as SystemAlarmStatusRecordDataObject;

			// the segment number is taken from the context of the target data object
			int segmentNr = (int) (target.Context["Segment"] as U32Value).Value;
			// Only segments 0 to 3 exist in the record. Each case copies exactly one warning flag.
			switch ( segmentNr ) 
			{
			case 0:
				target.VariantValue = new BooleanValue( alarmDataObject.Segment0WarningActive.Value );
				break;
			case 1:
				target.VariantValue = new BooleanValue( alarmDataObject.Segment1WarningActive.Value );
				break;
			case 2:
				target.VariantValue = new BooleanValue( alarmDataObject.Segment2WarningActive.Value );
				break;
			case 3:
				target.VariantValue = new BooleanValue( alarmDataObject.Segment3WarningActive.Value );
				break;
			default:
				// For any other segment number DbC fails and the target value is not changed.
				DbC.Fail( this, "Invalid segment number: "+segmentNr );
				break;
			}
		}
    }
}
