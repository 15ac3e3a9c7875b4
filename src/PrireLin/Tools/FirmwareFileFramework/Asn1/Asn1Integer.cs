using System;
using System.Xml;
using System.Globalization;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// Class implementing the Asn1 integer element. It is in Universal class, primitive type, and has data type 2.
    /// </summary>
    public class Asn1Integer : Asn1PrimitiveElementBase<System.Int64>
    {
        /// <summary>
        /// The default <see cref="Asn1RegistrationData"/> values for this element (Universal|Primitive|Integer)
        /// </summary>
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(
            Asn1Class.Universal, Asn1ContentType.Primitive, (uint)Asn1UniversalTypes.Integer);

        /// <summary>
        /// Constructs a default <see cref="Asn1Integer"/> by passing the default <see cref="Asn1RegistrationData"/> to the base class and setting the value to zero.
        /// </summary>
        public Asn1Integer()
            : this(Asn1Integer.DefaultRegistrationData)
        {
        }

        /// <summary>
        /// Constructs an <see cref="Asn1Integer"/> element with the passed registration data.
        /// </summary>
        /// <param name="regData">The registration data to use</param>
        /// <exception cref="System.ArgumentException"></exception>
        public Asn1Integer(Asn1RegistrationData regData)
            : base(regData)
        {
            // Besides the default registration, any context-specific primitive tag is accepted, so
            // the integer can carry an implicit tag number.
            Asn1RegistrationData defaultData = Asn1Integer.DefaultRegistrationData;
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
                return Value.ToString();
            }
        }

        /// <summary>
        /// Getter to return the C datatype of that integer needed to store the value of this element.
        /// </summary>
        /// <remarks>
        /// If the value of the element fits into a smaller datatype, this type is returned instead.
        /// </remarks>
        /// <returns>The type of integer needed to store the element</returns>
        public Type GetIntegerType()
        {
            // The smallest signed type that holds the value is chosen. For example, 127 gives
            // SByte, 128 gives Int16, and -32769 gives Int32.
            if (Value >= SByte.MinValue && Value <= SByte.MaxValue)
            {
                return typeof(System.SByte);
            }
            else if (Value >= Int16.MinValue && Value <= Int16.MaxValue)
            {
                return typeof(System.Int16);
            }
            else if (Value >= Int32.MinValue && Value <= Int32.MaxValue)
            {
                return typeof(System.Int32);
            }
            else
            {
                return typeof(System.Int64);
            }
        }
        #endregion

        #region Asn1Element Binary Serialization & Deserialization

        /// <summary>
        /// Overriden to deserialize the element from a byte stream.
        /// </summary>
        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {
            // The payload must be 1 to 8 bytes because the value is held in an Int64. Zero length
            // is rejected, even though the message wording suggests it is allowed.
            if (dataLength <= 0 || dataLength > 8)
            {
                throw new FirmwareReaderException(firmwareReader, GetType(), "Expected serialized data to have a size between 0 and 8 bytes!");
            }
            Value = firmwareReader.ReadInt(dataLength);
        }

        /// <summary>
        /// Overriden to serialize the element to a byte stream.
        /// </summary>
        protected override void SerializeData2(FirmwareWriter firmwareWriter, System.Int64 value)
        {
            // The number of bytes written is decided by the writer from the value, not by this
            // element.
            firmwareWriter.WriteInt(value);
        }
        #endregion

        #region Asn1Element XML Serialization & Deserialization

        /// <summary>
        /// Overriden to serialize the element to an XML.
        /// </summary>
        protected override void SerializeData2(XmlNode contentNode, Version version)
        {
            // The invariant culture keeps the XML free of culture-specific digit grouping or minus
            // signs.
            contentNode.InnerText = Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Overriden to deserialize the element from an XML.
        /// </summary>
        protected override System.Int64 DeserializeData(string data, Version version)
        {
            // The whole Int64 range is allowed, so only syntax errors or overflow can fail here.
            return SerializationHelper.ParseInt(data, System.Int64.MinValue, System.Int64.MaxValue, null);
        }
        #endregion
    }
}
