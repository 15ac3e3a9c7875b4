/*
 * Models one key and value pair of UTF-8 strings under application tag 13, with the key as child 0
 * and the value as child 1. Both are set through the Key and Value setters, which refuse null and
 * mark the strings as allowing indirected strings, whether the pair is built by hand or decoded.
 * Writing emits the key, then the value, with the default UTF-8 string tag and uses the shared
 * empty string for a missing part. Validate reports a missing key or value.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public class Asn1Information : Asn1ConstructedElementBase
    {
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(
            Asn1Class.Application,
            Asn1ContentType.Constructed,
            13);

        private Asn1Utf8String key;

        private Asn1Utf8String value;

        public Asn1Information()
            : base(DefaultRegistrationData)
        {
            // Going through the setters rather than the fields sets IndirectedStringsAllowed on
            // the new strings.
            Key = new Asn1Utf8String();
            Value = new Asn1Utf8String();
        }

        public Asn1Information(string key, string value)
            : this()
        {
            // Writes into the string objects created by this(), so both keep the
            // indirected-strings flag.
            this.key.Value = key;
            this.value.Value = value;
        }

        /// <summary>
        /// Decoding constructor: key and value stay null until AddChild supplies them, and the tag
        /// must be application, constructed, 13.
        /// </summary>
        public Asn1Information(Asn1RegistrationData regData)
            : base(regData)
        {
            var expectedRegData = DefaultRegistrationData;
            if (!expectedRegData.Equals(regData))
            {
                throw new ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData), "regData");
            }
        }

        /// <summary>
        ///     "Mandatory" key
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
                {
                    throw new ArgumentNullException("Key", "Mandatory fields must not be null!");
                }
                key = value;
                key.IndirectedStringsAllowed = true;
            }
        }

        /// <summary>
        ///     "Mandatory" value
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
                {
                    throw new ArgumentNullException("Value", "Mandatory fields must not be null!");
                }
                this.value = value;
                this.value.IndirectedStringsAllowed = true;
            }
        }

        protected override void AddChild(int childNo, Asn1Element child)
        {
            // Only UTF-8 strings are accepted: position 0 becomes the key, 1 the value, and a
            // third child is rejected. Because the setters are used, decoded strings also get
            // IndirectedStringsAllowed.
            var tChild = child as Asn1Utf8String;
            if (tChild == null)
            {
                throw new Exception(string.Format(
                    "{0}: Invalid child element encountered! Expected: {1}; Passed: {2}",
                    GetType(),
                    typeof(Asn1Utf8String),
                    child == null ? "null" : child.GetType().ToString()));
            }
            if (childNo == 0)
            {
                Key = tChild;
            }
            else if (childNo == 1)
            {
                Value = tChild;
            }
            else
            {
                throw new Exception(string.Format(
                    "{0}: Invalid number of child elements encountered! Expected: {1}; Currently added: {2}",
                    GetType(),
                    childNo,
                    childNo + 1));
            }
        }

        protected override IList<Asn1Element> GetChildren()
        {
            return new Asn1Element[] { key, value };
        }

        /// <summary>
        /// True when both parts are missing or hold null or empty text; one non-empty part makes
        /// the element non-empty.
        /// </summary>
        protected override bool IsEmpty
        {
            get
            {
                return (key == null || string.IsNullOrEmpty(key.Value))
                    && (value == null || string.IsNullOrEmpty(value.Value));
            }
        }

        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            // A missing part is written as Asn1Utf8String.Empty, so the key still comes first and
            // the value second.
            SerializeChildData(key, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, firmwareWriter);
            SerializeChildData(value, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, firmwareWriter);
        }

        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            key.XmlTag = "Key";
            value.XmlTag = "Value";
            SerializeChildData(key, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, contentNode, version);
            SerializeChildData(value, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, contentNode, version);
        }

        /// <summary>
        /// Returns the problem as an exception instead of throwing it, and null means valid; empty
        /// strings pass.
        /// </summary>
        protected override Exception Validate()
        {
            if (key == null)
            {
                return new Asn1ValidationException(this, "Manadatory key parameter is null!");
            }
            if (value == null)
            {
                return new Asn1ValidationException(this, "Manadatory value parameter is null!");
            }
            return null;
        }

        protected override string XmlAsn1Tag
        {
            get { return "Information"; }
        }
    }
}
