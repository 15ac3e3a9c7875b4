/*
 * A sequence of configuration target ids; note that its XML tag is Configurations, not a name
 * derived from the class.
 */
namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    internal class Asn1ConfigurationTargetIds : Asn1SequenceOf<Asn1ConfigurationTargetId>
    {
        #region Construction

        public Asn1ConfigurationTargetIds() : this(new Asn1RegistrationData(Asn1Class.Private, Asn1ContentType.Constructed, 0)) { }
        public Asn1ConfigurationTargetIds(Asn1RegistrationData regData) : base(regData) { }

        #endregion Construction

        #region Constants

        /// <summary>
        /// A shared static instance with the default private, constructed, type 0 registration.
        /// </summary>
        public static readonly Asn1ConfigurationTargetIds Empty = new Asn1ConfigurationTargetIds();

        #endregion Constants

        #region Properties

        protected override string XmlAsn1Tag { get { return "Configurations"; } }

        #endregion Properties
    }
}
