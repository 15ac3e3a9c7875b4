/*
 * Declares two enumerations for the Profibus service code: a bit set that summarises active alarms
 * and an exclusive actuator-action value. Each entry carries an EnumEntryLabel whose arguments are
 * a resource-style name, a key, an identifier, a default text and a description.
 */
namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    #region Namespaces

    using System;

    using PrireLin.Infrastructure.Helper;


    #endregion


    /// <summary>
    /// A flag set over uint whose named bits are 0x1 to 0x10 and 0x80. Bits 0x20 and 0x40 have no
    /// member, so 0x22 prints as the number 34, while HI_HI_Alarm | UpdateEvent = 0x82 prints as
    /// both names.
    /// </summary>
    [System.Flags()]
    public enum EAlarmSummary : uint
    {
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "StandardBlockParameter.AlarmSummary.DiscreteAlarm.Label", "1f4c0479-ab0b-40c1-8fed-19d99a582195", "Discrete alarm", "Label for entry of 'DiscreteAlarm' field of AlarmSummary enum")]
        DiscreteAlarm = 0x0001,
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "StandardBlockParameter.AlarmSummary.HI_HI_Alarm.Label", "6620c68d-cf92-42ed-8480-63cba4fcd632", "HI_HI_Alarm", "Label for entry of 'HI_HI_Alarm' field of AlarmSummary enum")]
        HI_HI_Alarm = 0x0002,
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "StandardBlockParameter.AlarmSummary.HI_Alarm.Label", "1c843ce4-ab9b-47b3-b8ac-d26b7269dda3", "HI_Alarm", "Label for entry of 'HI_Alarm' field of AlarmSummary enum")]
        HI_Alarm = 0x0004,
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "StandardBlockParameter.AlarmSummary.LO_LO_Alarm.Label", "33e7334f-eab9-4c01-8306-2572a69590ee", "LO_LO_Alarm", "Label for entry of 'LO_LO_Alarm' field of AlarmSummary enum")]
        LO_LO_Alarm = 0x0008,
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "StandardBlockParameter.AlarmSummary.LO_Alarm.Label", "9f78682f-8beb-49e5-a920-64bb6def4d03", "LO_Alarm", "Label for entry of 'LO_Alarm' field of AlarmSummary enum")]
        LO_Alarm = 0x0010,
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "StandardBlockParameter.AlarmSummary.UpdateEvent.Label", "84cb0925-e856-49f0-8c20-a1c7dcf5e388", "Update Event", "Label for entry of 'UpdateEvent' field of AlarmSummary enum")]
        UpdateEvent = 0x0080,
    }

    /// <summary>
    /// A plain enumeration: zero is NotInitialized, which is also the default value, and 1 and 2
    /// are the two motions. Each label's description argument is ".".
    /// </summary>
    public enum EActuatorAction
    {
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "ActuatorAction.NotInitialized", "8f77d6b7-202e-4f87-bc0b-58dd75a9d740", "Not initialized", ".")]
        NotInitialized = 0,
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "ActuatorAction.Opening", "a73a0f05-de94-4d2d-9c57-7deb21137aed", "Opening", ".")]
        Opening = 1,
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "ActuatorAction.Closing", "9a3d923a-db91-407e-8191-9763d621a93b", "Closing", ".")]
        Closing = 2,
    }
}
