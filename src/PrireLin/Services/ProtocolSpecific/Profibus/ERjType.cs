using System;
using System.Net.Sockets;
using System.ComponentModel.Design.Serialization;
using System.Xml.Serialization;
using PrireLin.Infrastructure;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    /// <summary>Enum for data type: "RjType"</summary>
    public enum ERjType
    {
        /// <summary>No reference.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "RjType.NoReference", "30c80fb3-ca6b-4a76-9054-f7972d32a1b5", "No reference", ".")]
        NoReference = 0,
        /// <summary>Internal reference.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "RjType.Internal", "0422c412-01d4-48fa-9092-ff773b8e6a11", "Internal reference", ".")]
        Internal = 1,
        /// <summary>External reference</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "RjType.External", "d9cfdc2a-8276-48b0-ad14-b74601f391d8", "External reference", ".")]
        External = 2,
    }
}
