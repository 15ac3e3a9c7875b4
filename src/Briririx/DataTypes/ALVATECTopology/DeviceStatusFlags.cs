namespace Briririx.DataTypes.ALVATECTopology
{
    /// <summary>
    /// State of a field device in a segment's topology, kept beside its tag and device id.
    /// </summary>
    [System.Flags]
    public enum DeviceStatusFlags
    {
        None = 0,
        Okay = 0x1,
        Off = 0x2,
        Replaced = 0x4
    }
}
