/*
 * Converts a FloatValue to and from its device form: an IEEE 754 single, big-endian, as 4 bytes or
 * two 16-bit words. The word methods map the words to bytes, high byte and high word first, and
 * reuse the byte methods.
 */
using System;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion
{
    /// <summary>
    /// A FloatValue as the device holds it: IEEE 754 single precision, big-endian (most significant
    /// byte first), 4 bytes an element.
    /// </summary>
    public class ConvertFloatValueBE : IConvertDatatype
    {
        public Type GetSourceType()
        {
            return typeof(FloatValue);
        }

        public CoDIAValue FromByteArray(byte[] data, int offset, int noOfElements, out int noOfBytes)
        {
            byte[] bytes = new byte[4];
            // Exactly 4 bytes are read at offset, whatever noOfElements says.
            Array.Copy(data, offset, bytes, 0, 4);
            // BitConverter follows the host's byte order, so the bytes are reversed on
            // little-endian hosts. Example: 3F 80 00 00 reads as 1.0.
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            noOfBytes = 4;
            return new FloatValue(BitConverter.ToSingle(bytes, 0));
        }

        public byte[] ToByteArray(CoDIAValue value)
        {
            byte[] bytes = BitConverter.GetBytes(((FloatValue)value).Value);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            return bytes;
        }

        public int GetSourceTypeSize()
        {
            return 4;
        }

        public CoDIAValue FromUshortArray(ushort[] data, int offset, int noOfElements, out int noOfWords)
        {
            byte[] bytes = new byte[4];
            for (int i = 0; i < 2; i++)
            {
                // Each word gives its high byte first. Example: words 0x3F80, 0x0000 become bytes
                // 3F 80 00 00, that is 1.0.
                bytes[2 * i] = (byte)(data[offset + i] >> 8);
                bytes[2 * i + 1] = (byte)data[offset + i];
            }
            int noOfBytes;
            CoDIAValue value = FromByteArray(bytes, 0, noOfElements, out noOfBytes);
            // 4 bytes give 2 words consumed.
            noOfWords = noOfBytes / 2;
            return value;
        }

        public ushort[] ToUshortArray(CoDIAValue value)
        {
            byte[] bytes = ToByteArray(value);
            // The inverse of FromUshortArray: 1.0 gives the words 0x3F80, 0x0000.
            return new ushort[] { (ushort)(bytes[0] << 8 | bytes[1]), (ushort)(bytes[2] << 8 | bytes[3]) };
        }
    }
}
