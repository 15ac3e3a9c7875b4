using System;
using BrinoLin.BasicDataTypes;

namespace PrireLin.Frameworks.Communication.DeviceModelCommunicationService.DatatypeConversion
{
    /// <summary>
    /// Converts the values of one device parameter type to and from the device's bytes.
    /// </summary>
    public interface IConvertDatatype
    {
        /// <summary>
        /// The value type the converter makes and takes.
        /// </summary>
        Type GetSourceType();

        /// <summary>
        /// The value of noOfElements elements found from offset on; noOfBytes tells how many bytes it took.
        /// </summary>
        CoDIAValue FromByteArray(byte[] data, int offset, int noOfElements, out int noOfBytes);

        /// <summary>
        /// The device's bytes of a value.
        /// </summary>
        byte[] ToByteArray(CoDIAValue value);

        /// <summary>
        /// The bytes an element takes on the device.
        /// </summary>
        int GetSourceTypeSize();

        /// <summary>
        /// As FromByteArray, from 16-bit registers (each its high byte first); noOfWords tells how
        /// many registers it took.
        /// </summary>
        CoDIAValue FromUshortArray(ushort[] data, int offset, int noOfElements, out int noOfWords);

        /// <summary>
        /// The 16-bit registers of a value (each its high byte first).
        /// </summary>
        ushort[] ToUshortArray(CoDIAValue value);
    }
}
