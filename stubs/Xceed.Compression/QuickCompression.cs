// Stand-in for the Xceed Compression library (Xceed.Compression.QuickCompression), which cannot be
// had here: compresses a block of bytes (deflate) and back.
using System.IO;
using System.IO.Compression;

namespace Xceed.Compression
{
    public static class QuickCompression
    {
        public static byte[] Compress(byte[] buffer)
        {
            using (MemoryStream compressed = new MemoryStream())
            {
                using (DeflateStream deflate = new DeflateStream(compressed, CompressionMode.Compress))
                    deflate.Write(buffer, 0, buffer.Length);
                return compressed.ToArray();
            }
        }

        public static byte[] Decompress(byte[] buffer)
        {
            using (DeflateStream inflate = new DeflateStream(new MemoryStream(buffer), CompressionMode.Decompress))
            using (MemoryStream decompressed = new MemoryStream())
            {
                inflate.CopyTo(decompressed);
                return decompressed.ToArray();
            }
        }
    }
}
