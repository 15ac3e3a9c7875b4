using System;
using System.IO;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// Class implementing the Asn1 EndOfContent element. It is in Universal class, primitive type, and has data type 0.
    /// </summary>
    public class Asn1EndOfContent : Asn1Element
    {
        /// <summary>
        /// The default <see cref="Asn1RegistrationData"/> values for this element (Universal|Primitive|EndOfContent)
        /// </summary>
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(
            Asn1Class.Universal, Asn1ContentType.Primitive, (uint)Asn1UniversalTypes.EndOfContent);

        /// <summary>
        /// Constructs a default <see cref="Asn1EndOfContent"/> by passing the default <see cref="Asn1RegistrationData"/> to the base class.
        /// </summary>
        public Asn1EndOfContent()
            : this(Asn1EndOfContent.DefaultRegistrationData)
        {
        }

        /// <summary>
        /// Constructs an <see cref="Asn1EndOfContent"/> element with the passed registration data.
        /// </summary>
        /// <remarks>
        /// This constructor is "private", because it is only called by the registered element factory method.
        /// </remarks>
        /// <param name="regData">The registration data to use</param>
        /// <exception cref="System.ArgumentException"></exception>
        private Asn1EndOfContent(Asn1RegistrationData regData)
            : base(regData.Class, regData.ContentType, regData.DataType)
        {
            // Only the exact Universal, Primitive, tag 0 combination is accepted. Unlike the other
            // primitives, no context-specific retagging is allowed here.
            Asn1RegistrationData defaultData = Asn1EndOfContent.DefaultRegistrationData;
            if (!defaultData.Equals(regData))
            {
                throw new ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", defaultData, regData), "regData");
            }
        }

        #region Asn1Element implementation

        /// <summary>
        /// Overriding base class getter, which just returns an empty string (EndOfContent has no value).
        /// </summary>
        public override string StringValue
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Overriden to serialize the element binary. Writes no data.
        /// </summary>
        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
        }

        #endregion

        #region Asn1Element Binary Serialization

        /// <summary>
        /// Overriden to deserialize the element from a byte stream.
        /// </summary>
        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {
            // The end-of-content marker has a fixed zero length, so any payload shows the stream
            // is malformed.
            if (dataLength != 0)
            {
                throw new FirmwareReaderException(firmwareReader, GetType(), "EndOfContent must not include any data!");
            }
        }
        #endregion

        #region Asn1Element XML Serialization

        /// <summary>
        /// Overriden to serialize the element to XML.
        /// </summary>
        protected override void SerializeData(XmlNode contentNode, Version version)
        {
        }

        /// <summary>
        /// Overriden to deserialize the element from an XML.
        /// </summary>
        protected override void DeserializeData(XmlNode asn1Node, Version version)
        {
            // An XML node with any text is rejected, which matches the zero-length binary rule.
            if (!string.IsNullOrEmpty(asn1Node.InnerText))
            {
                throw XmlDeserializationException.Create(GetType(), asn1Node, "EndOfContent must not include any data!");
            }
        }
        #endregion
    }
}
