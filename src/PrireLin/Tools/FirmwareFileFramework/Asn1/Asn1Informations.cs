/*
 * A list of Information key and value entries under application tag 12, written to XML as
 * Informations. Storage, decoding and writing come from the generic sequence base, and the second
 * constructor accepts only that same application tag.
 */
using System;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public class Asn1Informations : Asn1SequenceOf<Asn1Information>
    {
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(
            Asn1Class.Application,
            Asn1ContentType.Constructed,
            12);

        public Asn1Informations()
            : base(DefaultRegistrationData)
        {
        }

        public Asn1Informations(Asn1RegistrationData regData)
            : base(regData)
        {
            var expectedRegData = DefaultRegistrationData;
            if (!expectedRegData.Equals(regData))
            {
                throw new ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData), "regData");
            }
        }

        protected override string XmlAsn1Tag
        {
            get { return "Informations"; }
        }
    }
}
