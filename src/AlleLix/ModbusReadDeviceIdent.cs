/*
 * Device identification read codes; no name here has value 2.
 */
namespace AlleLix
{
    public enum ModbusReadDeviceIdent : byte
    {
        BasicFirstObject = 0,
        Basic = 1,
        Extended = 3,
        DeviceDependentFirstObject = 128
    }
}
