/*
 * Asn1Localization is a constructed ASN.1 element that pairs an unsigned language id with a UTF-8
 * text. When decoding, the base class resolves children through ContextTypeMapping and hands each
 * one to AddChild, which stores it by its tag. When encoding, the two children are written in
 * id-then-text order, either to binary or to XML. The default constructor fills both fields with
 * empty values, while the registration-data constructor leaves them null until decoding adds the
 * children.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// One translation: a language id paired with its text.
    /// </summary>
    public class Asn1Localization : Asn1ConstructedElementBase
    {
        /// <summary>
        /// This is null only between the registration-data constructor and the point where AddChild
        /// stores the decoded id, because the setter never accepts null.
        /// </summary>
        private Asn1UnsignedInteger lcid;

        public Asn1UnsignedInteger Lcid
        {
            get
            {
                return lcid;
            }
            set
            {
                // Rejecting null here means that, once set through the property, Validate and both
                // serializers always find a value.
                if( value == null )
                {
                    throw new ArgumentNullException( "Lcid", "Mandatory fields must not be null!" );
                }
                lcid = value;
            }
        }

        private Asn1Utf8String text;

        public Asn1Utf8String Text
        {
            get
            {
                return text;
            }
            set
            {
                if( value == null )
                {
                    throw new ArgumentNullException( "Text", "Mandatory fields must not be null!" );
                }
                text = value;
            }
        }

        public Asn1Localization()
            : base( DefaultRegistrationData )
        {
            // Empty children give a new instance two complete fields, so Validate passes before
            // any value is assigned.
            lcid = new Asn1UnsignedInteger();
            text = new Asn1Utf8String();
        }

        /// <summary>
        /// Decoding uses this constructor, and any registration other than DefaultRegistrationData
        /// is refused with ArgumentException.
        /// </summary>
        public Asn1Localization( Asn1RegistrationData regData )
            : base( regData )
        {
            if( !DefaultRegistrationData.Equals( regData ) )
                throw new ArgumentException( string.Format( "Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData ), "regData" );
        }

        protected override Dictionary<Asn1RegistrationData, Type> ContextTypeMapping
        {
            get
            {
                Dictionary<Asn1RegistrationData, Type> retVal =
                    new Dictionary<Asn1RegistrationData, Type>();
                // Both children use plain context tags 0 and 1 instead of named fields, and
                // AddChild accepts these tags as well as the primitive types' default registration
                // data; the two must agree for decoding to work.
                retVal.Add( new Asn1RegistrationData( Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0 ), typeof( Asn1UnsignedInteger ) );
                retVal.Add( new Asn1RegistrationData( Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 1 ), typeof( Asn1Utf8String ) );
                return retVal;
            }
        }

        protected override void AddChild( int childNo, Asn1Element child )
        {
            Asn1RegistrationData regData = child.RegistrationData;
            // Matching is by tag, while the position arguments still enforce id-before-text order.
            if( regData.Equals( Asn1UnsignedInteger.DefaultRegistrationData ) || regData.Equals( new Asn1RegistrationData( Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0 ) ) )
            {
                lcid = ValidateAddedChild<Asn1UnsignedInteger>( child, childNo, 0, 0 );
            }
            else if( regData.Equals( Asn1Utf8String.DefaultRegistrationData ) || regData.Equals( new Asn1RegistrationData( Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 1 ) ) )
            {
                // Text is matched after lcid because AddChild checks the unsigned-integer tags
                // first, so a tag matching both would go to lcid.
                text = ValidateAddedChild<Asn1Utf8String>( child, childNo, 1, 1, lcid );
            }
            else
            {
                throw new Exception( string.Format( "{0}: Invalid child element encountered! Passed: {1}", GetType(), ( ( child == null ) ? "null" : child.GetType().ToString() ) ) );
            }
        }

        protected override IList<Asn1Element> GetChildren()
        {
            // The array order is the same id-then-text order that SerializeData writes.
            return new Asn1Element[] { lcid, text };
        }

        protected override bool ShallBeSerialized
        {
            get
            {
                // An entry without a language id is skipped on output rather than written
                // incomplete.
                return lcid != null;
            }
        }

        protected override void SerializeData( FirmwareWriter firmwareWriter )
        {
            // The null Empty value means the language id has no default, so it is written even
            // when zero.
            SerializeChildData( lcid, null, Asn1UnsignedInteger.DefaultRegistrationData, firmwareWriter );
            // Text is compared with Asn1Utf8String.Empty, whereas the id has no empty value, so
            // the two children can be treated differently on output.
            SerializeChildData( text, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, firmwareWriter );
        }

        protected override void SerializeData( XmlNode contentNode, Version version )
        {
            // The XML names are set on every call, so children that came from decoding or from the
            // setters get the tags Lcid and Text too.
            lcid.XmlTag = "Lcid";
            text.XmlTag = "Text";
            SerializeChildData( lcid, null, Asn1UnsignedInteger.DefaultRegistrationData, contentNode, version );
            SerializeChildData( text, Asn1Utf8String.Empty, Asn1Utf8String.DefaultRegistrationData, contentNode, version );
        }

        protected override Exception Validate()
        {
            // Validate returns the exception instead of throwing it, and null means both mandatory
            // fields are present.
            if( lcid == null )
                return new Asn1ValidationException( this, "Manadatory lcid parameter is null!" );
            if( text == null )
                return new Asn1ValidationException( this, "Manadatory text parameter is null!" );
            return null;
        }

        protected override string XmlAsn1Tag
        {
            get { return "Localization"; }
        }

        /// <summary>
        /// Application class, constructed, tag 25; the default constructor registers with this
        /// value and the other constructor checks against it.
        /// </summary>
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData( Asn1Class.Application, Asn1ContentType.Constructed, 25 );
    }
}
