#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;

using PrireLin.Tools.FirmwareFileFramework.Asn1;
using PrireLin.Tools.FirmwareFileFramework.Crc;

#endregion

namespace PrireLin.Tools.FirmwareFileFramework
{
    /// <summary>
    /// Abstraction of firmware binary chunk elements.
    /// </summary>
    public abstract class FirmwareChunk : IFirmwareElement
    {
        /// <summary>
        /// The defined size of the chunk signature of version 1 images.
        /// </summary>
        public const uint ChunkSignatureSize = 4;
        /// <summary>
        /// The defined size of the length field inside chunks.
        /// </summary>
        public const uint ChunkLengthFieldSize = 4;
        /// <summary>
        /// The defined size of the CRC field inside chunks.
        /// </summary>
        public const uint ChunkCrcFieldSize = 1;
        /// <summary>
        /// The defined size of the reserved field inside chunks.
        /// </summary>
        public const uint ChunkReservedFieldSize = 1;
        /// <summary>
        /// The defined size of the ChunkType field inside chunks.
        /// </summary>
        public const uint ChunkTypeFieldSize = 2;
        /// <summary>
        /// The defined size of the ChunkID field inside chunks.
        /// </summary>
        public const uint ChunkIdFieldSize = 2;
        /// <summary>
        /// The defined size of the ChunkFlags field inside chunks.
        /// </summary>
        public const uint ChunkFlagsFieldSize = 2;
        /// <summary>
        /// The defined size of the ChunkDataOffset field inside (version >>1) chunks.
        /// </summary>
        /// <remarks>
        /// NOTE: This field may be optionally set depending on the type of the chunk and
        ///       in this case it is not serialized completely. E.g.: Specified data offset
        ///       may be equal to currently count bytes of meta-data. At this proceedings
        ///       these remaining bytes will not be serialized.
        /// </remarks>
        public const uint ChunkDataOffsetFieldSize = 4;
        /// <summary>
        /// The defined size of the CRC inside chunks.
        /// </summary>
        public const uint ChunkCrcSize = 4;
        /// <summary>
        /// The minimum possible size of a valid chunk header of version 0 images.
        /// </summary>
        public const uint ChunkHeaderSizeV0 = 
              ChunkLengthFieldSize 
            + ChunkCrcFieldSize
            + ChunkReservedFieldSize
            + ChunkTypeFieldSize
            + ChunkIdFieldSize
            + ChunkFlagsFieldSize;
        /// <summary>
        /// The minimum possible size of a valid chunk header of version 1 images.
        /// </summary>
        public const uint ChunkHeaderSizeV1 = 
              ChunkHeaderSizeV0 
            + ChunkDataOffsetFieldSize;
        /// <summary>
        /// The minimum possible size of a valid chunk of version 0 images (chunk w/o content).
        /// </summary>
        public const uint MinChunkLengthV0 = 
            ChunkHeaderSizeV0 
          + ChunkCrcSize;
        /// <summary>
        /// The minimum possible size of a valid chunk of version 1 images (chunk w/o content).
        /// </summary>
        public const uint MinChunkLengthV1 = 
            MinChunkLengthV0 
          + ChunkDataOffsetFieldSize;
        /// <summary>
        /// The XPath selector for parsing chunk XML nodes.
        /// </summary>
        public const string XmlXpathSelector = "Chunk[@type and @id and @crc]";
        /// <summary>
        /// The XML tag of this element.
        /// </summary>
        private const string XmlTemplateTag = "Chunk";
        /// <summary>
        /// The XML tag representing state of this element.
        /// </summary>
        private const string XmlTypeAttribute = "type";
        /// <summary>
        /// The XML tag for serializing chunk ID.
        /// </summary>
        private const string XmlIdAttribute = "id";
        /// <summary>
        /// The XML tag for serializing chunk CRC.
        /// </summary>
        private const string XmlCrcAttribute = "crc";
        /// <summary>
        /// The XML tag for serializing chunk flags.
        /// </summary>
        private const string XmlFlagsAttribute = "flags";
        /// <summary>
        /// The XML tag for serializing absolute data offset.
        /// </summary>
        private const string XmlDataOffsetAbsAttribute = "dataOffsetAbs";
        /// <summary>
        /// The XML tag for serializing relative data offset.
        /// </summary>
        private const string XmlDataOffsetAlignmentAttribute = "dataOffsetAlignment";
        /// <summary>
        /// The XML tag representing the attribute 'downloadDataOnly'.
        /// </summary>
        private const string XmlDownloadDataOnlyAttribute = "downloadDataOnly";
        /// <summary>
        /// The XML tag representing the content of this element.
        /// </summary>
        private const string XmlContentTag = "Content";
        /// <summary>
        /// The registered firmware chunk types.
        /// </summary>
        private static readonly Dictionary<UInt16, Type> registeredChunkTypes = new Dictionary<UInt16, Type>();

        /// <summary>
        /// The binary signature of version 1 images.
        /// </summary>
        public static readonly Byte[] BinarySignatureV1 = new Byte[] { 0x43, 0x48, 0x4B, 0x00 };

        /// <summary>
        /// Custom implementation for deserializing the concrete chunk type data from binary input.
        /// </summary>
        protected abstract void DeserializeData(FirmwareReader firmwareReader, UInt32 dataLength);
        /// <summary>
        /// Custom implementation for serializing the concrete chunk type data to binary output.
        /// </summary>
        protected internal abstract void SerializeData(FirmwareWriter firmwareWriter);
        /// <summary>
        /// Custom implementation for serializing the concrete chunk type data to xml.
        /// </summary>
        protected abstract void SerializeData(XmlNode contentNode, Version version);
        /// <summary>
        /// Custom implementation for parsing concrete chunk type data from xml.
        /// </summary>
        protected abstract void DeserializeData(XmlNode contentNode, Version version);

