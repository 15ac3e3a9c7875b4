using System;
using PrireLin.Services.Units;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.Profinet
{
    /// <summary>
    /// Provider class for Profinet communication context keys
    /// </summary>
    /// <remarks>See 'Profinet_ALVATEC_Implementation_v1-0-0.docx'</remarks>
    public static class ProfinetCommunicationContext
    {
        /// <summary>
        /// Profinet station name (returned by a call to Profinet::GetNameForIP).
        /// Optional: If this key is set in Communication Context, GetNameForIP will be not called.
        /// </summary>
        public const String KeyNameOfStation = "ProfinetNameOfStation";
        /// <summary>
        /// Profinet manufacturer id
        /// Optional: If this value is not provided, 0 will be used as manufacturer identificator.
        /// </summary>
        public const String KeyManufacturerId = "ProfinetManufacturerId";
        /// <summary>
        /// Profinet device type id
        /// Mandatory: That typically can only achieved through browsing a Profinet device
        /// </summary>
        public const String KeyDeviceTypeId = "ProfinetDeviceTypeId";
        /// <summary>
        /// ProfinetLocalIndex
        /// Optional: That can be calculated from the SlotNumber and SubslotNumber. It's kept for prefence the original index that can be saved in the packages properties.
        /// If this value is not provided but slot and subslot exists, tehe localINdex will be calculated. If all three are defined slot and subslot will be ignored.
        /// </summary>
        public const String KeyLocalIndex = "ProfinetLocalIndex";
        /// <summary>
        /// Profinet system tag
        /// </summary>
        public const String KeySystemTag = "ProfinetSystemTag";
        /// <summary>
        /// Profinet api
        /// Optional: If this values is provided, it will be used during read call. Default api will be used if not defined.
        /// </summary>
        public const String KeyApi = "ProfinetApi";
        /// <summary>
        /// Profinet slot
        /// Mandatory (in combination with ProfinetSubslot) if index is not specified
        /// </summary>
        public const String KeySlot = "ProfinetSlot";
        /// <summary>
        /// Profinet subslot
        /// Mandatory (in combination with ProfinetSlot) if index is not specified
        /// </summary>
        public const String KeySubslot = "ProfinetSubslot";
        /// <summary>
        /// Profinet Index
        /// </summary>
        public const String KeyIndex = "ProfinetIndex";
        /// <summary>
        /// Profinet Read Length
        /// Optional: If not defined maximum read length is asked from device.
        /// </summary>
        public const String KeyMaxReadLength = "ProfinetMaxReadLength";
    }
}
