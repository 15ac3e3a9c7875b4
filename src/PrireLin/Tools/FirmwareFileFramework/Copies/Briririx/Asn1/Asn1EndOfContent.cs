/*
 * Two universal-class primitive ASN1 elements: EndOfContent with tag 0 and Boolean with tag 1.
 * Each constructor checks the registration data it receives against the element's default. Each
 * element writes and reads its content both as firmware bytes and as XML text. EndOfContent must
 * have empty content; Boolean holds exactly one byte.
 */
using System;
using System.Globalization;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{

    /// <summary>
    /// A special ASN1 element of the universal class and primitive content type
    /// realization containing no other data then the ASN1 element id and the
    /// length of zero.
    /// </summary>
    public class Asn1EndOfContent : Asn1Element
    {
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Universal, Asn1ContentType.Primitive, 0);

        public Asn1EndOfContent() : this(DefaultRegistrationData)
        {
        }

        /// <summary>
        /// Private, so it is only reached with DefaultRegistrationData; the check still rejects any
        /// registration that is not Equals to it.
        /// </summary>
        private Asn1EndOfContent(Asn1RegistrationData regData) : base(regData.Class, regData.ContentType, regData.DataType)
        {
            var def = DefaultRegistrationData;

            if (!def.Equals(regData))
            {
                throw new ArgumentException(
                    $"Cannot create this ASN1 element with the passed data! (Expected: {DefaultRegistrationData}; Passed {regData}",
                    "regData");
            }
        }

        public override string StringValue
        {
            get { return string.Empty; }
        }

        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            // does not include any data to serialize
        }

        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {
            // Any nonzero content length is rejected, since end of content is only the tag and a
            // zero length.
            if (0 != dataLength)
            {
                throw new FirmwareReaderException(firmwareReader, GetType(),
                    "EndOfContent must not include any data!");
            }
        }

        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            // does not include any data to serialize
        }

        protected override void DeserializeData(XmlNode asn1Node, Version version)
        {
            // Any XML text in the node is rejected as well.
            if (!string.IsNullOrEmpty(asn1Node.InnerText))
            {
                throw XmlDeserializationException.Create(GetType(), asn1Node, "EndOfContent must not include any data!");
            }
        }
    }

    /// <summary>
    /// An ASN1 element of the universal class, primitive content type
    /// realization for JCP Boolean values.
    /// </summary>
    public class Asn1Boolean : Asn1PrimitiveElementBase<bool>
    {
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Universal, Asn1ContentType.Primitive, 1);

        public Asn1Boolean() : this(DefaultRegistrationData)
        {
        }

        public Asn1Boolean(Asn1RegistrationData regData) : base(regData)
        {
            var def = DefaultRegistrationData;

            // Accepts the default universal tag or any context-specific primitive tag; for
            // example, a constructed or application-class registration throws.
            if (!def.Equals(regData) && ((Asn1Class.ContextSpecific != regData.Class) || (Asn1ContentType.Primitive != regData.ContentType)))
            {
                throw new ArgumentException(
                    $"Cannot create this ASN1 element with the passed data! (Expected: {DefaultRegistrationData}; Passed {regData}",
                    "regData");
            }
        }

        public override string StringValue
        {
            get { return Value.ToString(); }
        }

        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {
            // The binary content has to be exactly one byte.
            if (1 != dataLength)
            {
                throw new FirmwareReaderException(firmwareReader, GetType(),
                    "Expected serialized data to have a size of 1 byte!");
            }

            // Any nonzero byte reads as true, so 0xFF gives true, just as 0x01 does.
            Value = (0 != firmwareReader.ReadByte());
        }

        protected override void SerializeData2(FirmwareWriter firmwareWriter, bool value)
        {
            if (value)
                firmwareWriter.WriteByte(1, 1);
            else
                firmwareWriter.WriteByte(0, 1);
        }

        protected override void SerializeData2(XmlNode contentNode, Version version)
        {
            // The invariant culture writes "True" or "False".
            contentNode.InnerText = Value.ToString(CultureInfo.InvariantCulture);
        }

        protected override bool DeserializeData(string data, Version version)
        {
            bool value;
            // bool.TryParse ignores case and reads "True" or "false", but "1" fails and throws.
            if (!bool.TryParse(data, out value))
            {
                throw new Exception("Failed to parse data as boolean!");
            }
            return value;
        }
    }
}
