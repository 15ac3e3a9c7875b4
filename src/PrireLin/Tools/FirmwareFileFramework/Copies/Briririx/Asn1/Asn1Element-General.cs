/*
 * Defines concrete ASN1 element types: integer, IA5, numeric and octet string values; SEQUENCE and
 * SET containers; a zero-filled padding element; and three application-class constructed elements
 * for parameterization options, interactions and choices. Each type has a default registration,
 * and its constructor rejects other registrations, except that the value and container types also
 * accept context-specific tags of the matching content type. Value types convert to and from
 * binary through the firmware reader and writer, and to and from XML text. Their Validate hooks
 * return an exception rather than throw. The parameterization types keep typed child fields, fill
 * them through AddChild while decoding, and write them back in a fixed order, with XML tags
 * assigned just before writing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// Signed integer element whose value is held as a long.
    /// </summary>
    public class Asn1Integer : Asn1PrimitiveElementBase<long>
    {
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Universal, Asn1ContentType.Primitive, 2);

        public Asn1Integer() : this(DefaultRegistrationData)
        {
        }

        /// <summary>
        /// Accepts the exact default registration or any context-specific primitive registration,
        /// whatever its tag. For example, context-specific primitive tag 0 passes, while an
        /// application-class registration throws ArgumentException.
        /// </summary>
        public Asn1Integer(Asn1RegistrationData regData) : base(regData)
        {
            if (!DefaultRegistrationData.Equals(regData) &&
                (regData.Class != Asn1Class.ContextSpecific || regData.ContentType != Asn1ContentType.Primitive))
            {
                throw new ArgumentException(
                    string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}",
                                  DefaultRegistrationData, regData),
                    "regData");
            }
        }

        public override string StringValue
        {
            get { return Value.ToString(); }
        }

        /// <summary>
        /// Picks the narrowest signed CLR type that holds Value by testing ranges from smallest to
        /// largest. For example, 200 exceeds sbyte's 127 but fits short, so typeof(short) is
        /// returned; -40000 misses short and yields int.
        /// </summary>
        public Type GetIntegerType()
        {
            if (Value >= sbyte.MinValue && Value <= sbyte.MaxValue)
                return typeof (sbyte);
            if (Value >= short.MinValue && Value <= short.MaxValue)
                return typeof (short);
            if (Value >= int.MinValue && Value <= int.MaxValue)
                return typeof (int);
            return typeof (long);
        }

        #region Asn1Element overrides

        #region Binary

        /// <summary>
        /// Accepts content lengths of 1 to 8 bytes, the most a long can occupy. A zero-length or
        /// longer field is rejected before anything is read.
        /// </summary>
        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {
            if (dataLength <= 0 || dataLength > 8)
                throw new FirmwareReaderException(firmwareReader, GetType(),
                                                  "Expected serialized data to have a size between 0 and 8 bytes!",
                                                  null);

            Value = firmwareReader.ReadInt(dataLength);
        }

        protected override void SerializeData2(FirmwareWriter firmwareWriter, long value)
        {
            firmwareWriter.WriteInt(value);
        }

        #endregion

        #region XML

        protected override void SerializeData2(XmlNode contentNode, Version version)
        {
            // Invariant culture keeps the text free of locale-specific signs, so the output does
            // not depend on the current culture.
            contentNode.InnerText = Value.ToString(CultureInfo.InvariantCulture);
        }

        protected override long DeserializeData(string data, Version version)
        {
            // The full long range is passed as the permitted bounds, so the helper applies no
            // narrower limit.
            return SerializationHelper.ParseInt(data, long.MinValue, long.MaxValue, null);
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// IA5 string element whose binary content passes through a strict IA5 encoding.
    /// </summary>
    public class Asn1IA5String : Asn1PrimitiveElementBase<string>
    {
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Universal, Asn1ContentType.Primitive, 22);
        /// <summary>
        /// Exception fallbacks make any character or byte outside the encoding throw instead of
        /// being replaced. DeserializeData and Validate rely on this to detect nonconforming
        /// content.
        /// </summary>
        private static readonly Encoding Ia5Encoding = Encoding.GetEncoding("x-IA5", new EncoderExceptionFallback(), new DecoderExceptionFallback());

        public Asn1IA5String() : this(DefaultRegistrationData)
        {
        }

        public Asn1IA5String(Asn1RegistrationData regData) : base(regData)
        {
            if (!DefaultRegistrationData.Equals(regData) &&
                (regData.Class != Asn1Class.ContextSpecific || regData.ContentType != Asn1ContentType.Primitive))
            {
                throw new ArgumentException(
                    string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}",
                                  DefaultRegistrationData, regData),
                    "regData");
            }
        }

        public override string StringValue
        {
            get { return Value; }
        }

        #region Asn1Element overrides

        #region Binary

        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {
            if (dataLength == 0)
            {
                Value = string.Empty;
            }

            // Any reading or decoding failure is wrapped in FirmwareReaderException, with the
            // original kept as the inner exception, so callers see one exception type for bad
            // input.
            try
            {
                Value = Ia5Encoding.GetString(firmwareReader.ReadBytes(dataLength));
            }
            catch (Exception ex)
            {
                throw new FirmwareReaderException(firmwareReader, GetType(), "Exception during deserialization!",
                                                  ex);
            }
        }

        protected override void SerializeData2(FirmwareWriter firmwareWriter, string value)
        {
            // Null and empty values write no content bytes.
            if (!string.IsNullOrEmpty(value))
                firmwareWriter.WriteBytes(Ia5Encoding.GetBytes(value));
        }

        #endregion

        #region XML

        protected override void SerializeData2(XmlNode contentNode, Version version)
        {
            // A null or empty value leaves the node's text untouched.
            if (!string.IsNullOrEmpty(Value))
                contentNode.InnerText = Value;
        }

        protected override string DeserializeData(string data, Version version)
        {
            // Turns null from XML into an empty string, so this method never returns null.
            if (string.IsNullOrEmpty(data))
                return "";

            return data;
        }

        #endregion

        /// <summary>
        /// Returns the failure instead of throwing. Null or empty content counts as valid; anything
        /// else must encode through the strict IA5 encoding, and the encoder's exception becomes
        /// the inner exception.
        /// </summary>
        protected override Exception Validate(string value)
        {
            if (string.IsNullOrEmpty(value)) return null;

            try
            {
                Ia5Encoding.GetBytes(value);
            }
            catch (Exception ex)
            {
                return new Asn1ValidationException(this, "Content is not conform to IA5 standard!", ex);
            }

            return null;
        }

        #endregion
    }

    /// <summary>
    /// Numeric string element, which Validate restricts to digits and space.
    /// </summary>
    public class Asn1NumericString : Asn1PrimitiveElementBase<string>
    {
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Universal, Asn1ContentType.Primitive, 18);

        public Asn1NumericString() : this(DefaultRegistrationData)
        {
        }

        public Asn1NumericString(Asn1RegistrationData regData) : base(regData)
        {
            if (!DefaultRegistrationData.Equals(regData) &&
                (regData.Class != Asn1Class.ContextSpecific || regData.ContentType != Asn1ContentType.Primitive))
            {
                throw new ArgumentException(
                    string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}",
                                  DefaultRegistrationData, regData),
                    "regData");
            }
        }

        public override string StringValue
        {
            get { return Value; }
        }

        /// <summary>
        /// Only the ten digits and the space character are allowed. For example, "12 34" passes,
        /// while "12-34" fails at the hyphen.
        /// </summary>
        private static bool IsValidChar(char c)
        {
            return c >= '0' && c <= '9' || c == ' ';
        }

        #region Asn1Element overrides

        #region Binary

        /// <summary>
        /// Zero or negative lengths yield an empty string without touching the reader. Otherwise
        /// the bytes are decoded as ASCII with no character check here; only Validate applies the
        /// digit-and-space rule.
        /// </summary>
        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {
            if (dataLength <= 0)
            {
                Value = string.Empty;
                return;
            }

            Value = Encoding.ASCII.GetString(firmwareReader.ReadBytes(dataLength));
        }

        /// <summary>
        /// Digits and space map one-to-one to ASCII bytes, so each character of valid content
        /// becomes one content byte.
        /// </summary>
        protected override void SerializeData2(FirmwareWriter firmwareWriter, string value)
        {
            if (!string.IsNullOrEmpty(value))
                firmwareWriter.WriteBytes(Encoding.ASCII.GetBytes(value));
        }

        #endregion

        #region XML

        protected override void SerializeData2(XmlNode contentNode, Version version)
        {
            if (!string.IsNullOrEmpty(Value))
                contentNode.InnerText = Value;
        }

        protected override string DeserializeData(string data, Version version)
        {
            if (string.IsNullOrEmpty(data))
                return "";

            return data;
        }

        #endregion

        /// <summary>
        /// Scans each character and returns an Asn1ValidationException that carries the whole value
        /// at the first disallowed one. Null or empty content is valid.
        /// </summary>
        protected override Exception Validate(string value)
        {
            if (string.IsNullOrEmpty(value)) return null;

            foreach (var c in value)
                if (!IsValidChar(c))
                    return
                        new Asn1ValidationException(this,
                                                    "Validation failed for content '" + value +
                                                    "' because it contains characters not being supporting by this encoding!", null);

            return null;
        }

        #endregion
    }

    /// <summary>
    /// Raw byte content whose XML form is text written in a selectable encoding, which is recorded
    /// as an attribute.
    /// </summary>
    public class Asn1OctetString : Asn1PrimitiveElementBase<byte[]>
    {
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Universal, Asn1ContentType.Primitive, 4);
        /// <summary>
        /// Name of the XML attribute that records how the bytes are written as text.
        /// </summary>
        private const string XmlDataEncodingAttr = "encoding";
        /// <summary>
        /// XML text encoding for the bytes. It defaults to NONE, is set from the attribute on XML
        /// input, and is written back as that attribute only when it is not NONE.
        /// </summary>
        private SerializationHelper.DataEncoding encoding = SerializationHelper.DataEncoding.NONE;

        public Asn1OctetString() : this(DefaultRegistrationData)
        {
        }

        public Asn1OctetString(Asn1RegistrationData regData) : base(regData)
        {
            if (!DefaultRegistrationData.Equals(regData) &&
                (regData.Class != Asn1Class.ContextSpecific || regData.ContentType != Asn1ContentType.Primitive))
            {
                throw new ArgumentException(
                    string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}",
                                  DefaultRegistrationData, regData),
                    "regData");
            }
        }

        public override string StringValue
        {
            get
            {
                if (Value != null && Value.Length >0)
                {
                    // Formats the bytes as hyphen-separated hex pairs; for example, {0x0A, 0xFF}
                    // becomes "0A-FF".
                    return BitConverter.ToString(Value);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Inside this class, the simple name Encoding refers to this property, not to
        /// System.Text.Encoding.
        /// </summary>
        public SerializationHelper.DataEncoding Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        #region Asn1Element overrides

        #region Binary

        /// <summary>
        /// Negative lengths throw, zero gives an empty array rather than null, and any other length
        /// reads exactly that many bytes.
        /// </summary>
        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {
            if (dataLength < 0)
                throw new FirmwareReaderException(firmwareReader, GetType(),
                                                  "Passed dataLength must not be smaller than 0!", null);
            if (dataLength == 0)
            {
                Value = new byte[0];
                return;
            }

            Value = firmwareReader.ReadBytes(dataLength);
        }

        protected override void SerializeData2(FirmwareWriter firmwareWriter, byte[] value)
        {
            // Null and empty arrays both write no content bytes.
            if (value != null && value.Length > 0)
                firmwareWriter.WriteBytes(value);
        }

        #endregion

        #region XML

        /// <summary>
        /// Sets the encoding field from the attribute before the base call, because
        /// DeserializeData(string) below decodes the text with it. Sealing stops derived classes
        /// from replacing this step.
        /// </summary>
        protected sealed override void DeserializeData(XmlNode asn1Node, Version version)
        {
            var encodingAttri = asn1Node.Attributes[XmlDataEncodingAttr];

            // A missing attribute is passed as null, and the helper's return value is discarded;
            // only the out encoding is kept.
            SerializationHelper.DeserializeData(null, encodingAttri != null ? encodingAttri.Value : null, out encoding);

            base.DeserializeData(asn1Node, version);
        }

        protected override void SerializeData2(XmlNode contentNode, Version version)
        {
            // Null or empty content leaves the node with neither text nor attribute.
            if (Value == null || Value.Length <= 0) return;
            contentNode.InnerText = SerializationHelper.SerializeData(Value, encoding);
            // The attribute is added only for a non-NONE encoding. The node is cast with as, so it
            // must be an XmlElement for this call to work.
            if (Encoding != SerializationHelper.DataEncoding.NONE)
                (contentNode as XmlElement).SetAttribute(XmlDataEncodingAttr, Encoding.ToString());
        }

        /// <summary>
        /// Empty text gives null, whereas binary input of length zero gives an empty array.
        /// </summary>
        protected override byte[] DeserializeData(string data, Version version)
        {
            if (!string.IsNullOrEmpty(data))
                return SerializationHelper.DeserializeData(data, encoding);

            return null;
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// This class does not override any methods. Its purpose is to automatically create a SEQUENCE element in the ASN1 structure.
    /// </summary>
    public class Asn1Sequence : Asn1ConstructedElement
    {
        /// <summary>
        /// Universal constructed tag 16 is the default. Context-specific constructed registrations
        /// are also accepted, so a sequence can serve as a tagged field.
        /// </summary>
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Universal, Asn1ContentType.Constructed, 16);

        public Asn1Sequence() : this(DefaultRegistrationData)
        {
        }

        public Asn1Sequence(Asn1RegistrationData regData) : base(regData)
        {
            if (!DefaultRegistrationData.Equals(regData) &&
                (regData.Class != Asn1Class.ContextSpecific || regData.ContentType != Asn1ContentType.Constructed))
            {
                throw new ArgumentException(
                    string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}",
                                  DefaultRegistrationData, regData),
                    "regData");
            }
        }
    }

    /// <summary>
    /// This class does not override any methods. Its purpose is to automatically create a SET element in the ASN1 structure.
    /// </summary>
    public class Asn1Set : Asn1ConstructedElement
    {
        /// <summary>
        /// Same acceptance rule as Asn1Sequence, with universal constructed tag 17 as the default.
        /// </summary>
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Universal, Asn1ContentType.Constructed, 17);

        public Asn1Set() : this(DefaultRegistrationData)
        {
        }

        public Asn1Set(Asn1RegistrationData regData) : base(regData)
        {
            if (!DefaultRegistrationData.Equals(regData) &&
                (regData.Class != Asn1Class.ContextSpecific || regData.ContentType != Asn1ContentType.Constructed))
            {
                throw new ArgumentException(
                    string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}",
                                  DefaultRegistrationData, regData),
                    "regData");
            }
        }
    }

    /// <summary>
    /// Occupies a chosen number of bytes in the binary stream with a zero-filled element; it has no
    /// XML form.
    /// </summary>
    public class Asn1Padding : Asn1Element
    {
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Primitive, 1);
        /// <summary>
        /// Shared zero-size instance, for which SerializeBinary writes nothing.
        /// </summary>
        public static readonly Asn1Padding Empty = new Asn1Padding();

        /// <summary>
        /// Total bytes taken on the wire by the identifier, the length and the zero content
        /// together. A size of 0 writes nothing, and 1 is rejected because one byte cannot hold
        /// both an identifier and a length.
        /// </summary>
        private uint paddingSize;
        public uint PaddingSize
        {
            get { return paddingSize; }
            set
            {
                if (value == 1) throw new ArgumentOutOfRangeException("PaddingSize");
                paddingSize = value;
            }
        }

        /// <summary>
        /// Defaults to size 0. It repeats the setter's check on 1 because it assigns the field
        /// directly.
        /// </summary>
        public Asn1Padding(uint paddingSize = 0) : this(DefaultRegistrationData)
        {
            if (paddingSize == 1) throw new ArgumentOutOfRangeException("paddingSize");
            this.paddingSize = paddingSize;
        }

        /// <summary>
        /// Only the exact default registration is accepted; padding has no context-specific form.
        /// </summary>
        public Asn1Padding(Asn1RegistrationData regData) : base(regData.Class, regData.ContentType, regData.DataType)
        {
            if (!DefaultRegistrationData.Equals(regData))
            {
                throw new ArgumentException(
                    string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}",
                                  DefaultRegistrationData, regData),
                    "regData");
            }
        }

        #region Asn1Element overrides

        /// <summary>
        /// Replaces the whole binary write instead of going through SerializeData, so that the size
        /// written equals PaddingSize.
        /// </summary>
        public override void SerializeBinary(FirmwareWriter firmwareWriter)
        {
            if (paddingSize > 1)
            {
                SerializeIdentifier(firmwareWriter, DefaultRegistrationData);
                // Sizes the length field for paddingSize - 2, the largest content possible after
                // one identifier byte and at least one length byte. Content is whatever remains:
                // for example, a 10-byte padding with a one-byte length gets 10 - 1 - 1 = 8 zero
                // bytes.
                uint dataLengthBytes = CalcRequiredLengthBytes((paddingSize - 2));
                SerializeLength(firmwareWriter, paddingSize - 1 - dataLengthBytes, dataLengthBytes);
                firmwareWriter.WriteByte(0, (int)(paddingSize - 1 - dataLengthBytes));
            }
        }

        #region Binary

        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength)
        {
            // Reads and discards the content bytes so the reader moves past the padding.
            firmwareReader.ReadBytes(dataLength);
        }

        #endregion

        #region Mandatory Asn1Element overrides

        public override string StringValue
        {
            get { return "{Asn1Padding}"; }
        }

        #region Binary

        /// <summary>
        /// SerializeBinary above does not call this method; it writes the zero content itself.
        /// </summary>
        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region XML

        /// <summary>
        /// Padding exists only in the binary layout, so both XML directions throw.
        /// </summary>
        protected override void DeserializeData(XmlNode asn1Node, Version version)
        {
            throw new InvalidOperationException("Padding Element must not be serialized to/from XML!");
        }

        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            throw new InvalidOperationException("Padding Element must not be serialized to/from XML!");
        }
        #endregion
        #endregion
        #endregion
    }

    /// <summary>
    /// Pairs a required name with a default value, both UTF-8 strings, as positional children.
    /// </summary>
    public class Asn1ParameterizationOption : Asn1ConstructedElementBase
    {
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 20);

        private Asn1Utf8String name;
        private Asn1Utf8String defaultValue;

        public Asn1Utf8String Name
        {
            get { return name; }
            set
            {
                if (value == null) throw new ArgumentNullException("Name", "Mandatory fields must not be null!");

                name = value;
            }
        }

        public Asn1Utf8String DefaultValue
        {
            get { return defaultValue; }
            set
            {
                if (value == null) throw new ArgumentNullException("DefaultValue", "Mandatory fields must not be null!");

                defaultValue = value;
            }
        }

        /// <summary>
        /// Starts both fields as empty strings so they begin non-null. The registration constructor
        /// below leaves them null until AddChild or the setters assign them.
        /// </summary>
        public Asn1ParameterizationOption() : base(DefaultRegistrationData)
        {
            name = new Asn1Utf8String();
            defaultValue = new Asn1Utf8String();
        }

        public Asn1ParameterizationOption(Asn1RegistrationData regData) : base(regData)
        {
            if (!DefaultRegistrationData.Equals(regData))
            {
                throw new ArgumentException(
                    string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}",
                                  DefaultRegistrationData, regData),
                    "regData");
            }
        }

        #region Asn1ConstructedElement overrides

        /// <summary>
        /// Children must be Asn1Utf8String and are placed by position: child 0 becomes the name,
        /// child 1 the default value, and any further child throws.
        /// </summary>
        protected override void AddChild(int childNo, Asn1Element child)
        {
            var string1 = child as Asn1Utf8String;
            if (string1 == null)
                throw new Exception(string.Format("{0}: Invalid child element encountered! Expected: {1}; Passed: {2}",
                                                  GetType(), typeof (Asn1Utf8String),
                                                  child == null ? "null" : child.GetType().ToString()));

            switch (childNo)
            {
                case 0:
                    name = string1;
                    return;

                case 1:
                    defaultValue = string1;
                    return;

                default:
                    throw new Exception(
                        string.Format("{0}: Invalid number of child elements encountered! Expected: {1}; Currently added: {2}",
                                      GetType(), childNo, childNo + 1));
            }
        }

        /// <summary>
        /// Builds a fresh array on each call, in the same order that AddChild expects, so changes
        /// to the array do not alter the fields.
        /// </summary>
        protected override IList<Asn1Element> GetChildren()
        {
            return new Asn1Element[] { name, defaultValue };
        }

        /// <summary>
        /// True only when both strings are missing or empty; a name alone or a default value alone
        /// makes the option non-empty.
        /// </summary>
        protected override bool IsEmpty
        {
            get { return (name == null || string.IsNullOrEmpty(name.Value)) && (defaultValue == null || string.IsNullOrEmpty(defaultValue.Value)); }
        }
        #region Binary

        /// <summary>
        /// Writes the name and then the default value, matching the positions AddChild uses when
        /// reading back.
        /// </summary>
        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            SerializeChildData(name, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, firmwareWriter);
            SerializeChildData(defaultValue, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, firmwareWriter);
        }

        #endregion

        #region XML

        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            // Tags are set on the child objects just before writing, so their XML elements are
            // named Name and DefaultValue; this changes the children themselves.
            name.XmlTag = "Name";
            defaultValue.XmlTag = "DefaultValue";

            SerializeChildData(name, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, contentNode, version);
            SerializeChildData(defaultValue, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, contentNode, version);
        }

        #endregion

        /// <summary>
        /// Reports the first problem found: either field being null, then an empty name. An empty
        /// default value is allowed.
        /// </summary>
        protected override Exception Validate()
        {
            if (name == null)
                return new Asn1ValidationException(this, "Manadatory name parameter is null!", null);
            if (defaultValue == null)
                return new Asn1ValidationException(this, "Manadatory defaultValue parameter is null!", null);
            if (string.IsNullOrEmpty(name.Value))
                return new Asn1ValidationException(this, "name must not be null and empty!", null);


            return null;
        }

        protected override string XmlAsn1Tag
        {
            get { return "Option"; }
        }
        #endregion
    }

    /// <summary>
    /// Interaction step with a sequence number, option name, question text and a list of choices,
    /// identified by context-specific tags.
    /// </summary>
    public class Asn1ParameterizationInteraction : Asn1ConstructedElementBase
    {
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 21);
        /// <summary>
        /// Context-specific tags 0 to 3 identify the four fields: primitive for the sequence number
        /// and the two strings, constructed for the choices list.
        /// </summary>
        private static readonly Asn1RegistrationData SeqNumberRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0);
        private static readonly Asn1RegistrationData OptionNameRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 1);
        private static readonly Asn1RegistrationData QuestionRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 2);
        private static readonly Asn1RegistrationData ParameterizationChoicesRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 3);

        private Asn1UnsignedInteger seqNumber;
        private Asn1Utf8String optionName;
        private Asn1Utf8String question;
        private Asn1ParameterizationChoices parameterizationChoices;

        public Asn1UnsignedInteger SequenceNumber
        {
            get { return seqNumber; }
            set
            {
                if (value == null) throw new ArgumentNullException("SeqNumber", "Mandatory fields must not be null!");

                seqNumber = value;
            }
        }

        public Asn1Utf8String OptionName
        {
            get { return optionName; }
            set
            {
                if (value == null) throw new ArgumentNullException("PptionName", "Mandatory fields must not be null!");

                optionName = value;
            }
        }

        public Asn1Utf8String Question
        {
            get { return question; }
            set
            {
                if (value == null) throw new ArgumentNullException("Question", "Mandatory fields must not be null!");

                question = value;
                // Every question assigned through this setter allows indirected strings. This is
                // why the constructor and AddChild assign through Question rather than through the
                // field.
                question.IndirectedStringsAllowed = true;
            }
        }

        /// <summary>
        /// Exposes the live item list of the choices element. It requires parameterizationChoices
        /// to be set, which the default constructor does.
        /// </summary>
        public List<Asn1ParameterizationChoice> Choices
        {
            get { return parameterizationChoices.Items; }
        }


        public Asn1ParameterizationInteraction() : base(DefaultRegistrationData)
        {
            seqNumber = new Asn1UnsignedInteger();
            optionName = new Asn1Utf8String();
            Question = new Asn1Utf8String();
            parameterizationChoices = new Asn1ParameterizationChoices();
        }

        /// <summary>
        /// Leaves all four fields null until AddChild or the setters assign them.
        /// </summary>
        public Asn1ParameterizationInteraction(Asn1RegistrationData regData) : base(regData)
        {
            if (!DefaultRegistrationData.Equals(regData))
            {
                throw new ArgumentException(
                    string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}",
                                  DefaultRegistrationData, regData),
                    "regData");
            }
        }

        #region Asn1ConstructedElement overrides

        /// <summary>
        /// Builds a new dictionary on each read, mapping each field's context tag to the element
        /// type to create for it.
        /// </summary>
        protected override Dictionary<Asn1RegistrationData, Type> ContextTypeMapping
        {
            get
            {
                var mapping = new Dictionary<Asn1RegistrationData, Type>();
                mapping.Add(SeqNumberRegData, typeof(Asn1UnsignedInteger));
                mapping.Add(OptionNameRegData, typeof(Asn1Utf8String));
                mapping.Add(QuestionRegData, typeof(Asn1Utf8String));
                mapping.Add(ParameterizationChoicesRegData, typeof(Asn1ParameterizationChoices));
                return mapping;
            }
        }

        protected override void AddChild(int childNo, Asn1Element child)
        {
            // Dispatches on the child's registration rather than on its position. Each branch
            // hands ValidateAddedChild the child's index, the expected index bounds and the fields
            // that come before it. An unrecognized registration throws.
            var registrationData = child.RegistrationData;

            //SeqNumber
            if (registrationData.Equals(SeqNumberRegData))
                seqNumber = ValidateAddedChild<Asn1UnsignedInteger>(child, childNo, 0, 0);

            //OptionName
            else if (registrationData.Equals(OptionNameRegData))
                optionName = ValidateAddedChild<Asn1Utf8String>(child, childNo, 1, 1, seqNumber);

            //Question
            else if (registrationData.Equals(QuestionRegData))
                Question = ValidateAddedChild<Asn1Utf8String>(child, childNo, 2, 2, seqNumber, optionName);

            //ParameterizationChoices
            else if (registrationData.Equals(ParameterizationChoicesRegData))
                parameterizationChoices = ValidateAddedChild<Asn1ParameterizationChoices>(child, childNo, 3, 3, seqNumber, optionName, question);

            else
                throw new Exception(string.Format("{0}: Invalid child element encountered! Passed: {1}", GetType(),
                                                      child == null ? "null" : child.GetType().ToString()));

        }

        protected override IList<Asn1Element> GetChildren()
        {
            // Fresh array in fixed field order: sequence number, option name, question, choices.
            return new Asn1Element[] { seqNumber, optionName, question, parameterizationChoices };
        }

        #region Binary

        /// <summary>
        /// Writes the four fields in tag order 0 to 3, each under its context-specific
        /// registration, so that AddChild can match them on reading.
        /// </summary>
        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            SerializeChildData(seqNumber, Asn1UnsignedInteger.Empty, SeqNumberRegData, firmwareWriter);
            SerializeChildData(optionName, Asn1Utf8String.Empty, OptionNameRegData, firmwareWriter);
            SerializeChildData(question, Asn1Utf8String.Empty, QuestionRegData, firmwareWriter);
            SerializeChildData(parameterizationChoices, Asn1ParameterizationChoices.Empty, ParameterizationChoicesRegData, firmwareWriter);
        }

        #endregion

        #region XML

        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            // Names the scalar children's XML elements right before writing; the choices element
            // keeps whatever tag it already has.
            seqNumber.XmlTag = "SequenceNumber";
            optionName.XmlTag = "OptionName";
            question.XmlTag = "Question";

            SerializeChildData(seqNumber, Asn1UnsignedInteger.Empty, SeqNumberRegData, contentNode, version);
            SerializeChildData(optionName, Asn1Utf8String.Empty, OptionNameRegData, contentNode, version);
            SerializeChildData(question, Asn1Utf8String.Empty, QuestionRegData, contentNode, version);
            SerializeChildData(parameterizationChoices, Asn1ParameterizationChoices.Empty, ParameterizationChoicesRegData, contentNode, version);
        }

        #endregion

        /// <summary>
        /// Checks every field for null, then requires a non-empty option name. Question and choices
        /// may be empty.
        /// </summary>
        protected override Exception Validate()
        {
            if (seqNumber == null)
                return new Asn1ValidationException(this, "Manadatory seqNumber parameter is null!", null);
            if (optionName == null)
                return new Asn1ValidationException(this, "Manadatory optionName parameter is null!", null);
            if (question == null)
                return new Asn1ValidationException(this, "Manadatory question parameter is null!", null);
            if (parameterizationChoices == null)
                return new Asn1ValidationException(this, "Manadatory parameterizationChoices parameter is null!", null);
            if (string.IsNullOrEmpty(optionName.Value))
                return new Asn1ValidationException(this, "optionName must not be null and empty!", null);

            return null;
        }

        protected override string XmlAsn1Tag
        {
            get { return "Interaction"; }
        }

        #endregion
    }

    /// <summary>
    /// Single answer choice carrying display text, the option value it selects and a next sequence
    /// number.
    /// </summary>
    public class Asn1ParameterizationChoice : Asn1ConstructedElementBase
    {
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 22);
        /// <summary>
        /// Context-specific primitive tags 0 to 2 select the text, the option value and the next
        /// sequence number.
        /// </summary>
        private static readonly Asn1RegistrationData TextRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0);
        private static readonly Asn1RegistrationData OptionValueRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 1);
        private static readonly Asn1RegistrationData NextSeqNumberRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 2);
        private Asn1Utf8String text;
        private Asn1Utf8String optionValue;
        private Asn1UnsignedInteger nextSeqNumber;

        public Asn1Utf8String Text
        {
            get { return text; }
            set
            {
                if (value == null) throw new ArgumentNullException("Text", "Mandatory fields must not be null!");
                text = value;
                // Text assigned through this setter, including by the constructor and by AddChild,
                // allows indirected strings.
                text.IndirectedStringsAllowed = true;
            }
        }

        public Asn1Utf8String OptionValue
        {
            get { return optionValue; }
            set
            {
                if (value == null) throw new ArgumentNullException("OptionValue", "Mandatory fields must not be null!");

                optionValue = value;
            }
        }

        public Asn1UnsignedInteger NextSequenceNumber
        {
            get { return nextSeqNumber; }
            set
            {
                if (value == null) throw new ArgumentNullException("NextSequenceNumber", "Mandatory fields must not be null!");

                nextSeqNumber = value;
            }
        }

        /// <summary>
        /// Uses the Text setter so the initial text allows indirected strings; the other two fields
        /// are assigned directly.
        /// </summary>
        public Asn1ParameterizationChoice() : base(DefaultRegistrationData)
        {
            Text = new Asn1Utf8String();
            optionValue = new Asn1Utf8String();
            nextSeqNumber = new Asn1UnsignedInteger();
        }

        /// <summary>
        /// Leaves all three fields null until AddChild or the setters assign them.
        /// </summary>
        public Asn1ParameterizationChoice(Asn1RegistrationData regData) : base(regData)
        {
            if (!DefaultRegistrationData.Equals(regData))
            {
                throw new ArgumentException(
                    string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}",
                                  DefaultRegistrationData, regData),
                    "regData");
            }
        }

        #region Asn1ConstructedElement overrides

        protected override Dictionary<Asn1RegistrationData, Type> ContextTypeMapping
        {
            get
            {
                var mapping = new Dictionary<Asn1RegistrationData, Type>();
                mapping.Add(TextRegData, typeof(Asn1Utf8String));
                mapping.Add(OptionValueRegData, typeof(Asn1Utf8String));
                mapping.Add(NextSeqNumberRegData, typeof(Asn1UnsignedInteger));
                return mapping;
            }
        }

        /// <summary>
        /// Matches children by registration. Each branch passes the fields already decoded before
        /// it to ValidateAddedChild, and the text branch goes through the Text setter.
        /// </summary>
        protected override void AddChild(int childNo, Asn1Element child)
        {
            var registrationData = child.RegistrationData;

            //Text
            if (registrationData.Equals(TextRegData))
                Text = ValidateAddedChild<Asn1Utf8String>(child, childNo, 0, 0);

            //OptionValue
            else if (registrationData.Equals(OptionValueRegData))
                optionValue = ValidateAddedChild<Asn1Utf8String>(child, childNo, 1, 1, text);

            //NextSeqNumber
            else if (registrationData.Equals(NextSeqNumberRegData))
                nextSeqNumber = ValidateAddedChild<Asn1UnsignedInteger>(child, childNo, 2, 2, text, optionValue);

            else
                throw new Exception(string.Format("{0}: Invalid child element encountered! Passed: {1}", GetType(),
                                                      child == null ? "null" : child.GetType().ToString()));

        }

        protected override IList<Asn1Element> GetChildren()
        {
            // Fresh array in tag order: text, option value, next sequence number.
            return new Asn1Element[] { text, optionValue, nextSeqNumber };
        }

        #region Binary

        /// <summary>
        /// Writes the fields in tag order 0, 1, 2 under their context-specific registrations.
        /// </summary>
        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            SerializeChildData(text, Asn1Utf8String.Empty, TextRegData, firmwareWriter);
            SerializeChildData(optionValue, Asn1Utf8String.Empty, OptionValueRegData, firmwareWriter);
            SerializeChildData(nextSeqNumber, Asn1UnsignedInteger.Empty, NextSeqNumberRegData, firmwareWriter);
        }

        #endregion

        #region XML

        /// <summary>
        /// Names all three children's XML elements right before writing, which changes the child
        /// objects.
        /// </summary>
        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            text.XmlTag = "Text";
            optionValue.XmlTag = "OptionValue";
            nextSeqNumber.XmlTag = "NextSequenceNumber";

            SerializeChildData(text, Asn1Utf8String.Empty, TextRegData, contentNode, version);
            SerializeChildData(optionValue, Asn1Utf8String.Empty, OptionValueRegData, contentNode, version);
            SerializeChildData(nextSeqNumber, Asn1UnsignedInteger.Empty, NextSeqNumberRegData, contentNode, version);
        }

        #endregion

        /// <summary>
        /// Fails only on null fields; unlike the option and the interaction, empty strings are
        /// accepted here.
        /// </summary>
        protected override Exception Validate()
        {
            if (text == null)
                return new Asn1ValidationException(this, "Manadatory text parameter is null!", null);
            if (optionValue == null)
                return new Asn1ValidationException(this, "Manadatory optionValue parameter is null!", null);
            if (nextSeqNumber == null)
                return new Asn1ValidationException(this, "Manadatory nextSeqNumber parameter is null!", null);

            return null;
        }

        protected override string XmlAsn1Tag
        {
            get { return "Choice"; }
        }
        #endregion
    }
}
