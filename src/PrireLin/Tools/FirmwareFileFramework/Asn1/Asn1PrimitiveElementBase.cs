using System;
using System.Xml;


namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /** <summary>Generic ASN1 element with a single primitive value.</summary>
     */
    [Serializable()]
    public abstract class Asn1PrimitiveElementBase<T> : Asn1Element, IAsn1IndirectionEnabledElement
    {
        /** <summary>Value of element</summary>
         */
        public T Value { get; set; }

        /** <summary>Identifier to use to read value from localization or identification database 
         *  if indirection is enabled.</summary>
         */
        public string IndirectionId { get; set; }

        /** <summary>Flag to determine whether indirection for strings is enabled for this element.</summary>
         */
        public bool IndirectedStringsAllowed { get; set; }


        /** <summary>Initializer of sub classes.</summary>
         *  <param name="regData">The ASN1 identifier informations of the actual element.</param>
         */
        protected Asn1PrimitiveElementBase(Asn1RegistrationData regData)
            : base(regData.Class, regData.ContentType, regData.DataType)
        {
            // This base class handles only primitive content, so constructed identifiers are
            // rejected even if a mapping points here.
            if (regData.ContentType != Asn1ContentType.Primitive)
                throw new ArgumentException($"Cannot create this ASN1 element with the passed data! (Expected: {Asn1ContentType.Primitive}; Passed {regData.ContentType}", nameof(regData));

            IndirectionId = null;
            IndirectedStringsAllowed = false;
        }


        /** <summary>Retrieves value of element possibly dissolving indirection.</summary>
         *  <param name="resolver">Instance of an indirection resolver from which the value of the indirection target can be retrieved.</param>
         *  <param name="lcid">Local context ID of required value representation. If not set, local context ID 
         *  of actual thread will be used.</param>
		 *  <returns>Value of element possibly retrieved from indirection target.</returns>
         */
        public T GetDissolvedValue(IndirectionResolver resolver, int? lcid = null)
        {
            // A non-empty IndirectionId takes precedence over Value. The resolved string is parsed
            // with a null version. Any failure is rethrown with the identifier added to the
            // message.
            if (!string.IsNullOrEmpty(IndirectionId))
            {
                try
                {
                    return DeserializeData(resolver.Resolve(IndirectionId, IndirectedStringsAllowed), null);
                }
                catch (Exception ex)
                {
                    throw new Exception($"Exception during dissolving of indirection ID '{IndirectionId}': {ex.Message}", ex);
                }
            }

            return Value;
        }

        #region Abstract serialization and deserialization methods

        /** <summary>Serializes specialized element to binary representation.</summary>
         *  <param name="firmwareWriter">Instance of IFirmwareWriter to use for writing data.</param>
         *  <param name="value">Value to serilaze.</param>
         */
        protected abstract void SerializeData2(FirmwareWriter firmwareWriter, T value);

        /** <summary>writes specialized element to binary representation.</summary>
         *  <param name="firmwareWriter">Instance of IFirmwareWriter to use for writing data.</param>
         */
        protected override void SerializeData(FirmwareWriter firmwareWriter)
        {
            T value = Value;

            // Binary output also resolves indirections through the writer's resolver. Value is
            // then ignored, and the resolved value is the one validated and written.
            if (!string.IsNullOrEmpty(IndirectionId))
            {
                try
                {
                    value = DeserializeData(firmwareWriter.IndirectionResolver.Resolve(IndirectionId, IndirectedStringsAllowed), null);
                }
                catch (Exception ex)
                {
                    throw new FirmwareWriterException(GetType(), $"Exception during dissolving of indirection ID '{IndirectionId}': {ex.Message}", ex);
                }
            }

            Exception valEx = Validate(value);
            if (valEx != null)
                throw new FirmwareWriterException(GetType(), $"Validation of element content failed during serialization: {valEx.Message}", valEx);

            SerializeData2(firmwareWriter, value);
        }


        /** <summary>Parses the value of the element from its string representation.</summary>
         *  <param name="data">String to parse the value from.</param>
         *  <param name="version">The version number of the firmware file format to read.</param>
         *  <returns>Value parsed from the string.</returns>
         */
        protected abstract T DeserializeData(string data, Version version);

        /** <summary>writes specialized element to XML representation.</summary>
         *  <param name="contentNode">The XML node the new element shall be added to.</param>
         *  <param name="version">The version number of the firmware file format that shall be created.</param>
         */
        protected sealed override void SerializeData(XmlNode contentNode, Version version)
        {
            // An element with an indirection writes only its identifier to XML and skips
            // validation of Value. This way the indirection survives a round trip and is not
            // replaced by a resolved value.
            if (!string.IsNullOrEmpty(IndirectionId))
            {
                if (!IndirectionResolver.IsIndirectionIdentifier(IndirectionId))
                    throw new Exception($"{typeof(Asn1PrimitiveElementBase<T>)}: Assigned Indirection Identifier ('{IndirectionId}') does not have the correct format!");

                contentNode.InnerText = IndirectionId;
                return;
            }

            Exception valEx = Validate();
            if (valEx != null)
                throw new FirmwareWriterException(GetType(), $"Validation of element content failed during serialization: {valEx.Message}", valEx);

            SerializeData2(contentNode, version);
        }

        /** <summary>Serializes specialized element to XML representation.</summary>
         *  <param name="contentNode">The XML node the new element content shall be written to.</param>
         *  <param name="version">The version number of the firmware file format that shall be created.</param>
         */
        protected abstract void SerializeData2(XmlNode contentNode, Version version);

        /** <summary>Deserializes specialized element from XML representation.</summary>
         *  <param name="asn1Node">The XML node which contains the ASN1 node.</param>
         *  <param name="version">The version number of the firmware file format to read.</param>
         */
        protected override void DeserializeData(XmlNode asn1Node, Version version)
        {
            // Node text that has the form of an indirection identifier is stored as the identifier
            // and never parsed as a value, so Value keeps its default.
            if (IndirectionResolver.IsIndirectionIdentifier(asn1Node.InnerText))
            {
                IndirectionId = asn1Node.InnerText;
                return;
            }

            DeserializeData2(asn1Node, version);
        }
        #endregion

        /** <summary>Deserializes specialized element from XML representation.</summary>
         *  <param name="asn1Node">The XML node which contains the ASN1 node.</param>
         *  <param name="version">The version number of the firmware file format to read.</param>
         */
        protected virtual void DeserializeData2(XmlNode asn1Node, Version version)
        {
            try
            {
                Value = DeserializeData(asn1Node.InnerText, version);
            }
            catch (Exception ex)
            {
                // The original exception is not attached here. Only its message is copied into the
                // text.
                throw XmlDeserializationException.Create(GetType(), asn1Node, $"Failed to parse xml node content! {ex.Message}", null);
            }
        }

        /** <summary>Validate that content of element is valid (e.g. of valid type).</summary>
         *  <returns>An exception if the element is invalid or null.</returns>
         */
        protected sealed override Exception Validate() { return Validate(Value); }

        /** <summary>Validate that passed content is valid (e.g. of valid type).</summary>
         *  <param name="value">Value to be checked.</param>
         *  <returns>An exception if the element is invalid or null.</returns>
         */
        protected virtual Exception Validate(T value) { return null; }
    }
}
