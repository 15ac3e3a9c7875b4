using System;
using System.Net.Sockets;
using System.ComponentModel.Design.Serialization;
using System.Xml.Serialization;
using PrireLin.Infrastructure;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
    /// <summary>Enum for data type: "SensorConnection"</summary>
    public enum ESensorConnection
    {
        /// <summary>2 wires</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "SensorConnection.TwoWires", "7ea3add6-de69-426a-8dd6-747a97b49cad", "2 wires", ".")]
        TwoWires = 0,
        /// <summary>3 wires</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "SensorConnection.ThreeWires", "173126a7-effd-4101-90e1-c42b67c51731", "3 wires", ".")]
        ThreeWires = 1,
        /// <summary>4 wires</summary>
        [EnumEntryLabel("PrireLin.Services.ProtocolSpecific.Profibus.Strings", "SensorConnection.FourWires", "9bd14edc-885a-4048-ae7a-b8d9ea65f24b", "4 wires", ".")]
        FourWires = 2,
    }
}
