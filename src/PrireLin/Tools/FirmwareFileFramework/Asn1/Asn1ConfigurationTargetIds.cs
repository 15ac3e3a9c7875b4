namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// The target list. The root writes it under context tag 2.
    /// </summary>
    internal class Asn1ConfigurationTargetIds : Asn1SequenceOf<Asn1ConfigurationTargetId>
    {
        public static readonly Asn1ConfigurationTargetIds Empty = new Asn1ConfigurationTargetIds();

        public Asn1ConfigurationTargetIds()
            : this(new Asn1RegistrationData(Asn1Class.Private, Asn1ContentType.Constructed, 0))
        {
        }

        public Asn1ConfigurationTargetIds(Asn1RegistrationData regData)
            : base(regData)
        {
        }

        protected override string XmlAsn1Tag
        {
            get { return "Configurations"; }
        }
    }
}
