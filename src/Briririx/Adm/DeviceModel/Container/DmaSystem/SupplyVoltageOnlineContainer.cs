/*
 * Groups the primary and secondary supply-voltage records at DmaSystem level, which the session
 * subclass resets together.
 */
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Adm.DeviceModel.Container.DmaSystem
{
    /// <summary>
    /// DmaSystem level supply voltages
    /// </summary>
    public class SupplyVoltageOnlineContainer : DataObjectContainerBase
    {
        public DmaSystemOnline_U_PWR_PRI U_PWR_PRI;
        public DmaSystemOnline_U_PWR_SEC U_PWR_SEC;
    }
}
