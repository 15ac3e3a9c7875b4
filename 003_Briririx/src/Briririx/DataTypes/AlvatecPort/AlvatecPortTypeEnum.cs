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
        Unknown = 0,
        Primary = 1,
        Virtual = 2,
        Standard = 3,
        COM = 4
    }
}
