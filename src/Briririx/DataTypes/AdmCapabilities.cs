using System;

namespace Briririx.DataTypes
{
    /// <summary>
    /// The capabilities of an ADM (features its firmware revision offers), as flags.
    /// </summary>
    [Flags]
    public enum AdmCapabilities : ulong
    {
        NoCapability = 0,
        SupportsFFdiagnosis = 1 << 0,
        SupportsRSDiag = 1 << 1,
        SimpleCoupler = 1 << 2,
        AdmCouplerDiag = 1 << 3,
        WRITE_BAUDRATE_SUPPORTED = 1 << 4,
        DeviceVariantAdm = 1 << 5
    }
}
