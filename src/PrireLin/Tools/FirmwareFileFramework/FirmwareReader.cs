// ReSharper disable CheckNamespace

namespace PrireLin.Tools.FirmwareFileFramework {
    using System;
    using System.IO;
    using Crc;



    public class FirmwareReader {
        /// <summary>
        /// Every read goes through this stream; StreamLength and BytesLeft need a stream that
        /// reports its Length.
        /// </summary>
        protected Stream BaseStream { get; private set; }
        /// <summary>
        /// Optional. When set, every byte the read methods consume is passed to it in stream order,
        /// so the checksum covers exactly what was read.
        /// </summary>
        public CrcChecker CrcChecker { get; set; }

        public readonly uint ImageVersion;


        public FirmwareReader(Stream baseStream, uint imageVersion) {
            if (baseStream == null) throw new ArgumentNullException("baseStream");
            this.BaseStream = baseStream;
            this.ImageVersion = imageVersion;
        }


        public long StreamPosition {
            get {
                return this.BaseStream.Position;
            }
        }

        public long StreamLength {
            get {
                return this.BaseStream.Length;
            }
        }

        public long BytesLeft {
            get {
                return this.BaseStream.Length - this.BaseStream.Position;
            }
        }


        /// <summary>
        /// Lenient read: when the stream returns no more data it returns a shorter array instead of
        /// throwing, so asking for 10 bytes with 4 left gives 4 bytes. Each Read asks only for the
        /// bytes still missing, at the running offset.
        /// </summary>
        public byte[] ReadBytes(int count) {
            if (count < 0) throw new ArgumentOutOfRangeException("count", "count needs to be greater than or equal to zero!");

            byte[] res = new byte[count];
            int bytesReadSum = 0;
            do {
                int bytesRead = this.BaseStream.Read(res, bytesReadSum, count);
                if (bytesRead == 0) break;
                bytesReadSum += bytesRead;
                count -= bytesRead;
            }
            while (count > 0);

            // Only the bytes actually read are returned and fed to the CRC.
            if (bytesReadSum < res.Length) {
                byte[] readBytes = new byte[bytesReadSum];
                Array.Copy(res, readBytes, readBytes.Length);
                res = readBytes;
            }

            if (this.CrcChecker != null) this.CrcChecker.Write(res);
            return res;
        }

        protected byte[] ReadBytesInternal(int count) {
            if (count < 0) throw new ArgumentOutOfRangeException("count", "count needs to be greater than or equal to zero!");
            byte[] res = new byte[count];
            this.ReadBytesInternal(ref res, 0, count);
            return res;
        }

        /// <summary>
        /// Strict read used by the number readers: fills result from offset for count bytes and
        /// throws EndOfStreamException if the stream ends first. The CRC sees only the filled
        /// range, and only after all of it has arrived.
        /// </summary>
        protected void ReadBytesInternal(ref byte[] result, int offset, int count) {
            if (count < 0) throw new ArgumentOutOfRangeException("count", "count needs to be greater than or equal to zero!");
            if (offset + count > result.Length) throw new ArgumentException("'offset' + 'count' exceed the length of 'result'!");

            int resultCounter = offset;
            int toRead = count;
            do {
                int bytesRead = this.BaseStream.Read(result, resultCounter, toRead);
                if (bytesRead == 0) throw new EndOfStreamException();
                resultCounter += bytesRead;
                toRead -= bytesRead;
            }
            while (toRead > 0);
            if (this.CrcChecker != null) this.CrcChecker.Write(result, offset, count);
        }



        public byte ReadByte() {
            int b = this.BaseStream.ReadByte();
            // Turns the stream's -1 end marker into an exception instead of a byte.
            if (b == -1) throw new EndOfStreamException();
            if (this.CrcChecker != null) this.CrcChecker.WriteByte((byte)b);
            return (byte)b;
        }



        /// <summary>
        /// Keeps the bit pattern, so 0xFF reads as -1.
        /// </summary>
        public sbyte ReadInt8() { return unchecked((sbyte)this.ReadByte()); }

        public Int16 ReadInt16() {
            // The stream holds the most significant byte first; reversing puts it last, the order
            // BitConverter reads on little-endian hosts. Bytes 01 02 give 258.
            byte[] bytes = this.ReadBytesInternal(2);
            Array.Reverse(bytes);
            return BitConverter.ToInt16(bytes, 0);
        }

        public Int32 ReadInt32() {
            byte[] bytes = this.ReadBytesInternal(4);
            Array.Reverse(bytes);
            return BitConverter.ToInt32(bytes, 0);
        }

        public Int64 ReadInt64() {
            byte[] bytes = this.ReadBytesInternal(8);
            Array.Reverse(bytes);
            return BitConverter.ToInt64(bytes, 0);
        }

        public Int64 ReadInt(int numOfBytes) {
            // Reads an n-byte big-endian value into the low end of an 8-byte buffer, with zeros
            // above it, or 0xFF bytes when the value is negative.
            if (numOfBytes <= 0 || numOfBytes > 8) throw new ArgumentException("numOfBytes has to be between 1 and 8!", "numOfBytes");
            byte[] bytes = new byte[8];

            // Reading into the end of the buffer right-aligns the value; a 2-byte value fills
            // positions 6 and 7.
            this.ReadBytesInternal(ref bytes, 8 - numOfBytes, numOfBytes);
            // The first byte read is the most significant, so its top bit is the sign of the
            // value.
            if ((bytes[8 - numOfBytes] & 0x80) != 0) {
                for (int i = 0; i < 8 - numOfBytes; i++) bytes[i] = 0xFF;
            }
            Array.Reverse(bytes);
            // Sign extension is done, so a short negative value such as FF reads as -1.
            return BitConverter.ToInt64(bytes, 0);
        }


        public byte ReadUInt8() { return this.ReadByte(); }

        public ushort ReadUInt16() {
            byte[] bytes = this.ReadBytesInternal(2);
            Array.Reverse(bytes);
            return BitConverter.ToUInt16(bytes, 0);
        }

        public UInt32 ReadUInt32() {
            byte[] bytes = this.ReadBytesInternal(4);
            Array.Reverse(bytes);
            return BitConverter.ToUInt32(bytes, 0);
        }

        public UInt64 ReadUInt64() {
            byte[] bytes = this.ReadBytesInternal(8);
            Array.Reverse(bytes);
            return BitConverter.ToUInt64(bytes, 0);
        }

        /// <summary>
        /// Right-aligned like ReadInt, but the high bytes stay zero, so FF FF read as 2 bytes gives
        /// 65535, not -1.
        /// </summary>
        public UInt64 ReadUInt(int numOfBytes) {
            if (numOfBytes <= 0 || numOfBytes > 8) throw new ArgumentException("numOfBytes has to be between 1 and 8!", "numOfBytes");
            byte[] bytes = new byte[8];

            this.ReadBytesInternal(ref bytes, 8 - numOfBytes, numOfBytes);
            Array.Reverse(bytes);
            return BitConverter.ToUInt64(bytes, 0);
        }
    }
}
