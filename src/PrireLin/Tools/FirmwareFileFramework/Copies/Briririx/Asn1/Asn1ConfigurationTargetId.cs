/*
 * Models a configuration target: a mandatory UTF-8 target ID and chunk-ID list, followed by
 * optional configuration options, an information chunk ID, a version string and a description,
 * stored as context-specific children with tags 0 to 5. AddChild assigns parsed children by tag.
 * GetChildren exposes the six fields in tag order, and both SerializeData overloads write them
 * back in that order, omitting optional ones that are absent. The default constructor creates only
 * the two mandatory children, while the registration-data constructor creates none and leaves
 * parsing to fill the fields. Options can be looked up by name or by index.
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
    /// Provides a class for ASN.1 configuration-target identifiers.
    /// </summary>
    //------------------------------------------------------------------
    public class Asn1ConfigurationTargetId : Asn1ConstructedElementBase
    {
        /// <summary>
        /// Both serializers write this unconditionally and the XML writer sets its tag directly, so
        /// it must be set before serialization; the setter refuses null.
        /// </summary>
        private Asn1Utf8String          targetId            = null;
        /// <summary>
        /// Created by the default constructor or by parsing; ChunkIds reads it without creating it,
        /// unlike Options.
        /// </summary>
        private Asn1AssignedChunks      assignedChunks      = null;
        /// <summary>
        /// Null until Options is read or AddChild stores one; it is written only when it holds at
        /// least one option, and both indexers return null while it is null.
        /// </summary>
        private Asn1ConfigurationOptions  configurationOptions  = null;
        /// <summary>
        /// Starts as null like the others despite the missing initializer; null leaves the element
        /// out of both outputs.
        /// </summary>
        private Asn1UnsignedInteger     informationChunkId;
        /// <summary>
        /// In the XML SerializeData overload this name is shadowed by the System.Version parameter,
        /// so the field must be reached as this.version there.
        /// </summary>
        private Asn1Utf8String          version             = null;
        /// <summary>
        /// Set through its property during parsing so indirected strings are enabled; null omits
        /// it.
        /// </summary>
        private Asn1Utf8String          description         = null;

        //------------------------------------------------------------------
        /// <summary>
        /// Defines the registration-data to be used for ASN1 generic element tags not explicitly tagged in a firmware file.
        /// </summary>
        //------------------------------------------------------------------
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 0x0F);

        //------------------------------------------------------------------
        private static readonly Asn1RegistrationData TargetIdRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0x00000000);
        /// <summary>
        /// Tags 0 to 5 give the serialization order; AddChild, ContextTypeMapping and both
        /// SerializeData overloads refer to these objects, so adding or renumbering one must be
        /// mirrored in all of them.
        /// </summary>
        private static readonly Asn1RegistrationData AssignedChunksRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 0x00000001);
        private static readonly Asn1RegistrationData ConfigurationOptionsRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 0x00000002);
        private static readonly Asn1RegistrationData InformationChunkIdRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0x00000003);
        private static readonly Asn1RegistrationData VersionRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0x00000004);
        private static readonly Asn1RegistrationData DescriptionRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0x00000005);

        //------------------------------------------------------------------
        /// <summary>
        /// This overloaded constructor initializes this object with the default registration data.
        /// </summary>
        //------------------------------------------------------------------
        public Asn1ConfigurationTargetId()
            : base(DefaultRegistrationData)
        {
            // The four optional fields stay null, so both serializers skip them until they are
            // set.
            this.targetId = new Asn1Utf8String();
            assignedChunks = new Asn1AssignedChunks();
        }

        //------------------------------------------------------------------
        /// <summary>
        /// This constructor initializes this object with the passed registration data.
        /// </summary>
        //------------------------------------------------------------------
        public Asn1ConfigurationTargetId(Asn1RegistrationData regData)
            : base(regData)
        {
            // Only the default application-class, constructed registration data is accepted; no
            // children are created, so every field waits for AddChild.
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
                // Rebuilt on every read. Three entries map to Asn1Utf8String, so only the tag
                // tells the target ID, version and description apart.
                Dictionary<Asn1RegistrationData, Type> contextTypeMapping = new Dictionary<Asn1RegistrationData, Type>();
                contextTypeMapping.Add(TargetIdRegData, typeof(Asn1Utf8String));
                contextTypeMapping.Add(AssignedChunksRegData, typeof(Asn1AssignedChunks));
                contextTypeMapping.Add(ConfigurationOptionsRegData, typeof(Asn1ConfigurationOptions));
                contextTypeMapping.Add(InformationChunkIdRegData, typeof(Asn1UnsignedInteger));
                contextTypeMapping.Add(VersionRegData, typeof(Asn1Utf8String));
                contextTypeMapping.Add(DescriptionRegData, typeof(Asn1Utf8String));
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
            // Each branch passes ValidateAddedChild an integer pair plus every field filled by
            // earlier branches, read at call time, so an optional predecessor that was never
            // parsed is passed as null. For example, a description following only the target ID
            // and chunks passes 2,5 with null for options, information chunk ID and version.
            // Version and Description are assigned through their properties so
            // IndirectedStringsAllowed is turned on.
            if (child.RegistrationData.Equals(TargetIdRegData))
                this.targetId = this.ValidateAddedChild<Asn1Utf8String>(child, childNo, 0, 0);
            else if (child.RegistrationData.Equals(AssignedChunksRegData))
                this.assignedChunks = this.ValidateAddedChild<Asn1AssignedChunks>(child, childNo, 1, 1, this.targetId);
            else if (child.RegistrationData.Equals(ConfigurationOptionsRegData))
                this.configurationOptions = this.ValidateAddedChild<Asn1ConfigurationOptions>(child, childNo, 2, 2, this.targetId, this.assignedChunks);
            else if (child.RegistrationData.Equals(InformationChunkIdRegData))
                this.informationChunkId = this.ValidateAddedChild<Asn1UnsignedInteger>(child, childNo, 2, 3, this.targetId, this.assignedChunks, this.configurationOptions);
            else if (child.RegistrationData.Equals(VersionRegData))
                this.Version = this.ValidateAddedChild<Asn1Utf8String>(child, childNo, 2, 4, this.targetId, this.assignedChunks, this.configurationOptions, this.informationChunkId);
            else if (child.RegistrationData.Equals(DescriptionRegData))
                this.Description = this.ValidateAddedChild<Asn1Utf8String>(child, childNo, 2, 5, this.targetId, this.assignedChunks, this.configurationOptions, this.informationChunkId, this.version);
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
            // Entries are in tag order, and the four optional ones may be null.
            Asn1Element[] children = new Asn1Element[] { this.targetId, this.assignedChunks, this.configurationOptions, this.informationChunkId, this.version, this.description };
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
            // The mandatory children go through SerializeChildData with their Empty instance,
            // while optional ones are written directly under their own tag only when present, so
            // the 0 to 5 order holds for whatever subset exists. An options list that exists but
            // is empty, as after merely reading Options, is skipped.
            this.SerializeChildData(this.targetId,                  Asn1Utf8String.Empty,                   TargetIdRegData,                firmwareWriter);
            this.SerializeChildData(this.assignedChunks,            Asn1AssignedChunks.Empty,               AssignedChunksRegData,          firmwareWriter);
      if (configurationOptions != null && configurationOptions.Items.Count > 0)
        this.configurationOptions.SerializeBinary(firmwareWriter,  ConfigurationOptionsRegData);
            if (this.informationChunkId != null)
                this.informationChunkId.SerializeBinary(firmwareWriter, InformationChunkIdRegData);
            if (this.version != null)
                this.version.SerializeBinary(firmwareWriter, VersionRegData);
            if (this.description != null)
                this.description.SerializeBinary(firmwareWriter, DescriptionRegData);
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Implements serialization of the element content to Xml.
        /// </summary>
      /// <param name="version">Passes the version field as located in the firmware-file-header of the currently processed firmware.</param>
        //------------------------------------------------------------------
        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            // Here version is the System.Version parameter passed on to every child, while
            // this.version is the version string field; each XmlTag is set just before writing so
            // children assigned from outside still get the expected element name.
            this.targetId.XmlTag = "TargetId";
            this.SerializeChildData(this.targetId,                  Asn1Utf8String.Empty,                   TargetIdRegData,                contentNode, version);
            this.SerializeChildData(this.assignedChunks,            Asn1AssignedChunks.Empty,               AssignedChunksRegData,          contentNode, version);
            if (configurationOptions != null && configurationOptions.Items.Count > 0)
              this.configurationOptions.SerializeXml(contentNode, version, ConfigurationOptionsRegData);
            if (this.informationChunkId != null)
            {
                this.informationChunkId.XmlTag = "InformationChunkId";
                this.informationChunkId.SerializeXml(contentNode, version, InformationChunkIdRegData);
            }
            if (this.version != null)
            {
                this.version.XmlTag = "Version";
                this.version.SerializeXml(contentNode, version, VersionRegData);
            }
            if (this.description != null)
            {
                this.description.XmlTag = "Description";
                this.description.SerializeXml(contentNode, version, DescriptionRegData);
            }
        }
        //------------------------------------------------------------------
        /// <summary>
        /// Overload this property to provide the Xml Tag to be used in the Xml serialization.
        /// </summary>
        //------------------------------------------------------------------
        protected override string XmlAsn1Tag
        {
            get { return "Configuration"; }
        }

        //------------------------------------------------------------------
        public Asn1Utf8String TargetId
        {
            get { return this.targetId; }
            set
            {
                if (value == null)
                  throw new ArgumentNullException("TargetId", "Mandatory fields must not be null!");
                this.targetId = value;
            }
        }

        //------------------------------------------------------------------
        public List<Asn1UnsignedInteger> ChunkIds
        {
            // Does not create the list, so it relies on the default constructor or parsing having
            // set assignedChunks.
            get { return this.assignedChunks.Items; }
        }

        //------------------------------------------------------------------
        public List<Asn1ConfigurationOption> Options
        {
            get
            {
              // Lazily creates an empty options list that callers can add to; the list is written
              // only once it holds an option.
              if (this.configurationOptions == null)
                this.configurationOptions = new Asn1ConfigurationOptions();
                return this.configurationOptions.Items;
            }
        }

        //------------------------------------------------------------------
        public Asn1UnsignedInteger InformationChunkId
        {
            get { return this.informationChunkId; }
            // Setting null removes the element from both outputs.
            set { this.informationChunkId = value; }
        }

        //------------------------------------------------------------------
        public Asn1Utf8String Version
        {
            get { return this.version; }

            set
            {
                // Null is accepted and omits the version; a non-null string is switched to allow
                // indirected strings, also when AddChild sets it during parsing.
                this.version = value;
                if (this.version != null)
                    this.version.IndirectedStringsAllowed = true;
            }
        }

        //------------------------------------------------------------------
        public Asn1Utf8String Description
        {
            get { return this.description; }
            set
            {
                this.description = value;
                if (this.description != null)
                    this.description.IndirectedStringsAllowed = true;
            }
        }

        //------------------------------------------------------------------
        public Asn1ConfigurationOption this[string name]
        {
            get
            {
                // Returns null when no options list exists; otherwise the first option whose
                // Name.Value equals the key by ordinal string comparison wins.
                if(this.configurationOptions != null)
                {
                    foreach (Asn1ConfigurationOption option in this.configurationOptions.Items)
                        if (option.Name.Value == name)
                            return option;
                }
                return null;
            }
        }

        //------------------------------------------------------------------
        public Asn1ConfigurationOption this[int index]
        {
            get
            {
                // With no options list, any index, even a negative one, yields null instead of an
                // exception; once a list exists, for example with two options, indices 0 and 1
                // succeed and 2 or -1 throw ArgumentOutOfRangeException.
                if (this.configurationOptions != null)
                {
                    if ((index < 0) || (index >= configurationOptions.Items.Count))
                        throw new ArgumentOutOfRangeException("index");

                    return this.configurationOptions[index];
                }
                return null;
            }
        }
    }
}
