using System;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    /// <summary>
    /// A ByteArrayValue as the ADM holds it (a block of raw data): its bytes (one element each) in
    /// 16-bit registers, the first byte of each pair high; an odd last byte fills a register with 0.
    /// </summary>
    public class ConvertByteArrayValue : IConvertDatatype
    {
        public Type GetSourceType()
        {
            return typeof(ByteArrayValue);
        }

        public CoDIAValue FromByteArray(byte[] data, int offset, int noOfElements, out int noOfBytes)
        {
            noOfElements = Math.Min(noOfElements, data.Length - offset);
            byte[] bytes = new byte[noOfElements];
            Array.Copy(data, offset, bytes, 0, noOfElements);
            noOfBytes = noOfElements;
            return new ByteArrayValue(bytes, false);
        }

        public byte[] ToByteArray(CoDIAValue value)
        {
            return (byte[])((ByteArrayValue)value).Value.Clone();
        }

        public int GetSourceTypeSize()
        {
            return 1;
        }

        public CoDIAValue FromUshortArray(ushort[] data, int offset, int noOfElements, out int noOfWords)
        {
            byte[] bytes = new byte[noOfElements];
            for (int i = 0; i < noOfElements; i++)
                bytes[i] = (byte)(i % 2 == 0 ? data[offset + i / 2] >> 8 : data[offset + i / 2]);
            noOfWords = (noOfElements + 1) / 2;
            return new ByteArrayValue(bytes, false);
        }

        public ushort[] ToUshortArray(CoDIAValue value)
        {
            byte[] bytes = ((ByteArrayValue)value).Value;
            ushort[] words = new ushort[(bytes.Length + 1) / 2];
            for (int i = 0; i < bytes.Length; i++)
                words[i / 2] |= (ushort)(i % 2 == 0 ? bytes[i] << 8 : bytes[i]);
            return words;
        }
    }
}
