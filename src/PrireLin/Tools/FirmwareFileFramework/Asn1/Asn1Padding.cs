using System;
using System.Xml;


namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /** <summary>ASN1 element used to create padding between elements.</summary>
     */
    [Serializable()]
    public class Asn1Padding : Asn1Element
    {
        /** <summary>ASN1 element ID.</summary>
         */
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Primitive, 1);

        /** <summary>Default instance of this class intended to be used e.g. in switch-constructs.</summary>
         */
        public static readonly Asn1Padding Empty = new Asn1Padding(0);

        private uint paddingSize;
        /** <summary>Total number of bytes required for padding. Must be at least 2 bytes
         *  if not 0 because padding consists at least of an identifier byte and a length byte.</summary>
         */
        public uint PaddingSize
        {
            get { return paddingSize; }
            set
            {
                // A size of 1 is refused because the smallest padding element is an identifier
                // byte plus a length byte. A size of 0 means no padding is written.
                if (value == 1)
                    throw new ArgumentOutOfRangeException(nameof(PaddingSize));

                paddingSize = value;
            }
        }


        /** <summary>Creates instance of this ASN1 element.</summary>
         *  <param name="paddingSize">Necessary padding size in bytes. Use 0 to disable padding.</param>
         */
        public Asn1Padding(uint paddingSize = 0) : this(DefaultRegistrationData)
        {
            if (paddingSize == 1)
                throw new ArgumentOutOfRangeException(nameof(paddingSize));

            this.paddingSize = paddingSize;
        }

        /** <summary>Creates instance of this ASN1 element.</summary>
         */
        public Asn1Padding(Asn1RegistrationData regData)
            : base(regData.Class, regData.ContentType, regData.DataType)
        {
            var deRegData = DefaultRegistrationData;
            if (!deRegData.Equals(regData))
                throw new ArgumentException($"Cannot create this ASN1 element with the passed data! (Expected: {DefaultRegistrationData}; Passed {regData}", nameof(regData));
        }

        /** <summary>Serializes an element to binary representation.</summary>
         *  <param name="firmwareWriter">Instance of IFirmwareWriter used to write ASN1 stream.</param>
         */
        public override void SerializeBinary(FirmwareWriter firmwareWriter)
        {
            // paddingSize counts the whole element: 1 identifier byte, then the length field, then
            // zero bytes.
            if (paddingSize > 1)
            {
                SerializeIdentifier(firmwareWriter, DefaultRegistrationData);

                // Padding may not be full bytes -> length field serialization needs to be flexible.
                uint lengthFieldLength = CalcRequiredLengthBytes(paddingSize - 2);
                // The length field is sized from paddingSize - 2, which can never be smaller than
                // the real content length, and is then forced to that width. Example: paddingSize
                // 200 gives a 2-byte field (0x81), content 200 - 1 - 2 = 197, and 1 + 2 + 197 =
                // 200 bytes in total.
                SerializeLength(firmwareWriter, paddingSize - 1 - lengthFieldLength, lengthFieldLength);
                firmwareWriter.WriteByte(0x00, (int)(paddingSize - 1 - lengthFieldLength));
            }
        }

        /** <summary>Deserializes specialized element from binary representation.</summary>
         *  <param name="firmwareReader">Instance of IFirmwareReader to use for reading data.</param>
         *  <param name="dataLength">Number of bytes of ASN1 content to read and assign to internal fields.</param>
         */
        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {
            // Read not wanted data
            firmwareReader.ReadBytes(dataLength);
        }

        /** <summary>Value of node as string (not XML-string).</summary>
         */
        public override string StringValue { get { return "{Asn1Padding}"; } }

        /** <summary>Serializes specialized element to binary representation.</summary>
         *  <param name="firmwareWriter">Instance of IFirmwareWriter to use for writing data.</param>
         */
        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            // SerializeBinary is overridden and never calls this method. Calling the base
            // SerializeBinary with a registration data argument would reach it and throw.
            throw new InvalidOperationException("Padding Element content is written by SerializeBinary only!");
        }

		/** <summary>Deserializes specialized element from XML representation.</summary>
         *  <param name="asn1Node">The XML node which contains the ASN1 node.</param>
         *  <param name="version">The version number of the firmware file format to read.</param>
         */
        protected override void DeserializeData(XmlNode asn1Node, Version version)
        {
            // Padding exists only in binary form. XML input containing a padding identifier fails
            // here.
            throw new InvalidOperationException("Padding Element must not be serialized to/from XML!");
        }

        /** <summary>Serializes specialized element to XML representation.</summary>
         *  <param name="contentNode">The XML node the new element shall be added to.</param>
         *  <param name="version">The version number of the firmware file format that shall be created.</param>
         */
        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            throw new InvalidOperationException("Padding Element must not be serialized to/from XML!");
        }
    }
}
