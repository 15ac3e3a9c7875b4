/*
 * A sequence of parameterization options; it shares the XML tag Options with the configuration
 * options sequence.
 */
namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    internal class Asn1ParameterizationOptions : Asn1SequenceOf<Asn1ParameterizationOption>
    {
        #region Construction

        public Asn1ParameterizationOptions() : this(new Asn1RegistrationData(Asn1Class.Private, Asn1ContentType.Constructed, 0)) { }
        public Asn1ParameterizationOptions(Asn1RegistrationData regData) : base(regData) { }

        #endregion Construction

        #region Constants

        /// <summary>
        /// A shared static instance with the default private, constructed, type 0 registration.
        /// </summary>
        public static readonly Asn1ParameterizationOptions Empty = new Asn1ParameterizationOptions();

        #endregion Constants

        #region Properties

        protected override string XmlAsn1Tag { get { return "Options"; } }

        #endregion Properties
    }
}
