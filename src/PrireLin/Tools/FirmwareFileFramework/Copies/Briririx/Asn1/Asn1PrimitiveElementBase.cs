/*
 * Base for ASN.1 elements that hold one typed value, where the value can be replaced by an
 * indirection identifier. Binary writing resolves the identifier through the writer's
 * IndirectionResolver, parses the result with the subclass's string parser, validates it and hands
 * it to the binary SerializeData2. XML writing stores the identifier text itself, or validates and
 * writes Value when no identifier is set. XML reading stores any text it recognises as an
 * identifier and parses all other text into Value. Subclasses supply the two writers, the string
 * parser and optional Validate(T) rules.
 */
namespace PrireLin.Tools.FirmwareFileFramework.Asn1 {

    using System;
    using PrireLin.Tools.FirmwareFileFramework;


    public abstract class Asn1PrimitiveElementBase<T> : Asn1Element, IAsn1IndirectionEnabledElement {

        /// <summary>
        /// When not null or empty, this identifier takes precedence over Value, both when writing
        /// and in GetDissolvedValue.
        /// </summary>
        public string IndirectionId { get; set; }

        /// <summary>
        /// Passed to IndirectionResolver.Resolve, which throws on a strings identifier ("%%...")
        /// when this is false, even if no strings chunk is set.
        /// </summary>
        public bool IndirectedStringsAllowed { get; set; }


        public T Value { get; set; }


        protected Asn1PrimitiveElementBase(Asn1RegistrationData regData) : base(regData.Class, regData.ContentType, regData.DataType) {
            // Only primitive content is accepted here; subclasses may narrow the registration data
            // further.
            if (regData.ContentType != Asn1ContentType.Primitive) throw new System.ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", Asn1ContentType.Primitive, regData.ContentType), "regData");

            this.IndirectionId = null;
            this.IndirectedStringsAllowed = false;
        }


        /// <summary>
        /// Parses the resolved text with a null version. With no identifier set, returns Value and
        /// never touches the resolver. Any resolve or parse failure is rethrown with the identifier
        /// in its message.
        /// </summary>
        public T GetDissolvedValue(IndirectionResolver resolver, int? lcid = null) {
            if (!string.IsNullOrEmpty(this.IndirectionId)) {
                try {
                    return DeserializeData(resolver.Resolve(this.IndirectionId, this.IndirectedStringsAllowed), null);
                }
                catch (System.Exception ex) {
                    throw new System.Exception(string.Format("Exception during dissolving of indirection ID '{0}': {1}", this.IndirectionId, ex.Message), ex);
                }
            }
            return this.Value;
        }


        protected override void SerializeData(FirmwareWriter firmwareWriter) {
            T val = this.Value;
            if (!string.IsNullOrEmpty(this.IndirectionId)) {
                try {
                    // With a default resolver that has no parameter table, "$$NAME$$" resolves to
                    // itself, so that text is parsed and written as the value.
                    val = this.DeserializeData(firmwareWriter.IndirectionResolver.Resolve(this.IndirectionId, this.IndirectedStringsAllowed), null);
                }
                catch (System.Exception ex) {
                    throw new FirmwareWriterException(this.GetType(), string.Format("Exception during dissolving of indirection ID '{0}': {1}", this.IndirectionId, ex.Message), ex);
                }
            }

            // The resolved value is validated, not Value, so the rules apply to what is actually
            // written.
            System.Exception err = this.Validate(val);
            if (err != null) throw new FirmwareWriterException(this.GetType(), "Validation of element content failed during serialization: " + err.Message, err);

            this.SerializeData2(firmwareWriter, val);
        }

        protected sealed override void SerializeData(System.Xml.XmlNode contentNode, System.Version version) {
            if (!string.IsNullOrEmpty(this.IndirectionId)) {
                // Only identifiers that IndirectionResolver recognises are written, so reading
                // this XML back stores them again as identifiers instead of parsing them as
                // values.
                if (!IndirectionResolver.IsIndirectionIdentifier(this.IndirectionId)) throw new System.Exception(string.Format("{0}: Assigned Indirection Identifier ('{1}') does not have the correct format!", typeof(Asn1PrimitiveElementBase<T>), this.IndirectionId));
                contentNode.InnerText = this.IndirectionId;
            }
            else {
                System.Exception err = this.Validate();
                if (err != null) throw new FirmwareWriterException(this.GetType(), "Validation of element content failed during serialization: " + err.Message, err);
                this.SerializeData2(contentNode, version);
            }
        }


        protected override void DeserializeData(System.Xml.XmlNode asn1Node, System.Version version) {
            // When the text is an identifier, Value is left as it was.
            if (IndirectionResolver.IsIndirectionIdentifier(asn1Node.InnerText)) this.IndirectionId = asn1Node.InnerText;
            else this.DeserializeData2(asn1Node, version);
        }

        // called by DeserializeData
        protected virtual void DeserializeData2(System.Xml.XmlNode asn1Node, System.Version version) {
            // A parse failure is reported with the node's path through
            // XmlDeserializationException.
            try { this.Value = this.DeserializeData(asn1Node.InnerText, version); }
            catch (System.Exception ex) { throw XmlDeserializationException.Create(this.GetType(), asn1Node, "Failed to parse xml node content! " + ex.Message); }
        }


        // called by SerializeData
        protected abstract void SerializeData2(FirmwareWriter firmwareWriter, T value);

        // called by SerializeData
        protected abstract void SerializeData2(System.Xml.XmlNode contentNode, System.Version version);

        // used by DeserializeData
        protected abstract T DeserializeData(string data, System.Version version);


        /// <summary>
        /// Sealed, so the base check always routes Value through the overridable Validate(T); a
        /// null result means the value is valid.
        /// </summary>
        protected override sealed System.Exception Validate() { return this.Validate(this.Value); }

        protected virtual System.Exception Validate(T value) { return null; }
    }
}
