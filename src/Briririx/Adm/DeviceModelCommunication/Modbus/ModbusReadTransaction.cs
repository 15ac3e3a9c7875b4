/*
 * Turns a transaction entry into a register read request, and the response words back into
 * parameter values. Initialize takes the subregisterAddress command and sums the registers each
 * parameter needs, as reported by its conversion class. It then maps the address through an
 * optional registerBaseAddressFilterClass, such as the segment or node converters.
 * CopyResponseValues walks the same parameters in the same order, and each converter consumes
 * words from a running offset, so values are read back in the order their registers were counted.
 */
using System;
using BrinoLin.BasicDataTypes;
using CoDIA.DeviceCommunication.Contract;
using BrinoLin.Infrastructure.Text;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using AlleLix;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    public abstract class ModbusReadTransaction : ModbusTransaction
    {
        /// <summary>
        /// base.Initialize stores this same request object, so the Quantity and StartingAddress set
        /// below show up in the request that ModbusRequest exposes.
        /// </summary>
        public void Initialize(TransactionEntry t, MBReadRegistersReq req)
        {
            base.Initialize(t, req);

            Type Tconversionclass;
            bool found = false;
            ushort subregisterAddress = 0;
            for (int i = 0; i < t.Transaction.Command.Length; ++i)
            {
                switch (t.Transaction.Command[i].name)
                {
                    case "type":
                        break;

                    case "subregisterAddress":
                        // Parsed as decimal; if the command appears twice, the last value wins.
                        subregisterAddress = Convert.ToUInt16(t.Transaction.Command[i].value);
                        found = true;
                        break;
                }
            }
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this,
                                                             found,
                                                             "subregisterAddress not found!");
            // Quantity is reset and then summed: each parameter adds its converter's source size
            // times its element count, halved, and an elementcount of 0 counts as one element.
            req.Quantity = 0;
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
                    // Example: size 4 with elementcount 3 adds 12/2 = 6 registers; integer
                    // division drops any half, so a size of 1 adds 0.
                    req.Quantity += (ushort) ((directConverter.GetSourceTypeSize()*elementCount)/2);
                }
                else
                {
                    req.Quantity += (ushort) (directConverter.GetSourceTypeSize()/2);
                }
            }

            // Without a filter class, the subregister address is used as the absolute start. With
            // one, the address is mapped using the transaction context;
            // ConvertSegmentRegisterAddress, for example, adds 4096 per segment.
            var filterclass = t.Transaction._types["registerBaseAddressFilterClass"] as Type;
            if (filterclass != null)
            {
                var converter = ConverterAllocationCache.GetGenericConverter(filterclass) as IModbusRegisterConversion;
                BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, converter != null,
                                                                 "Error creating instance of conversionclass.");
                req.StartingAddress = converter.Convert(subregisterAddress, t.TransactionContext);
            }
            else
            {
                req.StartingAddress = subregisterAddress;
            }
        }

        /// <summary>
        /// The values of a register read's response (CopyResponseValues).
        /// </summary>
        public override CoDIAValue[] GetResponseValues(ModbusResponse modbusResponse)
        {
            // The cast assumes a register read response; any other response type throws
            // InvalidCastException.
            return CopyResponseValues((MBReadRegistersRes) modbusResponse);
        }

        public CoDIAValue[] CopyResponseValues(MBReadRegistersRes modbusResponse)
        {
            // This compares the parameter count, not the summed register count, with the number of
            // words received.
            BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this,
                                                             (this.CommRequest.Transaction.
                                                                  Parameters.Length <= modbusResponse.InData.Length),
                                                             "response is too short for this transaction!");
            var result = new CoDIAValue[this.CommRequest.Transaction.Parameters.Length];
            int i, offset = 0;

            for (i = 0; i < this.CommRequest.Transaction.Parameters.Length; i++)
            {
                Type Tdatatype =
                    this.CommRequest.Transaction.Parameters[i].deviceParameter._parameterclass.
                        Tdatatype;
                Type Tconversionclass =
                    this.CommRequest.Transaction.Parameters[i].deviceParameter._parameterclass.
                        Tconversionclass;


                // The converter is resolved again for each parameter, and its source type must
                // equal the parameter's declared data type.
                IConvertDatatype conv = ConverterAllocationCache.GetDatatypeConverter(Tconversionclass);
                BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, conv != null,
                                                                 "Error creating IConvertDatatype instance.");
                BrinoLin.Infrastructure.DesignByContract.DbC.Assert(this, Tdatatype == conv.GetSourceType(),
                                                                 "type mismatch!");
                int width;
                int elementCount = this.CommRequest.Transaction.Parameters[i].deviceParameter._parameterclass.
                            elementcount;
                // The converter reports how many words it consumed, and the offset advances by
                // that amount so the next parameter starts right after it.
                result[i] = conv.FromUshortArray(modbusResponse.InData, offset, elementCount, out width);
                offset += width;
            }

            return result;
        }
    }
}
