/*
 * Trigger result codes whose labels name request, response and token events, plus the same line
 * errors as the FF enum. Apart from None, each member is one bit from 0x0001 to 0x8000, so results
 * combine by OR. Seven labels end in "address {0}" and need an address to fill it.
 */
#region Using Directives
using PrireLin;
using PrireLin.Infrastructure.Helper;
#endregion

namespace Briririx.Adm.DeviceModel.DataObjects
{
    /// <summary>
    /// Without [Flags], a combined value such as 0x0006 (ResponseFromAddress |
    /// MissingResponseFromAddress) formats as "6". Each result is read by masking its own bit.
    /// </summary>
    public enum OsciTriggerResultPA : int
    {
        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.None.Label", "24c7464a-7162-4ca6-8166-801ddec03046", "None", "Device Model Parameter")]
        None = 0x0000,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.PARequestFromAddress.Label", "2b96ec28-084e-4d8a-8d30-6611a01e5524", "Request from address {0}", "Device Model Parameter")]
        RequestFromAddress = 0x0001,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.PAResponseFromAddress.Label", "d1e72547-7f38-4864-9baf-ba625c188ce7", "Response from address {0}", "Device Model Parameter")]
        ResponseFromAddress = 0x0002,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.PAMissingResponseFromAddress.Label", "fce4db2b-8ae8-45f5-92e0-3790daac4d2d", "Missing Response from address {0}", "Device Model Parameter")]
        MissingResponseFromAddress = 0x0004,

        /// <summary>
        /// PassTokenToAddress is 0x0008 here but 0x0001 in the FF enum, so converting between the
        /// two types must go by name, not by numeric value.
        /// </summary>
        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.PAPassTokenToAddress.Label", "59fd2a82-4bf3-42bd-a705-e0c6f5175a1a", "Pass Token to address {0}", "Device Model Parameter")]
        PassTokenToAddress = 0x0008,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.PAMissingPassTokenResponseFromAddress.Label", "d5b866ef-b4eb-4c89-95ed-d5c3b7b4d6a1", "Missing Pass Token Response from address {0}", "Device Model Parameter")]
        MissingPassTokenResponseFromAddress = 0x0010,

        /// <summary>
        /// Unknown1 to Unknown6 fill bits 0x0020 to 0x0400, leaving no free bit below 0x0800, and
        /// their labels take no address.
        /// </summary>
        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.PAUnkown1.Label", "4f161102-705e-4d88-98ad-0e586f8f6434", "Unknown 1", "Device Model Parameter")]
        Unknown1 = 0x0020,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.PAUnkown2.Label", "01df23ef-362f-4dc9-9eb4-664222437fa2", "Unknown 2", "Device Model Parameter")]
        Unknown2 = 0x0040,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.PAUnkown3.Label", "f290e719-1b26-404c-bdc1-fdc59b8fb5ba", "Unknown 3", "Device Model Parameter")]
        Unknown3 = 0x0080,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.PAUnkown4.Label", "ee55dae9-62a7-45b8-a9ba-813b36b5893e", "Unknown 4", "Device Model Parameter")]
        Unknown4 = 0x0100,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.PAUnkown5.Label", "684eaa4f-4ee9-4733-ac52-75e0a448c27d", "Unknown 5", "Device Model Parameter")]
        Unknown5 = 0x0200,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.PAUnkown6.Label", "d4dec671-3525-49dd-aeb1-01ea35c06c77", "Unknown 6", "Device Model Parameter")]
        Unknown6 = 0x0400,

        /// <summary>
        /// From 0x0800 up, the names, values and label keys match the FF enum, so code that handles
        /// these five bits can treat both types alike after an int cast.
        /// </summary>
        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.SegmentWarning.Label", "9751de59-01cf-41d9-84f2-97ef96c7329e", "Maintenance Required event caused by address {0}", "Device Model Parameter")]
        SegmentWarning = 0x0800,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.SegmentAlarm.Label", "b8b718c2-5e99-4d5b-94c3-a5b5b0719cec", "Out of Specification event caused by address {0}", "Device Model Parameter")]
        SegmentAlarm = 0x1000,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.CrcError.Label", "2fcbae4b-9efa-4228-8be3-70497484ffdf", "CRC Error", "Device Model Parameter")]
        CrcError = 0x2000,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.FramingError.Label", "0f0e0b47-4859-4227-9e84-16aefbe966ba", "Framing Error", "Device Model Parameter")]
        FramingError = 0x4000,

        /// <summary>
        /// InputLevel takes the top bit of the 16-bit range, so every bit up to 0x8000 is in use
        /// and a further member would need 0x10000.
        /// </summary>
        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.InputLevel.Label", "f92bb22d-3671-4478-9b77-4a70969cb09a", "Trigger Level exceeded", "Device Model Parameter")]
        InputLevel = 0x8000
    }
}
