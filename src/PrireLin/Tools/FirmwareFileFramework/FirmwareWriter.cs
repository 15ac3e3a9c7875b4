// ReSharper disable CheckNamespace

namespace PrireLin.Tools.FirmwareFileFramework {
    using System;
    using System.IO;
    using Crc;



    public class FirmwareWriter {
        /// <summary>
        /// Never null: it defaults to a resolver with no tables, which returns allowed identifiers
        /// unchanged, so primitive elements then write the identifier text itself.
        /// </summary>
        public IndirectionResolver IndirectionResolver { get; private set; }

        protected Stream BaseStream { get; private set; }
        /// <summary>
        /// Optional. WriteBytes and WriteByte, and so every number writer, pass their bytes to it
        /// right after writing them to the stream.
        /// </summary>
        public CrcChecker CrcChecker { get; set; }

        public readonly uint ImageVersion;


        public FirmwareWriter(Stream baseStream, uint imageVersion, IndirectionResolver indirectionResolver = null) {
            if (baseStream == null) throw new ArgumentNullException("baseStream");
            this.BaseStream = baseStream;
            ImageVersion = imageVersion;
            this.IndirectionResolver = (indirectionResolver ?? new IndirectionResolver());
        }


        public long StreamPosition {
            get {
                return this.BaseStream.Position;
            }
        }

        public long StreamLength {
            get { return BaseStream.Length; }
        }


        /// <summary>
        /// Copies in 4096-byte chunks until Read returns 0, straight to the base stream, so these
        /// bytes never reach CrcChecker.
        /// </summary>
        public void WriteStream(Stream stream) {
            int readCount;
            byte[] bytes = new byte[4096];
            while ((readCount = stream.Read(bytes, 0, bytes.Length)) != 0) this.BaseStream.Write(bytes, 0, readCount);
        }

        /// <summary>
        /// Also writes straight to the base stream, outside this writer's CrcChecker.
        /// </summary>
        public void WriteSubStream(FirmwareMemoryWriter stream) { stream.WriteTo(this.BaseStream); }

        /// <summary>
        /// The new writer is given the same image version and resolver as this one.
        /// </summary>
        public FirmwareMemoryWriter GetSubStream() { return new FirmwareMemoryWriter(ImageVersion, this.IndirectionResolver); }


        public void WriteBytes(byte[] bytes) { this.WriteBytes(bytes, 0, bytes.Length); }

        /// <summary>
        /// A zero length returns before any argument check and writes nothing.
        /// </summary>
        public void WriteBytes(byte[] bytes, int offset, int length) {
            if (length == 0) return;
            if (offset < 0) throw new ArgumentOutOfRangeException("offset");
            if (length < 0) throw new ArgumentOutOfRangeException("length");
            if (bytes == null || (offset + length) > bytes.Length) throw new ArgumentException("'offset' + 'range' point outside 'bytes' length!");

            this.BaseStream.Write(bytes, offset, length);
            if (this.CrcChecker != null) this.CrcChecker.Write(bytes, offset, length);
        }



        /// <summary>
        /// Writes b count times; a count of zero or less writes nothing.
        /// </summary>
        public void WriteByte(byte b, int count = 1) {
            for (; count > 0; --count) {
                this.BaseStream.WriteByte(b);
                if (this.CrcChecker != null) this.CrcChecker.WriteByte(b);
            }
        }



        public void WriteInt8(sbyte value) { this.WriteByte(unchecked((byte)value), 1); }

        public void WriteInt16(Int16 value) {
            // BitConverter gives host order; reversing gives the most-significant-first order that
            // FirmwareReader reads back on little-endian hosts, so 258 becomes 01 02.
            byte[] val = BitConverter.GetBytes(value);
            Array.Reverse(val);
            this.WriteBytes(val);
        }

