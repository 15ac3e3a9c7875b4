using PrireLin.Tools.FirmwareFileFramework.LanguageExtensions;
using System;
using System.Linq;
using System.Text;
using System.Xml;
using PrireLin.Tools.XmlNodeHelper;
using System.Globalization;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    //------------------------------------------------------------------
    /// <summary>
    /// Provides a generic unsigned integere element.
    /// </summary>
    //------------------------------------------------------------------
    public class Asn1UnsignedInteger : Asn1PrimitiveElementBase<ulong>
    {
        /// <summary>
        /// Decimal is the default. XML parsing replaces it with the notation that was read, so a
        /// parse and write keeps hex as hex.
        /// </summary>
        private Encoding xmlEncoding = Encoding.Decimal;

        //------------------------------------------------------------------
        /// <summary>
        /// Defines the registration-data to be used for ASN1 unsigned integer elements not explicitly tagged in a firmware file.
        /// </summary>
        //------------------------------------------------------------------
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Primitive, 0x00000000);

        //------------------------------------------------------------------
        public static readonly Asn1UnsignedInteger Empty = new Asn1UnsignedInteger();

        //------------------------------------------------------------------
        public Encoding XmlEncoding
        {
            get { return this.xmlEncoding; }
            set { this.xmlEncoding = value; }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// This overloaded constructor initializes this object with the default registration data.
        /// </summary>
        //------------------------------------------------------------------
        public Asn1UnsignedInteger()
            : this(DefaultRegistrationData)
        {
        }

        //------------------------------------------------------------------
        /// <summary>
        /// This constructor initializes this object with the passed registration data.
        /// </summary>
        //------------------------------------------------------------------
        public Asn1UnsignedInteger(Asn1RegistrationData regData)
            : base(regData)
        {
            // Registration data other than the default is accepted only when it is
            // context-specific and primitive; any tag number passes.
            if (DefaultRegistrationData.Equals(regData) == false)
            {
                if ((regData.Class != Asn1Class.ContextSpecific) || (regData.ContentType != Asn1ContentType.Primitive))
                    throw new ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData), "regData");
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Overload this property to provide the element content as string.
        /// </summary>
        //------------------------------------------------------------------
        public override string StringValue
        {
            get { return this.Value.ToString(); }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Provides the type of the unsigned integer representing this instance.
        /// </summary>
        //------------------------------------------------------------------
        public Type GetUnsignedIntegerType()
        {
            // Returns the smallest unsigned type that holds the value, for example 200 gives byte,
            // 300 gives UInt16 and 70000 gives UInt32.
            if (Value <= byte.MaxValue)
                return typeof(byte);

            if (Value <= UInt16.MaxValue)
                return typeof(UInt16);

            if (Value <= UInt32.MaxValue)
                return typeof(UInt32);

            return typeof(UInt64);
        }

        //------------------------------------------------------------------
        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {
            // Only lengths from 1 to 8 bytes are accepted; 0 is rejected even though the message
            // says "between 0 and 8".
            if ((dataLength <= 0) || (dataLength > 8))
                throw new FirmwareReaderException(firmwareReader, this.GetType(), "Serialized data length must be between 0 and 8 bytes!", null);

            this.Value = firmwareReader.ReadUInt(dataLength);
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Implements serialization of the element content to the underlying binary stream.
        /// </summary>
        //------------------------------------------------------------------
        protected override void SerializeData2(FirmwareWriter firmwareWriter, ulong value)
        {
            // The number of bytes written is decided by the writer from the value, not by how many
            // bytes were read.
            firmwareWriter.WriteUInt(value);
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Can be overloaded to Deserialize the element content from an Xml.
        /// </summary>
        /// <param name="asn1Node">Passes the parent Xml Node for the Asn1 element.</param>
      /// <param name="version">Passes the version field as located in the firmware-file-header of the currently processed firmware.</param>
        //------------------------------------------------------------------
        protected override void DeserializeData2(XmlNode asn1Node, Version version)
        {
            bool wasHex;

            // The parser reports whether the text was hexadecimal, and that choice is stored for
            // later XML output.
            this.Value = SerializationHelper.ParseUInt(asn1Node.InnerText, out wasHex);

            this.xmlEncoding = wasHex ? Encoding.HexaDecimal : Encoding.Decimal;
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Can be overloaded to serialize the element content to an Xml.
        /// </summary>
        /// <param name="contentNode">Is the Xml Node for the element content.</param>
      /// <param name="version">Passes the version field as located in the firmware-file-header of the currently processed firmware.</param>
        //------------------------------------------------------------------
        protected override void SerializeData2(XmlNode contentNode, Version version)
        {
            // Hex output uses a '#' prefix and upper-case digits, for example 255 becomes "#FF".
            // Both forms use the invariant culture, so the output does not depend on the machine
            // locale.
            if (this.xmlEncoding == Encoding.HexaDecimal)
                contentNode.InnerText = string.Format(CultureInfo.InvariantCulture, "#{0:X}", this.Value);
            else if (this.xmlEncoding == Encoding.Decimal)
                contentNode.InnerText = this.Value.ToString(CultureInfo.InvariantCulture);
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Overloaded method to deserialize the element data from string format.
        /// </summary>
        //------------------------------------------------------------------
        protected override ulong DeserializeData(string data, Version version)
        {
            bool wasHex;
            // The hex flag is dropped here, so parsing from a string never changes XmlEncoding.
            return SerializationHelper.ParseUInt(data, out wasHex);
        }

        //------------------------------------------------------------------
        public enum Encoding
        {
            Decimal,
            HexaDecimal
        }
    }
}
