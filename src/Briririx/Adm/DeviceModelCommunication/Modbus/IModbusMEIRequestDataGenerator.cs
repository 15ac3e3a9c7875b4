/*
 * Contract for a component that builds the request data for a MODBUS MEI transaction from its
 * context and entry.
 */
using System.Collections;
using PrireLin.Infrastructure.Helper;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    public interface IModbusMEIRequestDataGenerator : IAllocatable
    {
        byte[] GenerateRequestData(IDictionary context, TransactionEntry t);
    }
}
