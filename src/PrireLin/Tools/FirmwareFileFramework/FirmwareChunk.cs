using PrireLin.Tools.FirmwareFileFramework.Asn1;
using PrireLin.Tools.FirmwareFileFramework.Crc;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework
{
  /// <summary>
  /// A firmware file consists of chunks.
  /// </summary>
  public abstract class FirmwareChunk : IFirmwareElement
  {
    #region Public constants

    public const uint ChunkSignatureSize = 4;
    public const uint ChunkLengthFieldSize = 4;
    public const uint ChunkCrcFieldSize = 1;
    public const uint ChunkReservedFieldSize = 1;
    public const uint ChunkTypeFieldSize = 2;
    public const uint ChunkIdFieldSize = 2;
    public const uint ChunkFlagsFieldSize = 2;
    public const uint ChunkDataOffsetFieldSize = 4;

    public const uint ChunkCrcSize = 4; // Size of field to hold CRC (not size of calculated CRC)

    /// <summary>
    /// Header fields after the length field: 4+1+1+2+2+2 = 12 bytes. The length field itself is
    /// counted here but not in the stored chunk length.
    /// </summary>
    public const uint ChunkHeaderSizeV0 =
      ChunkLengthFieldSize + ChunkCrcFieldSize + ChunkReservedFieldSize + ChunkTypeFieldSize + ChunkIdFieldSize + ChunkFlagsFieldSize;
    public const uint ChunkHeaderSizeV1 = ChunkSignatureSize + ChunkHeaderSizeV0;

    /// <summary>
    /// Smallest V0 chunk with no meta data and no payload: 12 header bytes plus the 4 byte CRC
    /// field = 16.
    /// </summary>
    public const uint MinChunkLengthV0 =
      ChunkHeaderSizeV0 + ChunkCrcSize;
    /// <summary>
    /// V1 adds the 4 byte signature, so 20 bytes. Serialization and deserialization both use this
    /// as the base for DataOffsetAbs.
    /// </summary>
    public const uint MinChunkLengthV1 =
      ChunkSignatureSize + MinChunkLengthV0;

    #endregion

    #region Public enumerations

    public enum ChunkType : ushort
    {
      Reserved = 0,
      FileInformation = 1,
      Configuration = 2,
      Parameterization = 3,
      Strings = 4,
      GenericData = 5,
      Signature = 6,
      TargetIdInformation = 7,

      /// <summary>
      /// Chunk types from this value upward are free for user defined chunk classes registered
      /// through RegisterFirmwareChunkType.
      /// </summary>
      UserDefinedOffset = 0x100
    }

    public enum CrcType : uint
    {
      Reserved = 0,
      CrcCcittKermit
    }

    [Flags]
    public enum ChunkFlags : ushort
    {
      None = 0,
      MetaInfoPresent = 1 << 0,
      DownloadDataOnly = 1 << 1,
      [Obsolete] MetaInfoPaddedTo32Bit = 1 << 2, // Only legal for V0
      /// <summary>
      /// The shown code never sets or checks DataOffsetPresent for V0 images. A V0 reader rejects
      /// it through MaskV0.
      /// </summary>
      DataOffsetPresent = 1 << 3, // Only legal for V1 (Set always for V1 if DataOffsetAbs or DataOffsetAlignment set

      /// <summary>
      /// A flag value is only accepted when masking with these sets leaves it unchanged, so any
      /// unknown bit fails the check.
      /// </summary>
      MaskV0 = MetaInfoPresent | DownloadDataOnly | MetaInfoPaddedTo32Bit,
      MaskV1 = MetaInfoPresent | DownloadDataOnly | DataOffsetPresent
    }

    #endregion

    #region Xml Serialization Statics

    public const string XmlXpathSelector = "Chunk[@type and @id and @crc]";

    private const string XmlTemplateTag = "Chunk";
    private const string XmlTypeAttribute = "type";
    private const string XmlIdAttribute = "id";
    private const string XmlCrcAttribute = "crc";
    private const string XmlFlagsAttribute = "flags";
    private const string XmlDataOffsetAbsAttribute = "dataOffsetAbs";
    private const string XmlDataOffsetAlignmentAttribute = "dataOffsetAlignment";
    private const string XmlDownloadDataOnlyAttribute = "downloadDataOnly";

    private const string XmlContentTag = "Content";

    #endregion

    #region Statics

    /// <summary>
    /// Maps chunk type to the class that is instantiated. It is filled by the static constructor
    /// and can be extended at runtime. It is not synchronized.
    /// </summary>
    private static readonly Dictionary<ushort, Type> registeredChunkTypes = new Dictionary<ushort, Type>();

    public static readonly byte[] BinarySignatureV1 = new byte[] { 0x43, 0x48, 0x4B, 0x00 }; // "CHK\0"

    #endregion

    #region Constructors

    protected FirmwareChunk(ushort chunkType)
    {
      this.Type = chunkType;

      this.MetaData = new Asn1MetaData();
      this.DataOffsetAbs = null;
      this.DataOffsetAlignment = null;
      this.DownloadDataOnly = false;
      this.GeneratorInstructions = new Dictionary<string, string>();
    }

    /// <summary>
    /// This runs before the first use of FirmwareChunk, so the built-in types are always registered
    /// before any user registration. Registering one of these types again throws.
    /// </summary>
    static FirmwareChunk()
    {
      // Register all known CRC types
      CrcChecker.RegisterCrcChecker((uint)CrcType.CrcCcittKermit, typeof(CrcCcittKermit));

      // Register all known chunk types
      RegisterFirmwareChunkType((ushort)ChunkType.FileInformation, typeof(FileInformationChunk));
      RegisterFirmwareChunkType((ushort)ChunkType.TargetIdInformation, typeof(TargetIdInformationChunk));
      RegisterFirmwareChunkType((ushort)ChunkType.Configuration, typeof(ConfigurationChunk));
      RegisterFirmwareChunkType((ushort)ChunkType.Parameterization, typeof(ParameterizationChunk));
      RegisterFirmwareChunkType((ushort)ChunkType.Strings, typeof(StringsChunk));
      RegisterFirmwareChunkType((ushort)ChunkType.GenericData, typeof(GenericDataChunk));      
    }

    #endregion

    #region IFirmwareElement implementation

    public ushort Type { get; private set; }

    /// <summary>
    /// A chunk counts as empty when it has no meta data items. Derived classes widen this check.
    /// Empty chunks are skipped by both the binary and XML serializers.
    /// </summary>
    virtual protected bool IsEmpty { get { return this.MetaData == null || this.MetaData.Items.Count == 0; } }

    #endregion

    #region Public properties

    /// <summary>
    /// Hold CRC type ID. Just present for serialization. After serialization, use <see cref="CRC"/> or <see cref="CrcValid"/> to evaluate CRC
    /// </summary>
    public byte Crc { get; protected set; }

    /// <summary>
    /// Identifies a chunk.
    /// </summary>
    public UInt16 Id { get; set; }

    /// <summary>
    /// If used, the file data is stretched (with zeros) until the DataOffsetAbs in the binary file is met.
    /// 
    /// Mutually exlcusive with <see cref="DataOffsetAlignment"/>.
    /// 
    /// Cannot be used/set for version 0!
    /// </summary>
    public uint? DataOffsetAbs { get; protected set; }

    /// <summary>
    /// If>1, the digital data in the file is padded with zeros so that it starts at an address
    /// which is a multiple of the DataOffsetAlignment.
    /// Values: 1,4
    /// 
    /// Mutually exlcusive with <see cref="DataOffsetAbs"/>.
    /// 
    /// If not NULL, the Data is aligned to the requested position. Only value 4 is legal for version 0.
    /// </summary>
    public uint? DataOffsetAlignment { get; protected set; }

    /// <summary>
    /// Informs the bootloader that the contents of this chunk must not be interpreted or located into a device
    /// </summary>
    /// <remarks>
    /// Only supported/Used for binary serialization/deserialization with Version 1 or higher.
    /// </remarks>
    public bool DownloadDataOnly { get; protected set; }

    /// <summary>
    /// Dynamic Meta Information of described data, e.g. description of data type(s) are encapsules here
    /// </summary>
    public Asn1MetaData MetaData { get; protected set; }

    /// <summary>
    /// Dynamic Generator Instructions can be used to self-descripe/fully define the binary content. E.g. define strings via TranslationDictionary instead of analog descriptions.
    /// </summary>
    public Dictionary<string, string> GeneratorInstructions { get; private set; }

    #endregion

    #region Fabric methods (Type registration, instance generation)

    /// <summary>
    /// Duplicate registrations throw instead of replacing an entry, so a built-in mapping cannot be
    /// overridden.
    /// </summary>
    public static void RegisterFirmwareChunkType(ushort chunkType, Type chunkClass)
    {
      if (chunkClass == null)
        throw new ArgumentNullException("chunkClass");

      if (registeredChunkTypes.ContainsKey(chunkType))
        throw new ArgumentException("Passed 'chunkType' is already registered! (" + chunkType.ToString() + ")");

      registeredChunkTypes.Add(chunkType, chunkClass);
    }

    /// <summary>
    /// Unregistered types fall back to GenericChunk, so unknown chunks still load. The chosen class
    /// must have a constructor that takes a single ushort chunk type, which may be non-public.
    /// </summary>
    private static FirmwareChunk CreateInstanceFromType(ushort chunkType)
    {
      Type instanceType = null;
      if (!registeredChunkTypes.TryGetValue(chunkType, out instanceType))
      {
        instanceType = typeof(GenericChunk);
      }

      // Walkaround for not being able to call protected constructors from Generics
      return Activator.CreateInstance(instanceType, BindingFlags.Instance | BindingFlags.CreateInstance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { chunkType }, null, null) as FirmwareChunk;
    }

    #endregion

    #region Binary Serialization/Deserialization

    /// <summary>
    /// Constructs a new chunk from a binary stream
    /// </summary>
    public static FirmwareChunk CreateFromBinary(FirmwareReader firmwareReader)
    {
      uint chunkLength;

      // Read Version specific chunk header
      if (firmwareReader.ImageVersion == 1)
      {
        // The signature, the length field and the footer all have to fit, so V1 checks against 20
        // bytes before it reads the signature.
        if (firmwareReader.BytesLeft < MinChunkLengthV1)
          throw new FirmwareReaderException(firmwareReader, "Reader is not at end of stream but remaining data size is below minimum chunk size!");

        for (int i = 0; i < BinarySignatureV1.LongLength; i++)
        {
          if (firmwareReader.ReadByte() != BinarySignatureV1[i])
            throw new FirmwareReaderException(firmwareReader, "Binary signature of chunk is wrong or missing!");
        }
      }

      if (firmwareReader.BytesLeft < MinChunkLengthV0)
        throw new FirmwareReaderException(firmwareReader, "Reader is not at end of stream but remaining data size is below minimum chunk size!");

      chunkLength = firmwareReader.ReadUInt32();

      // From here on, chunkLength counts everything after the length field up to and including the
      // CRC field.
      if (firmwareReader.BytesLeft < chunkLength)
        throw new FirmwareReaderException(firmwareReader, "Specified chunk length exceeds the remaining stream length!");

      // Now remove how many Header bytes will be red next and the Footer size to get actual maximum chunk content size
      uint maxChunkContentSize = chunkLength - ChunkCrcFieldSize - ChunkReservedFieldSize - ChunkTypeFieldSize - ChunkIdFieldSize - ChunkFlagsFieldSize - ChunkCrcSize;

      // Read Common chunk Header
      byte chunkCrcTypeId = firmwareReader.ReadByte();
      var chunkCrcChecker = CrcChecker.CreateInstanceFromType(chunkCrcTypeId);
      // The CRC type byte is fed in by hand because it was read before the checker was attached to
      // the reader. Every later byte is accumulated through firmwareReader.CrcChecker.
      chunkCrcChecker.WriteByte(chunkCrcTypeId);
      firmwareReader.CrcChecker = chunkCrcChecker;

      firmwareReader.ReadByte(); // Ignore reserved field

      ushort chunkType = firmwareReader.ReadUInt16();

      var chunk = CreateInstanceFromType(chunkType);

      chunk.Id = firmwareReader.ReadUInt16();
      chunk.Crc = chunkCrcTypeId;

      var chunkFlags = (ChunkFlags)firmwareReader.ReadUInt16();
      uint? chunkDataOffset = null;

      if (firmwareReader.ImageVersion == 1)
      {
        if ((chunkFlags & ChunkFlags.MaskV1) != chunkFlags)
          throw new FirmwareReaderException(firmwareReader, "Illegal flags set for current ImageVersion 1!");

        if ((chunkFlags & ChunkFlags.DownloadDataOnly) != 0)
        {
          chunk.DownloadDataOnly = true;
        }

        if ((chunkFlags & ChunkFlags.DataOffsetPresent) != 0)
        {
          // Immediately get and store value first (for faster stream access), then continue to evaluate meta data size
          maxChunkContentSize -= ChunkDataOffsetFieldSize;
          chunkDataOffset = firmwareReader.ReadUInt32();
          if (chunkDataOffset.Value > maxChunkContentSize)
            throw new FirmwareReaderException(firmwareReader, "Illegal value for 'DataOffset' field. Data offset would be located outside chunk data!");

          // The stored offset is relative to the content start. Adding the 20 byte V1 minimum
          // length turns it into an offset from the chunk signature. Example: field value 12 gives
          // DataOffsetAbs 32.
          chunk.DataOffsetAbs = MinChunkLengthV1 + chunkDataOffset.Value; // Version specific
        }
      }
      else if (firmwareReader.ImageVersion == 0)
      {
        if ((chunkFlags & ChunkFlags.MaskV0) != chunkFlags)
          throw new FirmwareReaderException(firmwareReader, "Illegal flags set for current ImageVersion 0!");

        if ((chunkFlags & ChunkFlags.DownloadDataOnly) != 0)
        {
          chunk.DownloadDataOnly = true;
        }

        if ((chunkFlags & ChunkFlags.MetaInfoPaddedTo32Bit) != 0)
        {
          // In V0 the padding flag is the only way to express alignment, and it maps onto
          // DataOffsetAlignment = 4.
          chunk.DataOffsetAlignment = 4;
        }
      }

      // Check, if meta information is present within this chunk
      uint metaInformationSize = 0;
      if ((chunkFlags & ChunkFlags.MetaInfoPresent) != 0)
      {
        // Check, if size is valid
        if (maxChunkContentSize == 0)
          throw new FirmwareReaderException(firmwareReader, "'Meta Information present' flag set for current chunk, but content size is zero!");

        long posBeforeMetaDataParsing = firmwareReader.StreamPosition;
        chunk.MetaData = Asn1Element.CreateFromBinary(firmwareReader) as Asn1MetaData;
        if (chunk.MetaData == null)
          throw new FirmwareReaderException(firmwareReader, "Unable to parse Asn1MetaData element! -> Meta Information invalid or missing!");

        // The meta data size is measured from the stream position because the ASN.1 element
        // determines its own length.
        metaInformationSize = (uint)(firmwareReader.StreamPosition - posBeforeMetaDataParsing);
        if ((chunkFlags & ChunkFlags.MetaInfoPaddedTo32Bit) != 0)
        {
          // Padding bytes after the meta data up to a multiple of 4 are counted in
          // metaInformationSize and must all be zero.
          for (/* Asn1MetaData Element already processed metaInformationSize */; metaInformationSize % 4 != 0; metaInformationSize++)
          {
            byte fill = firmwareReader.ReadByte();
            if (fill != 0)
              throw new FirmwareReaderException(firmwareReader, "Found data not being 0x00 inside padding between Meta data and Payload data!");
          }
        }

        if (metaInformationSize > maxChunkContentSize)
          throw new FirmwareReaderException(firmwareReader, "Size of Asn1MetaData element exceeds content size of chunk!");

        // Adapt DataOffset (if passed) by Meta data size
        if (chunkDataOffset.HasValue)
        {
          if (metaInformationSize > chunkDataOffset.Value)
            throw new FirmwareReaderException(firmwareReader, "Provided 'DataOffset' is located inside MetaData!");

          // After this, chunkDataOffset holds only the number of zero padding bytes that remain
          // between the meta data and the payload.
          chunkDataOffset = chunkDataOffset.Value - metaInformationSize;
        }

        // Adapt size variables
        maxChunkContentSize -= metaInformationSize;
      }

      // Skip until data offset/padding (if provided). Cannot be used for old version type!
      if (chunkDataOffset != null && chunkDataOffset.Value > 0)
      {
        // Each padding byte is consumed from the content size, so the payload size stays exact.
        while (chunkDataOffset.Value > 0)
        {
          byte fill = firmwareReader.ReadByte();
          if (fill != 0)
            throw new FirmwareReaderException(firmwareReader, "Found data not being 0x00 inside padding between Meta data and Payload data!");

          chunkDataOffset = chunkDataOffset.Value - 1;
          maxChunkContentSize--;
        }
      }

      // Try to deserialize chunk content
      if (maxChunkContentSize > 0)
      {
        long contentStreamPos = firmwareReader.StreamPosition;
        chunk.DeserializeData(firmwareReader, maxChunkContentSize);

        // The chunk subclass must consume exactly the remaining content. Otherwise the CRC footer
        // would be read from the wrong position.
        if (firmwareReader.StreamPosition != (contentStreamPos + maxChunkContentSize))
        {
          throw new FirmwareReaderException(firmwareReader,
            string.Format("Deserialization of chunk content does not match content size! (Offset after Deser.:{0} <> chunk content end: {1}",
                          firmwareReader.StreamPosition,
                          contentStreamPos + maxChunkContentSize));
        }
      }

      // "Disconnect" Chunk CRC evaluator from sub-stream reader and read footer crc (same for Version 0 and Version 1)
      firmwareReader.CrcChecker = null; // Calculation is done
      // The footer is always 4 bytes, even when the CRC type produces fewer. The writer fills the
      // rest with zeros.
      if (!chunkCrcChecker.Validate(firmwareReader.ReadBytes(4)))
        throw new FirmwareReaderException(firmwareReader, "CRC check failed! Expected " + BitConverter.ToString(chunkCrcChecker.CRC));

      return chunk;
    }

    /// <summary>
    /// Serializes the current chunk into a binary stream
    /// </summary>
    virtual public void SerializeBinary(FirmwareWriter firmwareWriter)
    {
      if (IsEmpty)
        return;

      // Check, if generator instructions block serialization
      if (!SerializationHelper.GeneratorInstructionsPassed(this.GeneratorInstructions, firmwareWriter.IndirectionResolver.ParameterIndirectionTable))
        return;

      // The chunk is built in a sub stream first, because the length and the CRC are only known
      // once all content has been written.
      var memoryWriter = firmwareWriter.GetSubStream();

      // Chunk common header field: Length of Chunk (Header (excl. signature for Version 1) and content)
      memoryWriter.WriteByte(this.Crc); // First byte is always CRC Checker type/crc type register value
      memoryWriter.WriteByte(0); // Reserved
      memoryWriter.WriteUInt16(Type);
      memoryWriter.WriteUInt16(Id);

      // Prepare Chunk Flags for serialization
      var chunkFlags = ChunkFlags.None;
      if (MetaData != null && MetaData.Items.Count > 0)
      {
        chunkFlags |= ChunkFlags.MetaInfoPresent;
        if (firmwareWriter.ImageVersion == 0)
        {
          if (DataOffsetAlignment != null && DataOffsetAlignment.Value == 4)
            chunkFlags |= ChunkFlags.MetaInfoPaddedTo32Bit;
        }
      }

      if (DownloadDataOnly)
      {
        chunkFlags |= ChunkFlags.DownloadDataOnly;
      }

      // The combination is rejected even for V0, before any version checks run.
      if (DataOffsetAbs != null && DataOffsetAlignment != null)
        throw new FirmwareWriterException("'DataOffsetAbs' and 'DataOffsetAlignment' cannot be set at same time!");

      if (DataOffsetAbs != null)
      {
        if (firmwareWriter.ImageVersion == 0)
          throw new FirmwareWriterException("'DataOffsetAbs' cannot be used for ImageVersion '0'!");

        chunkFlags |= ChunkFlags.DataOffsetPresent;
      }
      else if (DataOffsetAlignment != null)
      {
        if (firmwareWriter.ImageVersion == 0)
        {
          // V0 has no DataOffset field, so an alignment of 4 is expressed only through
          // MetaInfoPaddedTo32Bit, and only when meta data is present.
          if (DataOffsetAlignment.Value != 4)
            throw new FirmwareWriterException("'DataOffsetAlignment' cannot be used for ImageVersion '0'!");
        }
        else
        {
          // Both can be processed in same way
          chunkFlags |= ChunkFlags.DataOffsetPresent;
        }
      }

      memoryWriter.WriteUInt16((UInt16)chunkFlags);

      // Serialize optional meta data and data
      var chunkContentDataWriter = memoryWriter.GetSubStream();

      // Serialize info header
      if ((chunkFlags & FirmwareChunk.ChunkFlags.MetaInfoPresent) != 0)
      {
        // Serialize meta data
        MetaData.SerializeBinary(chunkContentDataWriter);

        // Eventually add padding between meta data and payload
        if ((chunkFlags & ChunkFlags.MetaInfoPaddedTo32Bit) != 0)
        {
          // Get info at how much padding is needed
          long metaDataEndPos = chunkContentDataWriter.StreamPosition;
          // The pad size comes from the content stream length, not from metaDataEndPos. A length
          // that is already a multiple of 4 gives 4, which means no padding.
          int padSize = (4 - (int)(chunkContentDataWriter.StreamLength % 4));
          if (padSize != 4)
            chunkContentDataWriter.WriteByte(0, padSize);
        }
      }

      // Meet DataOffset requirements if requested
      if ((chunkFlags & ChunkFlags.DataOffsetPresent) != 0)
      {
        // This is the absolute position where the padding starts: the 20 byte V1 minimum plus the
        // meta data already written. The 4 byte DataOffset field is included because the minimum
        // already counts the CRC field and not the offset field.
        uint chunkHeaderAndMetaDataLength = MinChunkLengthV1 + (uint)chunkContentDataWriter.StreamLength;

        // Padding
        if (DataOffsetAbs != null)
        {
          if (DataOffsetAbs.Value < chunkHeaderAndMetaDataLength)
            throw new FirmwareWriterException("Passed 'DataOffsetAbs' value is to small! It is located in chunk header/meta size!");
          chunkContentDataWriter.WriteByte(0, (int)(DataOffsetAbs.Value - chunkHeaderAndMetaDataLength));
        }
        else if (DataOffsetAlignment != null)
        {
          // Example: with alignment 4 and position 25, 3 bytes are written. When the position is
          // already aligned, a full alignment's worth of bytes is written, not zero.
          uint cntToAligned = DataOffsetAlignment.Value - (chunkHeaderAndMetaDataLength % DataOffsetAlignment.Value);
          chunkContentDataWriter.WriteByte(0, (int)cntToAligned);
        }

        // Set DataOffset field
        memoryWriter.WriteUInt32((uint)chunkContentDataWriter.StreamLength);
      }

      // Write rest of sub data
      if (chunkContentDataWriter.StreamLength > 0)
        memoryWriter.WriteSubStream(chunkContentDataWriter);

      // Serialize type specific content
      SerializeData(memoryWriter);

      // Serialize Footer
      var chunkCrcChecker = CrcChecker.CreateInstanceFromType(this.Crc);
      if (chunkCrcChecker == null)
        throw new FirmwareWriterException("Unable to create instance for specified CRC type! " + this.Crc.ToString());

      // The CRC covers every sub stream byte from the CRC type byte through the payload, but not
      // the signature or the length field.
      memoryWriter.WriteTo(chunkCrcChecker); // Calculate CRC
      var crc = chunkCrcChecker.CRC;
      memoryWriter.WriteBytes(crc);
      // Pads the CRC to the fixed 4 byte field that the reader expects.
      memoryWriter.WriteByte(0, 4 - crc.Length); // Fill to 32 Bit

      // For version 1 and higher, write binary signature first
      if (firmwareWriter.ImageVersion > 0)
      {
        firmwareWriter.WriteBytes(BinarySignatureV1);
      }

      // Finally, write chunk length and chunk data
      firmwareWriter.WriteUInt32((uint)memoryWriter.StreamLength); // Write to destination
      firmwareWriter.WriteSubStream(memoryWriter);
    }

    /// <summary>
    /// Deserializes the chunk type specific data from binary format into chunk class instance.
    /// 
    /// To realize own classes/chunks, you can override this function in derived classes
    /// 
    /// When overriden, <see cref="SerializeData(FirmwareWriter)"/> should also be overriden to reflect same persistence format
    /// </summary>
    protected abstract void DeserializeData(FirmwareReader firmwareReader, uint dataLength);

    /// <summary>
    /// Serializes the chunk type specific data from class instance into binary format.
    /// 
    /// To realize own classes/chunks, you can override this function in derived classes
    /// 
    /// When overriden, <see cref="DeserializeData(FirmwareReader, uint)"/> should also be overriden to reflect same persistence format
    /// </summary>
    protected internal abstract void SerializeData(FirmwareWriter firmwareWriter);

    #endregion

    #region XML Serialization/Deserialization

    /// <summary>
    /// Constructs a new chunk from a XML node
    /// </summary>
    public static FirmwareChunk CreateFromXml(XmlNode chunkNode, Version version)
    {
      // Select mandatory sub nodes
      XmlAttribute chunkTypeAtt = null;
      XmlAttribute chunkIdAtt = null;
      XmlAttribute chunkCrcAtt = null;
      XmlAttribute chunkFlagsAtt = null;
      XmlAttribute chunkDataOffsetAbsAtt = null;
      XmlAttribute chunkDataOffsetAlignmentAtt = null;
      XmlAttribute chunkDownloadDataOnlyAtt = null;

      var generatorInstructions = new List<XmlAttribute>();

      foreach (XmlAttribute att in chunkNode.Attributes)
      {
        if (att.Name == XmlTypeAttribute)
        {
          chunkTypeAtt = att;
          continue;
        }
        if (att.Name == XmlIdAttribute)
        {
          chunkIdAtt = att;
          continue;
        }
        if (att.Name == XmlCrcAttribute)
        {
          chunkCrcAtt = att;
          continue;
        }
        if (att.Name == XmlFlagsAttribute)
        {
          chunkFlagsAtt = att;
          continue;
        }
        if(att.Name == XmlDataOffsetAbsAttribute)
        {
          chunkDataOffsetAbsAtt = att;
          continue;
        }
        if (att.Name == XmlDataOffsetAlignmentAttribute)
        {
          chunkDataOffsetAlignmentAtt = att;
          continue;
        }
        if (att.Name == XmlDownloadDataOnlyAttribute)
        {
          chunkDownloadDataOnlyAtt = att;
          continue;
        }
        // Attributes starting with "__" become generator instructions, stored without the prefix.
        // A bare "__" is treated as an unknown attribute.
        if (att.Name.StartsWith("__") && att.Name.Length > 2)
        {
          generatorInstructions.Add(att);
          continue;
        }

        throw XmlDeserializationException.Create(typeof(FirmwareChunk), chunkNode, string.Format("Unknown/invalid attribute '{0}' found for chunk XML nodes!", att.Name));
      }

      if (chunkTypeAtt == null || chunkIdAtt == null || chunkCrcAtt == null)
        throw XmlDeserializationException.Create(typeof(FirmwareChunk), chunkNode, string.Format("Attributes '{0}', '{1}', and '{2}' are mandatory for chunk XML nodes!", XmlTypeAttribute, XmlIdAttribute, XmlCrcAttribute));

      // XML major version 1 corresponds to binary image version 0 and major 2 to image version 1.
      // This is why the messages name the lower number.
      if (version.Major == 1)
      {
        if (chunkFlagsAtt == null)
          throw XmlDeserializationException.Create(typeof(FirmwareChunk), chunkNode, string.Format("Attribute '{0}' is mandatory for chunk XML nodes of version 0!", XmlFlagsAttribute));

        if (chunkDataOffsetAbsAtt != null || chunkDataOffsetAlignmentAtt != null || chunkDownloadDataOnlyAtt != null)
          throw XmlDeserializationException.Create(typeof(FirmwareChunk), chunkNode, string.Format("Attributes '{0}', '{1}', and '{2}' are not allowed for chunk XML nodes of version 0!", XmlDataOffsetAbsAttribute, XmlDataOffsetAlignmentAttribute, XmlDownloadDataOnlyAttribute));
      }
      else if (version.Major == 2)
      {
        // Chunk flags are not allowed for version 1
        if (chunkFlagsAtt != null)
          throw XmlDeserializationException.Create(typeof(FirmwareChunk), chunkNode, string.Format("Attribute '{0}' is not allowed for chunk XML nodes of version 1!", XmlFlagsAttribute));

        if (chunkDataOffsetAbsAtt != null && chunkDataOffsetAlignmentAtt != null)
          throw XmlDeserializationException.Create(typeof(FirmwareChunk), chunkNode, string.Format("Attributes '{0}' and '{1}' must not be set at same time!", XmlDataOffsetAbsAttribute, XmlDataOffsetAlignmentAttribute));
      }
      else
      {
        // Trace.Fail does not stop execution in release builds. Parsing goes on with only the
        // shared mandatory checks applied.
        Trace.Fail("Unsupported version for XML deserialization! Should be catched in earlier stage!");
      }

      UInt16 chunkType = (UInt16)SerializationHelper.ParseUInt(chunkTypeAtt.Value, 0, UInt16.MaxValue);
      var chunk = FirmwareChunk.CreateInstanceFromType(chunkType);
      chunk.Id = (UInt16)SerializationHelper.ParseUInt(chunkIdAtt.Value, 0, UInt16.MaxValue);      
      chunk.Crc = (byte)SerializationHelper.ParseUInt(chunkCrcAtt.Value, 0, byte.MaxValue);

      if (chunkFlagsAtt != null)
      {
        // Now evaluate them depending on version (set mandatory optional fields)
        var flags = (ChunkFlags)SerializationHelper.ParseUInt(chunkFlagsAtt.Value, 0, UInt16.MaxValue);
        if ((flags & ChunkFlags.MaskV0) != flags)
          throw XmlDeserializationException.Create(typeof(FirmwareChunk), chunkNode, string.Format("Attribute '{0}' contains an invalid value for version 0!", XmlFlagsAttribute));

        if ((flags & ChunkFlags.DownloadDataOnly) != 0)
        {
          chunk.DownloadDataOnly = true;
        }

        if ((flags & ChunkFlags.MetaInfoPaddedTo32Bit) != 0)
        {
          chunk.DataOffsetAlignment = 4;
        }
      }

      if (chunkDataOffsetAbsAtt != null)
      {
        chunk.DataOffsetAbs = (uint)SerializationHelper.ParseUInt(chunkDataOffsetAbsAtt.Value, 0, UInt32.MaxValue);
      }

      if (chunkDataOffsetAlignmentAtt != null)
      {
        chunk.DataOffsetAlignment = (uint)SerializationHelper.ParseUInt(chunkDataOffsetAlignmentAtt.Value, 0, UInt32.MaxValue);
      }

      if (chunkDownloadDataOnlyAtt != null)
      {
        bool dataOnly;
        if (!bool.TryParse(chunkDownloadDataOnlyAtt.Value, out dataOnly))
          throw XmlDeserializationException.Create(typeof(FirmwareChunk), chunkNode, string.Format("Invalid bool value for attribute '{0}'!", XmlDownloadDataOnlyAttribute));

        chunk.DownloadDataOnly = dataOnly;
      }

      foreach (var gi in generatorInstructions)
      {
        chunk.GeneratorInstructions.Add(gi.Name.Substring(2), gi.Value);
      }

      // Meta data is searched among the chunk node's children. When none is found, MetaData
      // becomes null and IsEmpty then reports the chunk as empty.
      chunk.MetaData = Asn1Element.SearchFromXml(chunkNode, Asn1MetaData.DefaultRegistrationData, version) as Asn1MetaData;

      // data content is optional
      var chunkContentNode = chunkNode.SelectSingleNode(XmlContentTag);
      if (chunkContentNode != null)
        chunk.DeserializeData(chunkContentNode, version);

      return chunk;
    }

    /// <summary>
    /// Serializes the current chunk into a XML node
    /// </summary>
    virtual public void SerializeXml(XmlNode parentNode, Version version)
    {
      if (IsEmpty)
        return;

      var chunkNode = parentNode.OwnerDocument.CreateElement(XmlTemplateTag);
      // Type and flags are written as "#"-prefixed hex. Id and crc are written in decimal. The
      // parse helper is expected to accept both forms.
      chunkNode.SetAttribute(XmlTypeAttribute, "#" + Type.ToString("X"));
      chunkNode.SetAttribute(XmlIdAttribute, Id.ToString());
      chunkNode.SetAttribute(XmlCrcAttribute, this.Crc.ToString()); // VersionDependent

      if (version.Major == 1)
      {
        if (DataOffsetAbs != null || (DataOffsetAlignment != null && DataOffsetAlignment.Value != 4))
          throw XmlSerializationException.Create(GetType(), "'DataOffsetAbs' and 'DataOffsetAlignment' are not allowed for version 0!");

        // Convert to version 0 chunk flags
        // Prepare Chunk Flags for serialization
        var chunkFlags = ChunkFlags.None;
        if (MetaData != null && MetaData.Items.Count > 0)
        {
          chunkFlags |= ChunkFlags.MetaInfoPresent;
          if (DataOffsetAlignment != null && DataOffsetAlignment.Value == 4)
            chunkFlags |= ChunkFlags.MetaInfoPaddedTo32Bit;
        }

        if (DownloadDataOnly)
        {
          chunkFlags |= ChunkFlags.DownloadDataOnly;
        }

        chunkNode.SetAttribute(XmlFlagsAttribute, "#" + ((UInt16)chunkFlags).ToString("X"));
      }
      else if (version.Major == 2)
      {
        if (DataOffsetAbs != null && DataOffsetAlignment != null)
          throw XmlSerializationException.Create(GetType(), "'DataOffsetAbs' and 'DataOffsetAlignment' must not be set at same time!");

        if (DataOffsetAbs != null)
        {
          chunkNode.SetAttribute(XmlDataOffsetAbsAttribute, "#" + DataOffsetAbs.Value.ToString("X"));
        }

        if (DataOffsetAlignment != null)
        {
          chunkNode.SetAttribute(XmlDataOffsetAlignmentAttribute, DataOffsetAlignment.Value.ToString());
        }

        if (DownloadDataOnly)
        {
          chunkNode.SetAttribute(XmlDownloadDataOnlyAttribute, DownloadDataOnly.ToString());
        }
      }

      if (GeneratorInstructions != null && GeneratorInstructions.Count > 0)
      {
        foreach (var gi in GeneratorInstructions)
        {
          // Keys that already carry the prefix are not prefixed again, so reading back strips
          // exactly one "__".
          if (gi.Key.StartsWith("__"))
            chunkNode.SetAttribute(gi.Key, gi.Value);
          else
            chunkNode.SetAttribute("__" + gi.Key, gi.Value);
        }
      }

      // The node is appended before its children are filled in. Derived classes can rely on
      // OwnerDocument and the parent being in place.
      parentNode.AppendChild(chunkNode);

      if (MetaData != null && MetaData.Items.Count > 0)
      {
        MetaData.SerializeXml(chunkNode, version);
      }

      var chunkContentNode = parentNode.OwnerDocument.CreateElement(XmlContentTag);
      chunkNode.AppendChild(chunkContentNode);
      SerializeData(chunkContentNode, version);
    }

    abstract protected void SerializeData(XmlNode contentNode, Version version);
    abstract protected void DeserializeData(XmlNode contentNode, Version version);

    #endregion
  }
}
