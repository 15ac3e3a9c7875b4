namespace Briririx.DataTypes.ZenraFen
{
    /// <summary>
    /// The write lock of the gateway's resource block as the device model's rules compare it: the
    /// value of WRITE_LOCK (EResourceWriteLock) that locks the device.
    /// </summary>
    public enum WriteLockEnum
    {
        [PrireLin.Infrastructure.Helper.EnumEntryLabel("Write locked")]
        WRITE_LOCK = 2
    }
}
