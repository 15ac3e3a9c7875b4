/*
 * Base class for Modbus write transactions. Initialize stores the write request through the base
 * class, then resolves the target register from the subregisterAddress command, mapping it through
 * an optional registerBaseAddressFilterClass as the read path does. The result is kept in
 * _registerAddress for subclasses, and no request field is set here.
 */
using System;
using CoDIA.DeviceCommunication.Contract;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using AlleLix;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    public abstract class ModbusWriteTransaction : ModbusTransaction
    {
        /// <summary>
        /// Absolute register address; it is valid only after Initialize(t, req) has run.
        /// </summary>
        protected ushort _registerAddress;

        public void Initialize(TransactionEntry t, MBWriteReq req)
        {
            base.Initialize(t, req);

            bool found = false;
            ushort subregisterAddress = 0;
            for (int i = 0; i < t.Transaction.Command.Length; ++i)
            {
                switch (t.Transaction.Command[i].name)
                {
                    case "type":
                        break;

                    case "subregisterAddress":
                        subregisterAddress = Convert.ToUInt16(t.Transaction.Command[i].value);
                        found = true;
                        break;
                }
            }
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this,
                                                             found,
                                                             "subregisterAddress not found!");

            // Unlike the read path's as-cast, a stored value that is not a Type throws
            // InvalidCastException here.
            var filterclass = (System.Type) t.Transaction._types["registerBaseAddressFilterClass"];
            if (filterclass != null)
            {
                var converter = ConverterAllocationCache.GetGenericConverter(filterclass) as IModbusRegisterConversion;
                BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, converter != null,
                                                                 "Failed to create instance of conversionclass.");
                // Example: ConvertNodeRegisterAddress with segment 1, node 0 and subregister 3
                // gives 8192 + 64 + 3 = 8259.
                _registerAddress = converter.Convert(subregisterAddress, t.TransactionContext);
            }
            else
            {
                _registerAddress = subregisterAddress;
            }
        }
    }
}
