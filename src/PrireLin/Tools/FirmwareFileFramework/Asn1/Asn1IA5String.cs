using System;
using System.Xml;
using System.Text;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// Class implementing the Asn1 IA5String element. It is in Universal class, primitive type, and has data type 22.
    /// </summary>
    public class Asn1IA5String : Asn1PrimitiveElementBase<System.String>
    {
        /// <summary>
        /// The encoding used to encode the data contained in IA5String element.
        /// This encoding will throw an exception, if characters are used which are not supported by IA5.
        /// </summary>
        private static readonly Encoding Ia5Encoding = Encoding.GetEncoding("x-IA5", new EncoderExceptionFallback(), new DecoderExceptionFallback());

        /// <summary>
        /// The default <see cref="Asn1RegistrationData"/> values for this element (Universal|Primitive|IA5String)
        /// </summary>
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(
            Asn1Class.Universal, Asn1ContentType.Primitive, (uint)Asn1UniversalTypes.IA5String);

        /// <summary>
        /// Constructs a default <see cref="Asn1IA5String"/> by passing the default <see cref="Asn1RegistrationData"/> to the base class and setting the value to <see cref="String.Empty"/>.
        /// </summary>
        public Asn1IA5String()
            : this(Asn1IA5String.DefaultRegistrationData)
        {
        }

        /// <summary>
        /// Constructs an <see cref="Asn1IA5String"/> element with the passed registration data.
        /// </summary>
        /// <param name="regData">The registration data to use</param>
        /// <exception cref="System.ArgumentException"></exception>
        public Asn1IA5String(Asn1RegistrationData regData)
            : base(regData)
        {
            // Besides the default registration, any context-specific primitive tag is accepted.
            Asn1RegistrationData defaultData = Asn1IA5String.DefaultRegistrationData;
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
            // An empty payload gives an empty string.
            if (dataLength == 0)
            {
                Value = string.Empty;
            }
            //If the encoding of data would fail, pass the exception thrown by Encoding.GetString
            //as inner exception to the FirmwareReaderException. This would ease debugging using the callstack.
            try
            {
                // The exception fallback makes bytes outside IA5 throw instead of being replaced
                // silently, and the catch then wraps the error with the reader position.
                Value = Ia5Encoding.GetString(firmwareReader.ReadBytes(dataLength));
            }
            catch (Exception ex)
            {
                throw new FirmwareReaderException(firmwareReader, GetType(), "Exception during deserialization!", ex);
            }
            return;
        }

        /// <summary>
        /// Overriden to serialize the element to a byte stream.
        /// </summary>
        protected override void SerializeData2(FirmwareWriter firmwareWriter, string value)
        {
            // A null or empty value writes no content bytes, so it reads back as an empty string.
            if (!string.IsNullOrEmpty(value))
            {
                firmwareWriter.WriteBytes(Ia5Encoding.GetBytes(value));
            }
        }
        #endregion

        #region Asn1Element XML Serialization & Deserialization

        /// <summary>
        /// Overriden to serialize the element to an XML.
        /// </summary>
        protected override void SerializeData2(XmlNode contentNode, Version version)
        {
            // The node is left empty for null or empty values, and DeserializeData maps that back
            // to an empty string.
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
            // Null and empty input both become an empty string, so Value is not left null after
            // reading XML.
            if (string.IsNullOrEmpty(data))
            {
                return "";
            }
            return data;
        }
        #endregion

        /// <summary>
        /// The value is test-encoded to find characters that IA5 cannot represent; the bytes
        /// produced are discarded.
        /// </summary>
        protected override Exception Validate(string value)
        {
            if(!string.IsNullOrEmpty(value))
            {
                try
                {
                    Ia5Encoding.GetBytes(value);
                }
                catch (Exception ex)
                {
                    // The encoder exception is kept as the inner exception so the offending
                    // character can still be found.
                    return new Asn1ValidationException(this, "Content is not conform to IA5 standard!", ex);
                }
            }
            // A null result means the value passed validation, and null or empty strings always
            // pass.
            return null;
        }
    }
}
