using PrireLin.Infrastructure.Helper;

namespace Briririx.DataTypes.AlvatecPort
{
    /// <summary>
    /// How the AlvatecPort device model reaches its device (AddressInformation.PortType): not yet
    /// known, the primary port, a virtual port, the device identified on the fieldbus (Standard,
    /// 3, the value the online GUI shows its parameters for) or a COM port that did not answer
    /// as an FF device.
    /// </summary>
    public enum AlvatecPortTypeEnum
    {
        [EnumEntryLabel("Unknown")]
        Unknown = 0,
        [EnumEntryLabel("Primary")]
        Primary = 1,
        [EnumEntryLabel("Virtual")]
        Virtual = 2,
        [EnumEntryLabel("Standard")]
        Standard = 3,
        [EnumEntryLabel("COM")]
        COM = 4
    }
}
