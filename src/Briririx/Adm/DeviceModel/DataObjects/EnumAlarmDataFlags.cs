/*
 * Combinable ushort bits for warning and alarm state and unacknowledged status; no zero member.
 */
using System;
using PrireLin;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    [Flags]
    public enum EnumAlarmDataFlags : ushort
    {
        WarningState = 0x0001,
        AlarmState = 0x0002,
        UnacknowledgedWarning = 0x0004,
        UnacknowledgedAlarm = 0x0008
    }
}
