/*
 * A sequence of parameterization interactions, written to XML under the tag Interactions.
 */
namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    internal class Asn1ParameterizationInteractions : Asn1SequenceOf<Asn1ParameterizationInteraction>
    {
        #region Construction

        public Asn1ParameterizationInteractions() : this(new Asn1RegistrationData(Asn1Class.Private, Asn1ContentType.Constructed, 0)) { }
        public Asn1ParameterizationInteractions(Asn1RegistrationData regData) : base(regData) { }

        #endregion Construction

        #region Constants

        /// <summary>
        /// A single shared static instance with the default private, constructed, type 0
        /// registration data.
        /// </summary>
        public static readonly Asn1ParameterizationInteractions Empty = new Asn1ParameterizationInteractions();

        #endregion Constants

        #region Properties

        protected override string XmlAsn1Tag { get { return "Interactions"; } }

        #endregion Properties
    }
}
