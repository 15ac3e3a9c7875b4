/*
 * Converts a 32-bit unsigned value to and from four bytes or two 16-bit registers, most
 * significant part first, so both forms carry the same value.
 */
using System;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    /// <summary>
    /// A U32Value as the ADM holds it: two 16-bit registers, the high word first (big-endian).
    /// </summary>
    public class ConvertU32Value : IConvertDatatype
    {
        public Type GetSourceType()
        {
            return typeof(U32Value);
        }

        public CoDIAValue FromByteArray(byte[] data, int offset, int noOfElements, out int noOfBytes)
        {
            noOfBytes = 4;
            // Bytes 12 34 56 78 give 0x12345678; noOfElements is ignored and four bytes are always
            // consumed.
            return new U32Value((uint)(data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3]));
        }

        public byte[] ToByteArray(CoDIAValue value)
        {
            uint v = ((U32Value)value).Value;
            // Each cast keeps only the low 8 bits of its shifted value.
            return new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
        }

        public int GetSourceTypeSize()
        {
            return 4;
        }

        public CoDIAValue FromUshortArray(ushort[] data, int offset, int noOfElements, out int noOfWords)
        {
            noOfWords = 2;
            // Registers 0x1234 then 0x5678 give 0x12345678.
            return new U32Value((uint)data[offset] << 16 | data[offset + 1]);
        }

        public ushort[] ToUshortArray(CoDIAValue value)
        {
            uint v = ((U32Value)value).Value;
            return new ushort[] { (ushort)(v >> 16), (ushort)v };
        }
    }
}
