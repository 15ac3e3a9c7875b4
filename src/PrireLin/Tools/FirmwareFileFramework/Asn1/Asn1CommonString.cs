/*
 * Models a constructed ASN.1 element (application class, tag 24) that holds a string identifier,
 * its default text and an optional list of localized texts keyed by LCID. Decoding goes through
 * AddChild, which places each child in a field by its context-specific tag 0, 1 or 2. The two
 * SerializeData overloads write the binary and XML forms using the same tags in the same order.
 * Validate returns, rather than throws, the first missing or empty mandatory field. The default
 * constructor fills the identifier and default text with empty strings, while the registration
 * data constructor leaves every field null for AddChild to fill.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public class Asn1CommonString : Asn1ConstructedElementBase
    {
        #region constants

        /// <summary>
        /// Tag of the element itself; the regData constructor refuses any other value.
        /// </summary>
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 24);

        /// <summary>
        /// Context-specific tags 0 to 2 mark the children inside this element; AddChild,
        /// ContextTypeMapping and both SerializeData overloads key on these same three values.
        /// </summary>
        private static readonly Asn1RegistrationData IdentifierRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0);
        private static readonly Asn1RegistrationData DefaultTextRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 1);
        private static readonly Asn1RegistrationData LocalizationsRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 2);

        #endregion // constants

        #region fields
        private Asn1Utf8String identifier;
        private Asn1Utf8String defaultText;
        /// <summary>
        /// Stays null until the Localizations getter or AddChild creates it; the serializers and
        /// the LCID index check for null before using it.
        /// </summary>
        private Asn1Localizations localizations;
        #endregion // fields


        #region properties
        public Asn1Utf8String Identifier
        {
            get
            {
                return identifier;
            }
            set
            {
                // Null is refused here but an empty string is accepted; only Validate rejects an
                // empty identifier.
                if (value == null) throw new ArgumentNullException("Identifier", "Mandatory fields must not be null!");
                identifier = value;
            }
        }

        public Asn1Utf8String DefaultText
        {
            get
            {
                return defaultText;
            }
            set
            {
                if (value == null) throw new ArgumentNullException("DefaultText", "Mandatory fields must not be null!");
                defaultText = value;
            }
        }

        public List<Asn1Localization> Localizations
        {
            get
            {
                // Creates the container on first read so callers can add to the returned list
                // directly; the list returned is the live Items list, so changes go into this
                // element.
                if (localizations == null)
                {
                    localizations = new Asn1Localizations();
                }
                return localizations.Items;
            }
        }

        #region index operator

        /// <summary>
        /// Returns the text of the first localization, in list order, whose Lcid value equals
        /// lcid.Value. Returns null when no entry matches or no localizations exist. Reading this
        /// never creates the container, unlike the Localizations property.
        /// </summary>
        public Asn1Utf8String this[Asn1UnsignedInteger lcid]
        {
            get
            {
                if (localizations != null)
                {
                    foreach (Asn1Localization localization in localizations.Items)
                    {
                        if (localization.Lcid.Value == lcid.Value)
                        {
                            return localization.Text;
                        }
                    }
                }
                return null;
            }
        }

        #endregion // index operator

        #endregion // properties

        #region construction

        #region default constructor

        public Asn1CommonString()
            : base(DefaultRegistrationData)
        {
            // Only the two mandatory strings are created here; localizations stays null and is
            // left out of the output until items are added.
            identifier = new Asn1Utf8String();
            defaultText = new Asn1Utf8String();
        }

        #endregion // default constructor

        #region registration data constructor

        public Asn1CommonString(Asn1RegistrationData regData)
            : base(regData)
        {

            // This constructor leaves all three fields null, so they must be filled through
            // AddChild before Validate or serialization.
            if (!DefaultRegistrationData.Equals(regData))
                throw new ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData), "regData");

        }

        #endregion // registration data constructor

        #endregion // construction

        #region overrides

        #region ContextTypeMapping

        /// <summary>
        /// Builds a new dictionary on each read, pairing each context-specific tag with the element
        /// type that belongs to it.
        /// </summary>
        protected override Dictionary<Asn1RegistrationData, Type> ContextTypeMapping
        {
            get
            {
                Dictionary<Asn1RegistrationData, Type> result = new Dictionary<Asn1RegistrationData, Type>();
                result.Add(IdentifierRegData, typeof(Asn1Utf8String));
                result.Add(DefaultTextRegData, typeof(Asn1Utf8String));
                result.Add(LocalizationsRegData, typeof(Asn1Localizations));
                return result;
            }
        }

        #endregion // ContextTypeMapping

        #region AddChild

        protected override void AddChild(int childNo, Asn1Element child)
        {
            // The child is matched by its registration data, not by position; each call passes
            // childNo, the tag number twice, and the fields of all lower tags to
            // ValidateAddedChild.
            if (child.RegistrationData.Equals(IdentifierRegData))
            {
                identifier = ValidateAddedChild<Asn1Utf8String>(child, childNo, 0, 0);
            }
            else if (child.RegistrationData.Equals(DefaultTextRegData))
            {
                defaultText = ValidateAddedChild<Asn1Utf8String>(child, childNo, 1, 1, identifier);
            }
            else if (child.RegistrationData.Equals(LocalizationsRegData))
            {
                localizations = ValidateAddedChild<Asn1Localizations>(child, childNo, 2, 2, identifier, defaultText);
            }
            else
            {
                // Any tag other than the three context tags is rejected with a plain Exception
                // that names this type and the child's type.
                throw new Exception(string.Format("{0}: Invalid child element encountered! Passed: {1}", this.GetType(), child == null ? "null" : child.GetType().ToString()));
            }
        }

        #endregion // AddChild

        #region GetChildren

        protected override IList<Asn1Element> GetChildren()
        {
            // Order follows tags 0, 1, 2; localizations may be null in this array.
            return new Asn1Element[] { identifier, defaultText, localizations };
        }

        #endregion // GetChildren

        #region SerializeData

        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            SerializeChildData(identifier, Asn1Utf8String.Empty, IdentifierRegData, firmwareWriter);
            SerializeChildData(defaultText, Asn1Utf8String.Empty, DefaultTextRegData, firmwareWriter);
            // Localizations are written only when the list exists and holds at least one entry, so
            // an empty list and a never-created one give the same output.
            if (localizations != null && localizations.Items.Count > 0)
            {
                localizations.SerializeBinary(firmwareWriter, LocalizationsRegData);
            }
        }

        #endregion // SerializeData

        #region SerializeData (xml representation)

        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            // XML element names for the two strings are set on the child objects just before
            // writing.
            identifier.XmlTag = "Identifer";
            defaultText.XmlTag = "DefaultText";

            SerializeChildData(identifier, Asn1Utf8String.Empty, IdentifierRegData, contentNode, version);
            SerializeChildData(defaultText, Asn1Utf8String.Empty, DefaultTextRegData, contentNode, version);
            if (localizations != null && localizations.Items.Count > 0)
            {
                localizations.SerializeXml(contentNode, version, LocalizationsRegData);
            }
        }

        #endregion // SerializeData

        /// <summary>
        /// Checks run in order and return the first failure; a null identifier is reported before
        /// an empty one, and localizations are optional so they are not checked.
        /// </summary>
        protected override Exception Validate()
        {
            if (identifier == null)
            {
                return new Asn1ValidationException(this, "Manadatory identifier parameter is null!");
            }
            if (defaultText == null)
            {
                return new Asn1ValidationException(this, "Manadatory defaultText parameter is null!");
            }
            if (string.IsNullOrEmpty(identifier.Value))
            {
                return new Asn1ValidationException(this, "Identifier must not be null and empty!");
            }
            return null;
        }

        #region XmlAsn1Tag

        protected override string XmlAsn1Tag
        {
            get
            {
                return "CommonString";
            }
        }

        #endregion // XmlAsn1Tag

        #endregion // overrides
    }

}
