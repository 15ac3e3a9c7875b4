/*
 * A sequence of parameterization choices, written to XML under the tag Choices.
 */
namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    internal class Asn1ParameterizationChoices : Asn1SequenceOf<Asn1ParameterizationChoice>
    {
        #region Construction

        public Asn1ParameterizationChoices() : this(new Asn1RegistrationData(Asn1Class.Private, Asn1ContentType.Constructed, 0)) { }
        public Asn1ParameterizationChoices(Asn1RegistrationData regData) : base(regData) { }

        #endregion Construction

        #region Constants

        /// <summary>
        /// A shared static instance built with the default private, constructed, type 0
        /// registration.
        /// </summary>
        public static readonly Asn1ParameterizationChoices Empty = new Asn1ParameterizationChoices();

        #endregion Constants

        #region Properties

        protected override string XmlAsn1Tag { get { return "Choices"; } }

        #endregion Properties
    }
}
