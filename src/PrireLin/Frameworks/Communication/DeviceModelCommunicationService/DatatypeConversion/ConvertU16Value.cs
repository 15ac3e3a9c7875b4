/*
 * Converts a U16Value to and from one big-endian 16-bit device register, as two bytes or as one
 * ushort word, always taking exactly that much whatever noOfElements says.
 */
using System;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion
{
    /// <summary>
    /// A U16Value as the device holds it: one 16-bit register, big-endian (high byte first).
    /// </summary>
    public class ConvertU16Value : IConvertDatatype
    {
        public Type GetSourceType()
        {
            return typeof(U16Value);
        }

        public CoDIAValue FromByteArray(byte[] data, int offset, int noOfElements, out int noOfBytes)
        {
            noOfBytes = 2;
            // The high byte comes first, so bytes 0x12, 0x34 give 0x1234; data must hold offset +
            // 1.
            return new U16Value((ushort)(data[offset] << 8 | data[offset + 1]));
        }

        public byte[] ToByteArray(CoDIAValue value)
        {
            ushort v = ((U16Value)value).Value;
            // The reverse split: 0x1234 gives { 0x12, 0x34 }, and the byte cast keeps only the low
            // byte.
            return new byte[] { (byte)(v >> 8), (byte)v };
        }

        public int GetSourceTypeSize()
        {
            return 2;
        }

        public CoDIAValue FromUshortArray(ushort[] data, int offset, int noOfElements, out int noOfWords)
        {
            noOfWords = 1;
            // A register already holds the whole value, so no byte swap is needed.
            return new U16Value(data[offset]);
        }

        public ushort[] ToUshortArray(CoDIAValue value)
        {
            return new ushort[] { ((U16Value)value).Value };
        }
    }
}
