using System;
using System.IO;
using System.Xml;
using System.ComponentModel;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// Class implementing the Asn1 OctetString element. It is in Universal class, primitive type, and has data type 4.
    /// </summary>
    public class Asn1OctetString : Asn1PrimitiveElementBase<byte[]>
    {
        /// <summary>
        /// This field only affects the XML text form; binary content is always written as raw
        /// bytes.
        /// </summary>
        private SerializationHelper.DataEncoding encoding;

        /// <summary>
        /// XML string constant for XmlDataEncodingAttr.
        /// </summary>
        private const string XmlDataEncodingAttr = "encoding";

        /// <summary>
        /// The default <see cref="Asn1RegistrationData"/> values for this element (Universal|Primitive|OctectString)
        /// </summary>
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(
            Asn1Class.Universal, Asn1ContentType.Primitive, (uint)Asn1UniversalTypes.OctetString);

        /// <summary>
        /// Constructs a default <see cref="Asn1OctetString"/> by passing the default <see cref="Asn1RegistrationData"/> to the base class and setting the value to an empty byte array.
        /// </summary>
        public Asn1OctetString()
            : this(Asn1OctetString.DefaultRegistrationData)
        {
        }

        /// <summary>
        /// Constructs an <see cref="Asn1OctetString"/> element with the passed registration data.
        /// </summary>
        /// <param name="regData">The registration data to use</param>
        /// <exception cref="System.ArgumentException"></exception>
        public Asn1OctetString(Asn1RegistrationData regData)
            : base(regData)
        {
            // Besides the default registration, any context-specific primitive tag is accepted.
            Asn1RegistrationData defaultData = Asn1OctetString.DefaultRegistrationData;
            if (!defaultData.Equals(regData))
            {
                if (regData.Class != Asn1Class.ContextSpecific || regData.ContentType != Asn1ContentType.Primitive)
                {
                    throw new ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", defaultData, regData), "regData");
                }
            }
        }

        #region Asn1Element implementation

        /// <summary>
        /// Overriden to return a string representation of the element.
        /// </summary>
        public override string StringValue
        {
            get
            {
                if (Value != null && Value.Length > 0)
                {
                    // Bytes are shown as hyphen-separated hex pairs, for example "0A-FF".
                    return BitConverter.ToString(Value);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the encoding of the data.
        /// </summary>
        [DefaultValue(SerializationHelper.DataEncoding.Base64)]
        public SerializationHelper.DataEncoding Encoding
        {
            get
            {
                return encoding;
            }
            set
            {
                encoding = value;
            }
        }

        #endregion


        #region Asn1Element Binary Serialization & Deserialization

        /// <summary>
        /// Overriden to deserialize the element from a byte stream.
        /// </summary>
        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {
            // A negative length is rejected, while zero gives an empty array instead of calling
            // the reader.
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
            // Null and empty values both write no content, so they read back as an empty array.
            if (value != null && value.Length > 0)
            {
                firmwareWriter.WriteBytes(value);
            }
        }
        #endregion

        #region Asn1Element XML Serialization & Deserialization

        /// <summary>
        /// Overriden to deserialize the data from XML.
        /// </summary>
        /// <exception cref="IOException"></exception>
        protected sealed override void DeserializeData(System.Xml.XmlNode asn1Node, Version version)
        {
            // The encoding has to be read before base.DeserializeData, because that calls
            // DeserializeData(string), which decodes using this.encoding.
            XmlAttribute encodingAttr = asn1Node.Attributes[XmlDataEncodingAttr];
            // A missing attribute is passed as null, so the helper chooses the default encoding.
            SerializationHelper.DeserializeData(null, encodingAttr != null ? encodingAttr.Value : null, out encoding);

            // The sealed override keeps derived types from skipping the encoding step above.
            base.DeserializeData(asn1Node, version);
        }

        /// <summary>
        /// Overriden to serialize the element to XML.
        /// </summary>
        protected override void SerializeData2(XmlNode contentNode, Version version)
        {
            // An empty or null value writes neither text nor an encoding attribute.
            if (Value != null && Value.Length > 0)
            {
                string str = SerializationHelper.SerializeData(Value, this.encoding);
                contentNode.InnerText = str;

                // The attribute is written only when the encoding is not Plain, so a missing
                // attribute must mean Plain when reading.
                if (Encoding != SerializationHelper.DataEncoding.Base64)
                {
                    (contentNode as XmlElement).SetAttribute(XmlDataEncodingAttr, Encoding.ToString());
                }
            }
        }

        /// <summary>
        /// Overriden to deserialize the element from XML.
        /// </summary>
        protected override byte[] DeserializeData(string data, Version version)
        {
            // Empty XML content gives null here, not an empty array.
            if (string.IsNullOrEmpty(data))
            {
                return null;
            }
            // The text is decoded using the encoding that was read from the attribute beforehand.
            return SerializationHelper.DeserializeData(data, this.encoding);
        }
        #endregion
    }
}
