using System;
using System.Globalization;
using System.Xml;



namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// Class implementing the ASN1 Boolean element. It is in Universal class, primitive type, and has data type 1.
    /// </summary>
    public class Asn1Boolean : Asn1PrimitiveElementBase<bool>
    {
        /// <summary>
        /// The default <see cref="Asn1RegistrationData"/> values for this element (Universal|Primitive|Boolean);
        /// </summary>
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(
            Asn1Class.Universal, Asn1ContentType.Primitive, (uint)Asn1UniversalTypes.Boolean);

        /// <summary>
        /// Constructs a default <see cref="Asn1Boolean"/> by passing the default <see cref="Asn1RegistrationData"/> to the base class and setting the value to false.
        /// </summary>
        public Asn1Boolean()
            : this(Asn1Boolean.DefaultRegistrationData)
        {
        }

        /// <summary>
        /// Constructs an <see cref="Asn1Boolean "/> element with the passed registration data.
        /// </summary>
        /// <param name="regData">The registration data to use</param>
        /// <exception cref="System.ArgumentException"></exception>
        public Asn1Boolean(Asn1RegistrationData regData)
            : base(regData)
        {
            // Besides the default registration, any context-specific primitive tag is accepted, so
            // a boolean can be retagged with an implicit tag number.
            Asn1RegistrationData defaultData = Asn1Boolean.DefaultRegistrationData;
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
        /// Overriden to return the string representation of the element value.
        /// </summary>
        public override string StringValue
        {
            get
            {
                return Value.ToString();
            }
        }

        #endregion

        #region Asn1Element Binary Serialization & Deserialization

        /// <summary>
        /// Overriden to deserialize the element from a byte stream.
        /// </summary>
        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {
            // Exactly one content byte is allowed; an empty or longer payload is rejected rather
            // than truncated.
            if (dataLength != 1)
            {
                throw new FirmwareReaderException(firmwareReader, GetType(), "Expected serialized data to have a size of 1 byte!");
            }
            // Any nonzero byte reads as true, so 0x01 and 0xFF both give true, while writing
            // always emits 1 or 0.
            Value = (firmwareReader.ReadByte() == 0) ? false : true;
        }

        /// <summary>
        /// Overriden to serialize the element to a byte stream.
        /// </summary>
        protected override void SerializeData2(FirmwareWriter firmwareWriter, bool value)
        {
            if (value)
            {
                // True is always written as the single byte 1.
                firmwareWriter.WriteByte(1, 1);
            }
            else
            {
                firmwareWriter.WriteByte(0, 1);
            }
        }
        #endregion

        #region Asn1Element XML Serialization & Deserialization

        /// <summary>
        /// Overriden to serialize the element to an XML.
        /// </summary>
        protected override void SerializeData2(XmlNode contentNode, Version version)
        {
            // The invariant culture writes "True" or "False", which bool.TryParse reads back
            // whatever the machine culture is.
            contentNode.InnerText = Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Overriden to deserialize the element from an XML.
        /// </summary>
        protected override bool DeserializeData(string data, Version version)
        {
            bool value;
            // TryParse accepts only "true" or "false" in any letter case, with surrounding
            // whitespace allowed; "1" and "0" are rejected.
            if (!bool.TryParse(data, out value))
            {
                throw new Exception("Failed to parse data as boolean!");
            }
            return value;
        }
        #endregion
    }
}
