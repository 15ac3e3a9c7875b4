using System;
using System.Xml;
using System.Text;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// Class implementing the Asn1 Utf8String element. It is in Universal class, primitive type, and has data type 12.
    /// </summary>
    public class Asn1Utf8String : Asn1PrimitiveElementBase<System.String>
    {
        /// <summary>
        /// The default <see cref="Asn1RegistrationData"/> values for this element (Universal|Primitive|Utf8String)
        /// </summary>
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(
            Asn1Class.Universal, Asn1ContentType.Primitive, (uint)Asn1UniversalTypes.Utf8String);

        /// <summary>
        /// Gets an empty <see cref="Asn1Utf8String"/> default instance.
        /// </summary>
        public static readonly Asn1Utf8String Empty = new Asn1Utf8String();

        /// <summary>
        /// Constructs a default <see cref="Asn1Utf8String"/> by passing the default <see cref="Asn1RegistrationData"/> to the base class.
        /// </summary>
        public Asn1Utf8String()
            : this(Asn1Utf8String.DefaultRegistrationData)
        {
        }

        /// <summary>
        /// Constructs an <see cref="Asn1Utf8String"/> element with the passed registration data.
        /// </summary>
        /// <param name="regData">The registration data to use</param>
        /// <exception cref="System.ArgumentException"></exception>
        public Asn1Utf8String(Asn1RegistrationData regData)
            : base(regData)
        {
            // Besides the default registration, any context-specific primitive tag is accepted.
            Asn1RegistrationData defaultData = Asn1Utf8String.DefaultRegistrationData;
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
        /// Overriden to return the string representation of the element.
        /// </summary>
        public override string StringValue
        {
            get
            {
                return Value;
            }
        }

        #endregion


        #region Asn1Element Binary Serialization & Deserialization

        /// <summary>
        /// Overriden to deserialize the element from a byte stream.
        /// </summary>
        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {

            // With a zero length, ReadBytes is still called with zero, so the value ends up as the
            // decoding of an empty array.
            if (dataLength == 0)
            {
                Value = string.Empty;
            }
            // Invalid UTF-8 sequences are not rejected here; the default UTF8 decoder replaces
            // them.
            Value = Encoding.UTF8.GetString(firmwareReader.ReadBytes(dataLength));
        }

        /// <summary>
        /// Overriden to serialize the element to a byte stream.
        /// </summary>
        protected override void SerializeData2(FirmwareWriter firmwareWriter, string value)
        {
            // Null and empty values write no content, so both read back as an empty string.
            if (!string.IsNullOrEmpty(value))
            {
                firmwareWriter.WriteBytes(Encoding.UTF8.GetBytes(value));
            }
        }
        #endregion

        #region Asn1Element XML Serialization & Deserialization

        /// <summary>
        /// Overriden to serialize the element to an XML.
        /// </summary>
        protected override void SerializeData2(XmlNode contentNode, Version version)
        {
            // An empty node stands for both null and empty values.
            if(!string.IsNullOrEmpty(Value))
            {
                contentNode.InnerText = Value;
            }
        }

        /// <summary>
        /// Overriden to deserialize the element from an XML.
        /// </summary>
        protected override string DeserializeData(string data, Version version)
        {
            // Null becomes an empty string, so after reading XML, Value is never null.
            if (string.IsNullOrEmpty(data))
            {
                return "";
            }
            return data;
        }
        #endregion
    }
}