        /// <summary>
        /// Gets the (fixed) type of this chunk (see remarks).
        /// </summary>
        /// <remarks>
        /// The chunk type must be defined in the constructor of derived type and must not change
        /// during whole lifecycle.
        /// </remarks>
        public UInt16 Type { get; private set; }
        /// <summary>
        /// Gets the CRC type used for this chunk.
        /// </summary>
        public Byte Crc { get; protected set; }
        /// <summary>
        /// Gets/sets arbitrary type specific identifier.
        /// </summary>
        public UInt16 Id { get; set; }
        /// <summary>
        /// Gets/sets the absolute offset of payload data in chunk relative to chunk start.
        /// </summary>
        public UInt32? DataOffsetAbs { get; protected set; }
        /// <summary>
        /// Gets/sets the alignment of data in bytes.
        /// </summary>
        public UInt32? DataOffsetAlignment { get; protected set; }
        /// <summary>
        /// Configures this chunk to be downloaded to device. As result it may be useful to store recipes
        /// data in this chunk in order to download the recipe data without rewriting the firmware.
        /// </summary>
        public Boolean DownloadDataOnly { get; protected set; }
        /// <summary>
        /// The meta data of this firmware chunk (may be optional so can be <b>null</b> or empty).
        /// </summary>
        public Asn1MetaData MetaData { get; protected set; }
        /// <summary>
        /// Provides generator instructions which are exclusive for this chunk.
        /// </summary>
        public Dictionary<string, string> GeneratorInstructions { get; private set; }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="chunkType">The type of this firmware chunk.</param>
        protected FirmwareChunk(UInt16 chunkType)
        {
            // The type is fixed here and has only a private setter, so the registry key and the
            // serialized type can never drift apart later.
            this.Type = chunkType;
            // MetaData starts as an empty container rather than null, so a freshly built chunk
            // counts as empty until items are added.
            this.MetaData = new Asn1MetaData();
            this.DataOffsetAbs = null;
            this.DataOffsetAlignment = null;
            this.DownloadDataOnly = false;
            this.GeneratorInstructions = new Dictionary<string, string>();
        }
        /// <summary>
        /// Gets a boolean flag indicating if a chunk is empty (all fields null or empty).
        /// </summary>
        protected virtual Boolean IsEmpty
        {
            get
            {
                // The base chunk counts as empty when it has no metadata items; subclasses widen
                // this with their own payload checks.
                if (this.MetaData != null)
                    return (this.MetaData.Items.Count == 0);
                return true;
            }
        }
        /// <summary>
        /// The static constructor fills the registry before any factory call, so every reader and
        /// writer sees the built-in chunk and CRC types.
        /// </summary>
        static FirmwareChunk()
        {
            // registered crc types
            CrcChecker.RegisterCrcChecker(0x01, typeof(CrcCcittKermit));
            // register chunk data classes
            RegisterFirmwareChunkType((ushort)ChunkType.FileInformation, typeof(FileInformationChunk));
            // Each type may be registered once only; registering one of these codes again from
            // outside throws ArgumentException.
            RegisterFirmwareChunkType((ushort)ChunkType.TargetIdInformation, typeof(TargetIdInformationChunk));
            RegisterFirmwareChunkType((ushort)ChunkType.Configuration, typeof(ConfigurationChunk));
            RegisterFirmwareChunkType((ushort)ChunkType.Parameterization, typeof(ParameterizationChunk));
            RegisterFirmwareChunkType((ushort)ChunkType.Strings, typeof(StringsChunk));
            RegisterFirmwareChunkType((ushort)ChunkType.GenericData, typeof(GenericDataChunk));
        }
        /// <summary>
        /// Registers a class for a specific firmware chunk type.
        /// </summary>
        public static void RegisterFirmwareChunkType(UInt16 chunkType, Type chunkClass)
        {
            if (chunkClass == null)
                throw new ArgumentNullException("chunkClass");
            // Duplicate registration is rejected instead of overwritten, so the mapping for a type
            // code cannot change once set.
            if (FirmwareChunk.registeredChunkTypes.ContainsKey(chunkType))
                throw new ArgumentException("Passed 'chunkType' is already registered! (" + chunkType + ")");
            FirmwareChunk.registeredChunkTypes.Add(chunkType, chunkClass);
        }
        /// <summary>
        /// Factory method for creation of a specialized instance for some chunk type. If chunk type is
        /// unknown the generic type will be used.
        /// </summary>
        /// <param name="chunkType">The type of target chunk implementation.</param>
        /// <returns>The created chunk object.</returns>
        private static FirmwareChunk CreateInstanceFromType(UInt16 chunkType)
        {
            Type targetChunkType = null;
            // Unregistered type codes fall back to GenericChunk, so unknown chunks still
            // round-trip instead of failing the read.
            if (!FirmwareChunk.registeredChunkTypes.TryGetValue(chunkType, out targetChunkType))
                targetChunkType = typeof(GenericChunk);
            // The non-public binding flags are needed because chunk classes expose their (UInt16
            // chunkType) constructor as private; a class without such a constructor cannot be
            // created here.
            return Activator.CreateInstance(targetChunkType, 
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.CreateInstance,
                null, new object[] { chunkType }, null) as FirmwareChunk;
        }

