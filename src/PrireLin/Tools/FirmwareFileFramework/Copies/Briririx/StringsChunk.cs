using System;
using System.Xml;
using PrireLin.Tools.FirmwareFileFramework.Asn1;
using PrireLin.Tools.XmlNodeHelper;

namespace PrireLin.Tools.FirmwareFileFramework
{
    //------------------------------------------------------------------
  /// <summary>
    /// Provides a chunk containing all indirected strings present in the firmware file.
  /// </summary>
    //------------------------------------------------------------------
    public class StringsChunk : FirmwareChunk
    {
        //------------------------------------------------------------------
    /// <summary>
    /// Defines the standard Chunk-Type of FirmwareChunks of this type.
    /// </summary>
        //------------------------------------------------------------------
        public const ushort DefaultChunkType = 0x0004;

        //------------------------------------------------------------------
        /// <summary>
        /// This constructor is used by InitializeByChunkType.
        /// </summary>
        //------------------------------------------------------------------
        public StringsChunk()
            : base(DefaultChunkType)
        {
        }

        //------------------------------------------------------------------
        /// <summary>
        /// This constructor is used by InitializeByChunkType and allows to create instances of this type for derived type ids.
        /// </summary>
        /// <throws cref="ArgumentOutOfRangeException">Thrown if the passed chunk type is not compatible to this type.</throws>
        //------------------------------------------------------------------
        private StringsChunk(ushort chunkType)
            : base(chunkType)
        {
            // Only the default chunk type is accepted, so this constructor cannot be used to
            // create derived type ids despite its summary.
            if (chunkType != DefaultChunkType)
                throw new ArgumentOutOfRangeException("chunkType", string.Format("Cannot create this chunk with the passed type! (Expected: {0}; Passed {1}", DefaultChunkType, chunkType));
        }

        //------------------------------------------------------------------
        /// <summary>
        /// Provides the common descriptive strings of this firmware file.
        /// </summary>
        //------------------------------------------------------------------
        public Asn1CommonStrings CommonStrings
        {
            get;
            set;
        }

        //------------------------------------------------------------------
        /// <summary>
        /// This method provides the indication if this object contains no data.
        /// </summary>
        /// <returns>Returns true, if this object contains no data; otherwise, it returns false.</returns>
        //------------------------------------------------------------------
        protected override bool IsEmpty
        {
            get
            {
                // The chunk counts as empty only when the base data is empty and there are either
                // no common strings or a collection with zero items.
                if (base.IsEmpty)
                {
                    if (CommonStrings != null)
                        return (CommonStrings.Items.Count == 0);
                    return true;
                }
                return false;
            }
        }

        //------------------------------------------------------------------
        /// <summary>
        /// This method can be overridden from a derived class to deserialize the specific data of the derived chunk-type.
        /// </summary>
        /// <param name="firmwareReader">Provides the FirmwareReader, which contains the data content of this chunk.</param>
        /// <param name="dataLength">Passes the count of content-bytes as located in the content-header of this chunk.</param>
        //------------------------------------------------------------------
        protected override void DeserializeData(FirmwareReader firmwareReader, uint dataLength)
        {
            // Zero content bytes give an empty collection rather than null, so later lookups can
            // walk Items without a null check.
            if (dataLength > 0)
            {
                // The start offset is kept so the parser can check that the ASN.1 element used
                // exactly dataLength bytes; stopping short of the content end or running past it
                // both throw.
                long contentOffset = firmwareReader.StreamPosition;
                Asn1Element asn1Element = Asn1Element.CreateFromBinary(firmwareReader, null);
                if (firmwareReader.StreamPosition != (contentOffset + (long)dataLength))
                    throw new FirmwareReaderException(firmwareReader, GetType(), string.Format("Deserialization of Asn1LocalizedStrings element does not match content size! (Offset after Deser.:{0} <> data end: {1}", firmwareReader.StreamPosition, contentOffset + dataLength), null);

                // A null result or any element type other than Asn1CommonStrings is rejected, so a
                // chunk with content always ends up with a non-null CommonStrings.
                if (asn1Element is Asn1CommonStrings)
                    CommonStrings = asn1Element as Asn1CommonStrings;
                else
                    throw new FirmwareReaderException(firmwareReader, GetType(), "Unable to parse Asn1LocalizedStrings element (missing or invalid)!", null);
            }
            else
                this.CommonStrings = new Asn1CommonStrings();
        }
        //------------------------------------------------------------------
        /// <summary>
        /// This method can be overridden from a derived class to serialize the specific data of the derived chunk-type.
        /// </summary>
        /// <param name="firmwareWriter">Provides the FirmwareWriter, which shall contain the data content of this chunk.</param>
        //------------------------------------------------------------------
        protected internal override void SerializeData(FirmwareWriter firmwareWriter)
        {
            // A missing collection is replaced by an empty one, so the binary form always carries
            // a common-strings element, even for a chunk that was never filled.
            if (CommonStrings == null)
                CommonStrings = new Asn1CommonStrings();
            CommonStrings.SerializeBinary(firmwareWriter);
        }

