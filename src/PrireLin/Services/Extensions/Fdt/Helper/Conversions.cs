using System.Globalization;
using System.Text;

namespace PrireLin.Services.Extensions.Fdt.Helper
{
    /// <summary>
    /// Conversions of FDT communication document values.
    /// </summary>
    public static class Conversions
    {
        /// <summary>
        /// The bytes as hexadecimal digits, two a byte (the byteArray attribute of fdt:CommunicationData).
        /// </summary>
        public static string Bytes2Hex(byte[] data)
        {
            StringBuilder hex = new StringBuilder(data.Length * 2);
            foreach (byte b in data)
                hex.Append(b.ToString("X2", CultureInfo.InvariantCulture));
            return hex.ToString();
        }
    }
}