        /// <summary>
        /// Factory method for creation of a type specified firwmare chunk of class <see cref="FirmwareChunk"/>
        /// from binary stream data.
        /// </summary>
        /// <param name="firmwareReader">Reader for stream binary serialization.</param>
        public static FirmwareChunk CreateFromBinary(FirmwareReader firmwareReader)
        {
            // The loop counter is declared outside the loop and reused to index the signature
            // bytes.
            Int32 dummy = 0;
            if (firmwareReader.ImageVersion == 1)
            {
                // Version 1 chunks start with a 4-byte signature, so their minimum is
                // MinChunkLengthV1 (24 bytes) rather than MinChunkLengthV0 (20).
                if (firmwareReader.BytesLeft < MinChunkLengthV1)
                    throw new FirmwareReaderException(
                        firmwareReader,
                        "Reader is not at end of stream but remaining data size is below minimum chunk size!");
                // enter chunk signature for image version 1
                for (dummy = 0; dummy < ChunkSignatureSize; dummy++)
                {
                    Byte value = firmwareReader.ReadByte();
                    if (value != BinarySignatureV1[dummy])
                        throw new FirmwareReaderException(
                            firmwareReader, 
                            "Binary signature of chunk is wrong or missing!");
                }
            }
            // After the signature the rest must still hold a full version 0 layout: 4 length, 8
            // header and 4 CRC bytes make 20.
            if (firmwareReader.BytesLeft < MinChunkLengthV0)
                throw new FirmwareReaderException(
                    firmwareReader, 
                    "Reader is not at end of stream but remaining data size is below minimum chunk size!");

            // The length field counts everything after itself, including the trailing CRC, but not
            // the signature or the length field.
            UInt32 chunkLength = firmwareReader.ReadUInt32();
            if (firmwareReader.BytesLeft < chunkLength)
                throw new FirmwareReaderException(
                    firmwareReader, 
                    "Specified chunk length exceeds the remaining stream length!");
            // A length below 16, which is header without length field plus CRC, would underflow
            // the unsigned subtraction below.
            if (chunkLength < MinChunkLengthV0 - ChunkLengthFieldSize)
                throw new FirmwareReaderException(
                    firmwareReader,
                    "Specified chunk length is below minimum chunk size!");
            // Whatever remains is content: optional data offset field, metadata, padding and
            // payload. For example, a length of 30 leaves 30 - 8 - 4 = 18 bytes.
            UInt32 remainingChunkLength = chunkLength - ChunkCrcFieldSize - ChunkReservedFieldSize
                                         - ChunkTypeFieldSize - ChunkIdFieldSize - ChunkFlagsFieldSize
                                         - ChunkCrcSize;
            
            // get and create crc checker
            Byte crcType = firmwareReader.ReadByte();
            // The checker is attached to the reader only after the CRC type byte has been read, so
            // that byte is fed to it by hand just before.
            CrcChecker crcChecker = CrcChecker.CreateInstanceFromType(crcType);
            // write to crc calculation, but not from reader as we need crc type not in chunk data!!!
            crcChecker.WriteByte(crcType);
            // From here on every byte read through the reader also goes into the CRC until the
            // checker is detached.
            firmwareReader.CrcChecker = crcChecker;
            // skip reserved field
            firmwareReader.ReadByte(); // can be discarded!

            UInt16 chunkType = firmwareReader.ReadUInt16();
            FirmwareChunk chunkObj = CreateInstanceFromType(chunkType);
            // The type must be known before the id is read, because the chunk object is created
            // from the type.
            chunkObj.Id = firmwareReader.ReadUInt16();
            chunkObj.Crc = crcType;

            UInt16 chunkFlags = firmwareReader.ReadUInt16();

            UInt32? dataOffsetAbs = null;
            if (firmwareReader.ImageVersion == 1)
            {
                // Version 1 accepts MaskV1 bits only; DataOffsetPresent is already part of MaskV1,
                // so the padded-metadata flag is rejected here.
                if ((chunkFlags & ~(UInt16)(ChunkFlags.MaskV1 | ChunkFlags.DataOffsetPresent)) != 0)
                    throw new FirmwareReaderException(
                        firmwareReader,
                        "Illegal flags set for current ImageVersion 1!");
                if ((chunkFlags & (UInt16)ChunkFlags.DownloadDataOnly) != 0)
                    chunkObj.DownloadDataOnly = true;
                // extract offset
                if ((chunkFlags & (UInt16)ChunkFlags.DataOffsetPresent) != 0)
                {
                    // The 4-byte offset field is stored inside the counted content, so it must fit
                    // into the remaining length before it is read.
                    if (remainingChunkLength < ChunkDataOffsetFieldSize)
                        throw new FirmwareReaderException(
                            firmwareReader,
                            "Specified chunk length is too small to contain the 'DataOffset' field!");
                    remainingChunkLength -= ChunkDataOffsetFieldSize;
                    // On disk the offset is relative to the end of the version 1 header. It is
                    // kept relative for the padding skip and stored absolute on the chunk.
                    dataOffsetAbs = firmwareReader.ReadUInt32();
                    // this allows to set offset to remaining chunk size for padding to next 4 byte alignment
                    if (dataOffsetAbs.Value > remainingChunkLength)
                        throw new FirmwareReaderException(
                            firmwareReader,
                            "Illegal value for 'DataOffset' field. Data offset would be located outside chunk data!");
                    // The absolute value adds MinChunkLengthV1 (24). A raw offset of 8 becomes
                    // DataOffsetAbs 32, which is the value the writer checks against its own
                    // 24-byte base.
                    chunkObj.DataOffsetAbs = MinChunkLengthV1 + dataOffsetAbs.Value; // store as attribute value as absolute offset
                }
            }
            else if (firmwareReader.ImageVersion == 0)
            {
                if ((chunkFlags & ~(UInt16)ChunkFlags.MaskV0) != 0)
                    throw new FirmwareReaderException(
                        firmwareReader,
                        "Illegal flags set for current ImageVersion 0!");
                // extract special flags
                if ((chunkFlags & (UInt16)ChunkFlags.DownloadDataOnly) != 0)
                    chunkObj.DownloadDataOnly = true;
                // Version 0 has no offset field; the padded flag is turned into a fixed 4-byte
                // alignment so the writer can set the flag again.
                if ((chunkFlags & (UInt16)ChunkFlags.MetaInfoPaddedTo32Bit) != 0)
                    chunkObj.DataOffsetAlignment = 4;
            }
            // extract meta data
            UInt32 bytesOfMetaData = 0;
            if ((chunkFlags & (UInt16)ChunkFlags.MetaInfoPresent) != 0)
            {
                // Metadata cannot be present in a chunk with no content bytes left.
                if (remainingChunkLength == 0)
                    throw new FirmwareReaderException(
                        firmwareReader,
                        "'Meta Information present' flag set for current chunk, but content size is zero!");
                UInt32 startOfMetaData = (UInt32)firmwareReader.StreamPosition;
                // The metadata parse is not bounded by the chunk length, so how far it read is
                // measured from the stream position afterwards.
                chunkObj.MetaData = Asn1Element.CreateFromBinary(firmwareReader, null) as Asn1MetaData;
                if (chunkObj.MetaData == null)
                    throw new FirmwareReaderException(
                        firmwareReader,
                        "Unable to parse Asn1MetaData element! -> Meta Information invalid or missing!");
                bytesOfMetaData = (UInt32)firmwareReader.StreamPosition - startOfMetaData;
                // slip padding of meta data if expected (pad to 32 bit alignment)
                if ((chunkFlags & (UInt16)ChunkFlags.MetaInfoPaddedTo32Bit) != 0)
                {
                    // Padding runs only up to the next 4-byte boundary of the metadata size
                    // itself, and every padding byte must be zero.
                    for (; bytesOfMetaData % 4 != 0; bytesOfMetaData++)
                    {
                        Byte value = firmwareReader.ReadByte();
                        if (value != 0)
                            throw new FirmwareReaderException(
                                firmwareReader,
                                "Found data not being 0x00 inside padding between Meta data and Payload data!");
                    }
                }
                // The size check runs after parsing and padding, so an oversized metadata element
                // is caught only after it has been read.
                if (bytesOfMetaData > remainingChunkLength)
                    throw new FirmwareReaderException(
                        firmwareReader,
                        "Size of Asn1MetaData element exceeds content size of chunk!");
                // handle special case of non specified absolute data offset (padding to 4 byte alignment)
                if (dataOffsetAbs != null)
                {
                    // The relative data offset counts from the start of the metadata, so it must
                    // not fall inside the metadata.
                    if (bytesOfMetaData > dataOffsetAbs.Value)
                        throw new FirmwareReaderException(
                            firmwareReader,
                            "Provided 'DataOffset' is located inside MetaData!");
                    // What is left of the offset is the number of zero padding bytes still between
                    // the metadata end and the payload.
                    dataOffsetAbs = dataOffsetAbs.Value - bytesOfMetaData; // offset remaining bytes to read
                }
                remainingChunkLength -= bytesOfMetaData;
            }
            if (dataOffsetAbs != null)
            {
                // Each skipped padding byte must be zero and is taken off the content length, so
                // the payload length stays exact.
                while (dataOffsetAbs.Value > 0)
                {
                    Byte value = firmwareReader.ReadByte();
                    if (value != 0)
                        throw new FirmwareReaderException(
                            firmwareReader,
                            "Found data not being 0x00 inside padding between Meta data and Payload data!");
                    dataOffsetAbs = dataOffsetAbs.Value - 1;
                    remainingChunkLength--;
                }
            }
            // deserialize chunk data
            if (remainingChunkLength > 0)
            {
                Int64 startOfData = firmwareReader.StreamPosition;
                // The subclass gets the exact payload length; consuming more or fewer bytes fails
                // the check right after.
                chunkObj.DeserializeData(firmwareReader, remainingChunkLength);        
                if ((Int64)firmwareReader.StreamPosition !=
                    (startOfData + remainingChunkLength))
                    throw new FirmwareReaderException(
                        firmwareReader, 
                        String.Format("Deserialization of chunk content does not match content size! (Offset after Deser.:{0} <> chunk content end: {1}",
                                        firmwareReader.StreamPosition, startOfData + remainingChunkLength));
            }
            // reset stream CRC checker
            firmwareReader.CrcChecker = null;
            // read the CRC
            if (!crcChecker.Validate(firmwareReader.ReadBytes((int)ChunkCrcSize)))
                throw new FirmwareReaderException(
                    firmwareReader,
                    "CRC check failed! Expected " +
                    BitConverter.ToString(crcChecker.CRC));
            // The checker is detached before the CRC is read, so the CRC bytes themselves do not
            // go into the calculation.
            return chunkObj;
        }
        /// <summary>
        /// Factory method for serialization of this firmware chunk <see cref="FirmwareChunk"/> to binary
        /// stream data.
        /// </summary>
        /// <param name="firmwareWriter">Writer for stream binary serialization.</param>
        public virtual void SerializeBinary(FirmwareWriter firmwareWriter)
        {
            // Empty chunks produce no output at all, not even a header, so they disappear on a
            // binary round-trip.
            if (IsEmpty)
                return;
            // check generator instructions to allow omitting this entry
            if (!SerializationHelper.GeneratorInstructionsPassed(
                this.GeneratorInstructions,
                firmwareWriter.IndirectionResolver.ParameterIndirectionTable))
                return;
            // use stream writer w.o. CRC so we don't mess-up ASN serialization
            FirmwareMemoryWriter chunkWriter = firmwareWriter.GetSubStream();
            // The chunk goes into a substream first because the length field written before it
            // depends on the finished size.
            chunkWriter.WriteByte(this.Crc);
            chunkWriter.WriteByte(0x00); // reserved
            chunkWriter.WriteUInt16((UInt16)Type);
            chunkWriter.WriteUInt16(Id);
            UInt16 chunkFlags = (UInt16)FirmwareChunk.ChunkFlags.None;
            // The metadata flag is set only for non-empty metadata; empty metadata is not written
            // at all.
            if (this.MetaData != null && this.MetaData.Items.Count > 0)
            {
                chunkFlags |= (UInt16)ChunkFlags.MetaInfoPresent;
                // The padded-metadata flag exists in version 0 only; in version 1 alignment goes
                // through the data offset field.
                if (firmwareWriter.ImageVersion == 0 &&
                    this.DataOffsetAlignment != null && this.DataOffsetAlignment == 4)
                    chunkFlags |= (UInt16)ChunkFlags.MetaInfoPaddedTo32Bit;
            }
            if (this.DownloadDataOnly)
                chunkFlags |= (UInt16)ChunkFlags.DownloadDataOnly;
            // An absolute offset and an alignment would ask for two different paddings, so the
            // writer refuses to guess between them.
            if (this.DataOffsetAbs != null && this.DataOffsetAlignment != null)
                throw new FirmwareWriterException("'DataOffsetAbs' and 'DataOffsetAlignment' cannot be set at same time!");
            // handle absolute or chunk alignment inside chunk
            if (this.DataOffsetAbs != null)
            {
                if(firmwareWriter.ImageVersion == 0)
                    throw new FirmwareWriterException("'DataOffsetAbs' cannot be used for ImageVersion '0'!");
                chunkFlags |= (UInt16)ChunkFlags.DataOffsetPresent;
            }
            else if (this.DataOffsetAlignment != null) // we have to support deprecated 32bit alignment here
            {
                if (firmwareWriter.ImageVersion == 0)
                {
                    // Version 0 can only express an alignment of 4, through the padded-metadata
                    // flag.
                    if (DataOffsetAlignment.Value != 4)
                        throw new FirmwareWriterException("'DataOffsetAlignment' cannot be used for ImageVersion '0'!");
                }
                else
                    chunkFlags |= (UInt16)ChunkFlags.DataOffsetPresent;
            }
            // The flags must be final here because the reader decides the following layout from
            // them.
            chunkWriter.WriteUInt16(chunkFlags);
            // we need a background stream for calculating data offset, so fill it now
            // with meta data to have written it before
            FirmwareMemoryWriter memoryWriter = chunkWriter.GetSubStream();
            if ((chunkFlags & (UInt16)ChunkFlags.MetaInfoPresent) != 0)
            {
                MetaData.SerializeBinary(memoryWriter);
                // add extra padding as separator to payload data
                if ((chunkFlags & (UInt16)ChunkFlags.MetaInfoPaddedTo32Bit) != 0)
                {
                    // For example, 13 bytes of metadata give 4 - 1 = 3 padding bytes; a size
                    // already on a multiple of 4 gives 4, which is skipped.
                    Int32 paddingBytes = 4 - (Int32)(memoryWriter.StreamLength % 4);
                    if(paddingBytes != 4) // do not pad "complete" 32bit value
                        memoryWriter.WriteByte(0x00, paddingBytes);
                }
            }
            // add data offset
            if ((chunkFlags & (UInt16)ChunkFlags.DataOffsetPresent) != 0)
            {
                // Positions count from the chunk start including signature and offset field: the
                // fixed 24 bytes plus the metadata written so far.
                uint bytesAlreadyWritten = MinChunkLengthV1 + (UInt32)memoryWriter.StreamLength;
                if (DataOffsetAbs != null)
                {
                    // An absolute offset that points inside header or metadata cannot be reached
                    // by padding.
                    if (this.DataOffsetAbs < bytesAlreadyWritten)
                        throw new FirmwareWriterException(
                            "Passed 'DataOffsetAbs' value is to small! It is located in chunk header/meta size!");
                    // For example, DataOffsetAbs 32 with 5 metadata bytes gives 32 - 29 = 3
                    // padding bytes.
                    memoryWriter.WriteByte((byte)0x00, (Int32)(this.DataOffsetAbs - bytesAlreadyWritten));
                }
                else if (DataOffsetAlignment != null)
                {
                    // This always pads at least one byte: with 24 + 8 = 32 written and alignment 4
                    // it adds 4 zero bytes rather than none.
                    uint bytesPaddedTo32bitAlignment = this.DataOffsetAlignment.Value - (bytesAlreadyWritten % this.DataOffsetAlignment.Value);
                    memoryWriter.WriteByte((byte)0x00, (Int32)bytesPaddedTo32bitAlignment);
                }
                // The offset field holds the metadata plus padding length, which is the relative
                // offset the reader adds 24 to.
                chunkWriter.WriteUInt32((UInt32)memoryWriter.StreamLength);
            }
            if(memoryWriter.StreamLength > 0)
                chunkWriter.WriteSubStream(memoryWriter);
            // serialize data to chunk
            SerializeData(chunkWriter);
            // add CRC to chunk (should be the last thing in chunk)
            CrcChecker chunkCrc = CrcChecker.CreateInstanceFromType(this.Crc);
            if(chunkCrc == null)
                throw new FirmwareWriterException("Unable to create instance for specified CRC type! " + this.Crc);
            // The CRC covers the whole chunk substream from the CRC type byte on, but not the
            // signature or the length field, matching the reader.
            chunkWriter.WriteTo(chunkCrc);
            Byte[] chunkCrcValue = chunkCrc.CRC;
            chunkWriter.WriteBytes(chunkCrcValue);
            // Shorter CRC values are padded with zeros to the fixed 4-byte field, because the
            // reader always reads 4 bytes.
            chunkWriter.WriteByte(0x00, (Int32)ChunkCrcSize - chunkCrcValue.Length); // CRC always has 4 bytes; pad to this size
            // write stream to parent and fill length before
            if (firmwareWriter.ImageVersion > 0)
                firmwareWriter.WriteBytes(BinarySignatureV1);
            // The length includes the CRC because the substream already holds it when the length
            // is taken.
            firmwareWriter.WriteUInt32((UInt32)chunkWriter.StreamLength);
            firmwareWriter.WriteSubStream(chunkWriter);
        }
        /// <summary>
        /// Factory method for creation of a type specified firwmare chunk <see cref="FirmwareChunk"/> 
        /// from xml node.
        /// </summary>
        /// <param name="chunkNode">The xml node to parse.</param>
        public static FirmwareChunk CreateFromXml(XmlNode chunkNode, Version version)
        {
            XmlAttribute typeAttribute = null;
            XmlAttribute idAttribute = null;
            XmlAttribute crcAttribute = null;
            XmlAttribute flagsAttribute = null;
            XmlAttribute dataOffsetAbsAttribute = null;
            XmlAttribute dataOffsetAlignmentAttribute = null;
            XmlAttribute downloadDataOnlyAttribute = null;
            var generatorInstructionAttributes = new List<XmlAttribute>();
            // Any attribute not listed and not starting with "__" is rejected, so misspelled
            // attributes fail instead of being ignored.
            foreach (XmlAttribute attributeNode in chunkNode.Attributes)
            {
                if (attributeNode.Name == XmlTypeAttribute)
                    typeAttribute = attributeNode;
                else if (attributeNode.Name == XmlIdAttribute)
                    idAttribute = attributeNode;
                else if (attributeNode.Name == XmlCrcAttribute)
                    crcAttribute = attributeNode;
                else if (attributeNode.Name == XmlFlagsAttribute)
                    flagsAttribute = attributeNode;
                else if (attributeNode.Name == XmlDataOffsetAbsAttribute)
                    dataOffsetAbsAttribute = attributeNode;
                else if (attributeNode.Name == XmlDataOffsetAlignmentAttribute)
                    dataOffsetAlignmentAttribute = attributeNode;
                else if (attributeNode.Name == XmlDownloadDataOnlyAttribute)
                    downloadDataOnlyAttribute = attributeNode;
                else if (attributeNode.Name.StartsWith("__") && attributeNode.Name.Length > 2)
                    generatorInstructionAttributes.Add(attributeNode);
                else
                    throw XmlDeserializationException.Create(
                        typeof(FirmwareChunk),
                        chunkNode,
                        String.Format(
                            "Unknown/invalid attribute '{0}' found for chunk XML nodes!",
                            attributeNode.Name));
            }
            // Type, id and crc are always required; everything else depends on the XML version.
            if (typeAttribute == null || idAttribute == null || crcAttribute == null)
                throw XmlDeserializationException.Create(
                    typeof(FirmwareChunk),
                    chunkNode,
                    String.Format(
                        "Attributes '{0}', '{1}', and '{2}' are mandatory for chunk XML nodes!",
                        XmlTypeAttribute,
                        XmlIdAttribute,
                        XmlCrcAttribute));
            // XML major version 1 describes image version 0, and major 2 describes image version
            // 1, which is why the messages say 0 and 1.
            if (version.Major == 1)
            {
                if (flagsAttribute == null)
                    throw XmlDeserializationException.Create(
                        typeof(FirmwareChunk),
                        chunkNode,
                        String.Format(
                            "Attribute '{0}' is mandatory for chunk XML nodes of version 0!",
                            XmlFlagsAttribute));
                // Version 1 XML carries the raw flags word, so the explicit offset and download
                // attributes would conflict with it.
                if (dataOffsetAbsAttribute != null || dataOffsetAlignmentAttribute != null || downloadDataOnlyAttribute != null)
                    throw XmlDeserializationException.Create(
                        typeof(FirmwareChunk),
                        chunkNode,
                        String.Format(
                            "Attributes '{0}', '{1}', and '{2}' are not allowed for chunk XML nodes of version 0!",
                            XmlDataOffsetAbsAttribute,
                            XmlDataOffsetAlignmentAttribute,
                            XmlDownloadDataOnlyAttribute));
            }
            else if (version.Major == 2)
            {
                // Version 2 XML replaces the flags word with named attributes, so a raw flags
                // attribute is refused.
                if (flagsAttribute != null)
                    throw XmlDeserializationException.Create(
                        typeof(FirmwareChunk),
                        chunkNode,
                        String.Format(
                            "Attribute '{0}' is not allowed for chunk XML nodes of version 1!",
                            XmlFlagsAttribute));
                if (dataOffsetAbsAttribute != null && dataOffsetAlignmentAttribute != null)
                    throw XmlDeserializationException.Create(
                        typeof(FirmwareChunk),
                        chunkNode,
                        String.Format(
                            "Attributes '{0}' and '{1}' must not be set at same time!",
                            XmlDataOffsetAbsAttribute,
                            XmlDataOffsetAlignmentAttribute));
            }
            else
                Trace.Fail("Unsupported version for XML deserialization! Should be catched in earlier stage!");
            
            // The type is parsed before anything else because it decides which subclass receives
            // the rest.
            UInt16 chunkType = (UInt16)SerializationHelper.ParseUInt(typeAttribute.Value, 
                0x0000, 0xFFFF, null);
            FirmwareChunk chunkObj = CreateInstanceFromType(chunkType);
            
            // store common data

            chunkObj.Id = (UInt16)SerializationHelper.ParseUInt(idAttribute.Value, 
                0x0000, 0xFFFF, null);
            chunkObj.Crc = (byte)SerializationHelper.ParseUInt(crcAttribute.Value, 
                0x00, 0xFF, null);

            // interpret flag dependent data

            if (flagsAttribute != null)
            {
                ChunkFlags flags = (ChunkFlags)SerializationHelper.ParseUInt(flagsAttribute.Value, 
                    0x0000, 0xFFFF, null);
                // Flags outside MaskV0 are rejected. MetaInfoPresent is not stored and is worked
                // out from the metadata on output.
                if ((flags & ChunkFlags.MaskV0) != flags)
                    throw XmlDeserializationException.Create(
                        typeof(FirmwareChunk),
                        chunkNode,
                        String.Format(
                            "Attribute '{0}' contains an invalid value for version 0!",
                            XmlFlagsAttribute));
                // extract special flags
                if ((flags & ChunkFlags.DownloadDataOnly) != 0)
                    chunkObj.DownloadDataOnly = true;
                if ((flags & ChunkFlags.MetaInfoPaddedTo32Bit) != 0)
                    chunkObj.DataOffsetAlignment = 4;
            }
            if (dataOffsetAbsAttribute != null)
                chunkObj.DataOffsetAbs = (UInt32)SerializationHelper.ParseUInt(dataOffsetAbsAttribute.Value,
                    0x00000000, 0xFFFFFFFF, null);
            if (dataOffsetAlignmentAttribute != null)
                chunkObj.DataOffsetAlignment = (UInt32)SerializationHelper.ParseUInt(dataOffsetAlignmentAttribute.Value,
                    0x00000000, 0xFFFFFFFF, null);
            if (downloadDataOnlyAttribute != null)
            {
                Boolean b;
                if (!Boolean.TryParse(downloadDataOnlyAttribute.Value, out b))
                    throw XmlDeserializationException.Create(
                        typeof(FirmwareChunk),
                        chunkNode,
                        String.Format(
                            "Invalid bool value for attribute '{0}'!",
                            XmlDownloadDataOnlyAttribute));
                // An explicit attribute decides the value; without it the value stays false.
                chunkObj.DownloadDataOnly = b;
            }

            // generator instructions & meta data parsing
            
            foreach (XmlAttribute generatorAttribute in generatorInstructionAttributes)
                chunkObj.GeneratorInstructions.Add(
                    generatorAttribute.Name.Substring(2),
                    generatorAttribute.Value);
            
            // get meta data (optional)
            
            chunkObj.MetaData = Asn1Element.SearchFromXml(
                chunkNode, 
                Asn1MetaData.DefaultRegistrationData,
                version) as Asn1MetaData;
            
            // get content (optional)
            
            XmlNode content = chunkNode.SelectSingleNode(XmlContentTag);
            // Content is optional; without it the subclass keeps whatever its constructor set.
            if (content != null)
                chunkObj.DeserializeData(content, version);
            
            return chunkObj;
        }
        /// <summary>
        /// Factory method for serialization of this firmware chunk <see cref="FirmwareChunk"/> to xml.
        /// </summary>
        /// <param name="parentNode">The parent xml node for chunk creation.</param>
        public virtual void SerializeXml(XmlNode parentNode, Version version)
        {
            // Empty chunks are dropped from XML in the same way as from binary output.
            if (IsEmpty)
                return;
            XmlElement chunkNode = parentNode.OwnerDocument.CreateElement(XmlTemplateTag);
            // Type and flags are written as "#" followed by hex, while id and crc are written as
            // decimal.
            chunkNode.SetAttribute(XmlTypeAttribute, "#" + ((int)this.Type).ToString("X"));
            chunkNode.SetAttribute(XmlIdAttribute, this.Id.ToString());
            chunkNode.SetAttribute(XmlCrcAttribute, ((int)this.Crc).ToString());
            // Version 0 layout can only express an alignment of 4, shown through the padded flag.
            if (version.Major == 1)
            {
                // check for version 0 unsupported attributes
                if (this.DataOffsetAbs != null || (this.DataOffsetAlignment != null && this.DataOffsetAlignment.Value != 4))
                    throw XmlSerializationException.Create(
                        this.GetType(), 
                        "'DataOffsetAbs' and 'DataOffsetAlignment' are not allowed for version 0!");
                // determine flags
                ChunkFlags chunkFlags = FirmwareChunk.ChunkFlags.None;
                // The padded flag is set only together with metadata, matching the binary writer.
                if (this.MetaData != null && this.MetaData.Items.Count > 0)
                {
                    chunkFlags |= ChunkFlags.MetaInfoPresent;
                    if (this.DataOffsetAlignment != null)
                        if (this.DataOffsetAlignment.Value == 4)
                            chunkFlags |= ChunkFlags.MetaInfoPaddedTo32Bit;
                }
                if (this.DownloadDataOnly)
                    chunkFlags |= ChunkFlags.DownloadDataOnly;
                chunkNode.SetAttribute(XmlFlagsAttribute, "#" + ((UInt16)chunkFlags).ToString("X"));
            }
            else if (version.Major == 2)
            {
                if (this.DataOffsetAbs != null && this.DataOffsetAlignment != null)
                    throw XmlSerializationException.Create(
                        this.GetType(),
                        "'DataOffsetAbs' and 'DataOffsetAlignment' must not be set at same time!");
                if (this.DataOffsetAbs != null)
                    chunkNode.SetAttribute(XmlDataOffsetAbsAttribute, "#" + this.DataOffsetAbs.Value.ToString("X"));
                if (this.DataOffsetAlignment != null)
                    chunkNode.SetAttribute(XmlDataOffsetAlignmentAttribute, this.DataOffsetAlignment.Value.ToString());
                if (this.DownloadDataOnly)
                    chunkNode.SetAttribute(XmlDownloadDataOnlyAttribute, this.DownloadDataOnly.ToString());
            }
            // write generator instruction attributes
            if (this.GeneratorInstructions != null && this.GeneratorInstructions.Count > 0)
            {
                foreach (var generatorAttribute in this.GeneratorInstructions)
                {
                    // Keys are written with exactly one "__" prefix, whether or not they already
                    // carry it.
                    if (generatorAttribute.Key.StartsWith("__"))
                        chunkNode.SetAttribute(generatorAttribute.Key, generatorAttribute.Value);
                    else
                        chunkNode.SetAttribute("__" + generatorAttribute.Key, generatorAttribute.Value);
                }
            }
            // The node is attached before its children so the metadata serializer can use its
            // owner document.
            parentNode.AppendChild(chunkNode);
            if (this.MetaData != null && this.MetaData.Items.Count > 0)
                this.MetaData.SerializeXml(chunkNode, version);
            // A Content element is always written, even when the subclass adds nothing to it.
            XmlNode content = parentNode.OwnerDocument.CreateElement(XmlContentTag);
            chunkNode.AppendChild(content);
            SerializeData(content, version);
        }

