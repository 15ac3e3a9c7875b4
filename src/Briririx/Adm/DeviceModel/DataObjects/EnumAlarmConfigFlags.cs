/*
 * Combinable ushort bits: on/off and summary flags in bits 0x0001–0x0008, reset options in
 * 0x0100–0x1000.
 */
using System;
using PrireLin;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    [Flags]
    public enum EnumAlarmConfigFlags : ushort
    {
        WarningOnOff = 0x0001,
        AlarmOnOff = 0x0002,
        WarningSummary = 0x0004,
        AlarmSummary = 0x0008,
        WarningReset = 0x0100,
        AlarmReset = 0x0200,
        OnlyActiveResetBit = 0x0400,
        OnlyInactiveResetBit = 0x0800,
        ResetAlarmWarningStatus = 0x1000
    }
}
