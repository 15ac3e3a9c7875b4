using System;
using System.Collections.Generic;
using System.Xml;
using PrireLin.Tools.XmlNodeHelper;
using PrireLin.Tools.FirmwareFileFramework;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    //------------------------------------------------------------------
    /// <summary>
    /// Provides a class for "FecExtConfigValueOption" ASN.1 element.
    /// </summary>
    //------------------------------------------------------------------
    public class Asn1ConfigurationOptionValue : Asn1ConstructedElementBase
    {
        /// <summary>
        /// Context tag 0 is the value text and tag 1 its assigned chunks; both are mandatory.
        /// </summary>
        private Asn1Utf8String      value           = null;
        private Asn1AssignedChunks  assignedChunks  = null;

        //------------------------------------------------------------------
        /// <summary>
        /// Defines the registration-data to be used for ASN1 generic element tags not explicitly tagged in a firmware file.
        /// </summary>
        //------------------------------------------------------------------
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 0x00000011);

        //------------------------------------------------------------------
        private static readonly Asn1RegistrationData ValueRegData          = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0x00000000);
        private static readonly Asn1RegistrationData AssignedChunksRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 0x00000001);

        //------------------------------------------------------------------
        /// <summary>
        /// This overloaded constructor initializes this object with the default registration data.
        /// </summary>
        //------------------------------------------------------------------
        public Asn1ConfigurationOptionValue()
            : base(DefaultRegistrationData)
        {
            // The default constructor creates both children, so a new value serializes without
            // extra setup.
            this.value = new Asn1Utf8String();
            this.assignedChunks = new Asn1AssignedChunks();
        }

        //------------------------------------------------------------------
        /// <summary>
        /// This constructor initializes this object with the passed registration data.
        /// </summary>
        //------------------------------------------------------------------
        public Asn1ConfigurationOptionValue(Asn1RegistrationData regData)
            : base(regData)
        {
            // Only the default registration data is accepted.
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
                // A new dictionary is built on every access.
                Dictionary<Asn1RegistrationData, Type> contextTypeMapping = new Dictionary<Asn1RegistrationData, Type>();
                contextTypeMapping.Add(ValueRegData, typeof(Asn1Utf8String));
                contextTypeMapping.Add(AssignedChunksRegData, typeof(Asn1AssignedChunks));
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
            // The value must be the first child, and the assigned chunks must come second, after
            // it.
            if (child.RegistrationData.Equals(ValueRegData))
                this.value = this.ValidateAddedChild<Asn1Utf8String>(child, childNo, 0, 0);
            else if (child.RegistrationData.Equals(AssignedChunksRegData))
                this.assignedChunks = this.ValidateAddedChild<Asn1AssignedChunks>(child, childNo, 1, 1, this.value);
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
            Asn1Element[] children = new Asn1Element[] { this.value, this.assignedChunks };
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
            // Both children are always written, and Empty stands in for a null field, so an option
            // value never loses a position in the sequence.
            this.SerializeChildData(this.value,          Asn1Utf8String.Empty,              ValueRegData,           firmwareWriter);
            this.SerializeChildData(this.assignedChunks, Asn1AssignedChunks.Empty,     AssignedChunksRegData,  firmwareWriter);
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Implements serialization of the element content to Xml.
        /// </summary>
      /// <param name="version">Passes the version field as located in the firmware-file-header of the currently processed firmware.</param>
        //------------------------------------------------------------------
        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            // The value must not be null here because its tag is set before it is written.
            this.value.XmlTag = "Value";
            this.SerializeChildData(this.value,          Asn1Utf8String.Empty,              ValueRegData,           contentNode, version);
            this.SerializeChildData(this.assignedChunks, Asn1AssignedChunks.Empty,     AssignedChunksRegData,  contentNode, version);
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Overload this property to provide the Xml Tag to be used in the Xml serialization.
        /// </summary>
        //------------------------------------------------------------------
        protected override string XmlAsn1Tag
        {
            // Elements of this type appear in XML under "OptionValue".
            get { return "OptionValue"; }
        }

        //------------------------------------------------------------------
        public Asn1Utf8String Value
        {
            get { return this.value; }
            set
            {
                // The value text is mandatory, so null is refused.
                if (value == null)
                    throw new ArgumentNullException("Value", "Mandatory fields must not be null!");
                this.value = value;
            }
        }

        //------------------------------------------------------------------
        public List<Asn1UnsignedInteger> ChunkIds
        {
            // Returns the live chunk list with no null check.
            get { return this.assignedChunks.Items; }
        }
    }
}
