/*
 * A sequence of configuration option values with a private, constructed, number 0 default tag,
 * written to XML under OptionValues; storing, decoding and writing the items all come from the
 * generic sequence base.
 */
namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    internal class Asn1ConfigurationOptionValues : Asn1SequenceOf<Asn1ConfigurationOptionValue>
    {
        public static readonly Asn1ConfigurationOptionValues Empty = new Asn1ConfigurationOptionValues();

        public Asn1ConfigurationOptionValues()
            : this(new Asn1RegistrationData(Asn1Class.Private, Asn1ContentType.Constructed, 0))
        {
        }

        public Asn1ConfigurationOptionValues(Asn1RegistrationData regData)
            : base(regData)
        {
        }

        protected override string XmlAsn1Tag
        {
            get { return "OptionValues"; }
        }
    }
}
