namespace PrireLin.DataTypes
{
    /// <summary>
    /// Signals device-orinted state informations.
    /// An interface, which summarizes some device-orinted state informations which are itneresting for GUI's
    /// and application code.
    /// </summary>
    public interface IDeviceState
    {
        /// <summary>
        /// Gets a flag signaling if an write-operation is currently sent to the device.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if write command is active; otherwise, <c>false</c>.
        /// </value>
        bool IsWriteCommandActive { get; }
    }
}
