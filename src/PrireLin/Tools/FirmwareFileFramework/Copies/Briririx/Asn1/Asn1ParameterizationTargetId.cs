/*
 * Models a constructed ASN.1 element (application class, tag 19, XML tag Parameterization) made of
 * a mandatory target id string, a list of parameterization options and a list of interactions. The
 * default constructor creates all three empty. The registration-data constructor, used for
 * decoding, leaves them null until AddChild sets them from context-specific children tagged 0, 1
 * and 2. All three are always serialized in that order to binary or XML, and Validate requires all
 * of them plus a non-empty target id.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public class Asn1ParameterizationTargetId : Asn1ConstructedElementBase
    {
        private Asn1Utf8String targetId;

        public Asn1Utf8String TargetId
        {
            get { return targetId; }
            set
            {
                // Null is refused so the mandatory target id cannot be cleared after construction.
                if( value == null )
                {
                    throw new ArgumentNullException( "TargetId", "Mandatory fields must not be null!" );
                }
                targetId = value;
            }
        }

        private Asn1ParameterizationOptions parameterizationOptions;

        /// <summary>
        /// Returns the inner list itself, so changes made to it are what gets serialized. On an
        /// instance from the registration-data constructor this reads a null field and throws until
        /// the options child has been added.
        /// </summary>
        public List<Asn1ParameterizationOption> Options
        {
            get { return parameterizationOptions.Items; }
        }

        private Asn1ParameterizationInteractions parameterizationInteractions;

        /// <summary>
        /// Same as Options: the live interactions list, available only once the field is set.
        /// </summary>
        public List<Asn1ParameterizationInteraction> Interactions
        {
            get { return parameterizationInteractions.Items; }
        }

        public Asn1ParameterizationTargetId()
            : base( DefaultRegistrationData )
        {
            targetId = new Asn1Utf8String();
            parameterizationOptions = new Asn1ParameterizationOptions();
            parameterizationInteractions = new Asn1ParameterizationInteractions();
        }

        /// <summary>
        /// Decoding path: only the default registration data is accepted, and the fields stay null
        /// for AddChild to fill.
        /// </summary>
        public Asn1ParameterizationTargetId( Asn1RegistrationData regData )
            : base( regData )
        {
            if( !DefaultRegistrationData.Equals( regData ) )
                throw new ArgumentException( string.Format( "Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData ), "regData" );
        }

        /// <summary>
        /// Tells the decoder which type to build for each context tag; the dictionary is rebuilt on
        /// every read.
        /// </summary>
        protected override Dictionary<Asn1RegistrationData, Type> ContextTypeMapping
        {
            get
            {
                Dictionary<Asn1RegistrationData, Type> retVal =
                    new Dictionary<Asn1RegistrationData, Type>();
                retVal.Add( TargetIdRegData, typeof( Asn1Utf8String ) );
                retVal.Add( ParameterizationOptionsRegData, typeof( Asn1ParameterizationOptions ) );
                retVal.Add( ParameterizationInteractionsRegData, typeof( Asn1ParameterizationInteractions ) );
                return retVal;
            }
        }

        /// <summary>
        /// Dispatches on the child's registration data. Each call hands ValidateAddedChild the
        /// child number, position 0, 1 or 2, and the fields filled by earlier branches, and unknown
        /// registration data throws.
        /// </summary>
        protected override void AddChild( int childNo, Asn1Element child )
        {
            Asn1RegistrationData regData = child.RegistrationData;
            if( regData.Equals( TargetIdRegData ) )
            {
                targetId = ValidateAddedChild<Asn1Utf8String>( child, childNo, 0, 0 );
            }
            else if( regData.Equals( ParameterizationOptionsRegData ) )
            {
                parameterizationOptions = ValidateAddedChild<Asn1ParameterizationOptions>( child, childNo, 1, 1, targetId );
            }
            else if( regData.Equals( ParameterizationInteractionsRegData ) )
            {
                parameterizationInteractions = ValidateAddedChild<Asn1ParameterizationInteractions>( child, childNo, 2, 2, targetId, parameterizationOptions );
            }
            else
            {
                throw new Exception( string.Format( "{0}: Invalid child element encountered! Passed: {1}", GetType(), ( ( child == null ) ? "null" : child.GetType().ToString() ) ) );
            }
        }

        /// <summary>
        /// Children in wire order; entries may be null on an instance still being decoded.
        /// </summary>
        protected override IList<Asn1Element> GetChildren()
        {
            return new Asn1Element[]
                       {
                           targetId,
                           parameterizationOptions,
                           parameterizationInteractions
                       };
        }

        /// <summary>
        /// Unlike the optional localizations of a common string, both lists are written even when
        /// empty, each passed along with its type's Empty value.
        /// </summary>
        protected override void SerializeData( FirmwareWriter firmwareWriter )
        {
            SerializeChildData( targetId, Asn1Utf8String.Empty, TargetIdRegData, firmwareWriter );
            SerializeChildData( parameterizationOptions, Asn1ParameterizationOptions.Empty, ParameterizationOptionsRegData, firmwareWriter );
            SerializeChildData( parameterizationInteractions, Asn1ParameterizationInteractions.Empty, ParameterizationInteractionsRegData, firmwareWriter );
        }

        protected override void SerializeData( XmlNode contentNode, Version version )
        {
            // Only the target id needs an XML tag name here; it is set just before writing so it
            // holds for decoded children too.
            targetId.XmlTag = "TargetId";
            SerializeChildData( targetId, Asn1Utf8String.Empty, TargetIdRegData, contentNode, version );
            SerializeChildData( parameterizationOptions, Asn1ParameterizationOptions.Empty, ParameterizationOptionsRegData, contentNode, version );
            SerializeChildData( parameterizationInteractions, Asn1ParameterizationInteractions.Empty, ParameterizationInteractionsRegData, contentNode, version );
        }

        /// <summary>
        /// Reports the first problem found as a returned exception, checking nulls before content;
        /// null means the element is valid.
        /// </summary>
        protected override Exception Validate()
        {
            if( targetId == null )
                return new Asn1ValidationException( this, "Manadatory targetId parameter is null!" );
            if( parameterizationOptions == null )
                return new Asn1ValidationException( this, "Manadatory parameterizationOptions parameter is null!" );
            if( parameterizationInteractions == null )
                return new Asn1ValidationException( this, "Manadatory parameterizationInteractions parameter is null!" );

            if( string.IsNullOrEmpty( targetId.Value ) )
                return new Asn1ValidationException( this, "targetId must not be null and empty!" );

            return null;
        }

        protected override string XmlAsn1Tag
        {
            get { return "Parameterization"; }
        }

        /// <summary>
        /// Marks the ASN element of this type in binary representation
        /// </summary>
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData( Asn1Class.Application, Asn1ContentType.Constructed, 19 );

        /// <summary>
        /// Marks the TargetId element in binary representation
        /// </summary>
        private static readonly Asn1RegistrationData TargetIdRegData = new Asn1RegistrationData( Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0 );

        /// <summary>
        /// Marks the Options element in binary representation
        /// </summary>
        private static readonly Asn1RegistrationData ParameterizationOptionsRegData = new Asn1RegistrationData( Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 1 );

        /// <summary>
        /// Marks the Interactions element in binary representation
        /// </summary>
        private static readonly Asn1RegistrationData ParameterizationInteractionsRegData = new Asn1RegistrationData( Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 2 );
    }
}
