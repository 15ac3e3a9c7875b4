using System;
using System.Collections.Generic;
using System.Xml;

using PrireLin.Tools.FirmwareFileFramework.Asn1;


namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /** <summary>An abstract base class for all classes which handle ASN1 elements.</summary>
     */
    [Serializable()]
    public abstract class Asn1Element : IFirmwareElement
    {
        #region (public) Constant values for ASN1 identifier
        /** <summary>Bitmask value for class part of the ASN1 identifier.</summary>
         */
        public const byte ClassMask = 0xC0;
        /** <summary>Bitmask value for content type part of the ASN1 identifier.</summary>
         */
        public const byte ContentTypeMask = 0x20;
        /** <summary>Bitmask value for data type part of the ASN1 identifier.</summary>
         */
        public const byte DataTypeMask = 0x1F;
        /** <summary>This marks the start of an extended ASN1 identifier.</summary>
         */
        public const byte ExtDataTypeValue = 0x1F;
        /** <summary>Marks start of an indefinite length encoding variant.</summary>
         */
        public const byte IndefiniteLengthValue = 0x80;
        #endregion
        /** <summary>Shortcut for attribute ClassAttributeName.</summary>
         */
        protected const string XmlClassAttribute = "class";
        /** <summary>Shortcut for attribute ContentTypeAttributeName.</summary>
         */
        protected const string XmlContentTypeAttribute = "contentType";
        /** <summary>Shortcut for attribute DataTypeAttributeName.</summary>
         */
        protected const string XmlDataTypeAttribute = "dataType";
        /** <summary>Shortcut for attribute Asn1AttributeName.</summary>
         */
        protected const string XmlAsn1Attribute = "asn1";

        #region (protected) Member variables
        /** <summary>Class the ASN1 element.</summary>
         */
        protected Asn1Class asn1Class;
        /** <summary>Content type of the ASN1 element.</summary>
         */
        protected Asn1ContentType contentType;
        /** <summary>Data type of the ASN1 element.</summary>
         */
        protected uint dataType;
        #endregion
        /** <summary>Dictionary linking pairs of ASN1 identifier informations and system types 
         *  which represent a certain ASN1 element.
         *  This dictionary is filled from the constructor of this class.
         *  When creating instances from elements this dictionary is searched to determinie the 
         *  correct type of the resulting object.<para/>
         *  Key is: ASN1 Identifier Data<para/>
         *  Value is: Type of the class which represents this element
         */
        private static readonly Dictionary<Asn1RegistrationData, Type> registeredTypes;

        /// <summary>
        /// Builds the lookup table used by CreateInstanceFromType. Each pair may appear only once,
        /// so registering a second type under an existing identifier throws, and a throw here makes
        /// the whole type unusable.
        /// </summary>
        static Asn1Element()
        {
            // The table has to exist before the first RegisterAsn1Element call below, which reads
            // it.
            registeredTypes = new Dictionary<Asn1RegistrationData, Type>();

            RegisterAsn1Element(Asn1EndOfContent.DefaultRegistrationData, typeof(Asn1EndOfContent));
            RegisterAsn1Element(Asn1Boolean.DefaultRegistrationData, typeof(Asn1Boolean));
            RegisterAsn1Element(Asn1Integer.DefaultRegistrationData, typeof(Asn1Integer));
            RegisterAsn1Element(Asn1IA5String.DefaultRegistrationData, typeof(Asn1IA5String));
            RegisterAsn1Element(Asn1Utf8String.DefaultRegistrationData, typeof(Asn1Utf8String));
            RegisterAsn1Element(Asn1NumericString.DefaultRegistrationData, typeof(Asn1NumericString));
            RegisterAsn1Element(Asn1OctetString.DefaultRegistrationData, typeof(Asn1OctetString));
            RegisterAsn1Element(Asn1Sequence.DefaultRegistrationData, typeof(Asn1Sequence));
            RegisterAsn1Element(Asn1Set.DefaultRegistrationData, typeof(Asn1Set));
            RegisterAsn1Element(Asn1UnsignedInteger.DefaultRegistrationData, typeof(Asn1UnsignedInteger));
            RegisterAsn1Element(Asn1Padding.DefaultRegistrationData, typeof(Asn1Padding));

            RegisterAsn1Element(Asn1MetaData.DefaultRegistrationData, typeof(Asn1MetaData));
            RegisterAsn1Element(Asn1KeyValue.DefaultRegistrationData, typeof(Asn1KeyValue));
            RegisterAsn1Element(Asn1Informations.DefaultRegistrationData, typeof(Asn1Informations));
            RegisterAsn1Element(Asn1Information.DefaultRegistrationData, typeof(Asn1Information));

            RegisterAsn1Element(Asn1ConfigurationRoot.DefaultRegistrationData, typeof(Asn1ConfigurationRoot));
            RegisterAsn1Element(Asn1ConfigurationTargetId.DefaultRegistrationData, typeof(Asn1ConfigurationTargetId));
            RegisterAsn1Element(Asn1ConfigurationOption.DefaultRegistrationData, typeof(Asn1ConfigurationOption));
            RegisterAsn1Element(Asn1ConfigurationOptionValue.DefaultRegistrationData, typeof(Asn1ConfigurationOptionValue));

            RegisterAsn1Element(Asn1Parameterizations.DefaultRegistrationData, typeof(Asn1Parameterizations));
            RegisterAsn1Element(Asn1ParameterizationTargetId.DefaultRegistrationData, typeof(Asn1ParameterizationTargetId));
            RegisterAsn1Element(Asn1ParameterizationOption.DefaultRegistrationData, typeof(Asn1ParameterizationOption));
            RegisterAsn1Element(Asn1ParameterizationInteraction.DefaultRegistrationData, typeof(Asn1ParameterizationInteraction));
            RegisterAsn1Element(Asn1ParameterizationChoice.DefaultRegistrationData, typeof(Asn1ParameterizationChoice));

            RegisterAsn1Element(Asn1CommonStrings.DefaultRegistrationData, typeof(Asn1CommonStrings));
            RegisterAsn1Element(Asn1CommonString.DefaultRegistrationData, typeof(Asn1CommonString));
            RegisterAsn1Element(Asn1Localization.DefaultRegistrationData, typeof(Asn1Localization));
        }


        /** <summary>Registers a pair of ASN1 identifier informations and the respective type of the class 
         *  which represents the content of an element with these identifier informations.
         *  The registration is checked for plausibility and will generate an exception in case of errors.</summary>
         *  <param name="regData">The ASN1 identifier informations to register type with.</param>
         *  <param name="asn1Class">Type of the class to register for the passed ASN1 identifier informations.</param>
         */
        public static void RegisterAsn1Element(Asn1RegistrationData regData, Type asn1Class)
        {
            // A null type is rejected now, because it would otherwise fail later inside
            // Activator.CreateInstance during a read.
            if (asn1Class == null)
                throw new ArgumentNullException("asn1Class");

            // Duplicates are refused rather than overwritten, so the first registration of an
            // identifier always wins.
            if (registeredTypes.ContainsKey(regData))
                throw new ArgumentException("Passed 'regData' already registered!");

            registeredTypes.Add(regData, asn1Class);
        }

        /** <summary>Determines implementing class from registered types and creates instance.</summary>
         *  <param name="regData">The ASN1 identifier informations for which a type has to be determined.</param>
         *  <param name="type">The type to use instead of the types defined in the registration.</param>
         *  <returns>A specialized ASN1 element.</returns>
         */
        private static Asn1Element CreateInstanceFromType(Asn1RegistrationData regData, Type type = null)
        {
            // A type passed in by the caller (from a context mapping) takes precedence over the
            // registry. Identifiers that are not registered fall back to a generic constructed or
            // primitive element, chosen by the content-type bit.
            if ((type == null) && (!registeredTypes.TryGetValue(regData, out type)))
            {
                if (regData.ContentType == Asn1ContentType.Constructed)
                    type = typeof(Asn1ConstructedElement);
                else
                    type = typeof(Asn1PrimitiveElement);
            }

            // The registered type must have a constructor that takes a single
            // Asn1RegistrationData. It may be non-public. Without one, CreateInstance throws.
            return Activator.CreateInstance(type, System.Reflection.BindingFlags.CreateInstance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { regData }, null) as Asn1Element;
        }


        /** <summary>All constructors of derived classes must call this constructor.</summary>
         *  <param name="asn1Class">The class part of the ASN1 identifier byte.</param>
         *  <param name="contentType">The content type part of the ASN1 identifier byte.</param>
         *  <param name="dataType">The data type part of the ASN1 identifier byte.</param>
         */
        protected Asn1Element(Asn1Class asn1Class, Asn1ContentType contentType, uint dataType)
        {
            this.asn1Class = asn1Class;
            this.contentType = contentType;
            this.dataType = dataType;

            GeneratorInstructions = new Dictionary<string, string>();
        }

        #region (public) Properties

        /** <summary>Dictionary of instructions which shall be passed to firmware generator.</summary>
         */
        public Dictionary<string, string> GeneratorInstructions
        {
            get;
            private set;
        }

        /** <summary>Property to access the class part of the ASN1 identifier byte.</summary>
         */
        public Asn1Class Class { get { return asn1Class; } }

        /** <summary>Property to access the content type part of the ASN1 identifier byte.</summary>
         */
        public Asn1ContentType ContentType { get { return contentType; } }

        /** <summary>Property to access the data type part of the ASN1 identifier byte.</summary>
         */
        public uint DataType { get { return dataType; } }

        /** <summary>Value of node as string (not XML-string).</summary>
         */
        public abstract string StringValue { get; }

        /** <summary>Information about the actual element.</summary>
         */
        public Asn1RegistrationData RegistrationData { get { return new Asn1RegistrationData(asn1Class, contentType, dataType); } }

        /** <summary>Flag to determine whether an element is empty.</summary>
         */
        protected virtual bool IsEmpty { get { return false; } }

        /** <summary>Flag to determine whether an element shall be serialized.</summary>
         */
        protected virtual bool ShallBeSerialized { get { return !IsEmpty; } }
        #endregion

        /** <summary>Creates an instance of an ASN1 element from binary representation.</summary>
         *  <param name="firmwareReader">Instance of IFirmwareReader used to read ASN1 stream.</param>
         *  <param name="contextTypeMapping">Context specific type mapping. Allows a calling element to overwrite type mapping dependent on its content.</param>
         */
        public static Asn1Element CreateFromBinary(FirmwareReader firmwareReader, Dictionary<Asn1RegistrationData, Type> contextTypeMapping = null)
        {
            // The first byte of the identifier packs three fields. Bits 7-6 hold the class, bit 5
            // holds primitive or constructed, and bits 4-0 hold the data type.
            byte aByte = firmwareReader.ReadByte();

            Asn1Class asnClass = (Asn1Class)(aByte & Asn1Element.ClassMask);
            Asn1ContentType contentType = (Asn1ContentType)(aByte & Asn1Element.ContentTypeMask);
            uint dataType = Convert.ToUInt32(aByte & Asn1Element.DataTypeMask);
            byte readByte;

            #region Determine actual data type value
            // A low-bits value of 0x1F means the data type continues in the following bytes, 7
            // bits per byte, most significant group first. Bit 7 is set on every byte except the
            // last. For example, 0x81 0x05 gives (1 << 7) | 5 = 133.
            if (dataType == Asn1Element.ExtDataTypeValue)
            {
                dataType = 0;

                do
                {
                    readByte = firmwareReader.ReadByte();
                    // No limit is placed on the number of continuation bytes, so more than five of
                    // them would shift the high bits out of the uint.
                    dataType <<= 7;
                    dataType |= readByte & 0x7Fu;
                } while ((readByte & IndefiniteLengthValue) == IndefiniteLengthValue);
            }
			#endregion

            // A length byte below 0x80 is the length itself. 0x80 means the length is indefinite.
            // Any other value with bit 7 set gives, in its low 7 bits, the number of big-endian
            // length bytes that follow.
            int contentLength = firmwareReader.ReadByte();

            #region Determine content length
            if (contentLength == Asn1Element.IndefiniteLengthValue)
            {
                // A zero content-type bit means primitive. Primitive elements need a definite
                // length.
                if ((byte)contentType == 0)
                    throw new FirmwareReaderException(firmwareReader, typeof(Asn1Element), "Indefinite length is only allowed for constructed types!", null);

                // -1 marks an indefinite length. DeserializeData must then find the end itself,
                // and the size check further down is skipped.
                contentLength = -1;
            }
            else if (contentLength > 127)
            {
                // Example: 0x82 0x01 0x2C means two length bytes, so the length is 0x012C = 300.
                int lengthByteCount = contentLength & 0x7F;
                contentLength = 0;

                for (; lengthByteCount > 0; lengthByteCount--)
                {
                    // This check runs before each shift and stops contentLength from overflowing
                    // an int. An encoded length therefore has to fit in 31 bits.
                    if (contentLength > (int.MaxValue >> 8))
                        throw new FirmwareReaderException(firmwareReader, typeof(Asn1Element), "Content length exceeds supported range!", null);

                    contentLength <<= 8;
                    contentLength |= firmwareReader.ReadByte();
                }
            }
            #endregion

            var regData = new Asn1RegistrationData(asnClass, contentType, dataType);
            Type type = null;
            // Handle context specific type mapping
            if ((regData.Class == Asn1Class.ContextSpecific) && ((contextTypeMapping == null) || !contextTypeMapping.TryGetValue(regData, out type)))
                type = null;

            Asn1Element asn1Element = CreateInstanceFromType(regData, type);
            
            // Handle empty content e.g. primitive element with content length = 0 -> Deserialize method would do nothing.
            // For sequences and sets empty content is allowed and valid -> do not skip.
            if (contentLength != 0)
            {
                // The position is recorded before the read so the bytes actually consumed can be
                // compared with the declared length.
                long streamPos = firmwareReader.StreamPosition;
                asn1Element.DeserializeData(firmwareReader, contentLength);

                // Check that the amount of data read is equal to the amount of data specified in the ASN1 header.
                if ((contentLength != -1) && ((streamPos + contentLength) != firmwareReader.StreamPosition))
                {
                    throw new FirmwareReaderException(firmwareReader, typeof(Asn1Element),
                        $"Deserialization of ASN1 content does not match specified content size! " +
                        $"(Offset after Deser.:{firmwareReader.StreamPosition} <> ASN1 content end: {streamPos + contentLength}",
                        null);
                }
            }

            // Validation runs for zero-length elements too, even though DeserializeData was
            // skipped for them.
            Exception ex = asn1Element.Validate();
            if (ex != null)
            {
                throw new FirmwareReaderException(firmwareReader, typeof(Asn1Element), 
                    $"Validation of deserialized node failed!", ex);
            }

            return asn1Element;
        }

        /** <summary>Serializes an element to binary representation.</summary>
         *  <param name="firmwareWriter">Instance of IFirmwareWriter used to write ASN1 stream.</param>
         */
        public virtual void SerializeBinary(FirmwareWriter firmwareWriter)
        {
            SerializeBinary(firmwareWriter, RegistrationData);
        }

        /** <summary>Serializes an element to binary representation.</summary>
         *  <param name="firmwareWriter">Instance of IFirmwareWriter used to write ASN1 stream.</param>
         *  <param name="regData">Alternative ASN1 identifiernto use for serialization.</param>
         */
        public void SerializeBinary(FirmwareWriter firmwareWriter, Asn1RegistrationData regData)
        {
            // Elements that report themselves as not serializable, by default the empty ones,
            // write no bytes at all, not even an identifier or a length.
            if (!ShallBeSerialized)
                return;

            // Generator instructions can suppress the element according to the writer's parameter
            // indirection table. When they do, nothing is written.
            if (!SerializationHelper.GeneratorInstructionsPassed(GeneratorInstructions, firmwareWriter.IndirectionResolver.ParameterIndirectionTable))
                return;

            // The content goes to a separate buffer first, because the length field comes before
            // the content and its size is only known once the content has been written.
            SerializeIdentifier(firmwareWriter, regData);

            FirmwareMemoryWriter subWriter = firmwareWriter.GetSubStream();
            SerializeData(subWriter);
            SerializeLength(firmwareWriter, (uint)subWriter.StreamLength);

            // The buffer is copied only when it holds bytes. A zero-length element is written as
            // its identifier plus a single 0x00 length byte.
            if (subWriter.StreamLength > 0)
                firmwareWriter.WriteSubStream(subWriter);
        }

        /** <summary>Serializes identifier informations of element.</summary>
         *  <param name="firmwareWriter">Instance of IFirmwareWriter used to write ASN1 stream.</param>
         *  <param name="regData">Alternative ASN1 identifiernto use for serialization.</param>
         */
        protected virtual void SerializeIdentifier(FirmwareWriter firmwareWriter, Asn1RegistrationData regData)
        {
            byte aByte = 0;
            aByte |= (byte)regData.Class;
            aByte |= (byte)regData.ContentType;

            // Data types 0 to 30 fit in the low 5 bits. 31 and above need the long form, because
            // 31 itself is the long-form marker.
            if (regData.DataType < Asn1Element.ExtDataTypeValue)
            {
                aByte |= (byte)regData.DataType;
                firmwareWriter.WriteByte(aByte);
            }
            else
            {
                aByte |= Asn1Element.ExtDataTypeValue;
                firmwareWriter.WriteByte(aByte);

                uint extendedDataType = regData.DataType;
                // Five 7-bit groups cover the 32 bits of a uint. The array is filled from the end,
                // so the least significant group ends up last.
                byte[] aByteArray = new byte[5];
                int i = 5;

                do
                {
                    i--;
                    var value = (byte)(extendedDataType & 0x7F);
                    extendedDataType >>= 7;

                    // Bit 7 marks every byte except the last one written. Example: 133 is encoded
                    // as 0x81 0x05.
                    if (extendedDataType > 0)
                        value |= Asn1Element.IndefiniteLengthValue;

                    aByteArray[i] = value;
                } while (extendedDataType > 0);

                firmwareWriter.WriteBytes(aByteArray, i, aByteArray.Length - i);
            }
        }

        /** <summary>Serializes content length of element.</summary>
         *  <param name="firmwareWriter">Instance of IFirmwareWriter used to write ASN1 stream.</param>
         *  <param name="asn1ValueLength">Length of ASN1 content.</param>
         *  <param name="forcedLength">Forced length value to use (e.g. if length field needs to have a fixed length).</param>
         */
        protected virtual void SerializeLength(FirmwareWriter firmwareWriter, uint asn1ValueLength, uint? forcedLength = null)
        {
            // requiredLength counts the whole length field. For lengths of 128 and above that
            // includes the leading count byte.
            uint requiredLength = CalcRequiredLengthBytes(asn1ValueLength);
            uint actualLength;

            if (forcedLength != null)
            {
                // A forced length can only make the field wider, never narrower than the minimum
                // encoding.
                if (forcedLength.Value < requiredLength)
                    throw new ArgumentOutOfRangeException("forcedLength", "forcedLength is smaller than required minimum number of bytes to encode the length!");

                actualLength = forcedLength.Value;
            }
            else
            {
                actualLength = requiredLength;
            }

            // When the field is wider than one byte, the first byte is 0x80 | the number of value
            // bytes, followed by those bytes big-endian, padded with leading zeros up to the
            // forced width. Example: a length of 300 with forcedLength 4 is written as 0x83 0x00
            // 0x01 0x2C.
            if (actualLength > 1)
            {
                actualLength--;
                firmwareWriter.WriteByte((byte)(actualLength | 0x80));

                // Check if length value requires more bytes than forced/minimum length
                uint requiredActualLength = (uint)SerializationHelper.GetMinRequiredBytes(asn1ValueLength);
                if (actualLength > requiredActualLength)
                {
                    firmwareWriter.WriteByte(0x00, (int)(actualLength - requiredActualLength));
                    actualLength = requiredActualLength;
                }

                while (actualLength > 0)
                {
                    actualLength--;
                    firmwareWriter.WriteByte((byte)((asn1ValueLength >> (8 * (int)actualLength)) & 0xFF));
                }
            }
            else
            {
                // This is the short form. It is only reached when actualLength is 1, which for
                // unforced calls means the value is below 128. If a value of 128 or more were
                // forced to width 1, the check above would throw first.
                firmwareWriter.WriteByte((byte)asn1ValueLength);
            }
        }

        /** <summary>Determines required length of length field.</summary>
         *  <param name="asn1ValueLength">Length of ASN1 content.</param>
         *  <returns>Number of bytes required for serialization of ASN1 content length.</returns>
         */
        public static uint CalcRequiredLengthBytes(uint asn1ValueLength)
        {
            // Example: 127 needs 1 byte. 128 needs 2 (0x81 0x80). 300 needs 3 (0x82 0x01 0x2C).
            if (asn1ValueLength < 128)
                return 1;

            return (uint)(SerializationHelper.GetMinRequiredBytes(asn1ValueLength) + 1);
        }

        /** <summary>Provides XML tag dependent on tag set in XML deserialization or type name.</summary>
         */
        protected virtual string XmlAsn1Tag
        {
            get
            {
                // A tag name taken from XML input is kept so that writing the element back
                // reproduces it. Otherwise the class name is used.
                if (!string.IsNullOrEmpty(XmlTag))
                    return XmlTag;

                return GetType().Name;
            }
        }

        public string XmlTag;

        /** <summary>Searches for child element with matching ASN1 identifier. Returns first instance found.</summary>
         *  <param name="parentNode">The XML node to search in.</param>
         *  <param name="asn1NodeData">The ASN1 ID informations of the element to search for.</param>
         *  <param name="version">The version number of the firmware file format that shall be created.</param>
         *  <returns>An instance of the element which has been searched for or null.</returns>
         */
        public static Asn1Element SearchFromXml(XmlNode parentNode, Asn1RegistrationData asn1NodeData, Version version)
        {
            // Nodes with the compact asn1 attribute are searched first. Only if none matches are
            // the three separate class, contentType and dataType attributes compared.
            XmlNode asn1Node = parentNode.SelectSingleNode($"*[@{XmlAsn1Attribute}='{asn1NodeData.ToShortString()}']");

            if (asn1Node == null)
                asn1Node = parentNode.SelectSingleNode($"*[@{XmlClassAttribute}='{asn1NodeData.Class}' and " +
                    $"@{XmlContentTypeAttribute}='{asn1NodeData.ContentType}' and @{XmlDataTypeAttribute}='{asn1NodeData.DataType}']");

            if (asn1Node != null)
                return Asn1Element.CreateFromXml(asn1Node, version);

            return null;
        }

        #region (public) Factory methods
        /** <summary>Creates a specialized instance of an ASN1 element from XML.</summary>
         *  <param name="asn1Node">The XML node to create ASN1 element from.</param>
         *  <param name="version">The version number of the firmware file format that shall be created.</param>
         *  <param name="contextTypeMapping">Context specific type mapping. Allows a calling element to overwrite type mapping dependent on its content.</param>
         *  <returns>An instance of the correct class for the content of the passed XML node.</returns>
         */
        public static Asn1Element CreateFromXml(XmlNode asn1Node, Version version, Dictionary<Asn1RegistrationData, Type> contextTypeMapping = null)
        {
            XmlAttribute asn1Attr = asn1Node.Attributes[XmlAsn1Attribute];
            XmlAttribute classAttr = asn1Node.Attributes[XmlClassAttribute];
            XmlAttribute contentTypeAttr = asn1Node.Attributes[XmlContentTypeAttribute];
            XmlAttribute dataTypeAttr = asn1Node.Attributes[XmlDataTypeAttribute];

            // The compact asn1 attribute alone is enough. Without it, all three separate
            // attributes are required. When both forms are present, the asn1 attribute wins.
            if (asn1Attr == null)
            {
                if ((classAttr == null) || (contentTypeAttr == null) || (dataTypeAttr == null))
                    throw XmlDeserializationException.Create(typeof(Asn1Element), asn1Node, "Attributes for class, content type and data type are mandatory for ASN1 XML nodes!", null);
            }

            Asn1RegistrationData regData;

            if (asn1Attr != null)
            {
                try
                {
                    regData = Asn1RegistrationData.FromShortString(asn1Attr.Value);
                }
                catch (Exception ex)
                {
                    throw XmlDeserializationException.Create(typeof(Asn1Element), asn1Node, "Unable to parse value of asn1 attribute!", ex);
                }
            }
            else
            {
                Asn1Class asn1Class;
                Asn1ContentType contentType;
                uint dataType;

                try
                {
                    // Enum names are matched case-insensitively. An unknown name or a missing
                    // value is reported together with the node.
                    asn1Class = (Asn1Class)Enum.Parse(typeof(Asn1Class), classAttr.Value, true);
                }
                catch (Exception ex)
                {
                    throw XmlDeserializationException.Create(typeof(Asn1Element), asn1Node, "Unable to parse value of class attribute!", ex);
                }

                try
                {
                    contentType = (Asn1ContentType)Enum.Parse(typeof(Asn1ContentType), contentTypeAttr.Value, true);
                }
                catch (Exception ex)
                {
                    throw XmlDeserializationException.Create(typeof(Asn1Element), asn1Node, "Unable to parse value of content type!", ex);
                }

                dataType = (uint)SerializationHelper.ParseUInt(dataTypeAttr.Value, 0, uint.MaxValue);
                regData = new Asn1RegistrationData(asn1Class, contentType, dataType);
            }

            Type type = null;
            // Handle context specific type mapping
            if ((regData.Class == Asn1Class.ContextSpecific) && ((contextTypeMapping == null) || !contextTypeMapping.TryGetValue(regData, out type)))
                type = null;

            Asn1Element asn1Element = CreateInstanceFromType(regData, type);

            // Check attributes
            foreach (XmlAttribute attr in asn1Node.Attributes)
            {
                // Attributes beginning with "__" are stored as generator instructions with the
                // prefix removed. A bare "__" is ignored. A repeated key would throw from
                // Dictionary.Add.
                if (attr.Name.StartsWith("__") && (attr.Name.Length > 2))
                    asn1Element.GeneratorInstructions.Add(attr.Name.Substring(2), attr.Value);
            }

            asn1Element.DeserializeData(asn1Node, version);

            Exception validationError = asn1Element.Validate();
            if (validationError != null)
                throw XmlDeserializationException.Create(typeof(Asn1Element), asn1Node, "Validation of deserialized node failed!", validationError);

            return asn1Element;
        }

        #endregion
        #region (public) Export methods
        /** <summary>Create a new XML element representing the actual element instance.</summary>
         *  <param name="parentNode">XML node to which the new element shall be added.</param>
         *  <param name="version">The version number of the firmware file format that shall be created.</param>
         */
        public virtual void SerializeXml(XmlNode parentNode, Version version)
        {
            SerializeXml(parentNode, version, RegistrationData);
        }
        /** <summary>Create a new XML element representing the actual element instance.</summary>
         *  <param name="parentNode">XML node to which the new element shall be added.</param>
         *  <param name="version">The version number of the firmware file format that shall be created.</param>
         *  <param name="regData">Alternative ASN1 identifier informations used for serialization.</param>
         */
        public void SerializeXml(XmlNode parentNode, Version version, Asn1RegistrationData regData)
        {
            if (!ShallBeSerialized)
                return;

            XmlElement asn1Element = parentNode.OwnerDocument.CreateElement(XmlAsn1Tag);

            // Only the compact asn1 attribute is written, never the three separate ones.
            asn1Element.SetAttribute(XmlAsn1Attribute, regData.ToShortString());

            if ((GeneratorInstructions != null) && (GeneratorInstructions.Count > 0))
            {
                foreach (KeyValuePair<string, string> instruction in GeneratorInstructions)
                {
                    // The "__" prefix is added unless the key already has it. Either way, reading
                    // the file back strips one prefix.
                    if (instruction.Key.StartsWith("__"))
                        asn1Element.SetAttribute(instruction.Key, instruction.Value);
                    else
                        asn1Element.SetAttribute("__" + instruction.Key, instruction.Value);
                }
            }

            // The element is attached before its content is written, so SerializeData gets a node
            // that already belongs to the document.
            parentNode.AppendChild(asn1Element);

            SerializeData(asn1Element, version);
        }
        #endregion
        #region Abstract deserialization and serialization methods

        /** <summary>Deserializes specialized element from binary representation.</summary>
         *  <param name="firmwareReader">Instance of IFirmwareReader to use for reading data.</param>
         *  <param name="dataLength">Number of bytes of ASN1 content to read and assign to internal fields.</param>
         */
        protected abstract void DeserializeData(FirmwareReader firmwareReader, int dataLength);

        /** <summary>Serializes specialized element to binary representation.</summary>
         *  <param name="firmwareWriter">Instance of IFirmwareWriter to use for writing data.</param>
         */
        protected abstract void SerializeData(FirmwareWriter firmwareWriter);

        /** <summary>Deserializes specialized element from XML representation.</summary>
         *  <param name="asn1Node">The XML node which contains the ASN1 node.</param>
         *  <param name="version">The version number of the firmware file format to read.</param>
         */
        protected abstract void DeserializeData(System.Xml.XmlNode asn1Node, Version version);

        /** <summary>Serializes specialized element to XML representation.</summary>
         *  <param name="contentNode">The XML node the new element shall be added to.</param>
         *  <param name="version">The version number of the firmware file format that shall be created.</param>
         */
        protected abstract void SerializeData(XmlNode contentNode, Version version);
        #endregion

        /** <summary>Validate that content of element is valid (e.g. of valid type).</summary>
         *  <returns>An exception if the element is invalid or null.</returns>
         */
        protected virtual Exception Validate() { return null; }
    }
}
