using System;
using System.Net.Sockets;
using System.ComponentModel.Design.Serialization;
using System.Xml.Serialization;
using PrireLin.Infrastructure;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    /// <summary>Enum for data type: "LinType"</summary>
    public enum ELinType
    {
        /// <summary>No Linearization</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.NoLinearization", "66a964ea-3874-44d2-a752-bfd6768d53bd", "No Linearization", ".")]
        NoLinearization = 0,
        /// <summary>Linearization Table</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.LinearizationTable", "c5557b60-fdf1-416c-982d-91fad68dab62", "Linearization Table", ".")]
        LinearizationTable = 1,
        /// <summary>RTD Pt10 (EN 60751)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt10_IEC", "cd960d2e-a757-4c52-9412-8cef66e727cd", "RTD Pt10 (IEC)", ".")]
        Pt10_IEC = 100,
        /// <summary>RTD Pt50 (EN 60751)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt50_IEC", "f95efbfa-e1bb-42e9-84bd-88dbba0d884f", "RTD Pt50 (IEC)", ".")]
        Pt50_IEC = 101,
        /// <summary>RTD Pt100 (EN 60751)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt100_IEC", "c1707dde-e7f4-41f4-8376-670639c38f92", "RTD Pt100 (IEC)", ".")]
        Pt100_IEC = 102,
        /// <summary>RTD Pt200 (EN 60751)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt200_IEC", "e75013b8-a4d7-4341-8168-40f98ad15383", "RTD Pt200 (IEC)", ".")]
        Pt200_IEC = 103,
        /// <summary>RTD Pt500 (EN 60751)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt500_IEC", "98efa631-0d9e-4956-bd7a-e16eca18336e", "RTD Pt500 (IEC)", ".")]
        Pt500_IEC = 104,
        /// <summary>RTD Pt1000 (EN 60751)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt1000_IEC", "7530fe39-53ad-4105-b924-0bf042b0e04e", "RTD Pt1000 (IEC)", ".")]
        Pt1000_IEC = 105,
        /// <summary>RTD Pt10 (JIS 1604)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt10_JIS", "59c9ecbc-32e2-4cff-8be2-65d35d7cb774", "RTD Pt10 (JIS)", ".")]
        Pt10_JIS = 106,
        /// <summary>RTD Pt50 (JIS 1604)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt50_JIS", "cffc8f93-7a45-4e60-baf3-b3fcf5a3655a", "RTD Pt50 (JIS)", ".")]
        Pt50_JIS = 107,
        /// <summary>RTD Pt100 (JIS 1604)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt100_JIS", "e4a1e8cd-5bc7-4ef0-9e20-311ea34d8fcf", "RTD Pt100 (JIS)", ".")]
        Pt100_JIS = 108,
        /// <summary>RTD Pt10 (IEC 600751)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt10_MIL", "b3c144df-3617-405e-b0eb-7b9321546168", "RTD Pt10 (MIL)", ".")]
        Pt10_MIL = 109,
        /// <summary>RTD Pt50 (IEC 600751)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt50_MIL", "b3728478-c3c0-42cf-950d-a863d43798c9", "RTD Pt50 (MIL)", ".")]
        Pt50_MIL = 110,
        /// <summary>RTD Pt100 (IEC 600751)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt100_MIL", "e0a653af-526a-466d-a0f7-01c11e9bbcf0", "RTD Pt100 (MIL)", ".")]
        Pt100_MIL = 111,
        /// <summary>RTD Pt200 (IEC 600751)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt200_MIL", "a6c0f87b-76d7-49ef-ae9d-923c1e57b3f4", "RTD Pt200 (MIL)", ".")]
        Pt200_MIL = 112,
        /// <summary>RTD Pt500 (IEC 600751)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt500_MIL", "3380ce35-7e2b-4d05-a2de-8ec19bd2eece", "RTD Pt500 (MIL)", ".")]
        Pt500_MIL = 113,
        /// <summary>RTD Pt1000 (IEC 600751)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt1000_MIL", "5676ecbc-f634-4a1a-8b9d-fad36b292904", "RTD Pt1000 (MIL)", ".")]
        Pt1000_MIL = 114,
        /// <summary>RTD Pt1000 (SAMA)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt100_SAMA", "55aca02c-2aa6-4a15-8ed1-8fcb3d329820", "RTD Pt1000 (SAMA)", ".")]
        Pt100_SAMA = 115,
        /// <summary>RTD Pt1000 (SAMA)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt200_SAMA", "ff65da5b-92ac-4f77-9286-66bf5c4be178", "RTD Pt1000 (SAMA)", ".")]
        Pt200_SAMA = 116,
        /// <summary>RTD Pt1000 (IPTS 68)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Pt100_IPTS", "70777492-1585-4bfd-8efa-81d78794ecf2", "RTD Pt1000 (IPTS)", ".")]
        Pt100_IPTS = 117,
        /// <summary>RTD Ni50 (EN 60951)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Ni50_Edison", "086143c0-8287-494b-9d6d-c0232d970013", "RTD Ni50 (Edison)", ".")]
        Ni50_Edison = 118,
        /// <summary>RTD Ni100 (EN 60951)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Ni100_Edison", "97f42242-f186-4e31-959b-605711484452", "RTD Ni100 (Edison)", ".")]
        Ni100_Edison = 119,
        /// <summary>RTD Ni120 (EN 60951)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Ni120_Edison", "28a30363-80c5-4e77-8f40-d21916274cf8", "RTD Ni120 (Edison)", ".")]
        Ni120_Edison = 120,
        /// <summary>RTD Ni1000 (EN 60951)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Ni1000_Edison", "07d72011-56e7-4607-8465-da6ab69ef4f4", "RTD Ni1000 (Edison)", ".")]
        Ni1000_Edison = 121,
        /// <summary>RTD Ni50 (DIN 43760)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Ni50_DIN", "d71ada4a-7bfc-44a1-9caf-3e19224569cb", "RTD Ni50 (DIN)", ".")]
        Ni50_DIN = 122,
        /// <summary>RTD Ni100 (DIN 43760)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Ni100_DIN", "daadf1c0-2c61-4238-a8dc-3349d646af05", "RTD Ni100 (DIN)", ".")]
        Ni100_DIN = 123,
        /// <summary>RTD Ni120 (DIN 43760)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Ni120_DIN", "3ec40af3-c3cb-40f5-a02b-8f2d6506c558", "RTD Ni120 (DIN)", ".")]
        Ni120_DIN = 124,
        /// <summary>RTD Ni1000 (DIN 43760)</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Ni1000_DIN", "711a6d97-8781-4612-a323-ea086a9328c2", "RTD Ni1000 (DIN)", ".")]
        Ni1000_DIN = 125,
        /// <summary>RTD Cu10</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Cu10", "cc9d4475-80bb-43dc-9f02-534b45eed55c", "RTD Cu10", ".")]
        Cu10 = 126,
        /// <summary>RTD Cu100</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Cu100", "3bfc57e6-32fe-47ba-9759-f6159662ac00", "RTD Cu100", ".")]
        Cu100 = 127,
        /// <summary>TC Type B</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.TC_Type_B", "feda27b1-46d9-4ec6-ada0-1308e63779b9", "TC Type B", ".")]
        TC_Type_B = 128,
        /// <summary>TC Type C</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.TC_Type_C", "6c79e5d5-ab96-40b8-8004-625851d3e699", "TC Type C", ".")]
        TC_Type_C = 129,
        /// <summary>TC Type D</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.TC_Type_D", "7b7e0b17-ecc8-4375-987c-04b9b64d1ec5", "TC Type D", ".")]
        TC_Type_D = 130,
        /// <summary>TC Type E</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.TC_Type_E", "07ec1e3a-fc9d-4b17-a628-699116065a2d", "TC Type E", ".")]
        TC_Type_E = 131,
        /// <summary>TC Type G</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.TC_Type_G", "3931b22d-8600-47a3-8fd4-9e7e59f81448", "TC Type G", ".")]
        TC_Type_G = 132,
        /// <summary>TC Type J</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.TC_Type_J", "21454928-683e-430b-bc80-70825e462790", "TC Type J", ".")]
        TC_Type_J = 133,
        /// <summary>TC Type K</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.TC_Type_K", "cb9777bc-45ec-4e7d-9b85-0f2acfd1dd75", "TC Type K", ".")]
        TC_Type_K = 134,
        /// <summary>TC Type N</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.TC_Type_N", "09bf8901-cbfa-40b8-b638-bc6798e87849", "TC Type N", ".")]
        TC_Type_N = 135,
        /// <summary>TC Type R</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.TC_Type_R", "85c7afcc-3a7d-4a69-a9dc-337601905625", "TC Type R", ".")]
        TC_Type_R = 136,
        /// <summary>TC Type S</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.TC_Type_S", "6c42f1ac-1d65-489e-828a-57be43afedcd", "TC Type S", ".")]
        TC_Type_S = 137,
        /// <summary>TC Type T</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.TC_Type_T", "d50459d0-9872-458e-ad36-2e07e115d8c2", "TC Type T", ".")]
        TC_Type_T = 138,
        /// <summary>TC Type L</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.TC_Type_L", "5830a720-ee49-4838-b8a0-13c0f737953c", "TC Type L", ".")]
        TC_Type_L = 139,
        /// <summary>TC Type U</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.TC_Type_U", "d6992ec2-5c5b-4fe9-a8d1-32416ae9d8b4", "TC Type U", ".")]
        TC_Type_U = 140,
        /// <summary>TC Type Pt20/Pt40</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.TC_Type_Pt20_Pt40", "50cb1c7f-ff94-4c17-8dff-d0923ee99ff3", "TC Type Pt20/Pt40", ".")]
        TC_Type_Pt20_Pt40 = 141,
        /// <summary>TC Type Ir/Ir40</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.TC_Type_Ir_Ir40", "0c4ecc69-3919-4b5b-b80f-5109b1b568b4", "TC Type Ir/Ir40", ".")]
        TC_Type_Ir_Ir40 = 142,
        /// <summary>TC Platinel II</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.TC_Platinel_2", "f045d885-59d9-4316-b95c-282198e2be94", "TC Platinel II", ".")]
        TC_Platinel_2 = 143,
        /// <summary>TC Ni/NiMo</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.TC_Ni_NiMo", "e1e253fa-489c-4fe2-9615-73cf4c4e89bb", "TC Ni/NiMo", ".")]
        TC_Ni_NiMo = 144,
        /// <summary>Not used</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.NotUsed", "d4950a96-2e0b-442a-bbb4-995a08c02913", "Not used", ".")]
        NotUsed = 250,
        /// <summary>None</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.None", "1983a2d2-2b27-467f-bba4-9464c4577795", "None", ".")]
        None = 251,
        /// <summary>Unknown</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Unknown", "8762709c-f5aa-48c6-8c40-357b4964a633", "Unknown", ".")]
        Unknown = 252,
        /// <summary>Special</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "LinType.Special", "caa163a3-6bfc-4e22-9a7c-0788599dd6da", "Special", ".")]
        Special = 253,
    }
}
