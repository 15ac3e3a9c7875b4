/*
 * Loads a firmware image from a stream, either as a binary image that starts with an 8-byte
 * signature or as an XML template, and writes it back in either form. Reading fills one shared,
 * ordered chunk list and sets the image version, which the writers later use to pick the signature
 * or the XML version attribute. The binary path reads the signature first so that the version is
 * known before any chunk is parsed. GetBinaryImage builds a partial binary image from chunks
 * chosen by ID, or by a target and its options taken from the configuration chunk.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework
{
	public class Firmware
	{
		/// <summary>
		/// Highest XML template version the reader accepts; it is also the version handed to every
		/// chunk when XML is written.
		/// </summary>
		public static readonly Version XmlTemplateVersion = new Version(2, 0);
		public static readonly byte BinarySignatureLength = 8;
		/// <summary>
		/// Each signature is exactly BinarySignatureLength bytes, and CheckBinarySignature compares
		/// them byte by byte.
		/// </summary>
		public static readonly byte[] BinarySignatureV0 = new byte[] { 0x50, 0x46, 0x49, 0x4D, 0x41, 0x47, 0x45, 0x00 }; //PFIMAGE<NUL>
		public static readonly byte[] BinarySignatureV1 = new byte[] { 0x50, 0x46, 0x49, 0x4D, 0x47, 0x76, 0x31, 0x00 }; //PFIMGv1<NUL>

		/// <summary>
		/// The binary image version and the XML major version are paired: image version 0 goes with
		/// XML major 1, and image version 1 goes with XML major 2.
		/// </summary>
		public const int ImageVersionV0	= 0;
		public const int XmlVersionV0	= 1;

		public const int ImageVersionV1	= 1;
		public const int XmlVersionV1	= 2;

		public const string XmlTemplateRoot		= "Firmware";
		public const string XmlVersionAttribute	= "version";

		public enum ImageType
		{
			Unknown,
			Binary,
			XmlTemplate,
			Format2Modular
		}

		public string File { get; private set; }

		private readonly List<FirmwareChunk> chunks = new List<FirmwareChunk>();
		/// <summary>
		/// Stays Unknown when only a file name is given; the stream constructors set it to Binary
		/// or XmlTemplate.
		/// </summary>
		private ImageType imageType = Firmware.ImageType.Unknown;
		/// <summary>
		/// Defaults to 0, which is ImageVersionV0, until a signature or an XML version attribute
		/// sets it.
		/// </summary>
		private uint imageVersion;

		public Firmware(string file = null)
		{
			File = file;
		}

		public Firmware(Stream image, string file = null):
			this(file)
		{
			// Saved so the stream can be rewound after a failed signature check has consumed up to
			// 8 bytes, letting the XML parser start at the original position.
			long signaturePosition = image.Position;

			if (CheckBinarySignature(image))
				ReadBinaryImage(image);
			else
			{
				if (!image.CanSeek)
					throw new Exception("Stream with 'seeking' capabilities required to autodetect image type! Otherwise use second constructor and pass type manually.");

				image.Seek(signaturePosition, SeekOrigin.Begin);
				ReadXmlTemplateImage(image);
			}
		}

		public Firmware(Stream image, ImageType type, string file = null):
			this(file)
		{
			// Format2Modular is read exactly like Binary, so Type reports Binary afterwards.
			if ((type == ImageType.Binary) || (type == ImageType.Format2Modular))
			{
				if (CheckBinarySignature(image))
					ReadBinaryImage(image);
				else
					throw new Exception("Invalid firmware image! Signature is invalid or missing!");
			}
			else if (type == ImageType.XmlTemplate)
			{
				// No signature check is made here, so the stream must begin directly with the XML.
				ReadXmlTemplateImage(image);
			}
			else
			{
				throw new Exception("Unknown firmware image type!");
			}
		}

		public ConfigurationChunk ConfigurationChunk
		{
			get
			{
				// Does a linear scan and returns the first ConfigurationChunk in list order, or
				// null if there is none.
				ConfigurationChunk configurationChunk = null;

				foreach (FirmwareChunk chunk in chunks)
				{
					configurationChunk = chunk as ConfigurationChunk;

					if (configurationChunk != null)
						break;
				}

				return configurationChunk;
			}
		}

		public StringsChunk StringsChunk
		{
			get
			{
				// Like ConfigurationChunk, this returns the first match or null.
				StringsChunk stringsChunk = null;

				foreach (FirmwareChunk chunk in chunks)
				{
					stringsChunk = chunk as StringsChunk;

					if (stringsChunk != null)
						break;
				}

				return stringsChunk;
			}
		}

		public List<FirmwareChunk> Chunks
		{
			get { return chunks; }
		}

		public ImageType Type
		{
			get { return imageType; }
		}

		public uint Version
		{
			get { return imageVersion; }
		}

		/// <summary>
		/// Collects chunk IDs in order without duplicates: first the root IDs, then the target's
		/// IDs, then for each option either the IDs of the value chosen in options or the option's
		/// own IDs. It returns null if there is no configuration chunk, the target is unknown, or
		/// no IDs were gathered.
		/// </summary>
		public byte[] GetBinaryImage(string targetId, IDictionary<string, string> options = null)
		{
			ConfigurationChunk configChunk = this.ConfigurationChunk;

			if (configChunk != null)
			{
				List<UInt16> chunkIds = new List<UInt16>();
				foreach (PrireLin.Tools.FirmwareFileFramework.Asn1.Asn1UnsignedInteger chunkId in configChunk.ConfigurationRoot.ChunkIds)
				{
					if (!chunkIds.Contains((UInt16)chunkId.Value))
						chunkIds.Add((UInt16)chunkId.Value);
				}

				PrireLin.Tools.FirmwareFileFramework.Asn1.Asn1ConfigurationTargetId configTarget = configChunk.ConfigurationRoot[targetId];
				if (configTarget != null)
				{
					foreach (PrireLin.Tools.FirmwareFileFramework.Asn1.Asn1UnsignedInteger chunkId in configTarget.ChunkIds)
					{
						if (!chunkIds.Contains((UInt16)chunkId.Value))
							chunkIds.Add((UInt16)chunkId.Value);
					}

					if (configTarget.Options != null)
					{
						foreach (PrireLin.Tools.FirmwareFileFramework.Asn1.Asn1ConfigurationOption option in configTarget.Options)
						{
							bool foundSetOption = false;

							// An option counts as set only if its name is a key in options and the
							// string value equals one of its declared values exactly; otherwise
							// the option's default chunk IDs are used.
							if ((options != null) && options.Keys.Contains(option.Name.Value))
							{
								string currentSetting = options[option.Name.Value];

								foreach (PrireLin.Tools.FirmwareFileFramework.Asn1.Asn1ConfigurationOptionValue value in option.Values)
								{
									if (value.Value.Value == currentSetting)
									{
										foreach (PrireLin.Tools.FirmwareFileFramework.Asn1.Asn1UnsignedInteger chunkId in value.ChunkIds)
										{
											if (!chunkIds.Contains((UInt16)chunkId.Value))
												chunkIds.Add((UInt16)chunkId.Value);
										}
										foundSetOption = true;
										break;
									}
								}
							}

							if (!foundSetOption)
							{
								foreach (PrireLin.Tools.FirmwareFileFramework.Asn1.Asn1UnsignedInteger chunkId in option.ChunkIds)
								{
									if (!chunkIds.Contains((UInt16)chunkId.Value))
										chunkIds.Add((UInt16)chunkId.Value);
								}
							}
						}
					}

					if (chunkIds.Count > 0)
						return GetBinaryImage(chunkIds);
				}
			}

			return null;
		}

		/// <summary>
		/// Writes the requested chunks in the order given by chunkIds. All of them must share the
		/// same DownloadDataOnly flag. If the flag is set, the signature is left out and only the
		/// chunk data is written.
		/// </summary>
		public byte[] GetBinaryImage(IEnumerable<UInt16> chunkIds)
		{
			Dictionary <UInt16, FirmwareChunk> chunksById = new Dictionary<ushort, FirmwareChunk>();

			// Dictionary.Add throws if two chunks share an Id.
			foreach (FirmwareChunk chunk in chunks)
				chunksById.Add(chunk.Id, chunk);

			StringsChunk stringsChunk = null;
			bool? downloadDataOnly = null;

			foreach (UInt16 chunkId in chunkIds)
			{
				FirmwareChunk chunk;

				if (chunksById.TryGetValue(chunkId, out chunk))
				{
					if (downloadDataOnly == null)
						downloadDataOnly = chunk.DownloadDataOnly;
					else if (chunk.DownloadDataOnly != (bool)downloadDataOnly)
						throw new Exception("A mixture of chunks with and without flag 'DownloadDataOnly' is not allowed in binary image!");

					// The first requested StringsChunk is given to the IndirectionResolver, so
					// indirections can only be resolved when the strings chunk is one of the
					// requested IDs.
					if (stringsChunk == null)
						stringsChunk = chunk as StringsChunk;
				}
				else
				{
					throw new Exception("Cannot serialize passed chunkId " + chunkId + ". No chunk with this ID exists in this firmware file!");
				}
			}

			MemoryStream memoryStream = new MemoryStream();
			FirmwareWriter writer = new FirmwareWriter(memoryStream, this.imageVersion, new IndirectionResolver(stringsChunk));

			if (!((bool)downloadDataOnly))
			{
				switch (imageVersion)
				{
					case ImageVersionV0:
						writer.WriteBytes(BinarySignatureV0);
						break;

					case ImageVersionV1:
						writer.WriteBytes(BinarySignatureV1);
						break;

					default:
						throw new NotSupportedException("Serialization failed. Unsupported image version!");
				}
			}

			foreach (UInt16 chunkId in chunkIds)
			{
				FirmwareChunk chunk = chunksById[chunkId];

				if (chunk.DownloadDataOnly)
					chunk.SerializeData(writer);
				else
					chunk.SerializeBinary(writer);
			}

			byte[] serializedData = memoryStream.ToArray();

			memoryStream.Close();

			return serializedData;
		}

		/// <summary>
		/// Returns true and sets imageVersion when the next 8 bytes match the V1 signature, which
		/// is checked first, or the V0 signature. A stream with fewer than 8 bytes left returns
		/// false. In both cases the stream is left past the bytes read.
		/// </summary>
		private bool CheckBinarySignature(Stream image)
		{
			byte[] signature = new byte[BinarySignatureLength];
			int totalBytesRead = 0;

			// Stream.Read may return fewer bytes than asked for, so reading repeats until 8 bytes
			// are in or the stream ends.
			do
			{
				int bytesRead = image.Read(signature, totalBytesRead, (signature.Length - totalBytesRead));

				if (bytesRead <= 0)
					break;

				totalBytesRead += bytesRead;
			}
			while (totalBytesRead < signature.Length);

			if (totalBytesRead != signature.Length)
				return false;

			bool isSigV1 = true;

			for (int i = 0; i < BinarySignatureLength; i++)
			{
				if (signature[i] != BinarySignatureV1[i])
				{
					isSigV1 = false;
					break;
				}
			}

			if (isSigV1)
			{
				imageVersion = ImageVersionV1;
				return true;
			}

			for (int i = 0; i < BinarySignatureLength; i++)
			{
				if (signature[i] != BinarySignatureV0[i])
					return false;
			}

			imageVersion = ImageVersionV0;
			return true;
		}

		private void ReadBinaryImage(Stream image)
		{
			// Must run after CheckBinarySignature, because the reader needs the detected version
			// and chunks start right after the signature.
			FirmwareReader reader = new FirmwareReader(image, imageVersion);

			// Each CreateFromBinary call has to consume the bytes of one chunk; the loop ends when
			// the reader reaches the end of the stream.
			while (reader.StreamPosition < reader.StreamLength)
			{
				this.chunks.Add(FirmwareChunk.CreateFromBinary(reader));
			}

			imageType = ImageType.Binary;
		}

		public void SerializeBinary(Stream image, Dictionary<string, string> parameterValues = null, FirmwareWriterOptions options = null)
		{
			if (!image.CanWrite)
				throw new Exception("Stream with 'writing' capabilities required for binary serialization.");

			StringsChunk stringsChunk = null;

			// When DissolveStringIndirections is set, the first StringsChunk resolves the
			// indirections and is then left out of the output.
			if ((options != null) && options.DissolveStringIndirections)
			{
				foreach (FirmwareChunk chunk in this.chunks)
				{
					stringsChunk = chunk as StringsChunk;

					if (stringsChunk != null)
						break;
				}
			}

			FirmwareWriter writer = new FirmwareWriter(image, this.imageVersion, new IndirectionResolver(stringsChunk, parameterValues));

			// OmitImageHeader writes only the chunks, with no signature in front of them.
			if ((options == null) || !options.OmitImageHeader)
			{
				switch (imageVersion)
				{
					case ImageVersionV0:
						writer.WriteBytes(BinarySignatureV0);
						break;

					case ImageVersionV1:
						writer.WriteBytes(BinarySignatureV1);
						break;

					default:
						throw new NotSupportedException("Serialization failed. Unsupported image version!");
				}
			}

			foreach (FirmwareChunk chunk in this.chunks)
			{
				if ((options == null) || !options.DissolveStringIndirections || (chunk != stringsChunk))
					chunk.SerializeBinary(writer);
			}
		}

		private void ReadXmlTemplateImage(Stream image)
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;	// don't try to get external references
			document.Load(image);

			XmlElement rootElement = document.DocumentElement;

			if ((rootElement == null) || (rootElement.Name != XmlTemplateRoot))
				throw new Exception("XML-Load Error! Non existent or wrong root element!");

			XmlAttribute versionAttribute = rootElement.Attributes[XmlVersionAttribute];

			if (versionAttribute == null)
				throw XmlDeserializationException.Create(this.GetType(), rootElement, "XML-Load Error! Version attribute is missing!");

			Version version;

			try
			{
				// System.Version needs at least "major.minor", so a bare "2" throws and is
				// reported as a parse error.
				version = new Version(versionAttribute.Value);
			}
			catch (Exception ex)
			{
				throw XmlDeserializationException.Create(this.GetType(), rootElement, "XML-Load Error! Unable to parse version attribute!", ex);
			}

			// Version comparison includes the minor part: "2.0" is accepted but "2.1" is rejected.
			if (version > XmlTemplateVersion)
				throw XmlDeserializationException.Create(this.GetType(), rootElement, "XML-Load Error! Version is too new! Please use updated tool which is able to parse this version.", null);

			if (version.Major == 1)
				this.imageVersion = ImageVersionV0;
			else if (version.Major == 2)
				this.imageVersion = ImageVersionV1;

			// Only Chunk elements that carry type, id and crc attributes count as chunks; the
			// check below rejects any other child except comments.
			XmlNodeList chunkNodes = rootElement.SelectNodes("Chunk[@type and @id and @crc]");

			if (chunkNodes.Count != rootElement.ChildNodes.Count)
			{
				foreach (XmlNode node in rootElement.ChildNodes)
				{
					bool isChunkNode = false;

					foreach (XmlNode chunkNode in chunkNodes)
					{
						if (node == chunkNode)
						{
							isChunkNode = true;
							break;
						}
					}

					if (!isChunkNode && !(node is XmlComment))
						throw XmlDeserializationException.Create(this.GetType(), node, "XML root node may only contain chunk nodes as child but there are others!");
				}
			}

			foreach (XmlNode node in chunkNodes)
			{
				// Each chunk is parsed with the version read from the file, not with
				// XmlTemplateVersion.
				this.chunks.Add(FirmwareChunk.CreateFromXml(node, version));
			}

			imageType = ImageType.XmlTemplate;
		}

		public void SerializeXml(Stream image)
		{
			XmlDocument document = new XmlDocument();

			XmlDeclaration xmlDeclaration = document.CreateXmlDeclaration("1.0", null, null);
			document.AppendChild(xmlDeclaration);

			// root node
			XmlElement rootElement = document.CreateElement(XmlTemplateRoot);

			// The root version attribute follows imageVersion, giving "1.0" for V0 and "2.0" for
			// V1, while chunks are always written with XmlTemplateVersion.
			if (this.imageVersion == ImageVersionV0)
				rootElement.SetAttribute(XmlVersionAttribute, new Version(1, 0).ToString(2));	// "{Major}.{Minor}".
			else if (this.imageVersion == ImageVersionV1)
				rootElement.SetAttribute(XmlVersionAttribute, new Version(2, 0).ToString(2));	// "{Major}.{Minor}".
			else
				throw new System.NotSupportedException("Serialization failed. Unsupported image version!");
			

			document.AppendChild(rootElement);

			foreach (FirmwareChunk chunk in this.chunks)
			{
				chunk.SerializeXml(rootElement, Firmware.XmlTemplateVersion);
			}

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "\t";

			document.Save(XmlWriter.Create(image, settings));
		}
	}
}
