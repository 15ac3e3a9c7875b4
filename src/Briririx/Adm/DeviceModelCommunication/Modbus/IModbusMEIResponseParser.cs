/*
 * Contract for a component that parses MEI response bytes, after a given prefix length, into
 * values for one transaction.
 */
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    public interface IModbusMEIResponseParser : IAllocatable
    {
        CoDIAValue[] Parse(byte[] meiResponseData, int responsePrefixLength, TransactionEntry t);
    }
}
