// !!!
// Generated file. DO NOT edit! Instead change template and re-generate!
// !!!
using System;  
using System.Collections.Generic;  
using System.Linq;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// 
    /// ASN1 - Object identifier: 1.3.6.1.4.1.21848.2.1.17102
    /// 
    public class Asn1Information : Asn1ConstructedElementBase
    {    
        #region Constants



        /// 
        /// Default registration data of this type
        /// 
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 13);        



        #endregion
        #region Fields
        
        private Asn1Utf8String key;

        
        private Asn1Utf8String value;

        
        #endregion
        #region Properties
        
        /// <summary>
        /// Key of the information
        /// </summary>
        public Asn1Utf8String Key
        {
            get
            {
                return key;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Key", "Mandatory fields must not be null!");
                key = value;
                key.IndirectedStringsAllowed = true;
            }
        }

        /// <summary>
        /// Value of the information
        /// </summary>
        public Asn1Utf8String Value
        {
            get
            {
                return value;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Value", "Mandatory fields must not be null!");
                this.value = value;
                this.value.IndirectedStringsAllowed = true;
            }
        }
        

        #endregion
        #region Methods
        /// 
        /// Constructor -> Used for normal instantiation (from code or serialization automatism for sequences)
        /// 
        public Asn1Information() : base(DefaultRegistrationData) 
        {
            this.Key = new Asn1Utf8String();
            this.Value = new Asn1Utf8String();   
        }
        
        /// <summary>
        /// Constructor -> Used when the type config needs to be passed AND the passed config does not need to be a mandatory one
        /// </summary>
        /// <param name="regData">Registration data (identifier etc.) for the new element</param>
        public Asn1Information(Asn1RegistrationData regData)
            : base(regData)
        {
            Asn1RegistrationData dataRequired = DefaultRegistrationData;
            if (!dataRequired.Equals(regData))
                throw new ArgumentException(String.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData), "regData");
        }

        /// <summary>
        /// Constructor -> Creates a new information instance with the given key and values
        /// </summary>
        /// <param name="key">The key of the information</param>
        /// <param name="value">The value of the information</param>
        public Asn1Information(string key, string value)
            : this()
        {
            this.key.Value = key;
            this.value.Value = value;
        }

        protected override void AddChild(int childNo, Asn1Element child)
        {
            Asn1Utf8String utf8 = child as Asn1Utf8String;

            if (utf8 == null)
                throw new Exception(String.Format("{0}: Invalid child element encountered! Expected: {1}; Passed: {2}", this.GetType(), typeof(Asn1UnsignedInteger), child == null ? "null" : child.GetType().ToString()));
            else
            {
                switch (childNo)
                {
                    case 0:
                        this.Key = utf8;
                        break;
                    case 1:
                        this.Value = utf8;
                        break;
                    default:
                        throw new Exception(String.Format("{0}: Invalid number of child elements encountered! Expected: {1}; Currently added: {2}", this.GetType(), childNo, childNo + 1));
                }
            }
        }

        protected override IList<Asn1Element> GetChildren()
        {
            return new Asn1Element[] { this.key, this.value };
        }
        

        /// <summary>
        /// Serialize method for binary mode - serializes the data of the Asn1PrimitiveElement. Typically called within the base SerializeBinary.
        /// </summary>
        /// <param name="firmwareWriter">Writer (with binary stream) for firmware writing</param>
        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {         
            this.SerializeChildData(this.key, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, firmwareWriter);
            this.SerializeChildData(this.value, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, firmwareWriter);             
        }
        
        /// <summary>
        /// Serialize method for XML mode - serializes the data of the Asn1PrimitiveElement. Typically called within the base SerializeXml.
        /// </summary>
        /// <param name="contentNode">XML content node to append for this element</param>
        /// <param name="version">Target version for serialization</param>
        protected override void SerializeData(XmlNode contentNode, Version version)
        {         
            this.key.XmlTag = "Key";
            this.value.XmlTag = "Value";

            this.SerializeChildData(this.key, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, contentNode, version);
			this.SerializeChildData(this.value, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, contentNode, version);             
        }

        protected override Exception Validate()
        {
            if (this.key == null)
                return new Asn1ValidationException(this, "Manadatory key parameter is null!");
            if (this.value == null)
                return new Asn1ValidationException(this, "Manadatory value parameter is null!");

            return null;
        }
        #endregion

        /// <summary>
        /// Returns if empty (if the cust is the default one or all fields contains an empty values.
        /// </summary>
        protected override bool IsEmpty
        {
            get
            {
                if (this.key == null || string.IsNullOrEmpty(this.key.Value))
                {
                    if (this.value == null)
                        return true;
                    else
                        return string.IsNullOrEmpty(this.value.Value);
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns the XML Tag attribute (if not XmlTag has been set)
        /// </summary>
        protected override string XmlAsn1Tag
        {
            get { return "Information"; }
        }
    }
}
