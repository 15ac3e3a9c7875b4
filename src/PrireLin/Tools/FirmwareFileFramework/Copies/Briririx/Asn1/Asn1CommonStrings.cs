/*
 * Sequence of Asn1CommonString elements under application tag 23. Its string indexer returns the
 * first item whose Identifier value equals the key by ordinal comparison, or null when none does.
 */
using System;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public class Asn1CommonStrings : Asn1SequenceOf<Asn1CommonString>
    {
        public Asn1CommonString this[string identifier]
        {
            get { foreach( Asn1CommonString item in Items ) if( item.Identifier.Value == identifier ) return item; return null; }
        }

        public Asn1CommonStrings()
            : base( DefaultRegistrationData )
        {
        }

        /// <summary>
        /// Accepts only the default registration data, otherwise throws ArgumentException.
        /// </summary>
        public Asn1CommonStrings( Asn1RegistrationData regData )
            : base( regData )
        {
            if( !DefaultRegistrationData.Equals( regData ) )
                throw new ArgumentException( string.Format( "Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData ), "regData" );
        }

        protected override string XmlAsn1Tag
        {
            get { return "CommonStrings"; }
        }

        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData( Asn1Class.Application, Asn1ContentType.Constructed, 23 );
    }
}
