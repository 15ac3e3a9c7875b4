/*
 * Builds the data payloads of Modbus MEI requests and parses MEI responses into CoDIAValue arrays,
 * one class per request or response kind. Request generators read their inputs from the context
 * dictionary (keys such as "Segment", "Adm.NodeIndex" or a settings object) or from the
 * transaction's command list. They return only the bytes that follow the MEI header. Response
 * parsers skip the first responsePrefixLength bytes of the response. They then turn the rest into
 * one value per transaction parameter, usually through the converter configured for that
 * parameter. Each class creates fresh instances of itself through IAllocatable.CreateNewInstance.
 */
using System;
using System.Collections;
using System.IO;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using PrireLin.Infrastructure.Helper;
using Briririx.Services.Implementation.Communication.DeviceModelCommunicationService;
using static Briririx.Services.Implementation.Communication.DeviceModelCommunicationService.ModbusCommunicationContext;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    /// <summary>
    /// Generic parser that decodes the response payload as the transaction's parameters laid out
    /// back to back, each with its own converter.
    /// </summary>
    public class ModbusMEIStandardResponseParser : IModbusMEIResponseParser, IAllocatable
    {
        #region IAllocatable Members
        /// <summary>
        /// Returns a new, unconfigured instance; the classes hold no state, so the new instance
        /// behaves the same as this one.
        /// </summary>
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusMEIStandardResponseParser();
        }
        #region
        /// <summary>
        /// Returns one value per transaction parameter, in parameter order; an empty parameter list
        /// yields an empty array.
        /// </summary>
        public CoDIAValue[] Parse(byte[] meiResponseData, int responsePrefixLength, TransactionEntry t)
        {
            int count = t.Transaction.Parameters.Length;
            // Copies everything after the prefix, so converters index from 0 at the first payload
            // byte.
            byte[] actResponse = new byte[meiResponseData.Length - responsePrefixLength];
            for (int i = 0; i < actResponse.Length; i++)
                actResponse[i] = meiResponseData[i + responsePrefixLength];

            var retVal = new CoDIAValue[count];
            int offset = 0;
            for (int i = 0; i < count; i++)
            {
                // The converter and element count come from the parameter's class definition, so
                // the wire size of each value is decided by the converter, not by this parser.
                IConvertDatatype conv = ConverterAllocationCache.GetDatatypeConverter(t.Transaction.Parameters[i].deviceParameter._parameterclass.Tconversionclass);
                int countBytes;
                int elemCount = t.Transaction.Parameters[i].deviceParameter._parameterclass.elementcount;
                retVal[i] = conv.FromByteArray(actResponse, offset, elemCount, out countBytes);
                // Each converter reports how many bytes it consumed, and the next parameter starts
                // there. For example, if the first value used 4 bytes, the second is read from
                // offset 4.
                offset += countBytes;
            }
            return retVal;
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Builds one firmware download block: block number, data length and the block's data.
    /// </summary>
    public class ModbusFirmwareDownloadMEI : IModbusMEIRequestDataGenerator, IAllocatable
    {
        #region IAllocatable Members
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusFirmwareDownloadMEI();
        }
        #region
        public byte[] GenerateRequestData(IDictionary context, TransactionEntry t)
        {
            U16Value blockNumber = context["Adm.FirmwareBlockNumber"] as U16Value;
            DbC.Assert(this, blockNumber != null, "FirmwareBlockNumber not found in context!");

            ushort blockNo = blockNumber.Value;

            ByteArrayValue firmwareData = context["Adm.FirmwareData"] as ByteArrayValue;
            // With no firmware data in the context, the block is still sent, with a length byte of
            // 0 and no data.
            byte[] actData = firmwareData == null ? new byte[0] : firmwareData.Value;
            // The limit keeps the block length within the single length byte written below.
            DbC.Assert(this, actData.Length <= 248, "Firmware blocks may be 248 bytes max.");

            // Layout is [block number high, block number low, length, data...]. For example, block
            // 5 with 200 data bytes gives a 203-byte array starting 00 05 C8.
            byte[] result = new byte[3 + actData.Length];
            result[0] = BitShifter.HiByte(blockNo);
            result[1] = BitShifter.LoByte(blockNo);
            result[2] = (byte)actData.Length;
            Array.Copy(actData, 0, result, 3, actData.Length);
            return result;
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Request payload for the basic identification read: fixed bytes 01 then 00, independent of
    /// context and transaction.
    /// </summary>
    public class ModbusBasicDeviceIdentificationDataMEI : IModbusMEIRequestDataGenerator, IAllocatable
    {
        #region IAllocatable Members
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusBasicDeviceIdentificationDataMEI();
        }
        #region
        public byte[] GenerateRequestData(IDictionary context, TransactionEntry t)
        {
            byte[] adu = new byte[2];
            adu[0] = 01;
            adu[1] = 00;
            return adu;
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Request payload for the extended identification read: code byte 03 followed by a start
    /// object id.
    /// </summary>
    public class ModbusExtendedDeviceIdentificationDataMEI : IModbusMEIRequestDataGenerator, IAllocatable
    {
        #region IAllocatable Members
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusExtendedDeviceIdentificationDataMEI();
        }
        #region
        public byte[] GenerateRequestData(IDictionary context, TransactionEntry t)
        {
            // Used when the command list has no "startObjectId" entry.
            byte startObjectID = 0x80;
            // Every matching entry overwrites the value, so the last "startObjectId" in the
            // command list wins. A value containing "0x" is parsed as hex, otherwise as decimal.
            // Either way, values above 255 or non-numeric text make Convert.ToByte throw.
            for (int i = 0; i < t.Transaction.Command.Length; ++i)
                if (t.Transaction.Command[i].name == "startObjectId")
                    // value present in hex?
                    if (t.Transaction.Command[i].value.IndexOf("0x", StringComparison.Ordinal) != -1)
                        startObjectID = Convert.ToByte(t.Transaction.Command[i].value, 16);
                    else
                        startObjectID = Convert.ToByte(t.Transaction.Command[i].value);
            byte[] adu = new byte[2];
            adu[0] = 03;
            adu[1] = startObjectID;
            return adu;
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Parses identification objects, each encoded as id byte, length byte and that many data
    /// bytes, into one byte-array value per parameter.
    /// </summary>
    public class ModbusDeviceIdentificationObjectsParser : IModbusMEIResponseParser, IAllocatable
    {
        #region IAllocatable Members
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusDeviceIdentificationObjectsParser();
        }
        #region
        public CoDIAValue[] Parse(byte[] meiResponseData, int responsePrefixLength, TransactionEntry t)
        {
            // The reader below advances through the stream directly, so the prefix must end
            // exactly where the first object begins.
            DbC.Require(this, meiResponseData.Length >= 3, "ModbusDeviceIdentification response is too short");
            MemoryStream ms = new MemoryStream(meiResponseData);
            EndianBinaryReader ereader = new EndianBinaryReader(ms, Endianness.BigEndian);

            // fast forward to the number of objects
            ereader.ReadBytes(responsePrefixLength);

            // The object count is taken from absolute index 4 of the whole response array,
            // independent of responsePrefixLength.
            int numberOfObjectsInResponse = meiResponseData[4];
            int count = t.Transaction.Parameters.Length;

            // When the device returns fewer objects than there are parameters, only that many
            // values are produced, so the result can be shorter than the parameter list.
            if (numberOfObjectsInResponse < count)
            {
                DbC.Require(this, numberOfObjectsInResponse >= count, "Not enough objects in ModbusDeviceIdentification response");
                count = numberOfObjectsInResponse;
            }

            CoDIAValue[] retVal = new CoDIAValue[count];
            for (int i = 0; i < count; ++i)
            {
                // Objects are taken in the order received and matched to parameters by position;
                // the object id is read only to move past it.
                byte thisObjectID = ereader.ReadByte();
                byte thisObjectLength = ereader.ReadByte();
                byte[] bytes = ereader.ReadBytes(thisObjectLength);

                // For example, an object with length byte 5 yields a ByteArrayValue of its 5 data
                // bytes, and the next object starts 7 bytes later.
                retVal[i] = new ByteArrayValue(bytes, false);
            }
            return retVal;
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Requests node data for one segment and node address, and parses the three response sizes
    /// into a register array for a single converter.
    /// </summary>
    public class ModbusReadNodeDataMEI : IModbusMEIRequestDataGenerator, IModbusMEIResponseParser, IAllocatable
    {
        #region Private data
        /// <summary>
        /// Each layout is a count of 16-bit slots and the payload size that fills them. Revision 3
        /// has 3 single bytes and 5 words (3 + 10 = 13 bytes, 8 slots). Revision 5 adds 6 words (25
        /// bytes, 14 slots), and revision 6 adds 4 more (33 bytes, 18 slots).
        /// </summary>
        private const int REV3_REGISTER_COUNT = 8;
        private const int REV3_BYTE_COUNT = 13;

        private const int REV5_REGISTER_COUNT = 14;
        private const int REV5_BYTE_COUNT = 25;

        private const int REV6_REGISTER_COUNT = 18;
        private const int REV6_BYTE_COUNT = 33;
        #endregion
        #region IAllocatable Members
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusReadNodeDataMEI();
        }
        #endregion
        #region IModbusMEIRequestDataGenerator Members
        /// <summary>
        /// Payload is [segment number, node address].
        /// </summary>
        public byte[] GenerateRequestData(IDictionary context, TransactionEntry t)
        {
            U32Value segmentIdx = context["Segment"] as U32Value;
            DbC.Assert(this, segmentIdx != null, "Segment index not found in context!");

            // The context segment index is zero-based and is sent plus one, so index 0 goes out as
            // 1. A result above 255 makes Convert.ToByte throw.
            U32Value segind = new U32Value(segmentIdx.Value + 1);

            U8Value nodeAddress = context["Adm.NodeAddress"] as U8Value;
            DbC.Assert(this, nodeAddress != null, "Node address not found in context!");

            byte[] adu = new byte[2];
            adu[0] = Convert.ToByte(segind.Value);
            // The node address is sent unchanged, unlike the segment.
            adu[1] = nodeAddress.Value;
            return adu;
        }
        #endregion
        #region IModbusMEIResponseParser Members
        /// <summary>
        /// The payload length after the prefix selects the layout; the blocks below then fill the
        /// slots cumulatively.
        /// </summary>
        public CoDIAValue[] Parse(byte[] meiResponseData, int responsePrefixLength, TransactionEntry t)
        {
            ushort[] registersAsArray;
    
            // Only exact lengths of 13 or 25 select revisions 3 and 5. Any other length is treated
            // as revision 6 and must be at least 33 bytes; bytes past the first 33 are ignored.
            if (meiResponseData.Length == (REV3_BYTE_COUNT + responsePrefixLength))
                registersAsArray = new ushort[REV3_REGISTER_COUNT];
            else if (meiResponseData.Length == (REV5_BYTE_COUNT + responsePrefixLength))
                registersAsArray = new ushort[REV5_REGISTER_COUNT];
            else
            {
                DbC.Assert(this, meiResponseData.Length >= (REV6_BYTE_COUNT + responsePrefixLength), "too short!");
                registersAsArray = new ushort[REV6_REGISTER_COUNT];
            }
                
            MemoryStream ms = new MemoryStream(meiResponseData);

            EndianBinaryReader ereader = new EndianBinaryReader(ms, Endianness.BigEndian);

            // Skips the prefix so the reader sits on the first node-data field.
            ereader.ReadBytes(responsePrefixLength);
            
            if (meiResponseData.Length >= REV3_BYTE_COUNT + responsePrefixLength)
            { 
                // Single-byte fields are widened into 16-bit slots, and word fields are read
                // big-endian, so every slot holds one field regardless of its wire size.
                registersAsArray[0] = ereader.ReadByte();
                registersAsArray[1] = ereader.ReadUInt16();
                registersAsArray[2] = ereader.ReadUInt16();
                registersAsArray[3] = ereader.ReadUInt16();
                registersAsArray[4] = ereader.ReadByte();
                registersAsArray[5] = ereader.ReadUInt16();
                registersAsArray[6] = ereader.ReadUInt16();
                registersAsArray[7] = ereader.ReadByte();
            }

            // For a 25-byte payload this appends slots 8 to 13; a 13-byte payload stops after slot
            // 7.
            if (meiResponseData.Length >= REV5_BYTE_COUNT + responsePrefixLength)
            {
                registersAsArray[8] = ereader.ReadUInt16();
                registersAsArray[9] = ereader.ReadUInt16();
                registersAsArray[10] = ereader.ReadUInt16();
                registersAsArray[11] = ereader.ReadUInt16();
                registersAsArray[12] = ereader.ReadUInt16();
                registersAsArray[13] = ereader.ReadUInt16();
            }

            // Only the revision 6 layout has slots 14 to 17.
            if (meiResponseData.Length >= REV6_BYTE_COUNT + responsePrefixLength)
            {
                registersAsArray[14] = ereader.ReadUInt16();
                registersAsArray[15] = ereader.ReadUInt16();
                registersAsArray[16] = ereader.ReadUInt16();
                registersAsArray[17] = ereader.ReadUInt16();
            }
            
            // The whole register array feeds one parameter.
            DbC.Assert(this, t.Transaction.Parameters.Length == 1, "only one parameter supported for this MEI parser!");

            var retVal = new CoDIAValue[1];
            IConvertDatatype conv = ConverterAllocationCache.GetDatatypeConverter(t.Transaction.Parameters[0].deviceParameter._parameterclass.Tconversionclass);
            int countRegisters;
            int elemCount = t.Transaction.Parameters[0].deviceParameter._parameterclass.elementcount;
            // The converter takes elementcount entries from slot 0; the count of registers it
            // consumed is not used further.
            retVal[0] = conv.FromUshortArray(registersAsArray, 0, elemCount, out countRegisters);
            return retVal;
        }
        #endregion
    }
    /// <summary>
    /// Base for raw data read requests, whose payload is a segment byte and a node byte.
    /// </summary>
    public abstract class ModbusReadRawDataMEI : IModbusMEIRequestDataGenerator
    {
        // each concrete generator makes its own instances (it implements IAllocatable again)
        IAllocatable IAllocatable.CreateNewInstance()
        {
            // Creates an instance of the runtime type, which therefore needs a public
            // parameterless constructor.
            return (IAllocatable)Activator.CreateInstance(GetType());
        }
        #region IModbusMEIRequestDataGenerator Members
        public abstract byte[] GenerateRequestData(IDictionary context, TransactionEntry t);
        #region Helper functions
        /// <summary>
        /// Both indices must be at most 255, or Convert.ToByte throws.
        /// </summary>
        protected byte[] CreateRequestData(U32Value segmentIndex, U32Value nodeIndex)
        {
            byte[] adu = new byte[2];
            adu[0] = Convert.ToByte(segmentIndex.Value);
            adu[1] = Convert.ToByte(nodeIndex.Value);
            return adu;
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// System-level raw read: segment and node are both sent as 0.
    /// </summary>
    public class ModbusReadSystemRawDataMEI : ModbusReadRawDataMEI, IAllocatable
    {
        #region IAllocatable Members
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusReadSystemRawDataMEI();
        }
        #endregion
        #region ModbusReadRawDataMEI Members
        public override byte[] GenerateRequestData(IDictionary context, TransactionEntry t)
        {
            return CreateRequestData(new U32Value(0), new U32Value(0));
        }
        #endregion
    }
    /// <summary>
    /// Segment-level raw read: the segment is sent one-based and the node as 0.
    /// </summary>
    public class ModbusReadSegmentRawDataMEI : ModbusReadRawDataMEI, IAllocatable
    {
        #region IAllocatable Members
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusReadSegmentRawDataMEI();
        }
        #endregion
        #region ModbusReadRawDataMEI Members
        public override byte[] GenerateRequestData(IDictionary context, TransactionEntry t)
        {
            U32Value segmentIdx = context["Segment"] as U32Value;
            DbC.Assert(this, segmentIdx != null, "Segment index not found in context!");
            // Context index 0 is sent as 1, so a segment taken from the context is normally
            // distinct from the 0 used by the system-level request.
            U32Value segind = new U32Value(segmentIdx.Value + 1);
            return CreateRequestData(segind, new U32Value(0));
        }
        #endregion
    }
    /// <summary>
    /// Node-level raw read: segment and node are both sent one-based.
    /// </summary>
    public class ModbusReadNodeRawDataMEI : ModbusReadRawDataMEI, IAllocatable
    {
        #region IAllocatable Members
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusReadNodeRawDataMEI();
        }
        #endregion
        #region ModbusReadRawDataMEI Members
        public override byte[] GenerateRequestData(IDictionary context, TransactionEntry t)
        {
            U32Value segmentIdx = context["Segment"] as U32Value;
            DbC.Assert(this, segmentIdx != null, "Segment index not found in context!");
            U32Value segind = new U32Value(segmentIdx.Value + 1);
            U32Value nodeIdx = context["Adm.NodeIndex"] as U32Value;
            DbC.Assert(this, nodeIdx != null, "Node index not found in context!");
            // The node index gets the same plus-one shift as the segment, for example context node
            // 2 is sent as 3.
            U32Value nodeind = new U32Value(nodeIdx.Value + 1);
            return CreateRequestData(segind, nodeind);
        }
        #endregion
    }
    /// <summary>
    /// Base for raw data write requests, whose payload carries segment, node and the encoded value
    /// of the single written parameter.
    /// </summary>
    public abstract class ModbusWriteRawDataMEI : IModbusMEIRequestDataGenerator
    {
        // each concrete generator makes its own instances (it implements IAllocatable again)
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)Activator.CreateInstance(GetType());
        }
        #region IModbusMEIRequestDataGenerator Members
        public abstract byte[] GenerateRequestData(IDictionary context, TransactionEntry t);
        #region Helper functions
        /// <summary>
        /// The entry must be a WriteTransactionEntry; any other entry type makes the cast throw.
        /// </summary>
        protected byte[] CreateRequestData(TransactionEntry t, U32Value segmentIndex, U32Value nodeIndex)
        {
            WriteTransactionEntry writeEntry = (WriteTransactionEntry)t;
            DeviceParameterValue[] pval = writeEntry.ParameterValue;
            // Exactly one value is written per request.
            DbC.Assert(this, pval.Length == 1, "only one parameter supported for Write RAW data MEI");
            // second actual data (1 Byte length + dynamic count Bytes data)
            IConvertDatatype conv = ConverterAllocationCache.GetDatatypeConverter(t.Transaction.Parameters[0].deviceParameter._parameterclass.Tconversionclass);
            // The parameter's converter encodes the value, so the data length depends on its
            // datatype.
            byte[] data = conv.ToByteArray(pval[0].Data);
            {

                // Layout is [segment, node, data length, data...]. For example, 10 data bytes give
                // a 13-byte array with byte 2 = 10. Data longer than 255 bytes makes
                // Convert.ToByte throw.
                byte[] result = new byte[3 + data.Length];
                result[0] = Convert.ToByte(segmentIndex.Value);
                result[1] = Convert.ToByte(nodeIndex.Value);
                result[2] = Convert.ToByte(data.Length);
                Array.Copy(data, 0, result, 3, data.Length);
                return result;
            }
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// System-level raw write: segment and node are both sent as 0.
    /// </summary>
    public class ModbusWriteSystemRawDataMEI : ModbusWriteRawDataMEI, IAllocatable
    {
        #region IAllocatable Members
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusWriteSystemRawDataMEI();
        }
        #endregion
        #region ModbusReadRawDataMEI Members
        public override byte[] GenerateRequestData(IDictionary context, TransactionEntry t)
        {
            return CreateRequestData(t, new U32Value(0), new U32Value(0));
        }
        #endregion
    }
    /// <summary>
    /// Segment-level raw write: the segment is sent one-based and the node as 0.
    /// </summary>
    public class ModbusWriteSegmentRawDataMEI : ModbusWriteRawDataMEI, IAllocatable
    {
        #region IAllocatable Members
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusWriteSegmentRawDataMEI();
        }
        #endregion
        #region ModbusReadRawDataMEI Members
        public override byte[] GenerateRequestData(IDictionary context, TransactionEntry t)
        {
            U32Value segmentIdx = context["Segment"] as U32Value;
            DbC.Assert(this, segmentIdx != null, "Segment index not found in context!");
            U32Value segind = new U32Value(segmentIdx.Value + 1);
            return CreateRequestData(t, segind, new U32Value(0));
        }
        #endregion
    }
    /// <summary>
    /// Node-level raw write: segment and node are both sent one-based, as in the node-level read.
    /// </summary>
    public class ModbusWriteNodeRawDataMEI : ModbusWriteRawDataMEI, IAllocatable
    {
        #region IAllocatable Members
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusWriteNodeRawDataMEI();
        }
        #endregion
        #region ModbusReadRawDataMEI Members
        public override byte[] GenerateRequestData(IDictionary context, TransactionEntry t)
        {
            U32Value segmentIdx = context["Segment"] as U32Value;
            DbC.Assert(this, segmentIdx != null, "Segment index not found in context!");
            U32Value segind = new U32Value(segmentIdx.Value + 1);
            U32Value nodeIdx = context["Adm.NodeIndex"] as U32Value;
            DbC.Assert(this, nodeIdx != null, "Node index not found in context!");
            U32Value nodeind = new U32Value(nodeIdx.Value + 1);
            return CreateRequestData(t, segind, nodeind);
        }
        #endregion
    }
    /// <summary>
    /// Payload is the single one-based segment byte, for example context segment 0 is sent as 1.
    /// </summary>
    public class ModbusReadNodeRefListMEI : IModbusMEIRequestDataGenerator, IAllocatable
    {
        #region IAllocatable Members
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusReadNodeRefListMEI();
        }
        #region
        public byte[] GenerateRequestData(IDictionary context, TransactionEntry t)
        {
            U32Value segmentIdx = context["Segment"] as U32Value;
            DbC.Assert(this, segmentIdx != null, "Segment index not found in context!");

            U32Value segind = new U32Value(segmentIdx.Value + 1);

            byte[] adu = new byte[1];
            adu[0] = Convert.ToByte(segind.Value);
            return adu;
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Same one-byte, one-based segment payload as the reference-list request.
    /// </summary>
    public class ModbusReadConfiguredNodesListMEI : IModbusMEIRequestDataGenerator, IAllocatable
    {
        #region IAllocatable Members
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusReadConfiguredNodesListMEI();
        }
        #region
        public byte[] GenerateRequestData(IDictionary context, TransactionEntry t)
        {
            U32Value segmentIdx = context["Segment"] as U32Value;
            DbC.Assert(this, segmentIdx != null, "Segment index not found in context!");

            U32Value segind = new U32Value(segmentIdx.Value + 1);

            byte[] adu = new byte[1];
            adu[0] = Convert.ToByte(segind.Value);
            return adu;
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Builds an oscilloscope data request from the OsziSettings object in the context, in a 4-byte
    /// or 10-byte form.
    /// </summary>
    public class ModbusReadOsziDataMEI : IModbusMEIRequestDataGenerator, IAllocatable
    {
        #region IAllocatable Members
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusReadOsziDataMEI();
        }
        #endregion
        #region IModbusMEIRequestDataGenerator Members
        public byte[] GenerateRequestData(IDictionary context, TransactionEntry t)
        {
            OsziSettings oszi = context["Adm.OsziSettings"] as OsziSettings;
            DbC.Assert(this, oszi != null, "OsziSettings not found in context!");
            // The extended form keeps the first 4 bytes identical and appends 6 more.
            var data = oszi.ExtendedRequest ? new byte[10] : new byte[4];
            // offset
            data[0] = BitShifter.HiByte(oszi.Offset);
            // The 16-bit offset is written high byte first, with length and scaling following as
            // single bytes.
            data[1] = BitShifter.LoByte(oszi.Offset);
            // length
            data[2] = oszi.Length;
            // scaling/averaging/...
            data[3] = oszi.Scaling;
            // new paramters for extended oszilloscope data request alias ADS oszi
            if (oszi.ExtendedRequest)
            {
                // BitConverter uses host byte order, so on a little-endian host writing indices 3
                // to 0 puts the most significant byte first. For example, 0x00012345 becomes 00 01
                // 23 45.
                byte[] OffsetBytes = BitConverter.GetBytes(oszi.Offset32);
                data[4] = OffsetBytes[3];
                data[5] = OffsetBytes[2];
                data[6] = OffsetBytes[1];
                data[7] = OffsetBytes[0];
                // The two flags follow the 32-bit offset as one byte each.
                data[8] = Convert.ToByte(oszi.FilterInDevice);
                data[9] = Convert.ToByte(oszi.ReadAdditionalData);
            }
            return data;
        }
        #endregion
    }
    /// <summary>
    /// Builds a history read request from the HistorySettings object in the context. Layout is
    /// [index high, index low, segment, node, length].
    /// </summary>
    public class ModbusReadHistoryDataMEI : IModbusMEIRequestDataGenerator, IAllocatable
    {
        #region IAllocatable Members
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusReadHistoryDataMEI();
        }
        #endregion
        #region IModbusMEIRequestDataGenerator Members
        public byte[] GenerateRequestData(IDictionary context, TransactionEntry t)
        {
            HistorySettings history = context["Adm.HistorySettings"] as HistorySettings;
            DbC.Assert(this, history != null, "HistorySettings not found in context!");
            // Segment and node are copied from the settings unchanged, without the plus-one shift
            // the raw data requests apply.
            var data = new byte[5];
            // index
            data[0] = BitShifter.HiByte(history.Index);
            data[1] = BitShifter.LoByte(history.Index);
            // segment
            data[2] = history.SegmentIndex;
            // node
            data[3] = history.NodeIndex;
            // length
            data[4] = history.Length;
            return data;
        }
        #endregion
    }
    /// <summary>
    /// Produces the same request bytes as its base; only instance creation is its own.
    /// </summary>
    public class ModbusReadHistoryDataV1MEI : ModbusReadHistoryDataMEI, IAllocatable
    {
        #region IAllocatable Members
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusReadHistoryDataV1MEI();
        }
        #endregion
    }
    /// <summary>
    /// Builds an alarm history read request. Layout is [start counter high, start counter low,
    /// entry count].
    /// </summary>
    public class ModbusReadAlarmHistoryDataMEI : IModbusMEIRequestDataGenerator, IAllocatable
    {
        #region IAllocatable Members
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return (IAllocatable)new ModbusReadAlarmHistoryDataMEI();
        }
        #endregion
        #region IModbusMEIRequestDataGenerator Members
        public byte[] GenerateRequestData(IDictionary context, TransactionEntry t)
        {
            AlarmHistorySettings history = context["Adm.AlarmHistorySettings"] as AlarmHistorySettings;
            DbC.Assert(this, history != null, "AlarmHistorySettings not found in context!");
            var data = new byte[3];
            // index
            data[0] = BitShifter.HiByte(history.StartCounter);
            data[1] = BitShifter.LoByte(history.StartCounter);
            // length
            data[2] = history.NumEntries;
            return data;
        }
        #endregion
    }
}
