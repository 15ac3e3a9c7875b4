/*
 * Builds a Modbus write-multiple-registers request from a write transaction entry. Initialize
 * hands the request to the base Initialize and takes _registerAddress as the starting address. It
 * sums the register count over all parameters from each converter's source size and element count.
 * It then converts each supplied value to 16-bit words in parameter order and copies them into the
 * request. The entry's value count must equal its parameter count, and the converted words must
 * match the counted quantity exactly.
 */
using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using CoDIA.DeviceCommunication.Contract;
using BrinoLin.Infrastructure.Text;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.ServerImplementation;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using AlleLix;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    /// <summary>
    /// Writes several parameters into consecutive registers starting at the resolved address.
    /// </summary>
    public class ModbusWriteMultipleRegisters : ModbusWriteTransaction, PrireLin.Infrastructure.Helper.IAllocatable
    {
        /// <summary>
        /// Typed reference to the same request object passed to the base, so its fields can still
        /// be filled after that call.
        /// </summary>
        private MBWriteMultipleRegistersReq _req;

        #region IAllocatable Members

        PrireLin.Infrastructure.Helper.IAllocatable PrireLin.Infrastructure.Helper.IAllocatable.CreateNewInstance()
        {
            return new ModbusWriteMultipleRegisters();
        }

        #endregion

        public override void Initialize(TransactionEntry t)
        {
            _req = new MBWriteMultipleRegistersReq(0, 0, 0, 0, 0);
            // The request is passed on before its fields are set; StartingAddress, Quantity and
            // RegisterValues are written afterwards on the same object.
            Initialize(t, _req);
            // All registers follow consecutively from this one address.
            _req.StartingAddress = _registerAddress;
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, t is WriteTransactionEntry,
                                                             "wrong TransactionEntry type");
            var setT = (WriteTransactionEntry) t;
            DeviceParameterValue[] paramVal = setT.ParameterValue;
            // Equal counts alone do not pair values with parameters; the name matching below does
            // that.
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, t.Transaction.Parameters.Length == paramVal.Length,
                                                             "wrong parameter count for this transaction");
            Type Tconversionclass;
            // Quantity is counted in 16-bit registers: source size in bytes times element count,
            // divided by 2. For example, three 4-byte elements give (4*3)/2 = 6 registers; an
            // element count of 0 counts as one element.
            _req.Quantity = 0;
            for (int i = 0; i < t.Transaction.Parameters.Length; i++)
            {
                Tconversionclass = t.Transaction.Parameters[i].deviceParameter._parameterclass.Tconversionclass;
                BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, Tconversionclass != null,
                                                                 "conversionclass not found!");

                IConvertDatatype directConverter = ConverterAllocationCache.GetDatatypeConverter(Tconversionclass);
                BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, directConverter != null,
                                                                 "Error creating instance of conversionclass.");
                int elementCount = t.Transaction.Parameters[i].deviceParameter._parameterclass.elementcount;
                if (elementCount != 0)
                {
                    // Integer division drops a remainder: a 1-byte source with element count 3
                    // adds (1*3)/2 = 1 register.
                    _req.Quantity += (ushort) ((directConverter.GetSourceTypeSize()*elementCount)/2);
                }
                else
                {
                    _req.Quantity += (ushort) (directConverter.GetSourceTypeSize()/2);
                }
            }
            // Sized from the count above, before any value has been converted.
            _req.RegisterValues = new ushort[_req.Quantity];
            // Every value is converted with its own parameter's converter.
            Tconversionclass = t.Transaction.Parameters[0].deviceParameter._parameterclass.Tconversionclass;
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, Tconversionclass != null,
                                                             "conversionclass not found!");
            IConvertDatatype conv = ConverterAllocationCache.GetDatatypeConverter(Tconversionclass);
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, conv != null,
                                                             "Error creating instance of conversionclass.");
            var values = new ArrayList();
            for (int i = 0; i < t.Transaction.Parameters.Length; i++)
            {
                DeviceParameter parameter = t.Transaction.Parameters[i].deviceParameter;
                // Values are matched to parameters by name, in parameter order; a parameter with
                // no matching value adds nothing, and the count check below then fails.
                for (int j = 0; j < paramVal.Length; j++)
                {
                    DeviceParameterValue parameterValue = paramVal[j];

                    // Names compare exactly, and because of the break, only the first of several
                    // values sharing a name is used for that parameter.
                    if (parameterValue.DeviceParameterName == parameter.name)
                    {
                        // found the correct value for the current parameter
                        values.AddRange(ConverterAllocationCache.GetDatatypeConverter(parameter._parameterclass.Tconversionclass).ToUshortArray(parameterValue.Data));
                        break;
                    }
                }
            }
            // The converted words must fill the request exactly as counted above.
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, values.Count == _req.Quantity,
                                                             "register value quantity mismatch");

            // Each ArrayList entry is a boxed ushort from ToUshortArray, so it unboxes back to
            // ushort.
            for (int i = 0; i < _req.Quantity; ++i)
                _req.RegisterValues[i] = (ushort) values[i];
        }
    }
}
