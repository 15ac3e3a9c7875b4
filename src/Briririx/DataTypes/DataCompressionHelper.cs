/*
 * Turns text into UTF-8 bytes inside a BZip2 stream and back, so that Decompress restores exactly
 * the string that Compress was given.
 */
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.BZip2;

namespace Briririx.DataTypes
{
    /// <summary>
    /// Compresses stored text such as snapshot XML.
    /// </summary>
    public static class DataCompressionHelper
    {
        /// <summary>
        /// The text as UTF-8, BZip2-compressed.
        /// </summary>
        public static class BZip2
        {
            public static byte[] Compress(string text)
            {
                using (MemoryStream output = new MemoryStream())
                {
                    using (BZip2OutputStream compressed = new BZip2OutputStream(output))
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(text);
                        compressed.Write(bytes, 0, bytes.Length);
                    }
                    // The array is read only after the BZip2 stream is disposed, which writes its
                    // final block; ToArray still works on the MemoryStream even if that dispose
                    // closed it.
                    return output.ToArray();
                }
            }

            /// <summary>
            /// Reads the whole decompressed stream as UTF-8, the encoding that Compress wrote it
            /// in.
            /// </summary>
            public static string Decompress(byte[] data)
            {
                using (BZip2InputStream compressed = new BZip2InputStream(new MemoryStream(data)))
                using (StreamReader reader = new StreamReader(compressed, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
