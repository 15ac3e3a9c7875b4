/*
 * A sequence of configuration options, written to XML under the tag Options.
 */
namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    internal class Asn1ConfigurationOptions : Asn1SequenceOf<Asn1ConfigurationOption>
    {
        #region Construction

        public Asn1ConfigurationOptions() : this(new Asn1RegistrationData(Asn1Class.Private, Asn1ContentType.Constructed, 0)) { }
        public Asn1ConfigurationOptions(Asn1RegistrationData regData) : base(regData) { }

        #endregion Construction

        #region Constants

        /// <summary>
        /// A shared static instance that uses the default private, constructed, type 0
        /// registration.
        /// </summary>
        public static readonly Asn1ConfigurationOptions Empty = new Asn1ConfigurationOptions();

        #endregion Constants

        #region Properties

        protected override string XmlAsn1Tag { get { return "Options"; } }

        #endregion Properties
    }
}
