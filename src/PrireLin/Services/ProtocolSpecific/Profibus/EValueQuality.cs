/*
 * Defines the named quality and substatus codes of a Profibus PA value status. Each code carries a
 * localized display label through EnumEntryLabel, with a resource key, a fixed identifier, a
 * default text and a note. In these enum values, all codes fit in six bits (0x00–0x3f): bits 4–5
 * (mask 0x30) pick the quality group and the low nibble picks the substatus within that group. For
 * example, 0x1a is 01 1010 in binary, so it is group 1 (Uncertain) with substatus 0xa, maintenance
 * demanded. A code inside a group's range that has no member makes Enum.IsDefined return false,
 * though a cast still yields the raw number.
 */
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    /// <summary>
    /// Enumeration of value quality and state combinations based on "Profibus PA Profile for Sensors e.g. Analog Input (AI)" V 3.02.
    /// </summary>
    /// <remarks>
    /// It's stored in projections bit 1-3, moved by 1 bit to left.
    /// </remarks>
    public enum EValueQuality
    {
        //Constants from profile directly
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Bad_NonSpecific", "6d92a58d-1968-474b-9124-999693f5032a", "Bad - non specific", ".")]
        Bad_NonSpecific = 0x00,
        /// <summary>
        /// Bad group: bits 4–5 are 00, so every Bad member up to Bad_FunctionCheck lies in
        /// 0x00–0x0f and its value equals its substatus.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Bad_ConfigurationError", "f7f3aa3e-8654-459a-96d3-6075df05e299", "Bad - configuration error", ".")]
        Bad_ConfigurationError = 0x01,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Bad_NotConnected", "db760a4b-3361-48ac-ab33-27522f483d32", "Bad - not connected", ".")]
        Bad_NotConnected = 0x02,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Bad_DeviceFailure", "9d7ceb5a-9c3b-43ad-ba25-5ee10fb937d7", "Bad - device failure", ".")]
        Bad_DeviceFailure = 0x03,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Bad_SensorFailure", "5df10a59-356e-4495-845b-e5be6485d319", "Bad - sensor failure", ".")]
        Bad_SensorFailure = 0x04,
        /// <summary>
        /// The two no-communication codes differ only in whether a last usable value exists, which
        /// the labels abbreviate as LUV.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Bad_NoCommunication_LastValue", "2371c8ad-dc2a-4718-ad16-3e7f6e3f26fa", "Bad - no communication (LUV)", ".")]
        Bad_NoCommunication_LastValue = 0x05,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Bad_NoCommunication_NoValue", "aff68a67-27e4-48c3-b486-162c0dd47e87", "Bad - no communication (no LUV)", ".")]
        Bad_NoCommunication_NoValue = 0x06,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Bad_OutOfService", "1510830d-b3e9-4154-ad20-ad41d111da74", "Bad - out of service", ".")]
        Bad_OutOfService = 0x07,
        /// <summary>
        /// 0x008 carries an extra leading zero but is the same number as 0x08, so the Bad sequence
        /// stays contiguous from 0x00 to 0x0a.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Bad_Passivated", "1203ecbc-ddb2-4084-97ba-c538c6c1bdb3", "Bad - passivated", ".")]
        Bad_Passivated = 0x008,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Bad_MaintenanceAlarm", "21283211-20d7-4cf3-b153-adf8d305f51e", "Bad - maintenance alarm", ".")]
        Bad_MaintenanceAlarm = 0x09,
        /// <summary>
        /// Substatus 0xa means process related here, but maintenance demanded in Uncertain (0x1a)
        /// and Good(NC) (0x2a). A low nibble is therefore only meaningful together with its group
        /// bits.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Bad_ProcessRelated", "9dbbaf5a-b0b2-418f-8994-6596159fdddf", "Bad - process related, no maintenance", ".")]
        Bad_ProcessRelated = 0x0a,
        /// <summary>
        /// The Bad group has no members for 0x0b–0x0e, and function check sits at the top of the
        /// group's range with substatus 0xf.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Bad_FunctionCheck", "b8842e9f-051c-4ad3-a3e9-2fb7d7310882", "Bad - function check / local override", ".")]
        Bad_FunctionCheck = 0x0f,

        /// <summary>
        /// Uncertain group: bits 4–5 are 01, covering 0x10–0x1f. Subtracting 0x10 gives the
        /// substatus, e.g. 0x18 − 0x10 = 0x8, simulated value.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Uncertain_NonSpecific", "784e8165-cf60-401e-a31a-9ed3e7309477", "Uncertain - non specific", ".")]
        Uncertain_NonSpecific = 0x10,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Uncertain_LastUsableValue", "25bd561f-e679-4ac9-ba2a-365c4d54702a", "Uncertain - last usable value (LUV)", ".")]
        Uncertain_LastUsableValue = 0x11,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Uncertain_SubstituteValue", "537d375e-48a6-480b-b127-eb46ecc5cf87", "Uncertain - substitute value", ".")]
        Uncertain_SubstituteValue = 0x12,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Uncertain_InitialValue", "6697cead-8f68-4388-b97a-1a505c2c66a5", "Uncertain - initial value", ".")]
        Uncertain_InitialValue = 0x13,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Uncertain_SensorConversionNotAccurate", "b6445d20-49de-4177-a1ca-4e00d8ee6daa", "Uncertain - sensor conversion not accurate", ".")]
        Uncertain_SensorConversionNotAccurate = 0x14,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Uncertain_EngineeringUnitViolation", "644caefd-558a-479b-9d23-d6bb7ac1a483", "Uncertain - engineering unit violation", ".")]
        Uncertain_EngineeringUnitViolation = 0x15,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Uncertain_SubNormal", "d202457c-7316-4724-8002-b9216c59d5af", "Uncertain - sub normal", ".")]
        Uncertain_SubNormal = 0x16,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Uncertain_ConfigurationError", "7480afe9-029d-4010-81aa-5c1d74c86a9a", "Uncertain - configuration error", ".")]
        Uncertain_ConfigurationError = 0x17,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Uncertain_SimulatedValue", "a843a2c3-fd7a-48bf-9f4c-a3a106903b65", "Uncertain - simulated value", ".")]
        Uncertain_SimulatedValue = 0x18,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Uncertain_SensorCalibration", "a3ad295c-5b62-4b85-bb85-bbb3397d6797", "Uncertain - sensor calibration", ".")]
        Uncertain_SensorCalibration = 0x19,
        /// <summary>
        /// 0x1b has no member, so the simulation start and end codes follow at 0x1c and 0x1d.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Uncertain_MaintenanceDemanded", "278666dd-7ca4-4519-8240-87af261008ac", "Uncertain - maintenance demanded", ".")]
        Uncertain_MaintenanceDemanded = 0x1a,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Uncertain_SimulatedValueStart", "0675f8ac-7901-4304-85ae-297a7dda5ada", "Uncertain - simulated value, start", ".")]
        Uncertain_SimulatedValueStart = 0x1c,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Uncertain_SimulatedValueEnd", "1b291910-87dc-4974-90f0-49405093dbbb", "Uncertain - simulated value, end", ".")]
        Uncertain_SimulatedValueEnd = 0x1d,
        /// <summary>
        /// 0x1f is unused, so the Uncertain group ends at 0x1e.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Uncertain_ProcessRelated", "7ca2c68e-a43d-4536-b3db-9be547301ad6", "Uncertain - process related, no maintenance", ".")]
        Uncertain_ProcessRelated = 0x1e,

        /// <summary>
        /// Good non-cascade group: bits 4–5 are 10, covering 0x20–0x2f; its labels are marked
        /// "(NC)" to tell it apart from the cascade group.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Good_Ok", "c02d4b58-94c3-4678-9023-e82e17859528", "Good(NC) - ok", ".")]
        Good_Ok = 0x20,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Good_UpdateEvent", "8c974fda-304d-4182-bc8e-aa290601914e", "Good(NC) - update event", ".")]
        Good_UpdateEvent = 0x21,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Good_ActiveAdvisoryAlarm", "4d2966d3-efb4-4a5a-81dd-e40bdc5a9173", "Good(NC) - active advisory alarm", ".")]
        Good_ActiveAdvisoryAlarm = 0x22,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Good_ActiveCriticalAlarm", "9961a4db-363a-4d8f-ae13-7c90ab6e830e", "Good(NC) - active critical alarm", ".")]
        Good_ActiveCriticalAlarm = 0x23,
        /// <summary>
        /// The unacknowledged codes 0x24–0x26 are the acknowledged codes 0x21–0x23 plus 3, e.g.
        /// advisory alarm 0x22 + 3 = 0x25.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Good_UnacknowledgedUpdateEvent", "47cf6bcb-5863-4e0d-b7c6-1624139e16e2", "Good(NC) - unacknowledged update event", ".")]
        Good_UnacknowledgedUpdateEvent = 0x24,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Good_UnacknowledgedAdvisoryAlarm", "9bf13c71-eba5-48db-a786-c67de56571dc", "Good(NC) - unacknowledged advisory alarm", ".")]
        Good_UnacknowledgedAdvisoryAlarm = 0x25,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Good_UnacknowledgedCriticalAlarm", "4b83c743-84a4-4ab5-b69c-1319abdc6cc0", "Good(NC) - unacknowledged critical alarm", ".")]
        Good_UnacknowledgedCriticalAlarm = 0x26,
        /// <summary>
        /// 0x27 has no member, so the fail-safe and maintenance codes start at substatus 0x8.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Good_InitiateFailSafe", "a30ab2dc-0168-47fa-b7da-9c31825126a6", "Good(NC) - initiate fail-safe", ".")]
        Good_InitiateFailSafe = 0x28,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Good_MaintenanceRequired", "1af858ba-1f81-4cc9-999f-73e20afe7dc4", "Good(NC) - maintenance required", ".")]
        Good_MaintenanceRequired = 0x29,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Good_MaintenanceDemanded", "55146400-61f0-4c65-b5a0-fb1862f32faa", "Good(NC) - maintenance demanded", ".")]
        Good_MaintenanceDemanded = 0x2a,
        /// <summary>
        /// 0x2b–0x2e are unused. Function check at 0x2f shares substatus 0xf with Bad_FunctionCheck
        /// and differs only in the group bits.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "Status.Quality.Good_FunctionCheck", "acb8b1a0-ea30-42a0-8ff1-8dcee9d2724d", "Good(NC) - function check", ".")]
        Good_FunctionCheck = 0x2f,

        /// <summary>
        /// Good cascade group: bits 4–5 are 11, covering 0x30–0x3f, with labels marked "(C)". It
        /// has no members at 0x34 or 0x37 and ends at 0x38, leaving the rest of its range unnamed.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "Status.Quality.GoodCas_Ok", "20c40dec-22f3-427d-9515-4b897b03bbe0", "Good(C) - ok", ".")]
        GoodCas_Ok = 0x30,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.GoodCas_InitializationAcknowledged", "f9457a8a-0246-4a78-b671-2bda2dc61771", "Good(C) - initialization acknowledged", ".")]
        GoodCas_InitializationAcknowledged = 0x31,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.GoodCas_InitializationRequest", "191e3ae8-07f3-4cef-a20b-8714e4cc9d20", "Good(C) - initialization request", ".")]
        GoodCas_InitializationRequest = 0x32,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.GoodCas_NotInvited", "ef68a0a6-cd5e-4e02-bdbe-b8d5eeda1c1c", "Good(C) - not invited", ".")]
        GoodCas_NotInvited = 0x33,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.GoodCas_DoNotSelect", "a3c75fec-10a5-45be-9921-012a5c3e421c", "Good(C) - do not select", ".")]
        GoodCas_DoNotSelect = 0x35,
        [EnumEntryLabel(typeof(Strings), "Status.Quality.GoodCas_LocalOverride", "68181f56-6810-4dc0-b7d3-e8bd5cc516bc", "Good(C) - local override", ".")]
        GoodCas_LocalOverride = 0x36,
        /// <summary>
        /// GoodCas_InitiateFailSafe (0x38) and Good_InitiateFailSafe (0x28) share substatus 0x8 and
        /// differ only in bit 4, the bit separating cascade from non-cascade Good.
        /// </summary>
        [EnumEntryLabel(typeof(Strings), "Status.Quality.GoodCas_InitiateFailSafe", "a7c97181-0991-4434-b36a-44c795274305", "Good(C) - initiate fail-safe", ".")]
        GoodCas_InitiateFailSafe = 0x38,
    }
}