        //------------------------------------------------------------------
        /// <summary>
        /// This method can be overridden from a derived class to deserialize the specific data of the derived chunk-type.
        /// </summary>
        /// <param name="contentNode">Provides the Xml-Node representing the data content of this chunk.</param>
      /// <param name="version">Passes the version field as located in the firmware-file-header of the currently processed firmware.</param>
        //------------------------------------------------------------------
        protected override void DeserializeData(XmlNode contentNode, Version version)
        {
            // Exactly one child node is parsed; zero child nodes leave CommonStrings as it was,
            // which may be null, and more than one throws.
            if (contentNode.ChildNodes.Count == 1)
            {
                CommonStrings = Asn1Element.SearchFromXml(contentNode, Asn1CommonStrings.DefaultRegistrationData, version) as Asn1CommonStrings;

                if (CommonStrings == null)
                    throw XmlDeserializationException.Create(GetType(), contentNode, "Failed to deserialize Asn1LocalizedStrings element from xml node content!",  null);
            }
            else
            {
                if (contentNode.ChildNodes.Count != 0)
                    throw XmlDeserializationException.Create(GetType(), contentNode, "Node contains more subnodes as expected (expected 1)!", null);
            }
        }
        //------------------------------------------------------------------
        /// <summary>
        /// This method can be overridden from a derived class to serialize the specific data of the derived chunk-type.
        /// </summary>
        /// <param name="contentNode">Provides the XmlNode for the data content of this chunk.</param>
      /// <param name="version">Passes the version field as located in the firmware-file-header of the currently processed firmware.</param>
        //------------------------------------------------------------------
        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            // As with the binary form, an empty collection is written when none is set, so the Xml
            // always holds a strings element.
            if (CommonStrings == null)
                CommonStrings = new Asn1CommonStrings();

            CommonStrings.SerializeXml(contentNode, version);
        }

        //------------------------------------------------------------------
      /// <summary>
    /// Helper method to dissolve an indirected text.
    /// </summary>
  /// <param name="indirectedText">Is the indirection ID corresponding to an Com2 -string.</param>
    /// <param name="culture">Is the culture whose language identifier shall be used.</param>
    /// <returns>Returns the translated text or is the indirection ID that could not be resolved.</returns>
  //------------------------------------------------------------------
  public string DissolveIndirectedText(string indirectedText, System.Globalization.CultureInfo culture)
    {
        // The culture must not be null; only its LCID is passed on.
        return DissolveIndirectedText(indirectedText, culture.LCID);
    }

      //------------------------------------------------------------------
      public string DissolveIndirectedText(string indirectedText, int? lcid = null)
      //------------------------------------------------------------------
      {
            // Null or empty input skips the lookup and is returned unchanged.
            if (string.IsNullOrEmpty(indirectedText) == false)
      {
                // A leading "%%" is removed before matching, so an unresolved "%%ABC" comes back
                // as "ABC" and not with its prefix.
                if (indirectedText.StartsWith("%%") == true)
                    indirectedText = indirectedText.Substring(2);

                // CommonStrings may still be null when no deserialization path has produced
                // content and no serialize call was made; then no lookup is done. The first
                // identifier that matches wins.
                if (this.CommonStrings != null)
                foreach (Asn1CommonString commonString in this.CommonStrings.Items)
        {
                    if (commonString.Identifier.Value == indirectedText)
                    {
                        if (lcid != null)
                        {
                            foreach (Asn1Localization localization in commonString.Localizations)
                            {
                                // Only the low 16 bits of both language ids are compared, so for
                                // example 0x00010407 matches a requested 0x0407.
                                if ((ushort)(localization.Lcid.Value & 0xFFFF) == (ushort)(lcid.Value & 0xFFFF))
                                {
                                    // A localization that has no text but does have an indirection
                                    // id returns that id as it is; it is not resolved again.
                                    if (string.IsNullOrEmpty(localization.Text.Value) && string.IsNullOrEmpty(localization.Text.IndirectionId) == false)
                                        return localization.Text.IndirectionId;

                                    return localization.Text.Value;
                                }
                            }
                        }

                        // Reached when no lcid was given or no localization matched; the default
                        // text follows the same rule that prefers the indirection id.
                        if (string.IsNullOrEmpty(commonString.DefaultText.Value) && string.IsNullOrEmpty(commonString.DefaultText.IndirectionId) == false)
                            return commonString.DefaultText.IndirectionId;

                        return commonString.DefaultText.Value;
                    }
                }
            }
            // Input with no matching identifier is returned (without its prefix) so callers can
            // still show something.
            return indirectedText;
        }
    }
}
