/*
 * Models one metadata entry under application tag 11: an unsigned integer key as child 0, followed
 * by a value that may be any ASN.1 element as child 1. Public construction requires both parts,
 * while the private constructor serves decoding, where AddChild fills the fields directly.
 * Validate lets keys from UserOffset upward through unchecked but requires smaller keys to be
 * named members of Asn1MetaData.Keys other than Reserved.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public class Asn1KeyValue : Asn1ConstructedElementBase
    {
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(
            Asn1Class.Application,
            Asn1ContentType.Constructed,
            11);

        private Asn1UnsignedInteger key;

        private Asn1Element value;

        public Asn1KeyValue(Asn1UnsignedInteger key, Asn1Element value)
            : base(DefaultRegistrationData)
        {
            // Goes through the setters, so a null key or value throws here.
            Key = key;
            Value = value;
        }

        private Asn1KeyValue(Asn1RegistrationData regData)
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
        public Asn1UnsignedInteger Key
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
            }
        }

        /// <summary>
        ///     "Mandatory" value
        /// </summary>
        public Asn1Element Value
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
            }
        }

        protected override void AddChild(int childNo, Asn1Element child)
        {
            if (childNo == 0)
            {
                // The key is accepted only at position 0. The value may be any element, but it
                // must be at position 1 with the key already present, since the count of non-null
                // earlier children must equal 1.
                key = ValidateAddedChild<Asn1UnsignedInteger>(child, childNo, 0, 0);
            }
            else if (childNo == 1)
            {
                value = ValidateAddedChild<Asn1Element>(child, childNo, 1, 1, key);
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
            return new[] { key, value };
        }

        /// <summary>
        /// An entry that is missing either part is reported as not to be written.
        /// </summary>
        protected override bool ShallBeSerialized
        {
            get
            {
                return (key != null && value != null);
            }
        }

        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            // The key is written with the default unsigned integer tag, while the value keeps its
            // own tag.
            key.SerializeBinary(firmwareWriter, Asn1UnsignedInteger.DefaultRegistrationData);
            value.SerializeBinary(firmwareWriter);
        }

        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            if (value != null)
            {
                value.XmlTag = "Value";
            }
            key.XmlTag = "Key";
            key.SerializeXml(contentNode, version, Asn1UnsignedInteger.DefaultRegistrationData);
            value.SerializeXml(contentNode, version);
        }

        /// <summary>
        /// Returns the first problem found as an exception, or null when the entry is valid.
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
            // Example: key 3 (SvnRevision) passes, while key 6 and key 0 fail, since 6 is not a
            // member and 0 is excluded; any key from 0x10000 (65536) up passes without this check.
            if (key.Value < (ulong)Asn1MetaData.Keys.UserOffset)
            {
                if (key.Value == 0 || !Enum.IsDefined(typeof(Asn1MetaData.Keys), key.Value))
                {
                    return new Asn1ValidationException(this, string.Format("Unknown predefined key value! ({0})", key.Value));
                }
            }
            return null;
        }

        protected override string XmlAsn1Tag
        {
            get { return "MetaKeyValue"; }
        }
    }
}
