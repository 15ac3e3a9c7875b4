/*
 * Converts a boolean to and from one 16-bit register, reading any nonzero register as true and
 * writing 1 or 0, so a round trip keeps only the truth value.
 */
using System;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion;

namespace Briririx.Adm.DeviceModelCommunication.Modbus
{
    /// <summary>
    /// A BooleanValue as the ADM holds it (a command bit): one 16-bit register, true where not 0.
    /// </summary>
    public class ConvertBooleanValue : IConvertDatatype
    {
        public Type GetSourceType()
        {
            return typeof(BooleanValue);
        }

        public CoDIAValue FromByteArray(byte[] data, int offset, int noOfElements, out int noOfBytes)
        {
            noOfBytes = 2;
            // Either byte being nonzero counts as true, so 0x0100 and 0x0001 both read as true;
            // noOfElements is ignored and two bytes are always consumed.
            return new BooleanValue((data[offset] | data[offset + 1]) != 0);
        }

        public byte[] ToByteArray(CoDIAValue value)
        {
            // High byte first, so true becomes 00 01, the same register as the 1 from
            // ToUshortArray.
            return new byte[] { 0, (byte)(((BooleanValue)value).Value ? 1 : 0) };
        }

        public int GetSourceTypeSize()
        {
            return 2;
        }

        public CoDIAValue FromUshortArray(ushort[] data, int offset, int noOfElements, out int noOfWords)
        {
            noOfWords = 1;
            return new BooleanValue(data[offset] != 0);
        }

        public ushort[] ToUshortArray(CoDIAValue value)
        {
            return new ushort[] { (ushort)(((BooleanValue)value).Value ? 1 : 0) };
        }
    }
}
