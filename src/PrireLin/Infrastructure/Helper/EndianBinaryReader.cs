/*
 * Reads binary data whose integers are stored in a fixed byte order, from either a byte array or
 * any stream. Each override compares the declared source order with BitConverter.IsLittleEndian.
 * When they agree, it defers to BinaryReader unchanged. When they differ, integers are routed
 * through LtoBConverter, while decimal, double and float reads throw. ReadUUID applies the same
 * test to a 16-byte Profinet identifier.
 */
using System.IO;
using System;

namespace PrireLin.Infrastructure.Helper
{
    public class EndianBinaryReader : BinaryReader
    {
        /// <summary>
        /// Byte order of the incoming data, fixed at construction; every read compares it against
        /// the running machine's byte order.
        /// </summary>
        private readonly Endianness _endian;

        public Endianness Endian
        {
            get { return _endian; }
        }

        /// <summary>
        /// Wraps the array in a MemoryStream, so BytesLeft and positioning work over exactly
        /// data.Length bytes.
        /// </summary>
        public EndianBinaryReader(byte[] data, Endianness sourceEndianess)
            : this(new MemoryStream(data), sourceEndianess)
        {
        }

        public EndianBinaryReader(Stream stream, Endianness sourceEndianess)
            : base(stream)
        {
            _endian = sourceEndianess;
        }

        /// <summary>
        /// Remaining unread bytes, computed as Length minus Position; the base stream must support
        /// both, as a MemoryStream does.
        /// </summary>
        public int BytesLeft
        {
            get { return (int)(this.BaseStream.Length - this.BaseStream.Position); }
        }

        /// <summary>
        /// Decimal has no conversion path: when the source order differs from the machine's, the
        /// read throws NotSupportedException before any byte is consumed.
        /// </summary>
        public override decimal ReadDecimal()
        {
            if (BitConverter.IsLittleEndian != (_endian == Endianness.LittleEndian))
            {
                throw new NotSupportedException("Unknown endian conversion: Decimal.");
            }
            return base.ReadDecimal();
        }

        /// <summary>
        /// Same rule as ReadDecimal: on a byte order mismatch this throws and leaves the stream
        /// position untouched.
        /// </summary>
        public override double ReadDouble()
        {
            if (BitConverter.IsLittleEndian != (_endian == Endianness.LittleEndian))
            {
                throw new NotSupportedException("Unknown endian conversion: Double.");
            }
            return base.ReadDouble();
        }

        /// <summary>
        /// On a mismatch the raw bits are read with base.ReadUInt16, which bypasses this class's
        /// ReadUInt16 override. They are then handed to LtoBConverter.unsigned2Signed, so the
        /// signed result comes from that single call.
        /// </summary>
        public override short ReadInt16()
        {
            if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
            {
                ushort uvalue = base.ReadUInt16();
                return LtoBConverter.unsigned2Signed(uvalue);
            }
            else
            {
                return base.ReadInt16();
            }
        }

        /// <summary>
        /// Four-byte version of the ReadInt16 pattern: raw bits come from base.ReadUInt32 and go
        /// only through LtoBConverter.unsigned2Signed.
        /// </summary>
        public override int ReadInt32()
        {
            if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
            {
                uint uvalue = base.ReadUInt32();
                return LtoBConverter.unsigned2Signed(uvalue);
            }
            else
            {
                return base.ReadInt32();
            }
        }

        /// <summary>
        /// Eight-byte version of the same pattern, using base.ReadUInt64 and
        /// LtoBConverter.unsigned2Signed.
        /// </summary>
        public override long ReadInt64()
        {
            if (BitConverter.IsLittleEndian != (this._endian == Endianness.LittleEndian))
            {
                ulong uvalue = base.ReadUInt64();
                return LtoBConverter.unsigned2Signed(uvalue);
            }
            else
            {
                return base.ReadInt64();
            }
        }

        /// <summary>
        /// Single-precision reads also throw on a byte order mismatch, before consuming any bytes.
        /// </summary>
        public override float ReadSingle()
        {
            if (BitConverter.IsLittleEndian != (_endian == Endianness.LittleEndian))
            {
                throw new NotSupportedException("Unknown endian conversion: Single.");
            }
            return base.ReadSingle();
        }

        /// <summary>
        /// Always consumes two bytes first. Only on a mismatch does it pass the value to
        /// LtoBConverter.convert; with matching orders the base result is returned as is.
        /// </summary>
        public override ushort ReadUInt16()
        {
            ushort value = base.ReadUInt16();
            if (BitConverter.IsLittleEndian != (_endian == Endianness.LittleEndian))
            {
                return LtoBConverter.convert(value);
            }
            else
            {
                return value;
            }
        }

        public override uint ReadUInt32()
        {
            uint value = base.ReadUInt32();
            if (BitConverter.IsLittleEndian != (_endian == Endianness.LittleEndian))
            {
                return LtoBConverter.convert(value);
            }
            else
            {
                return value;
            }
        }

        public override ulong ReadUInt64()
        {
            ulong value = base.ReadUInt64();
            if (BitConverter.IsLittleEndian != (_endian == Endianness.LittleEndian))
            {
                return LtoBConverter.convert(value);
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Read 16 bytes and convert to UUID format as Profinet uses it for Communication Relations
        /// </summary>
        /// <returns></returns>
        public byte[] ReadUUID()
        {
            // Always consumes 16 bytes, whichever byte order is set.
            var uuid = ReadBytes(16);
            if (BitConverter.IsLittleEndian != (_endian == Endianness.LittleEndian))
            {
                var result = new byte[16];

                // The first three UUID fields, 4, 2 and 2 bytes long, are each reversed on their
                // own. For example, input 00 11 22 33 44 55 66 77 becomes 33 22 11 00 55 44 77 66.
                result[0] = uuid[3];
                result[1] = uuid[2];
                result[2] = uuid[1];
                result[3] = uuid[0];

                result[4] = uuid[5];
                result[5] = uuid[4];

                result[6] = uuid[7];
                result[7] = uuid[6];

                // Bytes 8 to 15 are copied in their original positions.
                result[8] = uuid[8];
                result[9] = uuid[9];

                result[10] = uuid[10];
                result[11] = uuid[11];
                result[12] = uuid[12];
                result[13] = uuid[13];
                result[14] = uuid[14];
                result[15] = uuid[15];

                return result;
            }
            // When the orders agree, the 16 bytes are returned exactly as read.
            return uuid;
        }
    }
}
