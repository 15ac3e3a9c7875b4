/*
 * Models a parameterization option (application class, tag 20) as a name and a default value, both
 * UTF-8 strings. Unlike the sibling elements it uses no context tags. AddChild assigns children
 * purely by position, and both SerializeData overloads write the two strings in that order with
 * the plain Asn1Utf8String registration data, so order alone tells them apart. IsEmpty reports the
 * element as empty when neither string has a value, and Validate requires a non-empty name.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public class Asn1ParameterizationOption : Asn1ConstructedElementBase
    {
        #region constants

        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 20);

        #endregion // constants

        #region fields
        private Asn1Utf8String name;
        private Asn1Utf8String defaultValue;
        #endregion // fields

        #region properties

        public Asn1Utf8String Name
        {
            get
            {
                return name;
            }
            set
            {
                if (value == null) throw new ArgumentNullException("Name", "Mandatory fields must not be null!");
                name = value;
            }
        }

        public Asn1Utf8String DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                if (value == null) throw new ArgumentNullException("DefaultValue", "Mandatory fields must not be null!");
                defaultValue = value;
            }
        }


        #endregion // properties

        #region construction

        #region default constructor

        public Asn1ParameterizationOption()
            : base(DefaultRegistrationData)
        {
            name = new Asn1Utf8String();
            defaultValue = new Asn1Utf8String();
        }

        #endregion // default constructor

        #region registration data constructor

        public Asn1ParameterizationOption(Asn1RegistrationData regData)
            : base(regData)
        {

            // Any other registration data is refused; this path leaves both strings null for
            // AddChild.
            if (!DefaultRegistrationData.Equals(regData))
                throw new ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData), "regData");

        }

        #endregion // registration data constructor

        #endregion // construction

        #region overrides

        #region AddChild

        protected override void AddChild(int childNo, Asn1Element child)
        {
            // Every child must be a UTF-8 string; any other type, or null, raises an Exception
            // before the position is looked at.
            Asn1Utf8String utf8StringChild = child as Asn1Utf8String;
            if (utf8StringChild == null)
                throw new Exception(string.Format("{0}: Invalid child element encountered! Expected: {1}; Passed: {2}", this.GetType(), typeof(Asn1Utf8String), child == null ? "null" : child.GetType().ToString()));

            // Position decides the field: child 0 is the name and child 1 the default value. A
            // third child, childNo 2, raises an Exception reading Expected: 2; Currently added: 3.
            if (childNo == 0)
            {
                name = utf8StringChild;
            }
            else if (childNo == 1)
            {
                defaultValue = utf8StringChild;
            }
            else
            {
                throw new Exception(string.Format("{0}: Invalid number of child elements encountered! Expected: {1}; Currently added: {2}", this.GetType(), childNo, childNo + 1));
            }
        }

        #endregion // AddChild

        #region GetChildren

        protected override IList<Asn1Element> GetChildren()
        {
            return new Asn1Element[] { name, defaultValue };
        }

        #endregion // GetChildren

        #region IsEmpty

        /// <summary>
        /// True only when both strings are null or empty; for example, name "" with a null default
        /// value counts as empty, while name "x" does not.
        /// </summary>
        protected override bool IsEmpty => (name == null || string.IsNullOrEmpty(name.Value)) && (defaultValue == null || string.IsNullOrEmpty(defaultValue.Value));

        #endregion // IsEmpty

        #region SerializeData

        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            // Both strings use the generic UTF-8 registration data rather than context tags, so
            // swapping these two calls would swap the fields when AddChild reads them back by
            // position.
            SerializeChildData(name, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, firmwareWriter);
            SerializeChildData(defaultValue, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, firmwareWriter);
        }

        #endregion // SerializeData

        #region SerializeData (xml representation)

        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            // Sets the XML element names on the children before writing them.
            name.XmlTag = "Name";
            defaultValue.XmlTag = "DefaultValue";

            SerializeChildData(name, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, contentNode, version);
            SerializeChildData(defaultValue, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, contentNode, version);
        }

        #endregion // SerializeData

        /// <summary>
        /// Returns the first problem found: a null name, then a null default value, then an empty
        /// name; an empty default value is accepted.
        /// </summary>
        protected override Exception Validate()
        {
            if (name == null)
            {
                return new Asn1ValidationException(this, "Manadatory name parameter is null!");
            }
            if (defaultValue == null)
            {
                return new Asn1ValidationException(this, "Manadatory defaultValue parameter is null!");
            }
            if (string.IsNullOrEmpty(name.Value))
            {
                return new Asn1ValidationException(this, "name must not be null and empty!");
            }
            return null;
        }

        #region XmlAsn1Tag

        protected override string XmlAsn1Tag
        {
            get
            {
                return "Option";
            }
        }

        #endregion // XmlAsn1Tag

        #endregion // overrides
    }



}