        #region Internal helper classes

        /// <summary>
        /// Enumeration for defining well known CRC types.
        /// </summary>
        public enum CrcType : UInt32
        {
            /// <summary>
            /// Nothing defined.
            /// </summary>
            Reserved = 0x00000000,
            /// <summary>
            /// Check sum useable for checksum types interpretable as computer character type.
            /// </summary>
            CrcCcittKermit = 0x00000001
        }
        /// <summary>
        /// Defines flags control chunk type.
        /// </summary>
        [Flags()]
        public enum ChunkFlags : UInt16
        {
            /// <summary>
            /// No meaning.
            /// </summary>
            None = 0x0000,
            /// <summary>
            /// The chunk contains meta information.
            /// </summary>
            /// <remarks>
            /// If meta information present, it must be aligned to an 32 bit alignment 
            /// rule but not padded to full 32 bit size.
            /// </remarks>
            MetaInfoPresent = 0x0001,
            /// <summary>
            /// The whole chunk is targeted towards download to device. Normally this 
            /// flag indicates a data chunk (recipe or HMI data).
            /// </summary>
            /// <remarks>
            /// NOTE: This flag takes place when downloading a single or multiple recipes
            /// to the target device other then updating the firmware. As result the downloader
            /// can skip all non marked chunks to optimize download procedure.
            /// </remarks>
            DownloadDataOnly = 0x0002,
            /// <summary>
            /// The meta data is padded in order to keep the chunk data 32 bit aligned.
            /// </summary>
            /// <remarks>
            /// In image version 0 this value is mandatory for 32 bit alignment where value cannot be adjusted
            /// explicitly. In image version 1 this value must be set where additionally the value
            /// <see cref="DataOffsetPresent"/> is used for alignment configuration.
            /// </remarks>
            [Obsolete()]
            MetaInfoPaddedTo32Bit = 0x0004,
            /// <summary>
            /// Indicates alignment of data offset inside this chunk. May take control
            /// about alignment of inner data for purpose of alignment by application of actual
            /// address of chunk data.
            /// </summary>
            /// <remarks>Only supported starting image version 1</remarks>
            DataOffsetPresent = 0x0008,
            /// <summary>
            /// Mask to detect invalid allowed bits for version 0.
            /// </summary>
            MaskV0 = MetaInfoPresent | DownloadDataOnly | MetaInfoPaddedTo32Bit,
            /// <summary>
            /// Mask to detect invalid allowed bits for version 1.
            /// </summary>
            MaskV1 = MetaInfoPresent | DownloadDataOnly | DataOffsetPresent
        }
        /// <summary>
        /// Enumeration of well known chunk types.
        /// </summary>
        public enum ChunkType : ushort
        {
            /// <summary>
            /// Nothing defined.
            /// </summary>
            Reserved = 0x0000,
            /// <summary>
            /// Indicates chunk data contains file information.
            /// </summary>
            FileInformation = 0x0001,
            /// <summary>
            /// Indicates chunk data contains configuration data.
            /// </summary>
            Configuration = 0x0002,
            /// <summary>
            /// Indicates chunk data contains parameterization data.
            /// </summary>
            Parameterization = 0x0003,
            /// <summary>
            /// Indicates chunk data contains strings/messages data.
            /// </summary>
            Strings = 0x0004,
            /// <summary>
            /// Indicates chunk data contains raw binary data.
            /// </summary>
            GenericData = 0x0005,
            /// <summary>
            /// Indicates chunk contains a signature for the whole firmware file.
            /// </summary>
            /// <remarks>
            /// NOTE: The signature chunk is (currently) assumed to be the last chunk (following chunks will
            /// be cut-off detecting true end of firmware stream).
            /// </remarks>
            Signature = 0x0006,
            /// <summary>
            /// Indicates chunk data contains target specific parameterization data.
            /// </summary>
            TargetIdInformation = 0x0007,
            /// <summary>
            /// The first user programmable or value.
            /// </summary>
            UserDefinedOffset = 0x0100
        }
        #endregion
    }
}
