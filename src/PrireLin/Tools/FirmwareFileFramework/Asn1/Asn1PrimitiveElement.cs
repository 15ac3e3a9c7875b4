using System;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// Simple <see cref="Asn1PrimitiveElement"/> which has a byte[] as value.
    /// </summary>
    public class Asn1PrimitiveElement : Asn1PrimitiveElementBase<byte[]>
    {
        /// <summary>
        /// Creates a new instance of the <see cref="Asn1PrimitiveElement"/> class.
        /// </summary>
        /// <param name="regData">Registration data of the element</param>
        public Asn1PrimitiveElement(Asn1RegistrationData regData)
            : base(regData)
        {
            // Any class and tag number are accepted, so this type serves as a generic holder for
            // primitive elements that have no dedicated class.
            if (regData.ContentType != Asn1ContentType.Primitive)
            {
                throw new ArgumentException();
            }
        }

        #region Asn1Element implementation
        /// <summary>
        /// Getter to return the string representation of the element value as <see cref="BitConverter"/> output.
        /// </summary>
        public override string StringValue
        {
            get
            {
                if (Value != null && Value.Length > 0)
                {
                    // Bytes are shown as hyphen-separated hex pairs.
                    return BitConverter.ToString(Value);
                }
                return string.Empty;
            }
        }
        #endregion

        #region Asn1Element Binary Serialization & Deserialization

        /// <summary>
        /// Overriden to deserialize the element from a byte stream.
        /// </summary>
        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {
            // A negative length is rejected, while zero gives an empty array without reading.
            if (dataLength < 0)
            {
                throw new FirmwareReaderException(firmwareReader, GetType(), "Passed dataLength must not be smaller than 0!");
            }
            else if (dataLength == 0)
            {
                Value = new byte[0];
            }
            else
            {
                Value = firmwareReader.ReadBytes(dataLength);
            }
        }

        /// <summary>
        /// Overriden to serialize the element to a byte stream.
        /// </summary>
        protected override void SerializeData2(FirmwareWriter firmwareWriter, byte[] value)
        {
            // Null and empty values write nothing.
            if (value != null && value.Length > 0)
            {
                firmwareWriter.WriteBytes(value);
            }
        }
        #endregion

        #region Asn1Element XML Serialization & Deserialization

        /// <summary>
        /// Overriden to deserialize the element from an XML.
        /// </summary>
        protected override byte[] DeserializeData(string data, Version version)
        {
            // Empty XML text gives an empty array, so Value is not null after reading.
            if (String.IsNullOrEmpty(data))
            {
                return new byte[0];
            }
            // The content is always Base64 in XML; no encoding attribute is used for this type.
            return SerializationHelper.FromBase64WrappedString(data);
        }

        /// <summary>
        /// Overriden to serialize the element to an XML.
        /// </summary>
        protected override void SerializeData2(XmlNode contentNode, Version version)
        {
            // An empty array leaves the node empty, and it reads back as an empty array.
            if (Value != null && Value.Length > 0)
            {
                contentNode.InnerText = SerializationHelper.ToBase64WrappedString(Value);
            }
        }
        #endregion
    }
}
