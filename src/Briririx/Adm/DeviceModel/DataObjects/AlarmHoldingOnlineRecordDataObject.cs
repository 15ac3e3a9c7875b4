/*
 * Adds a RESET command to the alarm-holding record and folds it into the 16-bit config word sent
 * to the device. Reading the record value merges RESET into the flags; writing it splits the
 * ResetAlarmWarningStatus bit back out into RESET.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    public class AlarmHoldingOnlineRecordDataObject : AlarmHoldingOfflineRecordDataObject
    {
        [DAWritable]
        [NoConstraints]
        public BooleanDeviceCommandDataObject RESET;

        public override CoDIAValue RecordDeviceValue
        {
            get
            {
                // Casts via `as`; if the base value is not a U16Value this dereferences null and
                // throws.
                var deviceConfigFlags = (EnumAlarmConfigFlags) (base.RecordDeviceValue as U16Value).Value;
                // When RESET is false the base flags pass through unchanged; when true, both reset
                // bits are ORed in, whatever the base word held.
                if ((RESET.DeviceValue as BooleanValue).Value)
                {
                    // If RESET was high submit both RESET bits
                    deviceConfigFlags |= EnumAlarmConfigFlags.OnlyActiveResetBit;
                    deviceConfigFlags |= EnumAlarmConfigFlags.OnlyInactiveResetBit;
                }
                return new U16Value((ushort) deviceConfigFlags);
            }
            set
            {
                base.RecordDeviceValue = value;
                var deviceConfigFlags = (EnumAlarmConfigFlags) ((U16Value) value).Value;
                // RESET mirrors only the ResetAlarmWarningStatus bit of the incoming word; the
                // direct cast above throws InvalidCastException for non-U16 values, after base has
                // already stored it.
                RESET.DeviceValue = new BooleanValue(
                    ((ushort) deviceConfigFlags & (ushort) EnumAlarmConfigFlags.ResetAlarmWarningStatus) != 0
                    );
            }
        }
        
    }
}
