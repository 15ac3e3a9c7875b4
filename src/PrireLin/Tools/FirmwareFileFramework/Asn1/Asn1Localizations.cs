/*
 * Holds the list of Asn1Localization entries used by Asn1CommonString, as a sequence written to
 * XML under the Localizations tag.
 */
namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    class Asn1Localizations : Asn1SequenceOf<Asn1Localization>
    {
        #region constants

        /// <summary>
        /// Shared instance built with the default private tag 0 and no items.
        /// </summary>
        public static readonly Asn1Localizations Empty = new Asn1Localizations();

        #endregion // constants

        #region construction

        #region default constructor

        /// <summary>
        /// Defaults to private class, constructed, tag 0. Asn1CommonString writes it with context
        /// tag 2 instead by passing that tag to SerializeBinary and SerializeXml.
        /// </summary>
        public Asn1Localizations()
            : this(new Asn1RegistrationData(Asn1Class.Private, Asn1ContentType.Constructed, 0))
        {
        }

        #endregion // default constructor

        #region registration data constructor

        public Asn1Localizations(Asn1RegistrationData regData)
            : base(regData)
        {
        }

        #endregion // registration data constructor

        #endregion // construction

        #region XmlAsn1Tag

        protected override string XmlAsn1Tag
        {
            get
            {
                return "Localizations";
            }
        }

        #endregion // XmlAsn1Tag
    }
}
