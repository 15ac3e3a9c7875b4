/*
 * Models a configuration option element: a mandatory UTF-8 name, an optional list of assigned
 * chunk IDs and a list of option values, each carried as a context-specific child with tags 0, 1
 * and 2. ContextTypeMapping pairs each tag with its child type. AddChild stores each parsed child
 * in its field, and GetChildren and both SerializeData overloads hand the fields back in the same
 * name, chunks, values order. The default constructor prepares the name and values for building an
 * option in code. The registration-data constructor leaves every field null for parsing to fill.
 */
using PrireLin.Tools.FirmwareFileFramework.LanguageExtensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using PrireLin.Tools.XmlNodeHelper;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    //------------------------------------------------------------------
    /// <summary>
    /// Provides a class for "FecExtConfigUserOption" ASN.1 element.
    /// </summary>
    //------------------------------------------------------------------
    public class Asn1ConfigurationOption : Asn1ConstructedElementBase
    {
        /// <summary>
        /// Null until the default constructor, the Name setter or AddChild sets it; the XML writer
        /// sets its tag directly, so it must be present before serialization.
        /// </summary>
        private Asn1Utf8String                      name                        = null;
        /// <summary>
        /// Optional: the default constructor leaves it null, and it is created on first read of
        /// ChunkIds or filled by AddChild; both serializers skip it while it is null or has no
        /// items.
        /// </summary>
        private Asn1AssignedChunks                  assignedChunks              = null;
        /// <summary>
        /// Values and both indexers use this directly, so the default constructor or parsing must
        /// have created it before they are read.
        /// </summary>
        private Asn1ConfigurationOptionValues  configurationOptionValues   = null;

        //------------------------------------------------------------------
        /// <summary>
        /// Defines the registration-data to be used for ASN1 generic element tags not explicitly tagged in a firmware file.
        /// </summary>
        //------------------------------------------------------------------
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 0x00000010);

        //------------------------------------------------------------------
        private static readonly Asn1RegistrationData NameRegData                        = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0x00000000);
        /// <summary>
        /// AddChild, ContextTypeMapping and both SerializeData overloads all key on these three
        /// objects, so renumbering or adding a tag must be mirrored in each of them.
        /// </summary>
        private static readonly Asn1RegistrationData AssignedChunksRegData              = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 0x00000001);
        private static readonly Asn1RegistrationData ConfigurationOptionValuesRegData   = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 0x00000002);

        //------------------------------------------------------------------
        /// <summary>
        /// This overloaded constructor initializes this object with the default registration data.
        /// </summary>
        //------------------------------------------------------------------
        public Asn1ConfigurationOption()
            : base(DefaultRegistrationData)
        {
            // Only the name and values are created; assignedChunks stays null until ChunkIds is
            // read or a chunk child is parsed.
            this.name = new Asn1Utf8String();
            this.configurationOptionValues = new Asn1ConfigurationOptionValues();
        }

        //------------------------------------------------------------------
        /// <summary>
        /// This constructor initializes this object with the passed registration data.
        /// </summary>
        //------------------------------------------------------------------
        public Asn1ConfigurationOption(Asn1RegistrationData regData)
            : base(regData)
        {
            // Anything other than the default application-class, constructed registration data is
            // rejected; no children are created here, so all three fields stay null until AddChild
            // fills them.
            if (DefaultRegistrationData.Equals(regData) == false)
                throw new ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData), "regData");
        }

        //------------------------------------------------------------------
        // Parsing //
        //------------------------------------------------------------------
        //------------------------------------------------------------------
        /// <summary>
        /// Can be overridden to provide a mapping between the registration data of context specific child elements and the element-type.
        /// </summary>
        //------------------------------------------------------------------
        protected override Dictionary<Asn1RegistrationData, Type> ContextTypeMapping
        {
            get
            {
                // A new dictionary is built on every read, so the result can be changed by a
                // caller without affecting later reads.
                Dictionary<Asn1RegistrationData, Type> contextTypeMapping = new Dictionary<Asn1RegistrationData, Type>();
                contextTypeMapping.Add(NameRegData,                     typeof(Asn1Utf8String));
                contextTypeMapping.Add(AssignedChunksRegData,           typeof(Asn1AssignedChunks));
                contextTypeMapping.Add(ConfigurationOptionValuesRegData,    typeof(Asn1ConfigurationOptionValues));
                return contextTypeMapping;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// This method ensures that the passed child element will be added to this element with the specified element number.
        /// </summary>
        //------------------------------------------------------------------
        protected override void AddChild(int childNo, Asn1Element child)
        {
            // Dispatch is by registration data, not runtime type. Each ValidateAddedChild call
            // gets an integer pair widening from 0,0 for the name to 1,2 for the values, plus the
            // fields filled by earlier branches, read at call time, so an absent name or chunk
            // list is passed as null. Any other tag throws.
            if (child.RegistrationData.Equals(NameRegData))
                this.name = this.ValidateAddedChild<Asn1Utf8String>(child, childNo, 0, 0);
            else if (child.RegistrationData.Equals(AssignedChunksRegData))
                this.assignedChunks = this.ValidateAddedChild<Asn1AssignedChunks>(child, childNo, 1, 1, this.name);
            else if (child.RegistrationData.Equals(ConfigurationOptionValuesRegData))
                this.configurationOptionValues = this.ValidateAddedChild<Asn1ConfigurationOptionValues>(child, childNo, 1, 2, this.name, this.assignedChunks);
            else
                throw new Exception(string.Format("{0}: Invalid child element encountered! Passed: {1}", this.GetType(), (child == null) ? "null" : child.GetType().ToString()));
        }

        //-------------------------------------------------------------------
        /// <summary>
        /// Can be overloaded to provide access to child elements.
        /// </summary>
        //------------------------------------------------------------------
        protected override IList<Asn1Element> GetChildren()
        {
            // Entries are in tag order and may be null, for example assignedChunks on an option
            // that never had chunk IDs.
            Asn1Element[] children = new Asn1Element[] { this.name, this.assignedChunks, this.configurationOptionValues };
            return children;
        }

        //------------------------------------------------------------------
        // Serialization //
        //------------------------------------------------------------------
        //------------------------------------------------------------------
        /// <summary>
        /// Implements serialization of the element content to the underlying binary stream.
        /// </summary>
        //------------------------------------------------------------------
        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            // The chunk list bypasses SerializeChildData and is written directly under its context
            // tag only when it holds at least one ID, so a null list and an empty list produce the
            // same output.
            this.SerializeChildData(this.name,                              Asn1Utf8String.Empty,                       NameRegData,                            firmwareWriter);
      if (assignedChunks != null && assignedChunks.Items.Count > 0)
        this.assignedChunks.SerializeBinary(firmwareWriter,  AssignedChunksRegData);
      this.SerializeChildData(this.configurationOptionValues,    Asn1ConfigurationOptionValues.Empty,   ConfigurationOptionValuesRegData,  firmwareWriter);
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Implements serialization of the element content to Xml.
        /// </summary>
      /// <param name="version">Passes the version field as located in the firmware-file-header of the currently processed firmware.</param>
        //------------------------------------------------------------------
        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            // The tag is set on the name instance just before writing, so a name assigned through
            // the setter is still written as Name; the chunk check mirrors the binary path.
            this.name.XmlTag = "Name";
            this.SerializeChildData(this.name,          Asn1Utf8String.Empty,   NameRegData,    contentNode, version);
      if (assignedChunks != null && assignedChunks.Items.Count > 0)
        this.assignedChunks.SerializeXml(contentNode, version,  AssignedChunksRegData);
      this.SerializeChildData(this.configurationOptionValues,    Asn1ConfigurationOptionValues.Empty,   ConfigurationOptionValuesRegData,  contentNode, version);
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Overload this property to provide the Xml Tag to be used in the Xml serialization.
        /// </summary>
        //------------------------------------------------------------------
        protected override string XmlAsn1Tag
        {
            get { return "Option"; }
        }

        //------------------------------------------------------------------
        public Asn1Utf8String Name
        {
            get { return this.name; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Name", "Mandatory fields must not be null!");
                this.name = value;
            }
        }

        //------------------------------------------------------------------
        public List<Asn1UnsignedInteger> ChunkIds
        {
            get
            {
                // Reading ChunkIds on an option without chunks creates an empty list that callers
                // can add IDs to; it is written only once it holds at least one ID.
                if (this.assignedChunks == null)
                    this.assignedChunks = new Asn1AssignedChunks();

                return this.assignedChunks.Items;
            }
        }

        //------------------------------------------------------------------
        public List<Asn1ConfigurationOptionValue> Values
        {
            get
            {
                return this.configurationOptionValues.Items;
            }
        }

        //------------------------------------------------------------------
        public Asn1ConfigurationOptionValue this[string value]
        {
            get
            {
                // Linear search in which the first value whose text equals the key by ordinal
                // string comparison wins, so later duplicates are unreachable here; a miss returns
                // null instead of throwing.
                foreach (Asn1ConfigurationOptionValue optionValue in this.configurationOptionValues.Items)
                    if (optionValue.Value.Value == value)
                        return optionValue;

                return null;
            }
        }

        //------------------------------------------------------------------
        public Asn1ConfigurationOptionValue this[int index]
        {
            get
            {
                // With three values, indices 0 to 2 pass and 3 or -1 throw
                // ArgumentOutOfRangeException naming index; the element itself comes from the
                // collection's own indexer.
                if ((index < 0) || (index >= this.configurationOptionValues.Items.Count))
                    throw new ArgumentOutOfRangeException("index");

                return this.configurationOptionValues[index];
            }
        }
    }
}
