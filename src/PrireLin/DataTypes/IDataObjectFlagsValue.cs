using BrinoLin.BasicDataTypes;

namespace PrireLin.DataTypes
{
    /// <summary>
    /// Logical grouping of interesting DataObjectFlags.
    /// </summary>
    public interface IDataObjectFlagsValue : IBasicDataObjectFlagsValue, IDataObjectFlags, IDataObjectState, IDeviceState
    {
        /// <summary>
        /// Get another DataObjectFlags-instance with the same content.
        /// </summary>
        /// <returns></returns>
        IDataObjectFlagsValue Clone();
    }
}
