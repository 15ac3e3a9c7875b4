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
            Array.Copy(data, offset, bytes, 0, 4);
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
    }
}
