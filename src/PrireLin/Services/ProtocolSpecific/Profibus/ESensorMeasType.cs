using System;
using System.Net.Sockets;
using System.ComponentModel.Design.Serialization;
using System.Xml.Serialization;
using System.Linq;
using PrireLin.Infrastructure;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    /// <summary>Enum for data type: "SensorMeasType"</summary>
    public enum ESensorMeasType
    {
        /// <summary>Secondary Value 1</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "SensorMeasType.SV_1", "a4cc65f6-66fb-493f-89f4-f033fbd9dfab", "Secondary Value 1", ".")]
        SV_1 = 0,
        /// <summary>Secondary Value 2</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "SensorMeasType.SV_2", "10e5bb11-5843-4a52-bdb7-ed760b8dab30", "Secondary Value 2", ".")]
        SV_2 = 1,
        /// <summary>Difference between SV_1 and SV_2</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "SensorMeasType.Diff_SV1_SV2", "f2b6998d-37af-4c89-9972-7ca4458bb787", "Difference SV_1 - SV_2", ".")]
        Diff_SV1_SV2 = 128,
        /// <summary>Difference between SV_2 and SV_1</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "SensorMeasType.Diff_SV2_SV1", "a6a7e2cb-f177-4582-9ba7-1274df3f7fc7", "Difference SV_2 - SV_1", ".")]
        Diff_SV2_SV1 = 129,
        /// <summary>Average value from SV_1 and SV_2</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "SensorMeasType.Average_SV1_SV2", "2c24963f-d2bb-49da-9aff-76de66373a30", "Average SV_1 + SV_2", ".")]
        Average_SV1_SV2 = 192,
        /// <summary>Average value from SV_1 and SV_2 but if one was wrong then the other one is taken</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "SensorMeasType.Average_SV1_SV2_EXT", "356a64c7-50d1-483f-b815-9f45e6862a0d", "Average SV_1 + SV_2 (but SV_1 or SV_2 if the other is wrong)", ".")]
        Average_SV1_SV2_EXT = 193,
    }
}
