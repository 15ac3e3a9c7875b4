/*
 * Packs two warning booleans into a 16-bit device flag word and unpacks such a word back into
 * them.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.BasicDataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    public class AlarmNoAlarmOnlineRecordDataObject : SimpleRecordDataObjectBase
    {
        #region Members
        #endregion

        #region Properties

        [NoConstraints]
        public BooleanDataObject WARNING_STATE;

        [NoConstraints]
        public BooleanDataObject UNACKNOWLEDGED_WARNING;

        #endregion

        #region Constructors

        #endregion

        #region Other Methods

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                // Starts from no flags and ORs in WarningState and UnacknowledgedWarning for each
                // true boolean; with both false the word is 0.
                EnumAlarmDataFlags alarmFlags = (EnumAlarmDataFlags)0;

                if (WARNING_STATE.Value)
                    alarmFlags |= EnumAlarmDataFlags.WarningState;

                if (UNACKNOWLEDGED_WARNING.Value)
                    alarmFlags |= EnumAlarmDataFlags.UnacknowledgedWarning;

                return new U16Value((ushort)alarmFlags);
            }
            set
            {
                // The incoming value must be a U16Value or the cast throws; each boolean is set
                // from its own bit, and every other bit is ignored here.
                EnumAlarmDataFlags alarmFlags = (EnumAlarmDataFlags) ((U16Value) value).Value;
                WARNING_STATE.DeviceValue = new BooleanValue((alarmFlags & EnumAlarmDataFlags.WarningState) != 0);
                UNACKNOWLEDGED_WARNING.DeviceValue = new BooleanValue((alarmFlags & EnumAlarmDataFlags.UnacknowledgedWarning) != 0);
            }
        }
        #endregion

    }
}
