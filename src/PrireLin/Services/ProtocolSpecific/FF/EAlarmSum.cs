using System;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.FF
{
    /// <summary>
    /// [Flags] lets one value carry several alarms at once. Each member takes its own bit from 0x1
    /// to 0x800, so together the members fill the low 12 bits; for example HighAlarm | LowAlarm =
    /// 0x14. Any new member must use an unused bit such as 0x1000, or it would collide with an
    /// existing alarm when values are combined or tested. The value 0 means no alarm, and there is
    /// no member named for it. Each EnumEntryLabel attribute sets the resource key and the default
    /// display text used for that member.
    /// </summary>
    [Flags]
    public enum EAlarmSum:uint
    {
        /// <summary>
        /// DiscreteAlarm of type ENUM_UNSIGNED (Read only)
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EAlarmSum.DiscreteAlarm", "491620fb-2f64-4998-9a41-59d33b2e15b7", "Discrete Alarm", "EAlarmSum")]
        DiscreteAlarm = 0x1,
        /// <summary>
        /// HighHighAlarm of type ENUM_UNSIGNED (Read only)
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EAlarmSum.HighHighAlarm", "41b277b1-62d2-430b-8b6a-0b13966c829f", "High High Alarm", "EAlarmSum")]
        HighHighAlarm = 0x2,
        /// <summary>
        /// HighAlarm of type ENUM_UNSIGNED (Read only)
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EAlarmSum.HighAlarm", "9d4d6925-87e2-4507-8860-7523202d9d8d", "High Alarm", "EAlarmSum")]
        HighAlarm = 0x4,
        /// <summary>
        /// LowLowAlarm of type ENUM_UNSIGNED (Read only)
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EAlarmSum.LowLowAlarm", "5948aa74-f777-45c3-aaf4-fab634409ad8", "Low Low Alarm", "EAlarmSum")]
        LowLowAlarm = 0x8,
        /// <summary>
        /// LowAlarm of type ENUM_UNSIGNED (Read only)
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EAlarmSum.LowAlarm", "a6eab6a9-4c30-4a26-a8d4-3acdd9075584", "Low Alarm", "EAlarmSum")]
        LowAlarm = 0x10,
        /// <summary>
        /// DeviationHighAlarm of type ENUM_UNSIGNED (Read only)
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EAlarmSum.DeviationHighAlarm", "f51f886a-6334-4aa0-b1e7-6bc701ac106a", "Deviation High Alarm", "EAlarmSum")]
        DeviationHighAlarm = 0x20,
        /// <summary>
        /// DeviationLowAlarm of type ENUM_UNSIGNED (Read only)
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EAlarmSum.DeviationLowAlarm", "2bee7ff3-5935-4b19-a3f8-22fdc0c039b9", "Deviation Low Alarm", "EAlarmSum")]
        DeviationLowAlarm = 0x40,
        /// <summary>
        /// BlockAlarm of type ENUM_UNSIGNED (Read only)
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EAlarmSum.BlockAlarm", "e60c3cd7-2570-4ef9-9972-5126f37dde3a", "Block Alarm", "EAlarmSum")]
        BlockAlarm = 0x80,
        /// <summary>
        /// FailAlarm of type ENUM_UNSIGNED (Read only)
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EAlarmSum.FailAlarm", "eaf18da8-1e65-4a7c-9650-38ac2b7bd30c", "Fail Alarm", "EAlarmSum")]
        FailAlarm = 0x100,
        /// <summary>
        /// OffSpecAlarm of type ENUM_UNSIGNED (Read only)
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EAlarmSum.OffSpecAlarm", "9a0f1078-19a0-4ca3-89cb-a47d81d098ae", "Off Spec Alarm", "EAlarmSum")]
        OffSpecAlarm = 0x200,
        /// <summary>
        /// MaintenanceAlarm of type ENUM_UNSIGNED (Read only)
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EAlarmSum.MaintenanceAlarm", "1a04069c-2cd6-4461-800d-659b0317ee4c", "Maintenance Alarm", "EAlarmSum")]
        MaintenanceAlarm = 0x400,
        /// <summary>
        /// CheckAlarm of type ENUM_UNSIGNED (Read only)
        /// </summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EAlarmSum.CheckAlarm", "0d634b17-f376-4ffd-b720-8a549dfa7289", "Check Alarm", "EAlarmSum")]
        CheckAlarm = 0x800
    }
}
