// Stand-in for the ComponentAce zlib library (ComponentAce.Compression.Libs.zlib), which no registry
// serves: ZOutputStream, which deflates what is written to it into zlib format (RFC 1950: header,
// deflate data, Adler-32) when built with a level, and inflates zlib data written to it when built
// without one. The result reaches the underlying stream on finish().
using System;
using System.IO;
using System.IO.Compression;

namespace ComponentAce.Compression.Libs.zlib
{
    public class ZOutputStream : Stream
    {
        private readonly Stream _out;
        private readonly bool _compress;
        private readonly int _level;
        private readonly MemoryStream _buffer = new MemoryStream();
        private bool _finished;

        /// <summary>Inflates the zlib data written to it into <paramref name="output"/>.</summary>
        public ZOutputStream(Stream output)
        {
            _out = output;
        }

        /// <summary>Deflates what is written to it into <paramref name="output"/> at the given level.</summary>
        public ZOutputStream(Stream output, int level)
        {
            _out = output;
            _compress = true;
            _level = level;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _buffer.Write(buffer, offset, count);
        }

        public override void WriteByte(byte value)
        {
            _buffer.WriteByte(value);
        }

        /// <summary>Writes the whole result to the underlying stream.</summary>
        public virtual void finish()
        {
            if (_finished)
                return;
            _finished = true;
            byte[] data = _buffer.ToArray();
            if (_compress)
                Deflate(data);
            else
                Inflate(data);
            _out.Flush();
        }

        private void Deflate(byte[] data)
        {
            CompressionLevel level = _level == zlibConst.Z_NO_COMPRESSION ? CompressionLevel.NoCompression
                : _level == zlibConst.Z_BEST_SPEED ? CompressionLevel.Fastest : CompressionLevel.Optimal;
            _out.WriteByte(0x78);
            _out.WriteByte(0x9C);
            using (var deflate = new DeflateStream(_out, level, true))
                deflate.Write(data, 0, data.Length);
            uint adler = Adler32(data);
            _out.WriteByte((byte)(adler >> 24));
            _out.WriteByte((byte)(adler >> 16));
            _out.WriteByte((byte)(adler >> 8));
            _out.WriteByte((byte)adler);
        }

        private void Inflate(byte[] data)
        {
            if (data.Length < 6 || (data[0] & 0x0F) != 8 || ((data[0] << 8) | data[1]) % 31 != 0)
                throw new IOException("incorrect header check");
            var inflated = new MemoryStream();
            using (var deflate = new DeflateStream(new MemoryStream(data, 2, data.Length - 6), CompressionMode.Decompress))
                deflate.CopyTo(inflated);
            byte[] result = inflated.ToArray();
            int t = data.Length - 4;
            uint expected = (uint)(data[t] << 24 | data[t + 1] << 16 | data[t + 2] << 8 | data[t + 3]);
            if (Adler32(result) != expected)
                throw new IOException("incorrect data check");
            _out.Write(result, 0, result.Length);
        }

        private static uint Adler32(byte[] data)
        {
            uint a = 1, b = 0;
            foreach (byte d in data)
            {
                a = (a + d) % 65521;
                b = (b + a) % 65521;
            }
            return (b << 16) | a;
        }

        public override void Close()
        {
            finish();
            base.Close();
        }

        public override void Flush() { }
        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { return _buffer.Length; } }
        public override long Position { get { return _buffer.Position; } set { throw new NotSupportedException(); } }
        public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
