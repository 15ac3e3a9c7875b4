/*
 * Trigger result codes whose labels name bus events (token passing, probing, LAS claim and
 * transfer) and line errors. Apart from None, each member uses one bit from 0x0001 to 0x8000, all
 * 16 bits in all, so a value can combine several results. Labels ending in "address {0}" take the
 * address of the station involved.
 */
#region Using Directives
using PrireLin;
using PrireLin.Infrastructure.Helper;
#endregion

namespace Briririx.Adm.DeviceModel.DataObjects
{
    /// <summary>
    /// The enum carries no [Flags] attribute, so ToString on a combined value such as 0x0003
    /// (PassTokenToAddress | ProbeNodeToAddress) returns "3", and Enum.IsDefined returns false for
    /// it. Single results are read by masking each bit with &amp;.
    /// </summary>
    public enum OsciTriggerResultFF : int
    {
        /// <summary>
        /// None uses the same label key as None in the PA enum, with a different third argument.
        /// </summary>
        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.None.Label", "44912b49-143c-4a08-bf00-5ef6a7fe3d27", "None", "Device Model Parameter")]
        None = 0x0000,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.FFPassTokenToAddress.Label", "c11a290d-ed35-4ee1-a5e2-9920c9212e19", "Pass Token to address {0}", "Device Model Parameter")]
        PassTokenToAddress = 0x0001,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.FFProbeNodeToAddress.Label", "38a646a0-0125-44cb-9a50-d88b51bef25b", "ProbeNode to address {0}", "Device Model Parameter")]
        ProbeNodeToAddress = 0x0002,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.FFPassTokenResponseFromAddress.Label", "c57cc456-af9c-4722-b089-52e0f8a744b0", "Token usage from address {0}", "Device Model Parameter")]
        PassTokenResponseFromAddress = 0x0004,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.FFMissingPassTokenResponseFromAddress.Label", "2545e9e0-a82f-4588-94a8-a88c304a5f3a", "Missing Token usage from address {0}", "Device Model Parameter")]
        MissingPassTokenResponseFromAddress = 0x0008,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.FFProbeResponseFromAddress.Label", "20ae640f-6e91-466f-8a4a-b5ad4432aeaa", "Probe Response from address {0}", "Device Model Parameter")]
        ProbeResponseFromAddress = 0x0010,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.FFMissingProbeResponseFromAddress.Label", "41996f35-211e-44ae-96f9-2083cf07eb7b", "Missing Probe Response from address {0}", "Device Model Parameter")]
        MissingProbeResponseFromAddress = 0x0020,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.FFClaimLasFromAdress.Label", "9816fbbf-8e6a-4beb-be61-79dbc3e1ba8e", "Claim LAS from address {0}", "Device Model Parameter")]
        ClaimLasFromAddress = 0x0040,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.FFTransferLasToAddress.Label", "a8b0e7a7-8c44-40d8-adb3-1f170e2df1f5", "Transfer LAS to address {0}", "Device Model Parameter")]
        TransferLasToAddress = 0x0080,

        /// <summary>
        /// Unknown1 to Unknown3 hold bits 0x0100 to 0x0400, and their labels take no address.
        /// </summary>
        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.FFUnkown1.Label", "99505477-575a-46a8-94fa-fd1b9476e22d", "Unknown 1", "Device Model Parameter")]
        Unknown1 = 0x0100,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.FFUnkown2.Label", "91ac0ede-df0a-4d2d-bc9d-cefbb30d363f", "Unknown 2", "Device Model Parameter")]
        Unknown2 = 0x0200,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.FFUnkown3.Label", "54c7a5c2-6a37-43c7-a162-a69b9308d2ab", "Unknown 3", "Device Model Parameter")]
        Unknown3 = 0x0400,

        /// <summary>
        /// Bits 0x0800 through 0x8000 carry the same five names, values and label keys as the PA
        /// enum, so these five match after an int cast between the two types. The lower bits do
        /// not: 0x0001 is PassTokenToAddress here but RequestFromAddress there.
        /// </summary>
        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.SegmentWarning.Label", "f5d0b93d-a42d-455c-ba4a-048fa36e43df", "Maintenance Required event caused by address {0}", "Device Model Parameter")]
        SegmentWarning = 0x0800,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.SegmentAlarm.Label", "0a0b53da-65ae-4932-8f77-67710e1293ed", "Out of Specification event caused by address {0}", "Device Model Parameter")]
        SegmentAlarm = 0x1000,

        /// <summary>
        /// CrcError, FramingError and InputLevel take no address in their text.
        /// </summary>
        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.CrcError.Label", "f48513af-3d51-4943-8211-345209c399c0", "CRC Error", "Device Model Parameter")]
        CrcError = 0x2000,
        
        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.FramingError.Label", "31289940-7607-43bf-9326-ea248d858686", "Framing Error", "Device Model Parameter")]
        FramingError = 0x4000,

        [EnumEntryLabel("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerResults.InputLevel.Label", "d66a2689-4fd1-4514-94cb-aaa4109d9a6d", "Trigger Level exceeded", "Device Model Parameter")]
        InputLevel = 0x8000
    }
}
