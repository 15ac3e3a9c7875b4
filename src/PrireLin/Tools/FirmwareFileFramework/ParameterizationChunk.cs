/*
 * Holds a chunk's Asn1Parameterizations and converts it between the binary firmware format and
 * XML. Binary reading parses one ASN.1 element that must end exactly at the chunk's data length. A
 * lone Asn1ParameterizationTargetId is wrapped into a new collection. When the collection has
 * exactly one item, binary writing writes the element at index 0 alone, matching the reader's
 * acceptance of a bare target ID. Both writers replace a null collection with an empty one.
 */
namespace PrireLin.Tools.FirmwareFileFramework
{
	using System;
	using System.Xml;
	using PrireLin.Tools.FirmwareFileFramework.Asn1;

	public class ParameterizationChunk : FirmwareChunk
	{
		public const ushort DefaultChunkType = 0x0003;

		public Asn1Parameterizations Parameterizations
		{
			get;
			set;
		}

		public ParameterizationChunk()
			: base(DefaultChunkType)
		{
		}

		private ParameterizationChunk(ushort chunkType)
			: base(chunkType)
		{
			if (chunkType != DefaultChunkType)
				throw new ArgumentOutOfRangeException("chunkType", string.Format(
					"Cannot create this chunk with the passed type! (Expected: {0}; Passed {1}",
					DefaultChunkType, chunkType));
		}

		protected override bool IsEmpty
		{
			// Empty only when the base is empty and the collection is either null or has no items.
			get { return (base.IsEmpty && ((this.Parameterizations == null) || (this.Parameterizations.Items.Count == 0))); }
		}

		protected override void DeserializeData(FirmwareReader firmwareReader, uint dataLength)
		{
			if (dataLength > 0)
			{
				// Holds the position before parsing, so the element must end at contentEnd +
				// dataLength. For example, a 16-byte chunk starting at 40 has to stop at 56.
				long contentEnd = firmwareReader.StreamPosition;

				Asn1Element element = Asn1Parameterizations.CreateFromBinary(firmwareReader, null);
				if (firmwareReader.StreamPosition != (contentEnd + dataLength))
					throw new FirmwareReaderException(firmwareReader, this.GetType(), string.Format(
						"Deserialization of Asn1Parameterizations/Asn1ParameterizationTargetId element does not match content size! (Offset after Deser.:{0} <> data end: {1}",
						firmwareReader.StreamPosition, contentEnd + dataLength));

				if (element is Asn1Parameterizations)
					this.Parameterizations = element as Asn1Parameterizations;
				else if (element is Asn1ParameterizationTargetId)
				{
					this.Parameterizations = new Asn1Parameterizations();
					this.Parameterizations.Items.Add(element as Asn1ParameterizationTargetId);
				}
				else
					throw new FirmwareReaderException(firmwareReader, this.GetType(),
						"Unable to parse Asn1Parameterizations/Asn1ParameterizationTargetId element (missing or invalid)!", null);
			}
			else
				this.Parameterizations = new Asn1Parameterizations();
		}

		protected internal override void SerializeData(FirmwareWriter firmwareWriter)
		{
			if (this.Parameterizations == null)
			{
        // Create default
        this.Parameterizations = new Asn1Parameterizations();
        this.Parameterizations.SerializeBinary(firmwareWriter);
			}
      else
      {
        // Unlike the configuration chunk, the item count is the only condition here. Zero or
        // several items are written as the whole collection.
        if (this.Parameterizations.Items.Count == 1)
        {
          this.Parameterizations[0].SerializeBinary(firmwareWriter);
        }
        else
          this.Parameterizations.SerializeBinary(firmwareWriter);
			}
		}

		protected override void DeserializeData(XmlNode contentNode, Version version)
		{
			// Zero child nodes leave Parameterizations unchanged, possibly null, until a write
			// fills in a default. More than one child throws.
			if (contentNode.ChildNodes.Count == 1)
			{
				this.Parameterizations = Asn1Element.SearchFromXml(contentNode, Asn1Parameterizations.DefaultRegistrationData, version) as Asn1Parameterizations;

				if (this.Parameterizations == null)
					throw XmlDeserializationException.Create(this.GetType(), contentNode,
						"Failed to deserialize Asn1Parameterizations element from xml node content!", null);
			}
			else if (contentNode.ChildNodes.Count != 0)
				throw XmlDeserializationException.Create(this.GetType(), contentNode,
					"Node contains more subnodes as expected (expected 1)!", null);
		}

		protected override void SerializeData(XmlNode contentNode, Version version)
		{
			if (this.Parameterizations == null)
				this.Parameterizations = new Asn1Parameterizations();

			this.Parameterizations.SerializeXml(contentNode, version);
		}
	}
}
