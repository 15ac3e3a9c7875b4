/*
 * Read transaction that issues an input-register request; all addressing and response decoding
 * come from ModbusReadTransaction.
 */
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using AlleLix;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    public class ModbusReadInputRegisters : ModbusReadTransaction, PrireLin.Infrastructure.Helper.IAllocatable
    {
        #region IAllocatable Members

        PrireLin.Infrastructure.Helper.IAllocatable PrireLin.Infrastructure.Helper.IAllocatable.CreateNewInstance()
        {
            return new ModbusReadInputRegisters();
        }

        #endregion

        public override void Initialize(TransactionEntry t)
        {
            // The zero arguments are placeholders; the base Initialize then computes Quantity and
            // StartingAddress from the entry.
            Initialize(t, new MBReadInputRegistersReq(0, 0, 0, 0, 0));
        }
    }
}
