/*
 * Extends the warning record with two alarm booleans that share the same 16-bit device flag word.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.BasicDataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    public class AlarmOnlineRecordDataObject : AlarmNoAlarmOnlineRecordDataObject
    {
        #region Members
        #endregion

        #region Properties

        [NoConstraints]
        public BooleanDataObject ALARM_STATE;

        [NoConstraints]
        public BooleanDataObject UNACKNOWLEDGED_ALARM;

        #endregion

        #region Constructors

        #endregion

        #region Other Methods

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                // Takes the base word, which already holds the warning bits, and ORs the alarm
                // bits into it, so all four flags travel in one value.
                EnumAlarmDataFlags alarmFlags = (EnumAlarmDataFlags) ((U16Value) base.RecordDeviceValue).Value;

                if (ALARM_STATE.Value)
                    alarmFlags |= EnumAlarmDataFlags.AlarmState;

                if (UNACKNOWLEDGED_ALARM.Value)
                    alarmFlags |= EnumAlarmDataFlags.UnacknowledgedAlarm;

                return new U16Value((ushort) alarmFlags);
            }
            set
            {
                // The base setter decodes the warning bits from the same word before the alarm
                // bits are read here; each level reads only its own bits, and bits neither level
                // handles are dropped.
                base.RecordDeviceValue = value;

                EnumAlarmDataFlags alarmFlags = (EnumAlarmDataFlags) ((U16Value) value).Value;
                ALARM_STATE.DeviceValue = new BooleanValue((alarmFlags & EnumAlarmDataFlags.AlarmState) != 0);
                UNACKNOWLEDGED_ALARM.DeviceValue = new BooleanValue((alarmFlags & EnumAlarmDataFlags.UnacknowledgedAlarm) != 0);
            }
        }
        #endregion

    }
}
