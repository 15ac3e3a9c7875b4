using System;
using System.Globalization;
using System.Xml;


namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /** <summary>ASN1 element with integer content.</summary>
     */
    [Serializable()]
    public class Asn1UnsignedInteger : Asn1PrimitiveElementBase<UInt64>
    {
        /** <summary>ASN1 element ID.</summary>
         */
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Primitive, 0);

        /** <summary>Default instance of this class intended to be used e.g. in switch-constructs.</summary>
         */
        public static readonly Asn1UnsignedInteger Empty = new Asn1UnsignedInteger();

        /** <summary>Known value encoding versions.</summary>
         */
        public enum Encoding
        {
            /** <summary>Decimal encoded value.</summary>
             */
            Decimal = 0,
            /** <summary>Hexa-decimal encoded value.</summary>
             */
            HexaDecimal = 1
        }
        private Encoding xmlEncoding;
        /** <summary>Encoding to use for XML representation of value.</summary>
         */
        public Encoding XmlEncoding { get { return xmlEncoding; } set { xmlEncoding = value; } }

        /** <summary>Creates instance of element with default value.</summary>
         */
        public Asn1UnsignedInteger()
        : this(DefaultRegistrationData)
        { }

        /** <summary>Creates instance of this ASN1 element.</summary>
         */
        public Asn1UnsignedInteger(Asn1RegistrationData regData)
            : base(regData)
        {
            var deRegData = DefaultRegistrationData;
            if (!deRegData.Equals(regData))
            {
                // Besides the default identifier, any context-specific primitive identifier is
                // accepted, so that context mappings can reuse this class.
                if ((regData.Class != Asn1Class.ContextSpecific) || (regData.ContentType != Asn1ContentType.Primitive))
                    throw new ArgumentException($"Cannot create this ASN1 element with the passed data! (Expected: {DefaultRegistrationData}; Passed {regData}", nameof(regData));
            }
        }

        /** <summary>Value of node as string (not XML-string).</summary>
         */
        public override string StringValue { get { return Value.ToString(); } }

        /** <summary>Provides the type which fits serialized length best.</summary>
         *  <returns>Type which fits best or typeof(byte) in case of error.</returns>
         */
        public Type GetUnsignedIntegerType()
        {
            // The smallest unsigned type that holds Value. Example: 300 gives ushort.
            if ((Value <= byte.MaxValue))
                return typeof(byte);

            if (Value <= ushort.MaxValue)
                return typeof(ushort);

            if (Value <= uint.MaxValue)
                return typeof(uint);

            return typeof(ulong);
        }

        /** <summary>Deserializes specialized element from binary representation.</summary>
         *  <param name="firmwareReader">Instance of IFirmwareReader to use for reading data.</param>
         *  <param name="dataLength">Number of bytes of ASN1 content to read and assign to internal fields.</param>
         */
        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {
            // Content must be 1 to 8 bytes, because a ulong holds at most 8. A length of zero
            // never gets here, since CreateFromBinary skips DeserializeData when the length is
            // zero.
            if ((dataLength <= 0) || (dataLength > 8))
                throw new FirmwareReaderException(firmwareReader, GetType(), "Serialized data length must be between 0 and 8 bytes!", null);

            Value = firmwareReader.ReadUInt(dataLength);
        }

        /** <summary>Serializes specialized element to binary representation.</summary>
         *  <param name="firmwareWriter">Instance of IFirmwareWriter to use for writing data.</param>
         */
        protected override void SerializeData2(FirmwareWriter firmwareWriter, ulong value)
        {
            firmwareWriter.WriteUInt(value);
        }

		/** <summary>Deserializes specialized element from XML representation.</summary>
         *  <param name="asn1Node">The XML node which contains the ASN1 node.</param>
         *  <param name="version">The version number of the firmware file format to read.</param>
         */
        protected override void DeserializeData2(XmlNode asn1Node, Version version)
        {
            bool isHexa;
            Value = SerializationHelper.ParseUInt(asn1Node.InnerText, out isHexa);
            // The notation read from XML is remembered so that writing the value back uses the
            // same notation.
            xmlEncoding = isHexa ? Encoding.HexaDecimal : Encoding.Decimal;
		}

		/** <summary>Serializes specialized element to XML representation.</summary>
         *  <param name="contentNode">The XML node the new element shall be added to.</param>
         *  <param name="version">The version number of the firmware file format that shall be created.</param>
         */
        protected override void SerializeData2(XmlNode contentNode, Version version)
        {
            if (xmlEncoding == Encoding.HexaDecimal)
            {
                // Hexadecimal values are written with a '#' prefix and invariant culture. Example:
                // 255 becomes "#FF".
                contentNode.InnerText = string.Format(CultureInfo.InvariantCulture, "#{0:X}", Value);
            }
            else if (xmlEncoding == Encoding.Decimal)
            {
                contentNode.InnerText = Value.ToString(CultureInfo.InvariantCulture);
            }
        }

		/** <summary>Deserializes specialized element from XML representation.</summary>
         *  <param name="data">String to deserialize integer from.</param>
         *  <param name="version">The version number of the firmware file format to read.</param>
         *  <returns>An unsigned integer parsed from string.</returns>
         */
        protected override ulong DeserializeData(string data, Version version)
        {
            bool isHexa;
            return SerializationHelper.ParseUInt(data, out isHexa);
        }
    }
}
