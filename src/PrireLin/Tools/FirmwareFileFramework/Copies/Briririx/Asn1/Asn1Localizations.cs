/*
 * A sequence of localization entries, written to XML under the tag Localizations.
 */
namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    #region Asn1Localizations

    internal class Asn1Localizations : Asn1SequenceOf<Asn1Localization>
    {
        #region Construction

        public Asn1Localizations() : this(new Asn1RegistrationData(Asn1Class.Private, Asn1ContentType.Constructed, 0)) { }
        public Asn1Localizations(Asn1RegistrationData regData)
            : base(regData)
        {
        }

        #endregion Construction

        #region Constants

        /// <summary>
        /// A single shared static instance with the default private, constructed, type 0
        /// registration data.
        /// </summary>
        public static readonly Asn1Localizations Empty = new Asn1Localizations();

        #endregion Constants

        #region Properties

        protected override string XmlAsn1Tag { get { return "Localizations"; } }

        #endregion Properties
    }

    #endregion Asn1Localizations
}
