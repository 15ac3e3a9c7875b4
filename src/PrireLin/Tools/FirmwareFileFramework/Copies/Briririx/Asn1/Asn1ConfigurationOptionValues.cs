/*
 * A sequence of configuration option values, written to XML under the tag OptionValues.
 */
namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    internal class Asn1ConfigurationOptionValues : Asn1SequenceOf<Asn1ConfigurationOptionValue>
    {
        #region Construction

        public Asn1ConfigurationOptionValues() : this(new Asn1RegistrationData(Asn1Class.Private, Asn1ContentType.Constructed, 0)) { }
        public Asn1ConfigurationOptionValues(Asn1RegistrationData regData) : base(regData) { }

        #endregion Construction

        #region Constants

        /// <summary>
        /// A single static instance built with the default private, constructed, type 0
        /// registration.
        /// </summary>
        public static readonly Asn1ConfigurationOptionValues Empty = new Asn1ConfigurationOptionValues();

        #endregion Constants

        #region Properties

        protected override string XmlAsn1Tag { get { return "OptionValues"; } }

        #endregion Properties
    }
}
