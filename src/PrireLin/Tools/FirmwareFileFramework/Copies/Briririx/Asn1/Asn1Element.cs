using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Reflection;

using PrireLin.Tools.Dump;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// Generic ASN1 element struct describing identifier (class, primitive/constructed and data type) without actual payload 
    /// </summary>
    public struct Asn1RegistrationData
    {
        #region Properties            

        /// <summary>
        /// ASN1 element class
        /// </summary>
        public Asn1Class Class;

        /// <summary>
        /// ASN1 type class (primitive or constructed type)
        /// </summary>
        public Asn1ContentType ContentType;

        /// <summary>
        /// Detailed data type code
        /// </summary>
        public uint DataType;

        #endregion

        #region Methods

        /// <summary>
        /// Ctor to intialize all properties
        /// </summary>
        /// <param name="asn1Class"></param>
        /// <param name="contentType"></param>
        /// <param name="dataType"></param>
        public Asn1RegistrationData(Asn1Class	asn1Class, Asn1ContentType contentType, uint dataType)
        {
            Class = asn1Class;
            ContentType = contentType;
            DataType = dataType;
        }

        /// <summary>
        /// Checks if the passed comparison target object equals with this instance
        /// </summary>
        /// <param name="obj">Comparison target</param>
        /// <returns>True (equals) or False (not equal)</returns>
        public override bool Equals(object obj)
        {
            // Boxed values of any other type, and null, compare as unequal.
            if (!(obj is Asn1RegistrationData))
                return false;
            else
            {
                Asn1RegistrationData cmp = (Asn1RegistrationData)obj;

                return (
                    this.Class == cmp.Class &&
                    this.ContentType == cmp.ContentType &&
                    this.DataType == cmp.DataType
                    );
            }
        }

        /// <summary>
        /// Returns an hash from the union of the properties (basis for comparison)
        /// </summary>
        /// <returns>Valid hash value</returns>
        public override int GetHashCode()
        {
            // OR-combining the fields gives equal hashes for equal values, as Equals requires. It
            // collides often, because the class and content-type bits can overlap the data type
            // bits.
            return this.Class.GetHashCode() | this.ContentType.GetHashCode() | this.DataType.GetHashCode();
        }

        /// <summary>
        /// Returns a short string represenation
        /// </summary>
        /// <returns>Short string represenation of registration data</returns>
        public string ToShortString()
        {
            // The format is "class|content|number", so Application, Constructed, 12 gives
            // "A|C|12". FromShortString reads exactly this back.
            string ret = "";

            // Encode class
            switch (this.Class)
            {
                case Asn1Class.Application: ret += "A";
                    break;
                case Asn1Class.ContextSpecific: ret += "C";
                    break;
                case Asn1Class.Private: ret += "P";
                    break;
                case Asn1Class.Universal: ret += "U";
                    break;
                default:
                    throw new Exception("Unknown class value!");
            }
            ret += "|";

            // Encode content type
            switch (this.ContentType)
            {
                case Asn1ContentType.Primitive: ret += "P";
                    break;
                case Asn1ContentType.Constructed: ret += "C";
                    break;
                default:
                    throw new Exception("Unknown content type value!");
            }
            ret += "|";

            // Encode data type number
            ret += this.DataType.ToString();

            // Return result
            return ret;
        }

        /// <summary>
        /// Parses registration data from short string representation
        /// </summary>
        /// <param name="shortString">Short string representation to parse</param>
        /// <returns>Parsed instance</returns>
        public static Asn1RegistrationData FromShortString(string shortString)
        {
            // The parse is case-insensitive, and the number must fit the range 0 to uint.MaxValue.
            Asn1RegistrationData ret = new Asn1RegistrationData();

            // Parse string parts
            string[] parts = shortString.Split('|');
            // Exactly three '|' separated parts are required. Both an extra or a missing separator
            // throw.
            if (parts.Length != 3)
                throw new Exception("Asn1RegistrationData.FromShortString: Invalid number of parts in short string!");

            // Parse class
            parts[0] = parts[0].ToLowerInvariant();
            switch (parts[0])
            {
                case "a":
                    ret.Class = Asn1Class.Application;
                    break;
                case "c":
                    ret.Class = Asn1Class.ContextSpecific;
                    break;
                case "p":
                    ret.Class = Asn1Class.Private;
                    break;
                case "u":
                    ret.Class = Asn1Class.Universal;
                    break;
                default:
                    throw new Exception("Asn1RegistrationData.FromShortString: Unknown class symbol!");
            }

            // Parse content type
            parts[1] = parts[1].ToLowerInvariant();
            switch (parts[1])
            {
                case "p":
                    ret.ContentType = Asn1ContentType.Primitive;
                    break;
                case "c":
                    ret.ContentType = Asn1ContentType.Constructed;
                    break;
                default:
                    throw new Exception("Asn1RegistrationData.FromShortString: Unknown content type symbol!");
            }

            // Parse data type
            ret.DataType = (uint)SerializationHelper.ParseUInt(parts[2], 0, uint.MaxValue);

            // Cool - do not forget to return it!
            return ret;
        }

        public override string ToString()
        {
            return String.Format("ASN1 Registration Data > Class: {0} > Type: {1} > DataType: {2}", this.Class, this.ContentType, this.DataType);
        }

        #endregion
    }

    /// <summary>
    /// ASN1 element descriptor
    /// </summary>
    public abstract class Asn1Element : IFirmwareElement
	{
        #region Constants

        /// <summary>
        /// Class value mask for asn1class values (first byte composing the identifier) 
        /// </summary>
        public const byte ClassMask = 0xC0;

        /// <summary>
        /// Content type (primitive/constructed) mask for asn1class values (first byte composing the identifier) 
        /// </summary>
        public const byte ContentTypeMask = 0x20;

        /// <summary>
        /// Data type mask for asn1class values (first byte composing the identifier) 
        /// </summary>
        public const byte DataTypeMask = 0x1F;

        /// <summary>
        /// Data type value indicating the long (multi byte) form of the data type
        /// </summary>
        public const byte ExtDataTypeValue = 0x1F;

        /// <summary>
        /// Length value indicating an indefinite length
        /// </summary>
        public const byte IndefiniteLengthValue = 0x80;

        #region XML Mapping

        /// <summary>
        /// Name of asn1 class attribute (enum instance)
        /// </summary>
        protected const string XmlClassAttribute = "class";

        /// <summary>
        /// Name of asn1 content class attribute (enum instance)
        /// </summary>
        protected const string XmlContentTypeAttribute = "contentType";

        /// <summary>
        /// Name of asn1 data type attribute
        /// </summary>
        protected const string XmlDataTypeAttribute = "dataType";

        protected const string XmlAsn1Attribute = "asn1";

        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// ASN1 element class
        /// </summary>
        protected Asn1Class asn1Class;

        /// <summary>
        /// ASN1 content class (primitive or constructed)
        /// </summary>
        protected Asn1ContentType contentType;

        /// <summary>
        /// Data type
        /// </summary>
        protected uint dataType;

        #endregion

        #region Properties

        #region Abstract

        public abstract string StringValue { get; } // required by FirmwareElement

        /// <summary>
        /// XML tag name 
        /// </summary>
        public string XmlTag;

        #endregion

        /// <summary>
        /// Key=>Section/Tag Name of the generator configuration to be used to serialize elements containing the markup of the property
        /// Value=>Macro name without Token/#/Space tags surrounding, e.g <#=SECTFOO#> <#=TAGBAR#> -> "SECTFOO" and "TAGBAR"
        /// </summary>
        public Dictionary<string, string> GeneratorInstructions { get; private set; }

		#endregion

		#region Methods	

        /// <summary>
        /// Constructor - allows explicit override of asn1 type parameter combination and derivation behaviour of Asn1ConstructedElement and Asn1PrimitiveElement
        /// </summary>
        /// <param name="asn1Class">The asn1 class property of the new instance</param>
        /// <param name="contentType">The asn1 type property of the new instance</param>
        /// <param name="dataType">The asn1 data type property of the new instance</param>
        protected Asn1Element(Asn1Class asn1Class, Asn1ContentType contentType, uint dataType)
        {
            this.asn1Class = asn1Class;
            this.contentType = contentType;
            this.dataType = dataType;

            this.GeneratorInstructions = new Dictionary<string, string>();   
        }

        /// <summary>
        /// ASN1 element class
        /// </summary>
        public Asn1Class Class
        {
            get { return this.asn1Class; }
        }

        /// <summary>
        /// ASN1 content class (primitive or constructed)
        /// </summary>
        public Asn1ContentType ContentType
        {
            get { return this.contentType; }
        }

        /// <summary>
        /// Data type
        /// </summary>
        public uint DataType
        {
            get { return this.dataType; }
        }

        /// <summary>
        /// Returns the RegistrationData struct drom class, contentType and dataType (for easier comparision).
        /// </summary>
        public Asn1RegistrationData RegistrationData
        {
            get { return new Asn1RegistrationData(this.asn1Class, this.contentType, this.dataType); }
        }

        #region To be overriden

        /// <summary>
        /// Returns (if this instance is empty (e.g. serialization not needed) (default - "always false")
        /// </summary>
        protected virtual bool IsEmpty
        {
            get { return false; }
        }

        /// <summary>
        /// Returns if this instance has to be serialized (default - "!IsEmpty")
        /// </summary>
        protected virtual bool ShallBeSerialized
        {
            get { return !this.IsEmpty; }
        }

        /// <summary>
        /// Deserialize method for binary data - deserializes values primitive Asn1Element from ASN1 stream data
        /// </summary>
        /// <param name="firmwareReader">Firmware reader with binary stream offering deserialization method</param>
        /// <param name="dataLength">Length (in bytes) containing the data for this ASN element</param>
        protected abstract void DeserializeData(FirmwareReader firmwareReader, int dataLength);

        /// <summary>
        /// Serialize method for binary mode - serializes the data of the Asn1PrimitiveElement.
        /// </summary>
        /// <param name="firmwareWriter">Writer for firmware writing</param>
        protected abstract void SerializeData(FirmwareWriter firmwareWriter);

        /// <summary>
        /// Deserialize method for XML mode - deserializes the Asn1Element from XML data.
        /// </summary>
        /// <param name="asn1Node"></param>
        /// <param name="version"></param>
        protected abstract void DeserializeData(XmlNode asn1Node, Version version);

        /// <summary>
        /// Serialize method for XML mode - serializes the data of the Asn1Element.
        /// </summary>
        /// <param name="contentNode">XML content node to append for this element</param>
        /// <param name="version">Target version for serialization</param>
        protected abstract void SerializeData(XmlNode contentNode, Version version);

        #endregion

		#region Binary - Static
		
        /// <summary>
        /// Dictionary containing all registered (known) mandatory or optional inner asn1 types, 
        /// where the key is the registration data and the value a type to be instantiated, that needs to derive from Asn1Element.
        /// No singleton - only provides access to a single instance of a static dictionary. 
        /// </summary>
        private static readonly Dictionary<Asn1RegistrationData, Type> registeredTypes = new Dictionary<Asn1RegistrationData,Type>();

        /// <summary>
        /// Static constructor - registers default/primitive ASN1 types.
        /// </summary>
        static Asn1Element()
        {
            // Register the known/already implemented primitive ASN1 types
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
            //register DI specific Types
            RegisterAsn1Element(Asn1Informations.DefaultRegistrationData, typeof(Asn1Informations));
            RegisterAsn1Element(Asn1Information.DefaultRegistrationData, typeof(Asn1Information));            
            
            //register DM specific Types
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

        /// <summary>
        /// Registeres all passed elements of type AST1 to make them instantiable during deserialization.
        /// Values of registerElements-Lists of passed type having this name-Property will be instantiated and "registerClass" will be assigned to 
        /// "CreateType" of ASN1 type -> Instantiate "Name" -> customize factory-method "CreateElement"
        /// </summary>
        /// <param name="regData"></param>
        /// <param name="asn1Class"></param>
        public static void RegisterAsn1Element(Asn1RegistrationData regData, Type asn1Class)
        {
            if (asn1Class == null)
                throw new ArgumentNullException("asn1Class");
            if (registeredTypes.ContainsKey(regData))
                throw new ArgumentException("Passed 'regData' already registered!");

            registeredTypes.Add(regData, asn1Class);
        }

        /// <summary>
        /// Creates an instance of an ASN1 type from passed registration data and explicit type
        /// </summary>
        /// <param name="regData"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private static Asn1Element CreateInstanceFromType(Asn1RegistrationData regData, Type type = null)
        {
            if (type == null && !registeredTypes.TryGetValue(regData, out type))
                if (regData.ContentType == Asn1ContentType.Constructed)
                    type = typeof(Asn1ConstructedElement);
                else
                    type = typeof(Asn1PrimitiveElement);

            return Activator.CreateInstance(type,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.CreateInstance,
                null, new object[1] { regData }, null, null) as Asn1Element;
        }

        /// <summary>
        /// Deserializes an Asn1 element instance from the byte stream in the passed FirmwareReader.
        /// </summary>
        /// <param name="firmwareReader">Reader for firmware</param>
        /// <param name="contextTypeMapping">Optional mapping of ASN1 regdata (context specific) to specific element type (not derived from primitive/constructed)</param>
        /// <returns>Deserialized instance</returns>
        public static Asn1Element CreateFromBinary(FirmwareReader firmwareReader, Dictionary<Asn1RegistrationData, Type> contextTypeMapping = null)
		{
			// Deserialize identifier
			byte identifier = firmwareReader.ReadByte();
			// The masked bits are cast straight to the enum, so the Asn1Class and Asn1ContentType
			// values must equal the raw identifier bits (class in 0xC0, constructed flag 0x20).
			// The writer ORs the enum values back into the byte in the same way.
			Asn1Class asn1Class = (Asn1Class)(byte)(identifier & Asn1Element.ClassMask );
			Asn1ContentType contentType = (Asn1ContentType)(byte)(identifier & Asn1Element.ContentTypeMask);
			uint type = Convert.ToUInt32(identifier & Asn1Element.DataTypeMask);
			// A low-5-bit value of 0x1F switches to the multi-byte tag form. Each following byte
			// adds 7 bits, and the high bit marks that another byte follows. For example, bytes
			// 0x81 0x05 give (1<<7)|5 = 133.
			if (type == Asn1Element.ExtDataTypeValue)
			{
				type = 0;
				byte nextTypeByte = 0;
				do
				{
					nextTypeByte = firmwareReader.ReadByte();
					type <<= 7;
					type |= ((uint)nextTypeByte & 0x7F);
				} while ((nextTypeByte & 0x80) == 0x80);
			}

			// Deserialize length
			int len = firmwareReader.ReadByte();
			// A length byte of 0x80 means indefinite length, which is allowed only for constructed
			// content. It is represented internally as -1.
			if (len == 0x80)
			{
				if ((byte)contentType == 0)
					throw new FirmwareReaderException(firmwareReader, typeof(Asn1Element), "Indefinite length is only allowed for constructed types!");
				else
					len = -1;//-1 = Indefinite length
			}
			else if (len > 0x80)
			{
                // For the long form, the low 7 bits give how many big-endian length bytes follow.
                // For example, 0x82 0x01 0x2C gives 300.
                int numLengthBytes = len & 0x7F;
				len = 0;
                for (; numLengthBytes > 0; numLengthBytes--)
				{
					// This check stops the shift before it would overflow a signed int, so a
					// length never turns negative and cannot be mistaken for the -1 indefinite
					// marker.
					if (len > (int.MaxValue >> 8))
						throw new FirmwareReaderException(firmwareReader, typeof(Asn1Element), "ASN1 content length exceeds the supported range!");
					len <<= 8;
					len |= firmwareReader.ReadByte();
				}
			}

			// Find type+registration data from data
            Asn1RegistrationData typeRegData = new Asn1RegistrationData(asn1Class, contentType, type);
            Type typeToInstantiate = null;
            // Only context-specific tags consult the caller's mapping. All other classes resolve
            // through the global registry or fall back to the generic element types.
            if (typeRegData.Class == Asn1Class.ContextSpecific)
            {
                if (contextTypeMapping == null || !contextTypeMapping.TryGetValue(typeRegData, out typeToInstantiate))
                    typeToInstantiate = null;
            }

			Asn1Element cElem = Asn1Element.CreateInstanceFromType(typeRegData, typeToInstantiate);

            // A zero-length element skips DeserializeData entirely, so the new element keeps only
            // its constructor defaults.
            if (len != 0)
			{
				long off = firmwareReader.StreamPosition;

				cElem.DeserializeData(firmwareReader, len);

				// An indefinite-length element has no declared size to check against, so its
				// consumed length is trusted. A definite length must match the bytes actually
				// read.
				if (len != -1//only ask length if fixed length has been specified in identifier -> see asn1 standard
					&& (off + len != firmwareReader.StreamPosition))
				{
					//state0: should not happen, meaning the parser implementations have a bug or the data is corrupted
					throw new FirmwareReaderException(firmwareReader, typeof(Asn1Element),
						string.Format("Deserialization of ASN1 content does not match specified content size! (Offset after Deser.:{0} <> ASN1 content end: {1}", firmwareReader.StreamPosition, off + len));
				}
			}

            // Validation runs even for zero-length elements, so mandatory-field checks apply to
            // every element that was read.
            Exception err = cElem.Validate();
            if (err != null)
                throw new FirmwareReaderException(firmwareReader, typeof(Asn1Element), "Validation of deserialized node failed!", err);

			// Done - return result
			return cElem;
		}

		/// <summary>
		/// Serialize method for binary mode - serializes the Asn1Element to the passed FirmwareWriter
		/// </summary>
        /// <param name="firmwareWriter">Writer for firmware</param>
        public virtual void SerializeBinary(FirmwareWriter firmwareWriter)
        {
            // This writes the element under its own tag. The overload below allows a different
            // tag, for example a context-specific one.
            this.SerializeBinary(firmwareWriter, this.RegistrationData);
        }

        /// <summary>
        /// Serialize method for binary mode - serializes the Asn1Element to the passed FirmwareWriter
        /// </summary>
        public void SerializeBinary(FirmwareWriter firmwareWriter, Asn1RegistrationData regData)
        {
            // An element is skipped entirely, with no identifier or length, when it is empty or
            // its generator instructions do not pass against the writer's indirection table.
            if (this.ShallBeSerialized
                && SerializationHelper.GeneratorInstructionsPassed(this.GeneratorInstructions, firmwareWriter.IndirectionResolver.ParameterIndirectionTable))
            {
                // Write identifier
                this.SerializeIdentifier(firmwareWriter, regData);

                // Write serialized data into a buffer
                FirmwareMemoryWriter writeData = firmwareWriter.GetSubStream();
                // The payload is buffered first because the length prefix must be written before
                // the data and is not known until the payload has been produced.
                this.SerializeData(writeData);

                // Write total length to identifier
                this.SerializeLength(firmwareWriter, (uint)writeData.StreamLength);

                // Write buffered data to writer
                if (writeData.StreamLength > 0)
                    firmwareWriter.WriteSubStream(writeData);
            }
        }

        /// <summary>
        /// Serialize method for binary mode - serializes the standard section information for Asn1Element.
        /// </summary>
        /// <param name="firmwareWriter">Writer for firmware</param>
		protected virtual void SerializeIdentifier(FirmwareWriter firmwareWriter, Asn1RegistrationData regData)
		{
			byte identifier = 0;
			identifier |= (byte)regData.Class;
			identifier |= (byte)regData.ContentType;

			// Values 0 to 30 fit in the identifier byte. 31 and above need the multi-byte form,
			// because 31 itself is the escape value.
			if (regData.DataType < Asn1Element.ExtDataTypeValue)
			{
				identifier |= (byte)regData.DataType;
				firmwareWriter.WriteByte(identifier);
			}
			else
			{
				identifier |= Asn1Element.ExtDataTypeValue;
				firmwareWriter.WriteByte(identifier);

				//Max 5 bytes for 32Bit Integer form!
				uint toBeConverted = regData.DataType;
				// Five 7-bit groups cover all 32 bits. The buffer is filled from the end, so the
				// most significant group comes first, and every byte except the last has 0x80 set.
				// For example, 133 is written as 0x81 0x05.
				byte[] buffer = new byte[5];
				int protoSize = 5;//max value
				do
				{
					--protoSize;
					byte currentByte = (byte)(toBeConverted & 0x7F);
					toBeConverted >>= 7;
					if (toBeConverted > 0) currentByte |= 0x80;
					buffer[protoSize] = currentByte;
				} while (toBeConverted > 0);
				firmwareWriter.WriteBytes(buffer, protoSize, 5 - protoSize);
			}
		}

		/// <summary>
        /// Serialize method for binary mode - serializes the length section information for Asn1Element
		/// </summary>
        /// <param name="firmwareWriter">Writer for firmware</param>
        /// <param name="asn1ValueLength">Length (number of bytes) need to encode the actual payload.</param>
        protected virtual void SerializeLength(FirmwareWriter firmwareWriter, uint asn1ValueLength, uint? forcedLength = default(uint?))
		{
            /*
             * ASN1 Length coding  - 0nnn nnnn or 1mmm mmmm 0nnn nnnn (0nnn nnnn)  or 1mmm mmmm 0111 nnnn  (0111 nnnn) 
             * 
             * Step1) Get (forced) length of length -> Use forcedLength if passed (validating if calculated min. length is smaller) else calculate minimum length
             * Step2) If (forced) length of length >1  Step3 else Step4 (the msb before Length determines the number of length bytes following to describe the length)
             * Step3) Encode length of length + minimum coding of length if needed
             * Step4) Encode length
             */
           uint minRequiredLenghtOfLength = CalcRequiredLengthBytes(asn1ValueLength);
           // Here "length of length" counts the 0x8n prefix byte as well. For example, a length of
           // 300 needs 1 prefix byte plus 2 value bytes, giving 3.
           uint lenghtOfLength;
           //1) Get (forced) length of length -> Use forcedLength if passed (validating if calculated min. length is smaller) else calculate minimum length
           if (forcedLength.HasValue)
           {
               // A forced size lets callers reserve a fixed-width length field. It can only widen
               // the field, never truncate it.
               if (forcedLength.Value < minRequiredLenghtOfLength)
                   throw new ArgumentOutOfRangeException("forcedLength", "forcedLength is smaller than required minimum number of bytes to encode the length!");

               lenghtOfLength = forcedLength.Value;
           }
           else
               lenghtOfLength = minRequiredLenghtOfLength;

           // A value of 1 means the short form: a single byte holding a value below 0x80.
           if (lenghtOfLength > 1)
           {
               //3) Encode length of length + minimum coding of length if needed
               //3.1) Encode length of length (excluding itself)
               lenghtOfLength--;//subtract lenght of length as such (not included in payload)
               // The prefix byte holds only the count of value bytes that follow. For example,
               // 0x82 is followed by 2 value bytes.
               firmwareWriter.WriteByte((byte)(0x80 | lenghtOfLength));

               // When the forced width exceeds the minimum, leading zero bytes are written so the
               // big-endian value stays right-aligned.
               int minNoLengthOfLength = SerializationHelper.GetMinRequiredBytes(asn1ValueLength);

               //3.2 if forced length > min required bytes -> pad (with 0x00)
               if (lenghtOfLength > minNoLengthOfLength) //Pad
               {
                   firmwareWriter.WriteByte(0, (int)(lenghtOfLength - minNoLengthOfLength));
                   lenghtOfLength = (uint)minNoLengthOfLength;
               }


               for (; lenghtOfLength > 0; lenghtOfLength--)
                   firmwareWriter.WriteByte((byte)((asn1ValueLength >> (8 * (int)(lenghtOfLength - 1))) & 0xFF));
           }
           else
           {
               // This byte only arises for lengths below 0x80, so the cast never loses bits.
               firmwareWriter.WriteByte((byte)(asn1ValueLength));
           }
		}

        /// <summary>
        /// Calculates the number of bytes (excluding length of lenght itself) required to describe the length of the asn1ValueSize of the asn1 PayLoad (encoding) 
        /// Algorithm assumes valuelengths of 0 <= x <= 127 can always be decoded with length format length form option 1  "0nnn nnnn" (7 bits)
        /// Format length form option 2  "1mmm mmmm 0nnn nnnn (0nnn nnnn)" (7 Bit multiples) is chosen if the asn1ValueLength does not match the criteria above
        /// </summary>
        /// <param name="asn1ValueLength">Size (in bytes) of the asn value(payload) to be encoded in the lenght section of the asn structure</param>
        /// <returns>Number of bytes required to encode the length parameter</returns>
        public static uint CalcRequiredLengthBytes(uint asn1ValueLength)
        {
            // Lengths of 0 to 127 use one byte. Anything larger needs a prefix byte plus the
            // minimum number of value bytes, so 200 gives 2 and 300 gives 3.
            return asn1ValueLength < 0x80 ? 1/*One length byte only (no length of lenght needed)*/ : (uint)SerializationHelper.GetMinRequiredBytes(asn1ValueLength) + 1;
        }

		#endregion

		#region XML - Static

        /// <summary>
        /// Returns the tag used in xml serialization.
        /// </summary>
        protected virtual string XmlAsn1Tag
        {
            get
            {
                if (!string.IsNullOrEmpty(this.XmlTag))
                    return this.XmlTag;
                else
                    return this.GetType().Name;
            }
        }

        public static Asn1Element SearchFromXml(XmlNode parentNode, Asn1RegistrationData asn1NodeData, Version version)
        {
            // The compact "asn1" short-string attribute is tried first. The three separate class,
            // content type and data type attributes are the fallback form.
            XmlNode cNode = parentNode.SelectSingleNode(string.Format("*[@{0}='{1}']", XmlAsn1Attribute, asn1NodeData.ToShortString()));
            // This fallback matches the enum names and the decimal data type exactly as text.
            if (cNode == null)
                cNode = parentNode.SelectSingleNode(string.Format("*[@{0}='{1}' and @{2}='{3}' and @{4}='{5}']", XmlClassAttribute, asn1NodeData.Class.ToString(), XmlContentTypeAttribute, asn1NodeData.ContentType.ToString(), XmlDataTypeAttribute, asn1NodeData.DataType.ToString()));
            if (cNode != null)
                return Asn1Element.CreateFromXml(cNode, version);
            else
                return null;
        }

		/// <summary>
		/// Deserializes an Asn1Element instance from the XML data in the passed XmlReader.
		/// </summary>
		/// <param name="asn1Node">XmlNode as base for deserialization</param>
        /// <param name="contextTypeMapping">Mapping of ASN1 regdata (context specific) to specific element type (not derived from primitive/constructed)</param>
        /// <param name="version">Version of referenced schema</param>
        /// <returns>Deserialized instance</returns>
        public static Asn1Element CreateFromXml(XmlNode asn1Node, Version version, Dictionary<Asn1RegistrationData, Type> contextTypeMapping = null)
		{
			// Ensure we got proper parameters
            var attrAsn1 = asn1Node.Attributes[XmlAsn1Attribute];
			var attrClass = asn1Node.Attributes[XmlClassAttribute];
			var attrType = asn1Node.Attributes[XmlContentTypeAttribute];
			var attrDataType = asn1Node.Attributes[XmlDataTypeAttribute];

            // Without the compact attribute, all three separate attributes are mandatory. When
            // both forms are present, the compact one wins.
            if (attrAsn1 == null)
            {
                if (attrClass == null || attrType == null || attrDataType == null)
                    throw XmlDeserializationException.Create(typeof(Asn1Element), asn1Node, "Attributes for class, content type and data type are mandatory for ASN1 XML nodes!");
            }

            // Determine actual element class
            // Parse node type and use instance constructor
            Asn1RegistrationData typeRegData;
            if (attrAsn1 != null)
            {
                try
                {
                    typeRegData = Asn1RegistrationData.FromShortString(attrAsn1.Value);
                }
                catch (Exception ex)
                {
                    throw XmlDeserializationException.Create(typeof(Asn1Element), asn1Node, "Unable to parse value of asn1 attribute!", ex);
                }
            }
            else
            {
                Asn1Class asn1Class;
                Asn1ContentType asn1Type;

                try
                {
                    asn1Class = (Asn1Class)Enum.Parse(typeof(Asn1Class), attrClass.Value, true);
                }
                catch (Exception ex)
                {
                    throw XmlDeserializationException.Create(typeof(Asn1Element), asn1Node, "Unable to parse value of class attribute!", ex);
                }

                try
                {
                    asn1Type = (Asn1ContentType)Enum.Parse(typeof(Asn1ContentType), attrType.Value, true);
                }
                catch (Exception ex)
                {
                    throw XmlDeserializationException.Create(typeof(Asn1Element), asn1Node, "Unable to parse value of content type!", ex);
                }

                // The data type may be any 32-bit unsigned value, in whatever format the parser
                // accepts.
                uint dataType = (uint)SerializationHelper.ParseUInt(attrDataType.Value, 0x0, 0xFFFFFFFF);
                typeRegData = new Asn1RegistrationData(asn1Class, asn1Type, dataType);
            }
            // Resolve instance type
            Type typeToInstantiate = null;
            // As in the binary reader, the caller's mapping applies only to context-specific tags.
            if (typeRegData.Class == Asn1Class.ContextSpecific)
            {
                if (contextTypeMapping == null || !contextTypeMapping.TryGetValue(typeRegData, out typeToInstantiate))
                    typeToInstantiate = null;
            }
            Asn1Element cElem = Asn1Element.CreateInstanceFromType(typeRegData, typeToInstantiate);

            // Parse XML attributes
            foreach (XmlAttribute attr in asn1Node.Attributes)
                if (attr.Name.StartsWith("__") && attr.Name.Length > 2)
                        cElem.GeneratorInstructions.Add(attr.Name.Substring(2), attr.Value);

            // Let element type deserialize its data
            cElem.DeserializeData(asn1Node, version);

            // Validate result - exception on error
            Exception err = cElem.Validate();
            if (err != null)
                throw XmlDeserializationException.Create(typeof(Asn1Element), asn1Node, "Validation of deserialized node failed!", err);

			// Done - return result
			return cElem;
		}

		/// <summary>
		/// Serialize method for XML mode - serializes the Asn1Element to the passed XmlWriter.
		/// </summary>
        /// <param name="parentNode">Node of where the current element shall be added as child</param>
        /// <param name="version">Target version for serialization</param>
        public virtual void SerializeXml(XmlNode parentNode, Version version)
		{
            this.SerializeXml(parentNode, version, this.RegistrationData);
        }

        /// <summary>
        /// Serialize method for XML mode - serializes the Asn1Element to the passed XmlWriter.
        /// </summary>
        /// <param name="parentNode">Node of where the current element shall be added as child</param>
        /// <param name="version">Target version for serialization</param>
        public void SerializeXml(XmlNode parentNode, Version version, Asn1RegistrationData regData)
        {
            if (this.ShallBeSerialized)
            {
                // Create own node
                XmlElement cNode = parentNode.OwnerDocument.CreateElement(this.XmlAsn1Tag);

                // Write asn1 containing info for eadily deserialization
                cNode.SetAttribute(XmlAsn1Attribute, regData.ToShortString());

                // Generator instructions are written back as "__"-prefixed attributes, which
                // CreateFromXml strips on reading, so a key round-trips without its prefix.
                if (this.GeneratorInstructions != null && this.GeneratorInstructions.Count > 0)
                {
                    foreach (var item in this.GeneratorInstructions)
                    {
                        // Double "__" is the standard prefix for CGI elements (in order to not conflict with normal attributes)...
                        //however several elements seem to be derived from CGI where some of them still atr at this time added with single "_"
                        if (item.Key.StartsWith("__"))
                            cNode.SetAttribute(item.Key, item.Value);
                        else
                            cNode.SetAttribute("__" + item.Key, item.Value);//..therefore we handle this case here, too
                    }
                }
                // The node is attached before the data is serialized, so children are appended
                // into a node that already sits in the document.
                parentNode.AppendChild(cNode);

                // Write element data
                this.SerializeData(cNode, version);
            }
        }

        /// <summary>
        /// The default accepts anything. Overrides return the failure instead of throwing, and the
        /// readers wrap it in their own exception type.
        /// </summary>
        protected virtual Exception Validate()
        {
            return null;
        }

		#endregion

		#endregion
	}
}
