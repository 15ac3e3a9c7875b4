/*
 * Base for chunks whose payload is a single Asn1Informations element, read and written both in
 * binary and in XML. FirmwareChunk handles header, meta data and CRC, and calls these overrides
 * only for the payload part. Binary reading checks that the parsed element ends exactly at the
 * given data length. Both serialize methods replace a null Informations with an empty one before
 * writing, so an element is written in each case.
 */
using PrireLin.Tools.FirmwareFileFramework.Asn1;
using System;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework
{
  /// <summary>
  /// Describes Blob with Informations (e.g. different language representations of same data)
  /// </summary>
  /// <remarks>
  /// think of Dictionaries populated with strings or informations about the ECU the fimware file was built for (i.e. ECU ID, HW-ID, ECU-Variant etc.)
  /// </remarks>
  public class InformationChunk : FirmwareChunk
  {
    /// <summary>
    /// Describes the data content
    /// </summary>
    public Asn1Informations Informations { get; set; }

    protected InformationChunk(ushort chunkType)
      : base(chunkType)
    {
    }

    #region FirmwareChunk overrides

    /// <summary>
    /// The chunk counts as empty only when both the meta data and the Informations are empty;
    /// FirmwareChunk's serializers then write nothing for it.
    /// </summary>
    protected override bool IsEmpty
    {
      get { return base.IsEmpty && (Informations == null || Informations.Items.Count == 0); }
    }

    protected override void DeserializeData(FirmwareReader firmwareReader, uint dataLength)
    {
      // A zero length stores an empty element, so Informations is not left null after a binary
      // read.
      if (dataLength > 0)
      {
        long contentStreamPos = firmwareReader.StreamPosition;

        var infos = Asn1Element.CreateFromBinary(firmwareReader) as Asn1Informations;
        if (infos == null)
          throw new FirmwareReaderException(firmwareReader, this.GetType(), "Unable to parse Asn1Descriptions element (missing or invalid)!");

        // The parsed element must consume exactly dataLength bytes; for example, dataLength 20
        // starting at position 100 requires position 120 afterwards.
        if (firmwareReader.StreamPosition != (contentStreamPos + dataLength))
        {
          throw new FirmwareReaderException(firmwareReader, GetType(), 
            string.Format("Deserialization of Asn1Descriptions element does not match content size! (Offset after Deser.:{0} <> data end: {1}",
                          firmwareReader.StreamPosition,
                          contentStreamPos + dataLength));
        }

        Informations = infos;
      }
      else
      {
        Informations = new Asn1Informations();
      }
    }

    protected internal override void SerializeData(FirmwareWriter firmwareWriter)
    {
      if (Informations == null)
        Informations = new Asn1Informations();

      Informations.SerializeBinary(firmwareWriter);
    }

    protected override void DeserializeData(XmlNode contentNode, Version version)
    {
      // An empty content node leaves Informations unchanged, one child is parsed, and more
      // children throw.
      if (contentNode.ChildNodes.Count == 1)
      {
        Informations = Asn1Element.SearchFromXml(contentNode, Asn1Informations.DefaultRegistrationData, version) as Asn1Informations;
        if (Informations == null)
          throw XmlDeserializationException.Create(GetType(), contentNode, "Failed to deserialize Asn1Informations element from xml node content!");
      }
      else if (contentNode.ChildNodes.Count != 0)
        throw XmlDeserializationException.Create(GetType(), contentNode, "Node contains more subnodes as expected (expected 1)!");
    }

    protected override void SerializeData(XmlNode contentNode, Version version)
    {
      if (Informations == null)
        Informations = new Asn1Informations();

      Informations.SerializeXml(contentNode, version);
    }

    #endregion
  }
}
