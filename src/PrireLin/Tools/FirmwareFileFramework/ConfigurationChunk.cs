/*
 * Holds a chunk's configuration as an Asn1ConfigurationRoot and converts it between the binary
 * firmware format and XML. Binary reading parses one ASN.1 element that must end exactly at the
 * chunk's data length. A bare Asn1ConfigurationTargetId is also accepted and wrapped in a new
 * root. Binary writing mirrors this: a root with no chunk IDs and exactly one target ID is written
 * as its element at index 0 instead of the whole root. Both writers replace a null
 * ConfigurationRoot with an empty one before writing.
 */
namespace PrireLin.Tools.FirmwareFileFramework
{
	using System;
	using System.Xml;
	using PrireLin.Tools.FirmwareFileFramework.Asn1;

	public class ConfigurationChunk : FirmwareChunk
	{
		public const ushort DefaultChunkType = 0x0002;

		public Asn1ConfigurationRoot ConfigurationRoot
		{
			get;
			set;
		}

		public ConfigurationChunk()
			: base(DefaultChunkType)
		{
		}

		private ConfigurationChunk(ushort chunkType)
			: base(chunkType)
		{
			// Only 0x0002 is accepted; any other chunk type throws ArgumentOutOfRangeException.
			if (chunkType != DefaultChunkType)
				throw new ArgumentOutOfRangeException("chunkType", string.Format(
					"Cannot create this chunk with the passed type! (Expected: {0}; Passed {1}",
					DefaultChunkType, chunkType));
		}

		protected override bool IsEmpty
		{
			// Empty only if the base reports empty and the root is either null or has neither
			// chunk IDs nor target IDs.
			get { return (base.IsEmpty && ((this.ConfigurationRoot == null) || (this.ConfigurationRoot.ChunkIds.Count == 0 && this.ConfigurationRoot.TargetIds.Count == 0))); }
		}

		protected override void DeserializeData(FirmwareReader firmwareReader, uint dataLength)
		{
			// A zero length still yields an empty root, so ConfigurationRoot is not null after a
			// binary read.
			if (dataLength > 0)
			{
				// Holds the position before parsing, so contentEnd + dataLength is where the
				// chunk's data ends. For example, a start of 100 and a length of 20 require the
				// reader to stop exactly at 120.
				long contentEnd = firmwareReader.StreamPosition;

				Asn1Element element = Asn1ConfigurationRoot.CreateFromBinary(firmwareReader, null);
				if (firmwareReader.StreamPosition != (contentEnd + dataLength))
					throw new FirmwareReaderException(firmwareReader, this.GetType(), string.Format(
						"Deserialization of Asn1ConfigurationRoot/Asn1ConfigurationTargetId element does not match content size! (Offset after Deser.:{0} <> data end: {1}",
						firmwareReader.StreamPosition, contentEnd + dataLength));

				if (element is Asn1ConfigurationRoot)
					this.ConfigurationRoot = element as Asn1ConfigurationRoot;
				else if (element is Asn1ConfigurationTargetId)
				{
					this.ConfigurationRoot = new Asn1ConfigurationRoot();
					this.ConfigurationRoot.TargetIds.Add(element as Asn1ConfigurationTargetId);
				}
				else
					throw new FirmwareReaderException(firmwareReader, this.GetType(),
						"Unable to parse Asn1ConfigurationRoot/Asn1ConfigurationTargetId element (missing or invalid)!", null);
			}
			else
				this.ConfigurationRoot = new Asn1ConfigurationRoot();
		}

		protected internal override void SerializeData(FirmwareWriter firmwareWriter)
		{
			if (this.ConfigurationRoot == null)
			{
				// Create default
				this.ConfigurationRoot = new Asn1ConfigurationRoot();
				this.ConfigurationRoot.SerializeBinary(firmwareWriter);
			}
			else
			{
				if (this.ConfigurationRoot.ChunkIds.Count == 0 && this.ConfigurationRoot.TargetIds.Count == 1)
				{
					// Root did not contain any element and cannot directly contain the target ID of the firmware file (all files are configured to target just a single device)
					this.ConfigurationRoot[0].SerializeBinary(firmwareWriter);
				}
				else
					this.ConfigurationRoot.SerializeBinary(firmwareWriter);
			}
		}

		protected override void DeserializeData(XmlNode contentNode, Version version)
		{
			// With no child nodes the property is left as it was, possibly null, until a write
			// fills in a default. More than one child throws.
			if (contentNode.ChildNodes.Count == 1)
			{
				this.ConfigurationRoot = Asn1Element.SearchFromXml(contentNode, Asn1ConfigurationRoot.DefaultRegistrationData, version) as Asn1ConfigurationRoot;

				if (this.ConfigurationRoot == null)
					throw XmlDeserializationException.Create(this.GetType(), contentNode,
						"Failed to deserialize Asn1ConfigurationRoot element from xml node content!", null);
			}
			else if (contentNode.ChildNodes.Count != 0)
				throw XmlDeserializationException.Create(this.GetType(), contentNode,
					"Node contains more subnodes as expected (expected 1)!", null);
		}

		protected override void SerializeData(XmlNode contentNode, Version version)
		{
			if (this.ConfigurationRoot == null)
				this.ConfigurationRoot = new Asn1ConfigurationRoot();

			this.ConfigurationRoot.SerializeXml(contentNode, version);
		}
	}
}
