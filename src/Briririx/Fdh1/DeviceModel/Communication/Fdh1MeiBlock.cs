using System;
using System.Collections;
using System.Collections.Generic;
using Briririx.Services.Implementation.Communication.DeviceModelCommunicationService;
using Briririx.Adm.DeviceModelCommunication.Modbus;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.Transactions;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Fdh1.DeviceModel.Communication
{
    using Nv = Fdh1CommunicationContext.Nv;
    using Limits = Fdh1CommunicationContext.WriteCurrentSegmentLimits;
    using Snapshot = Fdh1CommunicationContext.Snapshot;

    /// <summary>
    /// An FDH-1 parameter as one block of an encapsulated interface transport of its own type: a read
    /// asks for object 0 (request data 0, as the FDH-1 device list asks for the tag), the answer is
    /// the block's length byte and its bytes; a write sends the length byte and the bytes of the
    /// value (a byte value as its one byte), the answer repeats them. Where the parameter's context
    /// names an NV location (Fdh1CommunicationContext.Nv), the part of the current segment limits
    /// written (WriteCurrentSegmentLimits) or the part of a snapshot read (Snapshot), the request's block starts with it, in the order of the
    /// keys below (a byte each, the start offset two bytes little-endian, a list its count and its
    /// items, a section entry its index, type and main index), a write's value after it.
    /// </summary>
    public class Fdh1MeiBlock : IModbusMEIRequestDataGenerator, IModbusMEIResponseParser, IAllocatable
    {
        IAllocatable IAllocatable.CreateNewInstance()
        {
            return new Fdh1MeiBlock();
        }

        public byte[] GenerateRequestData(IDictionary context, TransactionEntry t)
        {
            List<byte> block = ContextBytes(context);
            WriteTransactionEntry write = t as WriteTransactionEntry;
            if (write == null && block.Count == 0)
                return new byte[] { 0 };
            if (write != null)
            {
                DbC.Assert(this, write.ParameterValue.Length == 1, "one parameter a block");
                CoDIAValue value = write.ParameterValue[0].Data;
                U8Value u8 = value as U8Value;
                ByteArrayValue bytes = value as ByteArrayValue;
                if (u8 != null)
                    block.Add(u8.Value);
                else if (bytes != null && bytes.Value != null)
                    block.AddRange(bytes.Value);
            }
            block.Insert(0, Convert.ToByte(block.Count));
            return block.ToArray();
        }

        private static List<byte> ContextBytes(IDictionary context)
        {
            List<byte> block = new List<byte>();
            if (context == null)
                return block;
            foreach (string key in new[] { Nv.StorageType, Nv.SectionIndex, Nv.StartOffset, Nv.MaxResponseBytes, Nv.TransferDone, Nv.SectionList, Nv.SectionEntries,
                Limits.WriteSystemSegment, Limits.FirstNodeIndex, Limits.NumNodes, Limits.TransferDone,
                Snapshot.SnapshotType, Snapshot.NvStorageType, Snapshot.NvSectionIndex, Snapshot.NumExpertMessages, Snapshot.ReadSystemAndSegment,
                Snapshot.FirstNodeIndex, Snapshot.NumNodes, Snapshot.FieldDeviceTagMismatchDetected })
            {
                object entry = context.Contains(key) ? context[key] : null;
                if (entry is ushort)
                    block.AddRange(BitConverter.GetBytes((ushort)entry));
                else if (entry is bool)
                    block.Add((bool)entry ? (byte)1 : (byte)0);
                else if (entry is byte[])
                {
                    block.Add(Convert.ToByte(((byte[])entry).Length));
                    block.AddRange((byte[])entry);
                }
                else if (entry is Fdh1CommunicationContext.NvSectionEntry[])
                {
                    block.Add(Convert.ToByte(((Fdh1CommunicationContext.NvSectionEntry[])entry).Length));
                    foreach (Fdh1CommunicationContext.NvSectionEntry section in (Fdh1CommunicationContext.NvSectionEntry[])entry)
                        block.AddRange(new[] { section.SectionIndex, section.SectionType, section.MainEntryIndex });
                }
                else if (entry != null)
                    block.Add(Convert.ToByte(entry));
            }
            return block;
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
