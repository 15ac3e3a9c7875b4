using System;
using System.Net.Sockets;
using System.ComponentModel.Design.Serialization;
using System.Xml.Serialization;
using PrireLin.Infrastructure;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    /// <summary>Enum for data type: "InputRange"</summary>
    public enum EInputRange
    {
        /// <summary>Range 1 for mV.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range1_mV", "761b694b-0bc1-4d06-a5e6-0cb3a2fbb2a9", "mV Range 1", ".")]
        Range1_mV = 0,
        /// <summary>Range 2 for mV.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range2_mV", "312f9c2d-6320-408f-9ca0-704a1cd2a790", "mV Range 2", ".")]
        Range2_mV = 1,
        /// <summary>Range 3 for mV.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range3_mV", "f7d9c02b-fe67-4f99-824f-a95a5b3f8b1e", "mV Range 3", ".")]
        Range3_mV = 2,
        /// <summary>Range 4 for mV.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range4_mV", "60f4aed9-2a69-4ac4-bc93-4f9cd3bae1bc", "mV Range 4", ".")]
        Range4_mV = 3,
        /// <summary>Range 5 for mV.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range5_mV", "69395265-c735-4b9c-8578-01105bed85de", "mV Range 5", ".")]
        Range5_mV = 4,
        /// <summary>Range 6 for mV.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range6_mV", "85798817-3b6a-40b3-a6f2-cd5a8703ff41", "mV Range 6", ".")]
        Range6_mV = 5,
        /// <summary>Range 7 for mV.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range7_mV", "1f47ef57-890a-4432-8680-d5bff4ae47c9", "mV Range 7", ".")]
        Range7_mV = 6,
        /// <summary>Range 8 for mV.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range8_mV", "d4d381f5-1921-4ac9-9094-5b769046d68d", "mV Range 8", ".")]
        Range8_mV = 7,
        /// <summary>Range 9 for mV.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range9_mV", "144a1b80-3893-45c1-b8de-9b311ee507c5", "mV Range 9", ".")]
        Range9_mV = 8,
        /// <summary>Range 10 for mV.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range10_mV", "58e585bc-5247-4a7e-bc16-acd56dc1ce1b", "mV Range 10", ".")]
        Range10_mV = 9,
        /// <summary>Range 1 for Ω.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range1_Ohm", "d27ecaad-4673-4008-bb34-1242fc5cacff", "Ω Range 1", ".")]
        Range1_Ohm = 128,
        /// <summary>Range 2 for Ω.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range2_Ohm", "62d6aee4-4cc0-4978-92d6-b50c9e2fbe10", "Ω Range 2", ".")]
        Range2_Ohm = 129,
        /// <summary>Range 3 for Ω.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range3_Ohm", "09319914-8591-4af5-9fac-acbb8f87a1cb", "Ω Range 3", ".")]
        Range3_Ohm = 130,
        /// <summary>Range 4 for Ω.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range4_Ohm", "82f4656c-cff5-4b95-879f-8b9c51433695", "Ω Range 4", ".")]
        Range4_Ohm = 131,
        /// <summary>Range 5 for Ω.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range5_Ohm", "0bb53b35-d077-4417-ad1f-80415e3770c5", "Ω Range 5", ".")]
        Range5_Ohm = 132,
        /// <summary>Range 6 for Ω.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range6_Ohm", "9d5be8be-516e-49f7-95e1-6e9c7d6f8d86", "Ω Range 6", ".")]
        Range6_Ohm = 133,
        /// <summary>Range 7 for Ω.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range7_Ohm", "3998e88f-ead0-45c6-8ead-76402074015b", "Ω Range 7", ".")]
        Range7_Ohm = 134,
        /// <summary>Range 8 for Ω.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range8_Ohm", "dd6ad523-d593-4362-84bd-74cfccef227d", "Ω Range 8", ".")]
        Range8_Ohm = 135,
        /// <summary>Range 9 for Ω.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range9_Ohm", "66664723-e927-428b-851d-d88224d60db3", "Ω Range 9", ".")]
        Range9_Ohm = 136,
        /// <summary>Range 10 for Ω.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range10_Ohm", "879b2e82-52ed-4aad-b4ec-96c1244b4d51", "Ω Range 10", ".")]
        Range10_Ohm = 137,
        /// <summary>Range 1 for mA.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range1_mA", "b2453480-b2e6-4a32-851a-dfa5a33f7fc7", "mA Range 1", ".")]
        Range1_mA = 192,
        /// <summary>Range 2 for mA.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range2_mA", "f4f3c5b8-3603-412f-a412-d12de9c64841", "mA Range 2", ".")]
        Range2_mA = 193,
        /// <summary>Range 3 for mA.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range3_mA", "cc67bccc-cefb-4de9-aa5a-97073712b459", "mA Range 3", ".")]
        Range3_mA = 194,
        /// <summary>Range 4 for mA.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range4_mA", "9880be4c-a721-422b-a8e3-147e89bec2b6", "mA Range 4", ".")]
        Range4_mA = 195,
        /// <summary>Range 5 for mA.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range5_mA", "635b8b80-9ac3-4c57-8261-1740e3a7b60d", "mA Range 5", ".")]
        Range5_mA = 196,
        /// <summary>Range 6 for mA.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range6_mA", "c991ab4c-f3b8-48cc-a9ce-40afc6adc181", "mA Range 6", ".")]
        Range6_mA = 197,
        /// <summary>Range 7 for mA.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range7_mA", "ef1f323b-7e8a-4712-b6de-ad546ba3be5e", "mA Range 7", ".")]
        Range7_mA = 198,
        /// <summary>Range 8 for mA.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range8_mA", "0f78d9a3-e657-4e77-b2dd-4a6a407a3273", "mA Range 8", ".")]
        Range8_mA = 199,
        /// <summary>Range 9 for mA.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range9_mA", "3e74f19c-7650-4fd4-a0ed-72efae08fdab", "mA Range 9", ".")]
        Range9_mA = 200,
        /// <summary>Range 10 for mA.</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Range10_mA", "50ab92bf-f88b-4f58-b936-54455806a79f", "mA Range 10", ".")]
        Range10_mA = 201,
        /// <summary>Not used</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.NotUsed", "6c159d5d-a8a9-4e41-82a9-450dad634756", "Not used", ".")]
        NotUsed = 250,
        /// <summary>Kein Eingang</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.None", "4d5af431-e64c-470a-924a-7292af3a998c", "None", ".")]
        None = 251,
        /// <summary>Unknown</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Unknown", "972aaa81-daf5-42a8-8094-041c3e035234", "Unknown", ".")]
        Unknown = 252,
        /// <summary>Speciell</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "InputRange.Special", "e1a4dd24-5fed-4a35-9615-ac555b2c95c8", "Special", ".")]
        Special = 253,
    }
}
