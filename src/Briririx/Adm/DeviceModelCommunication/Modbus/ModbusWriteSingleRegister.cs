/*
 * Builds a Modbus write-single-register request from a write transaction entry that carries
 * exactly one parameter and one value. After the base Initialize, the register address goes into
 * the request. The value is converted with the parameter's own converter, and its first word
 * becomes the register value.
 */
using System;
using CoDIA.DeviceCommunication.Contract;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using AlleLix;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    /// <summary>
    /// Writes exactly one parameter whose value converts to one register word.
    /// </summary>
    public class ModbusWriteSingleRegister : ModbusWriteTransaction, PrireLin.Infrastructure.Helper.IAllocatable
    {
        /// <summary>
        /// Typed reference to the request handed to the base Initialize; RegisterAddress and
        /// RegisterValue are filled on it afterwards.
        /// </summary>
        private MBWriteSingleRegisterReq _req;

        #region IAllocatable Members

        PrireLin.Infrastructure.Helper.IAllocatable PrireLin.Infrastructure.Helper.IAllocatable.CreateNewInstance()
        {
            return new ModbusWriteSingleRegister();
        }

        #endregion

        public override void Initialize(TransactionEntry t)
        {
            _req = new MBWriteSingleRegisterReq(0, 0, 0, 0, 0);
            // Initialize(t, _req) sets _registerAddress, so it has to run before the address is
            // copied into the request.
            Initialize(t, _req);
            _req.RegisterAddress = _registerAddress;
            // The cast below relies on this check that the entry carries parameter values.
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, t is WriteTransactionEntry,
                                                             "wrong TransactionEntry type");
            var setT = (WriteTransactionEntry) t;
            DeviceParameterValue[] paramVal = setT.ParameterValue;

            // With one value and one parameter, paramVal[0] is taken as the parameter's value
            // without comparing names, unlike the multiple-register write.
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, paramVal.Length == 1,
                                                             "WriteSingle only supports one U16!");
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, t.Transaction.Parameters.Length == 1,
                                                             "WriteSingle only supports one U16!");

            Type Tconversionclass = t.Transaction.Parameters[0].deviceParameter._parameterclass.Tconversionclass;
            IConvertDatatype conv = ConverterAllocationCache.GetDatatypeConverter(Tconversionclass);
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, conv != null,
                                                             "Error creating conversion class instance.");
            // Only the first word is sent; a converter that returns more words would have the rest
            // dropped.
            ushort[] registerWords = conv.ToUshortArray(paramVal[0].Data);
            // If the converter returns an empty array, this index throws IndexOutOfRangeException.
            _req.RegisterValue = registerWords[0];
        }
    }
}
