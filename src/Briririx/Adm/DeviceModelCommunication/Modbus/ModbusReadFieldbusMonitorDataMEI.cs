/*
 * Builds the two-byte MEI request payload, the request count followed by the length, from the
 * fieldbus monitor settings in the transaction context. This matches the
 * IModbusMEIRequestDataGenerator role that ModbusReadEncapsulated resolves from
 * requestDataGeneratorClass.
 */
using Briririx.Services.Implementation.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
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
            // The settings must be stored under "Adm.FieldbusMonitorSettings"; a missing entry or
            // one of another type yields null here, which the assert below catches.
            ModbusCommunicationContext.FieldbusMonitorSettings settings = context["Adm.FieldbusMonitorSettings"] as ModbusCommunicationContext.FieldbusMonitorSettings;
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, settings != null, "FieldbusMonitorSettings not found in context!");
            byte[] requestData = new byte[2];
            requestData[0] = settings.RequestCount;
            requestData[1] = settings.Length;
            return requestData;
        }
    }
}
