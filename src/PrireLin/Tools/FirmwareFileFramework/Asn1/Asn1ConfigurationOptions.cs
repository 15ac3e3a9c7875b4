/*
 * A sequence of configuration options with a private, constructed, number 0 default tag and the
 * XML name Options; everything besides the tag and name is inherited from the generic sequence.
 */
namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    internal class Asn1ConfigurationOptions : Asn1SequenceOf<Asn1ConfigurationOption>
    {
        public static readonly Asn1ConfigurationOptions Empty = new Asn1ConfigurationOptions();

        public Asn1ConfigurationOptions()
            : this(new Asn1RegistrationData(Asn1Class.Private, Asn1ContentType.Constructed, 0))
        {
        }

        public Asn1ConfigurationOptions(Asn1RegistrationData regData)
            : base(regData)
        {
        }

        protected override string XmlAsn1Tag
        {
            get { return "Options"; }
        }
    }
}
