/*
 * Models a constructed ASN.1 element (application class, tag 24) holding a mandatory identifier
 * string, a default text and an optional list of per-LCID localized texts. With the default
 * constructor the two strings start empty. With the registration-data constructor used in
 * decoding, the fields stay null until AddChild fills them from context-specific children tagged
 * 0, 1 and 2. The fields are written back out in that order as binary or XML, and Validate reports
 * a missing or empty identifier.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public class Asn1CommonString : Asn1ConstructedElementBase
    {
        private Asn1Utf8String identifier;

        public Asn1Utf8String Identifier
        {
            get
            {
                return identifier;
            }
            set
            {
                // Refusing null keeps callers from clearing a mandatory field; Validate still
                // checks for null because decoded instances start without one.
                if( value == null )
                {
                    throw new ArgumentNullException( "Identifier", "Mandatory fields must not be null!" );
                }
                identifier = value;
            }
        }

        private Asn1Utf8String defaultText;

        public Asn1Utf8String DefaultText
        {
            get
            {
                return defaultText;
            }
            set
            {
                if( value == null )
                {
                    throw new ArgumentNullException( "DefaultText", "Mandatory fields must not be null!" );
                }
                defaultText = value;
            }
        }

        private Asn1Localizations localizations;

        /// <summary>
        /// The container is created on first read so callers can add items to the returned list
        /// directly; that same list is what gets serialized.
        /// </summary>
        public List<Asn1Localization> Localizations
        {
            get
            {
                if( localizations == null ) localizations = new Asn1Localizations();
                return localizations.Items;
            }
        }

        /// <summary>
        /// Linear search by numeric LCID value that returns the text of the first matching
        /// localization. It returns null when none matches or no localizations exist, and unlike
        /// Localizations it never creates the container.
        /// </summary>
        public Asn1Utf8String this[Asn1UnsignedInteger lcid]
        {
            get
            {
                if( localizations != null )
                {
                    foreach( Asn1Localization l in localizations.Items )
                    {
                        if( l.Lcid.Value == lcid.Value ) return l.Text;
                    }
                }
                return null;
            }
        }

        public Asn1CommonString()
            : base( DefaultRegistrationData )
        {
            identifier = new Asn1Utf8String();
            defaultText = new Asn1Utf8String();
        }

        /// <summary>
        /// Decoding path: only the default registration data is accepted, and the fields are left
        /// null for AddChild to set.
        /// </summary>
        public Asn1CommonString( Asn1RegistrationData regData )
            : base( regData )
        {
            if( !DefaultRegistrationData.Equals( regData ) )
                throw new ArgumentException( string.Format( "Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData ), "regData" );
        }

        /// <summary>
        /// Maps each context tag to the element type used to decode it; a new dictionary is built
        /// on every read.
        /// </summary>
        protected override Dictionary<Asn1RegistrationData, Type> ContextTypeMapping
        {
            get
            {
                Dictionary<Asn1RegistrationData, Type> retVal =
                    new Dictionary<Asn1RegistrationData, Type>();
                retVal.Add( IdentifierRegData, typeof( Asn1Utf8String ) );
                retVal.Add( DefaultTextRegData, typeof( Asn1Utf8String ) );
                retVal.Add( LocalizationsRegData, typeof( Asn1Localizations ) );
                return retVal;
            }
        }

        /// <summary>
        /// Dispatches by the child's registration data. Each branch passes ValidateAddedChild the
        /// child number, the position numbers 0, 1 or 2, and the fields set by earlier branches.
        /// Any other registration data throws.
        /// </summary>
        protected override void AddChild( int childNo, Asn1Element child )
        {
            Asn1RegistrationData regData = child.RegistrationData;
            if( regData.Equals( IdentifierRegData ) )
            {
                identifier = ValidateAddedChild<Asn1Utf8String>( child, childNo, 0, 0 );
            }
            else if( regData.Equals( DefaultTextRegData ) )
            {
                defaultText = ValidateAddedChild<Asn1Utf8String>( child, childNo, 1, 1, identifier );
            }
            else if( regData.Equals( LocalizationsRegData ) )
            {
                localizations = ValidateAddedChild<Asn1Localizations>( child, childNo, 2, 2, identifier, defaultText );
            }
            else
            {
                throw new Exception( string.Format( "{0}: Invalid child element encountered! Passed: {1}", GetType(), ( ( child == null ) ? "null" : child.GetType().ToString() ) ) );
            }
        }

        /// <summary>
        /// Fixed order: identifier, default text, localizations. Localizations is null unless it
        /// was decoded or touched through the Localizations property.
        /// </summary>
        protected override IList<Asn1Element> GetChildren()
        {
            return new Asn1Element[]
                       {
                           identifier,
                           defaultText,
                           localizations
                       };
        }

        protected override void SerializeData( FirmwareWriter firmwareWriter )
        {
            SerializeChildData( identifier, Asn1Utf8String.Empty, IdentifierRegData, firmwareWriter );
            SerializeChildData( defaultText, Asn1Utf8String.Empty, DefaultTextRegData, firmwareWriter );
            // Localizations are written only when present and non-empty, so a never-touched list
            // and an empty one produce the same output.
            if( localizations != null && localizations.Items.Count > 0 ) localizations.SerializeBinary( firmwareWriter, LocalizationsRegData );
        }

        protected override void SerializeData( XmlNode contentNode, Version version )
        {
            // The XML tag names are set on the child strings right before writing, so they also
            // apply to children that came from decoding.
            identifier.XmlTag = "Identifer";
            defaultText.XmlTag = "DefaultText";
            SerializeChildData( identifier, Asn1Utf8String.Empty, IdentifierRegData, contentNode, version );
            SerializeChildData( defaultText, Asn1Utf8String.Empty, DefaultTextRegData, contentNode, version );
            if( localizations != null && localizations.Items.Count > 0 ) localizations.SerializeXml( contentNode, version, LocalizationsRegData );
        }

        /// <summary>
        /// Returns the problem as an exception instead of throwing, and null means valid. The
        /// default text may be empty; only the identifier must have content.
        /// </summary>
        protected override Exception Validate()
        {
            if( identifier == null )
                return new Asn1ValidationException( this, "Manadatory identifier parameter is null!" );
            if( defaultText == null )
                return new Asn1ValidationException( this, "Manadatory defaultText parameter is null!" );

            if( string.IsNullOrEmpty( identifier.Value ) )
                return new Asn1ValidationException( this, "Identifier must not be null and empty!" );

            return null;
        }

        protected override string XmlAsn1Tag
        {
            get { return "CommonString"; }
        }

        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData( Asn1Class.Application, Asn1ContentType.Constructed, 24 );

        /// <summary>
        /// Context tags 0, 1 and 2 must stay in step with ContextTypeMapping, AddChild and the
        /// serialize order.
        /// </summary>
        private static readonly Asn1RegistrationData IdentifierRegData = new Asn1RegistrationData( Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0 );
        private static readonly Asn1RegistrationData DefaultTextRegData = new Asn1RegistrationData( Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 1 );
        private static readonly Asn1RegistrationData LocalizationsRegData = new Asn1RegistrationData( Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 2 );
    }
}
