/*
 * Holds the raw bytes of a primitive ASN.1 element and moves them between binary data, base64 XML
 * text and a hex string. An empty value is kept as a zero-length array and writes nothing.
 */
using System;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public class Asn1PrimitiveElement : Asn1PrimitiveElementBase<byte[]>
    {
        #region Construction

        public Asn1PrimitiveElement(Asn1RegistrationData regData) : base(regData)
        {
            // Constructed registration data throws ArgumentException after the base constructor
            // has run.
            if (Asn1ContentType.Primitive != regData.ContentType) throw new System.ArgumentException();
        }

        #endregion Construction

        #region Properties

        public override string StringValue
        {
            // For example, bytes {0x0A, 0xFF} give "0A-FF", while null or empty gives an empty
            // string.
            get { return (Value != null && Value.Length > 0) ? BitConverter.ToString(Value) : System.String.Empty; }
        }

        #endregion Properties

        #region Implementation

        /// <summary>
        /// A negative, indefinite length is refused, and a length of zero yields an empty array
        /// without reading.
        /// </summary>
        protected override void DeserializeData(FirmwareReader firmwareReader, Int32 dataLength)
        {
            // ensure value
            if (dataLength < 0)
                throw new FirmwareReaderException(firmwareReader, GetType(), "Passed dataLength must not be smaller than 0!");
            // handle null
            if (dataLength == 0)
            {
                Value = new byte[0] ;
                return;
            }

            // read data
            Value = firmwareReader.ReadBytes(dataLength);
        }

        protected override void SerializeData2(FirmwareWriter firmwareWriter, byte[] value)
        {
            if (value != null && value.Length > 0)
                firmwareWriter.WriteBytes(value);
        }

        protected override byte[] DeserializeData(string data, Version version)
        {
            // Empty XML text yields an empty array, matching what is written for an empty value.
            if (string.IsNullOrEmpty(data)) return new byte[0];
            return SerializationHelper.FromBase64WrappedString(data);
        }

        protected override void SerializeData2(XmlNode contentNode, Version version)
        {
            if (Value != null && Value.Length > 0) contentNode.InnerText = SerializationHelper.ToBase64WrappedString(Value);
        }

        #endregion Implementation
    }
}
