/*
 * Splits an animated PNG into frames that decode on their own: the constructor copies the stream
 * into an array and Read walks its chunks once, collecting the header, the chunks before the first
 * frame and each frame's data, size and delay. Each frame is then rebuilt as a standalone PNG,
 * with WriteChunk and Crc producing every chunk's length and checksum. Data not marked animated,
 * or lacking a header or frames, falls back to one frame of the whole image with delay 0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace PrireLin.Components.GUI.NativeControls
{
    /// <summary>
    /// An animated PNG (APNG) image. It keeps the stream it is given. Each frame is read from the
    /// stream's acTL/fcTL/fdAT chunks and made into a PNG of its own; a PNG without animation
    /// chunks is one frame, the image itself.
    /// </summary>
    public class APNG
    {
        /// <summary>
        /// Written at the start of each rebuilt frame; when reading, only its length is used, to
        /// skip it without checking it.
        /// </summary>
        private static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };

        private readonly List<Bitmap> _frames = new List<Bitmap>();
        private readonly List<int> _delays = new List<int>();

        public APNG(Stream stream)
        {
            byte[] data;
            using (MemoryStream copy = new MemoryStream())
            {
                // Rewinds first, so the stream must be seekable, and the image is read from its
                // start wherever the caller left the position.
                stream.Position = 0;
                stream.CopyTo(copy);
                data = copy.ToArray();
            }
            Read(data);
        }

        /// <summary>The frames in the order they are shown.</summary>
        public IList<Bitmap> Frames
        {
            get { return _frames; }
        }

        /// <summary>How long each frame is shown, in milliseconds.</summary>
        public IList<int> Delays
        {
            get { return _delays; }
        }

        private static uint ReadUInt32(byte[] data, int offset)
        {
            // Big-endian, as PNG stores integers: bytes 0,0,1,0 give 256.
            return (uint)((data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3]);
        }

        /// <summary>
        /// Emits length, type, data and checksum; the checksum covers type and data but not the
        /// length, so header bytes 4 to 7 are fed first and the data continues from that running
        /// value.
        /// </summary>
        private static void WriteChunk(Stream output, string type, byte[] data, int offset, int length)
        {
            byte[] header = new byte[8];
            header[0] = (byte)(length >> 24);
            header[1] = (byte)(length >> 16);
            header[2] = (byte)(length >> 8);
            header[3] = (byte)length;
            for (int i = 0; i < 4; i++)
            {
                header[4 + i] = (byte)type[i];
            }
            output.Write(header, 0, 8);
            output.Write(data, offset, length);
            uint crc = Crc(header, 4, 4, 0xFFFFFFFFu);
            crc = Crc(data, offset, length, crc) ^ 0xFFFFFFFFu;
            output.Write(new byte[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc }, 0, 4);
        }

        /// <summary>
        /// Bitwise CRC with no table: the running value is passed in and out so one checksum can
        /// span separate arrays, and WriteChunk applies the initial and final inversion.
        /// </summary>
        private static uint Crc(byte[] data, int offset, int length, uint crc)
        {
            for (int i = offset; i < offset + length; i++)
            {
                crc ^= data[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
                }
            }
            return crc;
        }

        private void Read(byte[] data)
        {
            // chunks every frame shares (all before the first IDAT but IHDR and the animation ones)
            List<KeyValuePair<string, byte[]>> shared = new List<KeyValuePair<string, byte[]>>();
            byte[] ihdr = null;
            bool animated = false;
            int width = 0, height = 0, delay = 100;
            MemoryStream frameData = null;
            List<KeyValuePair<Size, MemoryStream>> frames = new List<KeyValuePair<Size, MemoryStream>>();
            int offset = Signature.Length;
            // A chunk needs at least its length and type in the data; one whose body runs past the
            // end stops the walk, keeping what was read so far.
            while (offset + 8 <= data.Length)
            {
                int length = (int)ReadUInt32(data, offset);
                string type = System.Text.Encoding.ASCII.GetString(data, offset + 4, 4);
                int body = offset + 8;
                if (body + length > data.Length)
                {
                    break;
                }
                switch (type)
                {
                    case "IHDR":
                        ihdr = new byte[length];
                        Array.Copy(data, body, ihdr, 0, length);
                        break;
                    case "acTL":
                        animated = true;
                        break;
                    case "fcTL":
                        // A new frame control closes the previous frame, saving its size and delay
                        // before they are overwritten below.
                        if (frameData != null)
                        {
                            frames.Add(new KeyValuePair<Size, MemoryStream>(new Size(width, height), frameData));
                            _delays.Add(delay);
                        }
                        frameData = new MemoryStream();
                        width = (int)ReadUInt32(data, body + 4);
                        height = (int)ReadUInt32(data, body + 8);
                        // The delay is a fraction of a second: numerator 1, denominator 10 gives 1
                        // * 1000 / 10 = 100 ms; a zero denominator counts as 100, so numerator 5
                        // gives 50 ms.
                        int numerator = (data[body + 20] << 8) | data[body + 21];
                        int denominator = (data[body + 22] << 8) | data[body + 23];
                        delay = numerator * 1000 / (denominator == 0 ? 100 : denominator);
                        break;
                    case "IDAT":
                        // Image data before the first frame control belongs to no frame and is
                        // dropped.
                        if (frameData != null)
                        {
                            WriteChunk(frameData, "IDAT", data, body, length);
                        }
                        break;
                    case "fdAT":
                        if (frameData != null)
                        {
                            // an fdAT chunk is an IDAT chunk behind a sequence number
                            WriteChunk(frameData, "IDAT", data, body + 4, length - 4);
                        }
                        break;
                    case "IEND":
                        break;
                    default:
                        if (frameData == null && !type.StartsWith("I"))
                        {
                            byte[] chunk = new byte[length];
                            Array.Copy(data, body, chunk, 0, length);
                            shared.Add(new KeyValuePair<string, byte[]>(type, chunk));
                        }
                        break;
                }
                // Skips the body and the four-byte checksum that follows it.
                offset = body + length + 4;
            }
            // The last frame has no following frame control, so it is closed here.
            if (frameData != null)
            {
                frames.Add(new KeyValuePair<Size, MemoryStream>(new Size(width, height), frameData));
                _delays.Add(delay);
            }

            if (!animated || ihdr == null || frames.Count == 0)
            {
                // Clears partial results: data with frame controls but no animation control has
                // already added delays.
                _frames.Clear();
                _delays.Clear();
                _frames.Add(new Bitmap(new MemoryStream(data)));
                _delays.Add(0);
                return;
            }
            foreach (KeyValuePair<Size, MemoryStream> frame in frames)
            {
                MemoryStream png = new MemoryStream();
                png.Write(Signature, 0, Signature.Length);
                // The header's first eight bytes are width and height, replaced with the frame's
                // own size; the rest is kept.
                byte[] header = (byte[])ihdr.Clone();
                header[0] = (byte)(frame.Key.Width >> 24);
                header[1] = (byte)(frame.Key.Width >> 16);
                header[2] = (byte)(frame.Key.Width >> 8);
                header[3] = (byte)frame.Key.Width;
                header[4] = (byte)(frame.Key.Height >> 24);
                header[5] = (byte)(frame.Key.Height >> 16);
                header[6] = (byte)(frame.Key.Height >> 8);
                header[7] = (byte)frame.Key.Height;
                WriteChunk(png, "IHDR", header, 0, header.Length);
                foreach (KeyValuePair<string, byte[]> chunk in shared)
                {
                    WriteChunk(png, chunk.Key, chunk.Value, 0, chunk.Value.Length);
                }
                byte[] idat = frame.Value.ToArray();
                // The frame's data is already framed as IDAT chunks with checksums, so it is
                // copied unchanged.
                png.Write(idat, 0, idat.Length);
                WriteChunk(png, "IEND", new byte[0], 0, 0);
                png.Position = 0;
                _frames.Add(new Bitmap(png));
            }
        }
    }
}
