using Briririx.Services.Implementation.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    /// <summary>
    /// Builds the two-byte MEI payload for a fieldbus monitor read from settings placed in the
    /// transaction context.
    /// </summary>
    public class ModbusReadFieldbusMonitorDataMEI : IModbusMEIRequestDataGenerator, PrireLin.Infrastructure.Helper.IAllocatable
    {
        #region IAllocatable Members

        PrireLin.Infrastructure.Helper.IAllocatable PrireLin.Infrastructure.Helper.IAllocatable.CreateNewInstance()
        {
            return new ModbusReadFieldbusMonitorDataMEI();
        }

        #endregion

        public byte[] GenerateRequestData(System.Collections.IDictionary context, PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions.TransactionEntry t)
        {
            ModbusCommunicationContext.FieldbusMonitorSettings m = context["Adm.FieldbusMonitorSettings"] as ModbusCommunicationContext.FieldbusMonitorSettings;
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, m != null, "FieldbusMonitorSettings not found in context!");
            // Byte order is fixed: request count first, then length; both come straight from the
            // settings object.
            byte[] d = new byte[2];
            d[0] = m.RequestCount;
            d[1] = m.Length;
            return d;
        }
    }
}
