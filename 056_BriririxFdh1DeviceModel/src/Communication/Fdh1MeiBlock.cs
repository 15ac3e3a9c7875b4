using System;
using System.Collections;
using Briririx.Adm.DeviceModelCommunication.Modbus;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Fdh1.DeviceModel.Communication
{
    /// <summary>
    /// An FDH-1 parameter as one block of an encapsulated interface transport of its own type: a read
    /// asks for object 0 (request data 0, as the FDH-1 device list asks for the tag), the answer is
    /// the block's length byte and its bytes; a write sends the length byte and the bytes of the
    /// value (a byte value as its one byte), the answer repeats them.
    /// </summary>
    public class Fdh1MeiBlock : IModbusMEIRequestDataGenerator, IModbusMEIResponseParser, IAllocatable
    {
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return new Fdh1MeiBlock();
        }

        public byte[] GenerateRequestData(IDictionary context, TransactionEntry t)
        {
            WriteTransactionEntry write = t as WriteTransactionEntry;
            if (write == null)
                return new byte[] { 0 };
            DbC.Assert(this, write.ParameterValue.Length == 1, "one parameter a block");
            CoDIAValue value = write.ParameterValue[0].Data;
            U8Value u8 = value as U8Value;
            byte[] data = u8 != null ? new[] { u8.Value } : ((ByteArrayValue)value).Value;
            byte[] request = new byte[1 + data.Length];
            request[0] = Convert.ToByte(data.Length);
            Array.Copy(data, 0, request, 1, data.Length);
            return request;
        }

        /// <summary>
        /// The block after its length byte (the prefix).
        /// </summary>
        public CoDIAValue[] Parse(byte[] meiResponseData, int responsePrefixLength, TransactionEntry t)
        {
            DbC.Require(this, meiResponseData.Length >= responsePrefixLength, "FDH-1 block answer too short");
            byte[] block = new byte[meiResponseData.Length - responsePrefixLength];
            Array.Copy(meiResponseData, responsePrefixLength, block, 0, block.Length);
            return new CoDIAValue[] { new ByteArrayValue(block, false) };
        }
    }
}
