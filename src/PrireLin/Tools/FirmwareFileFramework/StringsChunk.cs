/*
 * Holds the chunk's common strings and resolves indirected text against them. Binary and XML
 * reading each parse a single Asn1CommonStrings element, and the binary length must match exactly.
 * Both writers substitute an empty collection for null. DissolveIndirectedText looks up an
 * identifier, with or without a leading "%%", and returns the localized text for a requested LCID,
 * falling back to the default text. When nothing matches, it returns the identifier itself.
 */
namespace PrireLin.Tools.FirmwareFileFramework
{
	using System;
	using System.Globalization;
	using System.Xml;
	using PrireLin.Tools.FirmwareFileFramework.Asn1;

	public class StringsChunk : FirmwareChunk
	{
		public const ushort DefaultChunkType = 0x0004;

		public Asn1CommonStrings CommonStrings
		{
			get;
			set;
		}

		public StringsChunk()
			: base(DefaultChunkType)
		{
		}

		private StringsChunk(ushort chunkType)
			: base(chunkType)
		{
			if (chunkType != DefaultChunkType)
				throw new ArgumentOutOfRangeException("chunkType", string.Format(
					"Cannot create this chunk with the passed type! (Expected: {0}; Passed {1}",
					DefaultChunkType, chunkType));
		}

		protected override bool IsEmpty
		{
			get { return (base.IsEmpty && ((this.CommonStrings == null) || (this.CommonStrings.Items.Count == 0))); }
		}

		protected override void DeserializeData(FirmwareReader firmwareReader, uint dataLength)
		{
			if (dataLength > 0)
			{
				long contentEnd = firmwareReader.StreamPosition;

				// Unlike the other ASN.1 chunks, no bare item is accepted; anything other than an
				// Asn1CommonStrings throws.
				Asn1Element element = Asn1CommonStrings.CreateFromBinary(firmwareReader, null);
				if (firmwareReader.StreamPosition != (contentEnd + dataLength))
					throw new FirmwareReaderException(firmwareReader, this.GetType(), string.Format(
						"Deserialization of Asn1LocalizedStrings element does not match content size! (Offset after Deser.:{0} <> data end: {1}",
						firmwareReader.StreamPosition, contentEnd + dataLength));

				if (element is Asn1CommonStrings)
					this.CommonStrings = element as Asn1CommonStrings;
				else
					throw new FirmwareReaderException(firmwareReader, this.GetType(),
						"Unable to parse Asn1LocalizedStrings element (missing or invalid)!", null);
			}
			else
				this.CommonStrings = new Asn1CommonStrings();
		}

		protected internal override void SerializeData(FirmwareWriter firmwareWriter)
		{
			if (this.CommonStrings == null) // Create default
				this.CommonStrings = new Asn1CommonStrings();

			this.CommonStrings.SerializeBinary(firmwareWriter);
		}

		protected override void DeserializeData(XmlNode contentNode, Version version)
		{
			if (contentNode.ChildNodes.Count == 1)
			{
				this.CommonStrings = Asn1Element.SearchFromXml(contentNode, Asn1CommonStrings.DefaultRegistrationData, version) as Asn1CommonStrings;

				if (this.CommonStrings == null)
					throw XmlDeserializationException.Create(this.GetType(), contentNode,
						"Failed to deserialize Asn1LocalizedStrings element from xml node content!", null);
			}
			else if (contentNode.ChildNodes.Count != 0)
				throw XmlDeserializationException.Create(this.GetType(), contentNode,
					"Node contains more subnodes as expected (expected 1)!", null);
		}

		protected override void SerializeData(XmlNode contentNode, Version version)
		{
			if (this.CommonStrings == null)
				this.CommonStrings = new Asn1CommonStrings();

			this.CommonStrings.SerializeXml(contentNode, version);
		}

		public string DissolveIndirectedText(string indirectedText, System.Globalization.CultureInfo culture)
		{
			// Only the culture's LCID is forwarded, so matching follows the same rules as the
			// overload below.
			return this.DissolveIndirectedText(indirectedText, culture.LCID);
		}

		public string DissolveIndirectedText(string indirectedText, int? lcid = null)
		{
			// Null or empty input is returned unchanged, without any lookup.
			if (!string.IsNullOrEmpty(indirectedText))
			{
				// Only a leading "%%" is stripped. The stripped identifier is also what is
				// returned when no entry matches; for example, "%%Title" yields "Title".
				if (indirectedText.StartsWith("%%"))
					indirectedText = indirectedText.Substring(2);

				// Without CommonStrings no lookup is done; the first matching identifier wins.
				if (this.CommonStrings != null)
				foreach (Asn1CommonString commonString in this.CommonStrings.Items)
				{
					if (commonString.Identifier.Value == indirectedText)
					{
						if (lcid.HasValue)
						{
							foreach (Asn1Localization localization in commonString.Localizations)
							{
								// Both sides are cut to their low 16 bits before comparing, so
								// 0x10409 and 0x0409 count as the same LCID.
								if (unchecked((ushort)localization.Lcid.Value) == unchecked((ushort)lcid.Value))
								{
									// A localization whose Value is empty but that has an
									// IndirectionId returns that ID instead. Otherwise Value is
									// returned, even if it is empty.
									if (string.IsNullOrEmpty(localization.Text.Value) && !string.IsNullOrEmpty(localization.Text.IndirectionId))
										return localization.Text.IndirectionId;
									else
										return localization.Text.Value;
								}
							}
						}

						// Reached when no LCID was given or none of the localizations matched. The
						// default text follows the same Value-or-IndirectionId rule.
						if (string.IsNullOrEmpty(commonString.DefaultText.Value) && !string.IsNullOrEmpty(commonString.DefaultText.IndirectionId))
							return commonString.DefaultText.IndirectionId;
						else
							return commonString.DefaultText.Value;
					}
				}
			}

			return indirectedText;
		}
	}
}
