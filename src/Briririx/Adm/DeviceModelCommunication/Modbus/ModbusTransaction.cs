/*
 * Base class for Modbus device transactions. CreateModbusTransaction reads the concrete class from
 * the entry's "type", checks that it derives from ModbusTransaction, gets an instance through
 * AllocationCache and calls Initialize(t) before returning it. Each subclass's Initialize must
 * call the protected Initialize(t, req), which records the Modbus request and wraps it in a
 * ModbusTransactionRequest for the base class.
 */
using System;
using BrinoLin.BasicDataTypes;
using CoDIA.DeviceCommunication.Contract;
using BrinoLin.Infrastructure.Text;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using PrireLin.Infrastructure.Helper;
using AlleLix;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    public abstract class ModbusTransaction : DeviceTransactionBase, IAllocatable
    {
        private ModbusRequest _modbusRequest;

        public int RequestId { get; set; }

        public ModbusRequest ModbusRequest => _modbusRequest;

        public static ModbusTransaction CreateModbusTransaction(TransactionEntry t)
        {
            ModbusTransaction creatingMBTA = null;
            // A value that is not a Type throws InvalidCastException at this cast; a null value
            // passes on to the assert below.
            var mbTA = (System.Type) t.Transaction._types["type"];
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(typeof (ModbusTransaction),
                                                             mbTA != null,
                                                             "no transaction type information found!");
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(typeof (ModbusTransaction),
                                                             mbTA.IsSubclassOf(typeof (ModbusTransaction)),
                                                             new LazyString("Invalid transaction type: ", mbTA));
            try
            {
                creatingMBTA = AllocationCache.Create(mbTA) as ModbusTransaction;
            }
            catch (Exception e)
            {
                // Any exception during creation is passed to DbC.Fail, with the original exception
                // attached.
                BrinoLin.Infrastructure.DesignByContract.DbC.Fail(typeof (ModbusTransaction), e.Message, e);
            }
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(typeof (ModbusTransaction), creatingMBTA != null,
                                                             "Error creating transaction instance: null");
            // The instance is initialized before it is returned, so callers get it ready to use.
            creatingMBTA.Initialize(t);
            return creatingMBTA;
        }

        /// <summary>
        /// Transactions with no response to decode keep this default, which reports through
        /// DbC.Fail and returns null; read subclasses override it.
        /// </summary>
        public virtual CoDIAValue[] GetResponseValues(ModbusResponse modbusResponse)
        {
            BrinoLin.Infrastructure.DesignByContract.DbC.Fail(this,
                                                           "implement this function in all read-subclasses!");
            return null;
        }

        public abstract void Initialize(TransactionEntry t);

        /// <summary>
        /// Takes the entry and the Modbus request that carries it out, sent down as a Modbus
        /// transaction request.
        /// </summary>
        protected void Initialize(TransactionEntry t, ModbusRequest req)
        {
            // The request is stored before the base call, so ModbusRequest is non-null from here
            // on.
            _modbusRequest = req;
            Initialize(t, new ModbusTransactionRequest(req));
        }

        /// <summary>
        /// Each concrete transaction makes its own instances (it implements IAllocatable again).
        /// </summary>
        IAllocatable IAllocatable.CreateNewInstance()
        {
            // Activator.CreateInstance needs a public parameterless constructor on the runtime
            // type.
            return (IAllocatable)Activator.CreateInstance(GetType());
        }
    }
}