        public void WriteInt32(Int32 value) {
            byte[] val = BitConverter.GetBytes(value);
            Array.Reverse(val);
            this.WriteBytes(val);
        }

        public void WriteInt64(Int64 value) {
            byte[] val = BitConverter.GetBytes(value);
            Array.Reverse(val);
            this.WriteBytes(val);
        }

        public void WriteInt(sbyte value) { this.WriteInt8(value); }

        public void WriteInt(Int16 value) {
            // Values from -128 to 127 take one byte; all others take two.
            if (value >= sbyte.MinValue && value <= sbyte.MaxValue) this.WriteInt8((sbyte)value);
            else this.WriteInt16(value);
        }

        /// <summary>
        /// Uses the fewest of 1, 2 or 4 bytes whose signed range holds the value: 100 takes 1 byte,
        /// 200 takes 2 (00 C8) and -129 takes 2 (FF 7F). The width is not recorded, so the reader
        /// must know it; ReadInt(2) on 00 C8 sign-extends back to 200.
        /// </summary>
        public void WriteInt(Int32 value) {
            if (value >= sbyte.MinValue && value <= sbyte.MaxValue) this.WriteInt8((sbyte)value);
            else if (value >= Int16.MinValue && value <= Int16.MaxValue) this.WriteInt16((Int16)value);
            else this.WriteInt32(value);
        }

        /// <summary>
        /// The same rule, with an 8-byte case: 3,000,000,000 exceeds Int32 and is written in 8
        /// bytes.
        /// </summary>
        public void WriteInt(Int64 value) {
            if (value >= sbyte.MinValue && value <= sbyte.MaxValue) this.WriteInt8((sbyte)value);
            else if (value >= Int16.MinValue && value <= Int16.MaxValue) this.WriteInt16((Int16)value);
            else if (value >= Int32.MinValue && value <= Int32.MaxValue) this.WriteInt32((Int32)value);
            else this.WriteInt64(value);
        }


        public void WriteUInt8(byte value) { this.WriteByte(value, 1); }

        public void WriteUInt16(UInt16 value) {
            byte[] val = BitConverter.GetBytes(value);
            Array.Reverse(val);
            this.WriteBytes(val);
        }

        public void WriteUInt32(UInt32 value) {
            byte[] val = BitConverter.GetBytes(value);
            Array.Reverse(val);
            this.WriteBytes(val);
        }

        public void WriteUInt64(UInt64 value) {
            byte[] val = BitConverter.GetBytes(value);
            Array.Reverse(val);
            this.WriteBytes(val);
        }

        public void WriteUInt(byte value) { this.WriteUInt8(value); }

        public void WriteUInt(UInt16 value) {
            if (value >= byte.MinValue && value <= byte.MaxValue) this.WriteUInt8((byte)value);
            else this.WriteUInt16(value);
        }

        /// <summary>
        /// Unsigned counterpart using the fewest of 1, 2 or 4 bytes: 255 takes 1 byte and 300 takes
        /// 2 (01 2C), which ReadUInt(2) reads back as 300.
        /// </summary>
        public void WriteUInt(UInt32 value) {
            if (value >= byte.MinValue && value <= byte.MaxValue) this.WriteUInt8((byte)value);
            else if (value >= UInt16.MinValue && value <= UInt16.MaxValue) this.WriteUInt16((UInt16)value);
            else this.WriteUInt32(value);
        }

        /// <summary>
        /// Adds an 8-byte case for values above UInt32.MaxValue.
        /// </summary>
        public void WriteUInt(UInt64 value) {
            if (value >= byte.MinValue && value <= byte.MaxValue) this.WriteUInt8((byte)value);
            else if (value >= UInt16.MinValue && value <= UInt16.MaxValue) this.WriteUInt16((UInt16)value);
            else if (value >= UInt32.MinValue && value <= UInt32.MaxValue) this.WriteUInt32((UInt32)value);
            else this.WriteUInt64(value);
        }
    }
}
