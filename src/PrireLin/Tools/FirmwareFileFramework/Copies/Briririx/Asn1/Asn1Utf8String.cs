/*
 * A UTF-8 text element built on the primitive base. Its binary content is the raw UTF-8 bytes of
 * the string, with no terminator, and its XML content is the string itself. A null or empty value
 * writes no bytes and leaves the XML node text unset; empty XML text reads back as an empty
 * string.
 */
using System.Text;
using System.Xml;
using PrireLin.Tools.FirmwareFileFramework;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1 {

    public class Asn1Utf8String : Asn1PrimitiveElementBase<string> {

        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Universal, Asn1ContentType.Primitive, 12u);

        public static readonly Asn1Utf8String Empty = new Asn1Utf8String();


        public Asn1Utf8String() : this(DefaultRegistrationData) { }

        public Asn1Utf8String(Asn1RegistrationData regData) : base(regData) {
            Asn1RegistrationData tmp = DefaultRegistrationData;
            // Accepts exactly the default registration data or any context-specific primitive
            // registration; the base constructor has already rejected non-primitive content.
            if (!tmp.Equals(regData) &&
                (regData.Class != Asn1Class.ContextSpecific || regData.ContentType != Asn1ContentType.Primitive))
                throw new System.ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData), "regData");
        }


        public override string StringValue {
            get { return this.Value; }
        }


        protected override void DeserializeData(FirmwareReader firmwareReader, int dataLength) {
            if (dataLength == 0) this.Value = string.Empty;
            // Reads dataLength bytes; ReadBytes returns fewer if the stream ends early, and those
            // bytes are decoded as they are.
            this.Value = System.Text.Encoding.UTF8.GetString(firmwareReader.ReadBytes(dataLength));
        }

        protected override void SerializeData2(FirmwareWriter firmwareWriter, string value) {
            if (!string.IsNullOrEmpty(value)) firmwareWriter.WriteBytes(System.Text.Encoding.UTF8.GetBytes(value));
        }

        protected override void SerializeData2(XmlNode contentNode, System.Version version) {
            if (!string.IsNullOrEmpty(this.Value)) contentNode.InnerText = this.Value;
        }

        protected override string DeserializeData(string data, System.Version version) {
            return (string.IsNullOrEmpty(data) ? "" : data);
        }
    }
}
