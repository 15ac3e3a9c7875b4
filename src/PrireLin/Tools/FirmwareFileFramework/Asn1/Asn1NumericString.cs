using System;
using System.Text;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// Class implementing the Asn1 NumericString element. It is in Universal class, primitive type, and has data type 18.
    /// </summary>
    public class Asn1NumericString : Asn1PrimitiveElementBase<System.String>
    {
        /// <summary>
        /// The default <see cref="Asn1RegistrationData"/> values for this element (Universal|Primitive|NumericString)
        /// </summary>
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(
            Asn1Class.Universal, Asn1ContentType.Primitive, (uint)Asn1UniversalTypes.NumericString);

        /// <summary>
        /// Constructs a default <see cref="Asn1NumericString"/> by passing the default <see cref="Asn1RegistrationData"/> to the base class and setting the value to <see cref="String.Empty"/>.
        /// </summary>
        public Asn1NumericString()
            : this(Asn1NumericString.DefaultRegistrationData)
        {
        }

        /// <summary>
        /// Constructs an <see cref="Asn1NumericString "/> element with the passed registration data.
        /// </summary>
        /// <param name="regData">The registration data to use</param>
        /// <exception cref="System.ArgumentException"></exception>
        public Asn1NumericString(Asn1RegistrationData regData)
            : base(regData)
        {
            // Besides the default registration, any context-specific primitive tag is accepted.
            Asn1RegistrationData defaultData = Asn1NumericString.DefaultRegistrationData;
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

        /// <summary>
        /// Used to check wether the passed character is a valid NumericString value, which means that
        /// the char is an ASCII digit or a space.
        /// </summary>
        /// <param name="c">Character to check</param>
        /// <returns>true, if the character is usable in a NumericString; otherwise false</returns>
        private static bool IsValidChar(char c)
        {
            // Only ASCII digits and the space are allowed; signs, dots and non-ASCII digits fail.
            return ((c >= '0') && (c <= '9')) || (c == ' ');
        }

        #region Asn1Element Binary Serialization & Deserialization

        /// <summary>
        /// Overriden to deserialize the element from a byte stream.
        /// </summary>
        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {
            // Content is decoded as ASCII without calling Validate, so any byte is accepted when
            // reading.
            if (dataLength > 0)
            {
                Value = Encoding.ASCII.GetString(firmwareReader.ReadBytes(dataLength));
            }
            else
            {
                // A zero or negative length gives an empty string without touching the reader.
                Value = string.Empty;
            }
        }

        /// <summary>
        /// Overriden to serialize the element to a byte stream.
        /// </summary>
        protected override void SerializeData2(FirmwareWriter firmwareWriter, string value)
        {
            // The ASCII encoder replaces non-ASCII characters with '?', so Validate is what keeps
            // such input out.
            if (!string.IsNullOrEmpty(value))
            {
                firmwareWriter.WriteBytes(Encoding.ASCII.GetBytes(value));
            }
        }
        #endregion

        #region Asn1Element XML Serialization & Deserialization

        /// <summary>
        /// Overriden to serialize the element to an XML.
        /// </summary>
        protected override void SerializeData2(XmlNode contentNode, Version version)
        {
            // Null and empty values both leave the node empty.
            if (!string.IsNullOrEmpty(Value))
            {
                contentNode.InnerText = Value;
            }
        }

        /// <summary>
        /// Overriden to deserialize the element from an XML.
        /// </summary>
        protected override string DeserializeData(string data, Version version)
        {
            // Null becomes an empty string, so the value read from XML is never null.
            if (string.IsNullOrEmpty(data))
            {
                return "";
            }
            return data;
        }
        #endregion

        /// <summary>
        /// Overriden to perform special validation of NumericString contents.
        /// </summary>
        protected override Exception Validate(string value)
        {
            // Null and empty strings pass validation; any other value must consist only of digits
            // and spaces.
            if (!string.IsNullOrEmpty(value))
            {
                foreach (char c in value)
                {
                    if (!IsValidChar(c))
                    {
                        // The first bad character stops the scan, and the message quotes the whole
                        // value.
                        return new Asn1ValidationException(this, "Validation failed for content '" + value + "' because it contains characters not being supporting by this encoding!");
                    }
                }
            }
            return null;
        }
    }
}
