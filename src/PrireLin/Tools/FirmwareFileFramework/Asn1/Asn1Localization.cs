/*
 * Holds one localization entry as a constructed ASN.1 element with two children, an unsigned
 * integer LCID and a UTF-8 text. On reading, AddChild routes each child into a field by its
 * registration data. On writing, binary and XML output both emit the LCID and then the text under
 * their default registration data. Validate and ShallBeSerialized both rely on the LCID field
 * being set.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// One translation, pairing an LCID with its text, encoded as application tag 25.
    /// </summary>
    public class Asn1Localization : Asn1ConstructedElementBase
    {
        #region constants

        /// <summary>
        /// The registration-data constructor compares against this value, so this class can only be
        /// built for application tag 25 as a constructed element.
        /// </summary>
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 25);

        #endregion // constants

        #region fields
        private Asn1UnsignedInteger lcid;
        private Asn1Utf8String text;
        #endregion // fields


        #region properties
        public Asn1UnsignedInteger Lcid
        {
            get
            {
                return lcid;
            }
            set
            {
                // Because the setter refuses null, the LCID can only be null after the
                // registration-data constructor and before an LCID child is added.
                if (value == null) throw new ArgumentNullException("Lcid", "Mandatory fields must not be null!");
                lcid = value;
            }
        }

        public Asn1Utf8String Text
        {
            get
            {
                return text;
            }
            set
            {
                if (value == null) throw new ArgumentNullException("Text", "Mandatory fields must not be null!");
                text = value;
            }
        }
        #endregion // properties

        #region construction

        #region default constructor

        public Asn1Localization()
            : base(DefaultRegistrationData)
        {
            // Both fields start as fresh elements, so a default instance passes Validate and is
            // serialized.
            lcid = new Asn1UnsignedInteger();
            text = new Asn1Utf8String();
        }

        #endregion // default constructor

        #region registration data constructor

        public Asn1Localization(Asn1RegistrationData regData)
            : base(regData)
        {

            // The base constructor has already run with regData, and any other class, content type
            // or tag number then throws ArgumentException.
            if (!DefaultRegistrationData.Equals(regData))
                throw new ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData), "regData");
            // Only the text is created here and the LCID is left null. If no LCID child is added
            // afterwards, ShallBeSerialized returns false and Validate reports the missing LCID.
            text = new Asn1Utf8String();

        }

        #endregion // registration data constructor

        #endregion // construction

        #region overrides

        #region ContextTypeMapping

        /// <summary>
        /// Declares context tags 0 and 1, which AddChild accepts as well as each child type's
        /// default registration data; SerializeData writes the default registration data.
        /// </summary>
        protected override Dictionary<Asn1RegistrationData, Type> ContextTypeMapping
        {
            get
            {
                // A new dictionary is built on every read of this property, so callers cannot
                // change a shared mapping.
                Dictionary<Asn1RegistrationData, Type> result = new Dictionary<Asn1RegistrationData, Type>();
                result.Add(new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0), typeof(Asn1UnsignedInteger));
                result.Add(new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 1), typeof(Asn1Utf8String));
                return result;
            }
        }

        #endregion // ContextTypeMapping

        #region AddChild

        /// <summary>
        /// Children are told apart by type or context tag, so there must be exactly one integer and
        /// one string, with the integer first.
        /// </summary>
        protected override void AddChild(int childNo, Asn1Element child)
        {
            // Either the integer's universal registration data or context tag 0 selects the LCID,
            // so both encodings read into the same field.
            if (child.RegistrationData.Equals(Asn1UnsignedInteger.DefaultRegistrationData) || child.RegistrationData.Equals(new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0)))
            {
                lcid = ValidateAddedChild<Asn1UnsignedInteger>(child, childNo, 0, 0);
            }
            else if (child.RegistrationData.Equals(Asn1Utf8String.DefaultRegistrationData) || child.RegistrationData.Equals(new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 1)))
            {
                // The LCID read so far is passed along as an extra argument to the validation of
                // the text child.
                text = ValidateAddedChild<Asn1Utf8String>(child, childNo, 1, 1, lcid);
            }
            else
            {
                throw new Exception(string.Format("{0}: Invalid child element encountered! Passed: {1}", this.GetType(), child == null ? "null" : child.GetType().ToString()));
            }
        }

        #endregion // AddChild

        #region GetChildren

        protected override IList<Asn1Element> GetChildren()
        {
            // The order here, LCID then text, matches the order in which SerializeData writes the
            // children.
            return new Asn1Element[] { lcid, text };
        }

        #endregion // GetChildren

        /// <summary>
        /// An entry with no LCID is left out of the output altogether.
        /// </summary>
        protected override bool ShallBeSerialized
        {
            get
            {
                return lcid != null;
            }
        }

        #region SerializeData

        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            // A null empty value means the LCID is always written, even when it is zero, because a
            // zero LCID is still meaningful.
            SerializeChildData(lcid, null, Asn1UnsignedInteger.DefaultRegistrationData, firmwareWriter);
            // Unlike the LCID, the text is passed Asn1Utf8String.Empty as its empty value rather
            // than null.
            SerializeChildData(text, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, firmwareWriter);
        }

        #endregion // SerializeData

        #region SerializeData (xml representation)

        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            // The child tags are set on each XML write, so the child nodes are named Lcid and Text
            // whatever tags the children carried before.
            lcid.XmlTag = "Lcid";
            text.XmlTag = "Text";

            SerializeChildData(lcid, null, Asn1UnsignedInteger.DefaultRegistrationData, contentNode, version);
            SerializeChildData(text, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, contentNode, version);
        }

        #endregion // SerializeData

        protected override Exception Validate()
        {
            if (lcid == null)
            {
                // The LCID is checked first, so when both fields are null only the LCID error is
                // returned.
                return new Asn1ValidationException(this, "Manadatory lcid parameter is null!");
            }
            if (text == null)
            {
                return new Asn1ValidationException(this, "Manadatory text parameter is null!");
            }
            // Returning null rather than throwing tells the caller that the element is valid.
            return null;
        }

        #region XmlAsn1Tag

        protected override string XmlAsn1Tag
        {
            get
            {
                // Gives the name under which this element appears in XML.
                return "Localization";
            }
        }

        #endregion // XmlAsn1Tag

        #endregion // overrides
    }


}
