using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework
{
    public class Firmware
    {
        public const int ImageVersionV0 = 0;
        public const int XmlVersionV0 = 1;
        public const int ImageVersionV1 = 1;
        public const int XmlVersionV1 = 2;

        public static readonly Version XmlTemplateVersion = new Version(2, 0);
        public static readonly byte BinarySignatureLength = 8;
        public static readonly byte[] BinarySignatureV0 = { 0x50, 0x46, 0x49, 0x4D, 0x41, 0x47, 0x45, 0x00 }; //PFIMAGE
        public static readonly byte[] BinarySignatureV1 = { 0x50, 0x46, 0x49, 0x4D, 0x47, 0x76, 0x31, 0x00 }; //PFIMGv1

        public const string XmlTemplateRoot = "Firmware";
        public const string XmlVersionAttribute = "version";

        private ImageType imageType = ImageType.Unknown;

        /// <summary>
        /// Obtains associated image file from which this instance has been read. May be null.
        /// </summary>
        public string File { get; private set; }

        private readonly List<FirmwareChunk> chunks = new List<FirmwareChunk>();

        private uint imageVersion = ImageVersionV0;

        public Firmware(string file = null) => File = file;

        /// <summary>
        /// This constructor can autodetect the firmware type!
        /// </summary>
        /// <param name="image">stream to read binary or xml template data from. stream must be open for reading. stream must support seeking functionality.</param>
        public Firmware(Stream image, string file = null) : this(file)
        {
            // Remembered so a failed signature check can rewind; CheckBinarySignature consumes up
            // to 8 bytes even when they do not match.
            long oldPos = image.Position;
            // Sets imageVersion as a side effect when it returns true.
            if (CheckBinarySignature(image))
            {
                ReadBinaryImage(image);
            }
            else
            {
                if (!image.CanSeek)
                    throw new Exception(
                        "Stream with 'seeking' capabilities required to autodetect image type! Otherwise use second constructor and pass type manually.");
                // Rewinds past the bytes read by the signature check so the XML parser sees the
                // document from its start.
                image.Seek(oldPos, SeekOrigin.Begin);
                ReadXmlTemplateImage(image);
            }
        }

        /// <summary>
        /// This constructor loads firmware files of the given type.
        /// </summary>
        /// <param name="image">stream to read binary or xml template data from. stream must be open for reading.</param>
        public Firmware(Stream image, ImageType type, string file = null) : this(file)
        {
            if (type == ImageType.Binary)
            {
                if (CheckBinarySignature(image))
                    ReadBinaryImage(image);
                else
                    throw new Exception("Invalid firmware image! Signature is invalid or missing!");
            }
            else
            {
                if (type == ImageType.XmlTemplate)
                    ReadXmlTemplateImage(image);
                else
                    throw new Exception("Unknown firmware image type!");
            }
        }

        /// <summary>
        /// Returns the first configuration chunk in stored order, or null if there is none.
        /// </summary>
        public ConfigurationChunk ConfigurationChunk
        {
            get
            {
                ConfigurationChunk res = null;
                IEnumerator<FirmwareChunk> it = chunks.GetEnumerator();
                while (res == null && it.MoveNext())
                    res = it.Current as ConfigurationChunk;
                return res;
            }
        }

        /// <summary>
        /// Returns the first strings chunk in stored order, or null if there is none.
        /// </summary>
        public StringsChunk StringsChunk
        {
            get
            {
                foreach (FirmwareChunk chunk in chunks)
                {
                    StringsChunk sc = chunk as StringsChunk;
                    if (sc != null)
                        return sc;
                }
                return null;
            }
        }

        /// <summary>
        /// Exposes the live list; changes made through it affect later serialization.
        /// </summary>
        public List<FirmwareChunk> Chunks { get { return chunks; } }


        /// <summary>
        /// This property delivers type of currently underlying source for this instance
        /// </summary>
        public ImageType Type
        {
            get { return imageType; }
        }

        public uint Version { get { return imageVersion; } }

        /// <summary>
        /// This method creates an array of all chunks that are described by target with given id.
        /// A firmware image can be extracted that way from a firmware file.
        /// </summary>
        /// <param name="targetId"> the 'target id' specifies a certain target</param>
        /// <param name="options">a dictionary of variable contents for referenced chunks</param>
        /// <returns>All chunks that are described by the target the target id</returns>
        public byte[] GetBinaryImage(string targetId, IDictionary<string, string> options = null)
        {
            // Uses the first configuration chunk; without one the result is null.
            ConfigurationChunk configChunk = ConfigurationChunk;
            if (configChunk != null)
            {
                // Ids are collected in order: root-wide ids, then target ids, then option ids. A
                // duplicate keeps its first position, and that order becomes the chunk order in
                // the image.
                List<ushort> chunkIds = new List<ushort>();

                //add all chunks that are always referenced by any target
                foreach (Asn1.Asn1UnsignedInteger chunkId in configChunk.ConfigurationRoot.ChunkIds)
                {
                    if (!chunkIds.Contains((ushort)chunkId.Value))
                        chunkIds.Add((ushort)chunkId.Value);
                }

                //try to find a target with the given id in the config chunk
                Asn1.Asn1ConfigurationTargetId target = configChunk.ConfigurationRoot[targetId];
                if (target != null)
                {
                    //add all chunks that are always referenced by he selected target
                    foreach (Asn1.Asn1UnsignedInteger chunkId in target.ChunkIds)
                        if (!chunkIds.Contains((ushort)chunkId.Value))
                            chunkIds.Add((ushort)chunkId.Value);

                    //resolve variants of chunks (depending on configuration options)
                    if (target.Options != null)
                    {
                        foreach (Asn1.Asn1ConfigurationOption o in target.Options)
                        {
                            bool optionValueFound = false;
                            //check if we have a custom option value for the given option
                            if (options != null && options.Keys.Contains(o.Name.Value))
                            {
                                string selectedValue = options[o.Name.Value];
                                foreach (Asn1.Asn1ConfigurationOptionValue v in o.Values)
                                {
                                    if (v.Value.Value == selectedValue)
                                    {
                                        //add all chunks referenced by the selected option value respectively
                                        foreach (Asn1.Asn1UnsignedInteger chunkId in v.ChunkIds)
                                            if (!chunkIds.Contains((ushort)chunkId.Value))
                                                chunkIds.Add((ushort)chunkId.Value);
                                        optionValueFound = true;
                                        break;
                                    }
                                }
                            }
                            //no value defined by caller: add all chunks being referenced by the default value for this option
                            if (!optionValueFound)
                            {
                                foreach (Asn1.Asn1UnsignedInteger chunkId in o.ChunkIds)
                                    if (!chunkIds.Contains((ushort)chunkId.Value))
                                        chunkIds.Add((ushort)chunkId.Value);
                            }
                        }
                    }

                    //serialize image
                    if (chunkIds.Count > 0)
                        return GetBinaryImage(chunkIds);
                }
            }
            // null means no configuration chunk, no target with this id, or a target whose lists
            // select no chunks.
            return null; //error - no configuration resource or no target with such id found
        }


        public byte[] GetBinaryImage(IEnumerable<ushort> chunkIds)
        {
            //Create dictionary of chunks for index based access; determine flag for serialization of data only variant and existence of string chunk
            Dictionary<ushort, FirmwareChunk> chunkDictionary = new Dictionary<ushort, FirmwareChunk>();
            foreach (FirmwareChunk fc in chunks)
                chunkDictionary.Add(fc.Id, fc);
            StringsChunk stringsChunk = null;
            bool? dataOnly = null;
            // Every requested id must exist, and all selected chunks must agree on
            // DownloadDataOnly; the image is either all payload or all full chunks.
            foreach (ushort chunkId in chunkIds)
            {
                FirmwareChunk chunk;
                if (chunkDictionary.TryGetValue(chunkId, out chunk))
                {
                    if (dataOnly == null)
                        dataOnly = chunk.DownloadDataOnly;
                    else
                    {
                        if (chunk.DownloadDataOnly != dataOnly.Value)
                            throw new Exception(
                                "A mixture of chunks with and without flag 'DownloadDataOnly' is not allowed in binary image!");
                    }

                    // The first strings chunk among the selected ids resolves indirections; if
                    // none is selected, the resolver gets null.
                    if (stringsChunk == null)
                        stringsChunk = chunk as StringsChunk;
                }
                else
                    throw new Exception("Cannot serialize passed chunkId " + chunkId +
                                        ". No chunk with this ID exists in this firmware file!");
            }

            //Serialize all chunks
            MemoryStream ms = new MemoryStream();
            FirmwareWriter fw = new FirmwareWriter(ms, imageVersion, new IndirectionResolver(stringsChunk));
            // dataOnly is non-null only when at least one id was given; the target-based overload
            // calls this only with a non-empty list.
            if (!dataOnly.Value)
            {
                switch (imageVersion)
                {
                    case ImageVersionV0:
                        fw.WriteBytes(BinarySignatureV0);
                        break;
                    case ImageVersionV1:
                        fw.WriteBytes(BinarySignatureV1);
                        break;
                    default:
                        throw new NotSupportedException("Serialization failed. Unsupported image version!");
                }
            }

            // Chunks are written in the order of chunkIds, not in their stored order.
            foreach (ushort chunkId in chunkIds)
            {
                FirmwareChunk chunk = chunkDictionary[chunkId];
                if (chunk.DownloadDataOnly)
                    chunk.SerializeData(fw);
                else
                    chunk.SerializeBinary(fw);
            }

            byte[] res = ms.ToArray();
            ms.Close();

            return res;
        }

        /// <summary>
        /// This method checks stream for firmware file for a valid signature and determines the image version.
        /// </summary>
        /// <param name="image">Stream to check. Must have 'support seek' attribute!</param>
        /// <returns>true if signature is valid</returns>
        private bool CheckBinarySignature(Stream image)
        {
            // Only the first 8 bytes are compared; both signatures share this length.
            byte[] signature = new byte[BinarySignatureLength];
            int count = 0;
            // Stream.Read may return fewer bytes than asked, so keep reading until the signature
            // buffer is full or the stream ends.
            do
            {
                int chunksize = image.Read(signature, count, signature.Length - count);
                if (chunksize <= 0)
                {
                    break;
                }
                count += chunksize;
            } while (count < signature.Length);

            // A stream shorter than 8 bytes cannot carry a signature and is reported as not
            // binary.
            if (count != signature.Length)
                return false;

            bool match = true;
            // The V1 signature is tried first; each match fixes imageVersion, which later selects
            // the reader and the signature written back out.
            for (int i = 0; i < BinarySignatureLength; i++)
            {
                if (signature[i] != BinarySignatureV1[i])
                {
                    match = false;
                    break;
                }
            }
            if (match)
            {
                imageVersion = ImageVersionV1;
                return true;
            }

            match = true;
            for (int i = 0; i < BinarySignatureLength; i++)
            {
                if (signature[i] != BinarySignatureV0[i])
                {
                    return false;
                }
            }
            imageVersion = ImageVersionV0;
            return true;
        }

        private void ReadBinaryImage(Stream image)
        {
            // Start to deserialize concrete chunks
            FirmwareReader fr = new FirmwareReader(image, imageVersion);
            // Reads chunks back to back until the stream ends; the signature has already been
            // consumed, so reading starts at the first chunk.
            while (fr.StreamPosition < fr.StreamLength)
                chunks.Add(FirmwareChunk.CreateFromBinary(fr));
            imageType = ImageType.Binary;
        }


        public void SerializeBinary(Stream image, Dictionary<string, string> parameterValues = null,
            FirmwareWriterOptions options = null)
        {
            // The stream is written to but not closed; the caller keeps ownership.
            if (!image.CanWrite)
                throw new Exception("Stream with 'writing' capabilities required for binary serialization.");

            //obtain string chunk instance if string chunk should be dissolved (option)
            StringsChunk stc = null;
            // Only when dissolving indirections is the first strings chunk looked up. Its strings
            // are resolved inline, so that chunk itself is skipped in the output.
            if (options != null && options.DissolveStringIndirections)
            {
                foreach (FirmwareChunk chunk in chunks)
                {
                    stc = chunk as StringsChunk;
                    if (stc != null)
                        break;
                }
            }

            //serialize all chunks
            FirmwareWriter fw = new FirmwareWriter(image, imageVersion,
                new IndirectionResolver(stc, parameterValues));
            // The signature is written unless the caller asks to omit it, e.g. to embed the chunks
            // elsewhere.
            if (options == null || !options.OmitImageHeader)
            {
                switch (imageVersion)
                {
                    case ImageVersionV0:
                        fw.WriteBytes(BinarySignatureV0);
                        break;
                    case ImageVersionV1:
                        fw.WriteBytes(BinarySignatureV1);
                        break;
                    default:
                        throw new NotSupportedException("Serialization failed. Unsupported image version!");
                }
            }

            foreach (FirmwareChunk fc in chunks)
                if (options == null || !options.DissolveStringIndirections || fc != stc)
                    fc.SerializeBinary(fw);
        }


        private void ReadXmlTemplateImage(Stream image)
        {
            // Load XML Firmware Template
            XmlDocument xml = new XmlDocument { XmlResolver = null };
            xml.Load(image);
            XmlElement root = xml.DocumentElement;
            if (root == null || root.Name != XmlTemplateRoot)
                throw new Exception("XML-Load Error! Non existent or wrong root element!");

            // Determine revision based on 'version' attribute
            if (!root.HasAttribute(XmlVersionAttribute))
                throw XmlDeserializationException.Create(GetType(), root,
                    "XML-Load Error! Version attribute is missing!");
            Version version;
            try
            {
                version = new Version(root.Attributes[XmlVersionAttribute].Value);
            }
            catch (Exception e)
            {
                throw XmlDeserializationException.Create(GetType(), root,
                    "XML-Load Error! Unable to parse version attribute!", e);
            }
            // Templates newer than 2.0 are rejected; 1.x maps to image version V0 and 2.x to V1.
            // Any other major below 2, such as 0.x, keeps the initial V0.
            if (version > XmlTemplateVersion)
                throw XmlDeserializationException.Create(GetType(), root,
                    "XML-Load Error! Version is too new! Please use updated tool which is able to parse this version.");
            if (version.Major == 1)
                imageVersion = ImageVersionV0;
            else if (version.Major == 2)
                imageVersion = ImageVersionV1;

            //get child nodes that represent firmware child chunks
            XmlNodeList chunkNodes = root.SelectNodes("Chunk[@type and @id and @crc]");

            //check for other non-chunk-child nodes
            if (chunkNodes.Count != root.ChildNodes.Count)
            {
                foreach (XmlNode node in root.ChildNodes)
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
                        throw XmlDeserializationException.Create(GetType(), node,
                            "XML root node may only contain chunk nodes as child but there are others!");
                }
            }

            //create chunks
            foreach (XmlNode chunkNode in chunkNodes)
                chunks.Add(FirmwareChunk.CreateFromXml(chunkNode, version));

            imageType = ImageType.XmlTemplate;
        }

        public void SerializeXml(Stream image)
        {
            XmlDocument xml = new XmlDocument();
            XmlDeclaration dec = xml.CreateXmlDeclaration("1.0", null, null);
            xml.AppendChild(dec);
            XmlElement root = xml.CreateElement(XmlTemplateRoot);
            // The root version follows imageVersion, V0 as "1.0" and V1 as "2.0", so a binary
            // image can round-trip through XML.
            if (imageVersion == ImageVersionV0)
                root.SetAttribute(XmlVersionAttribute, new Version(1, 0).ToString(2));
            else if (imageVersion == ImageVersionV1)
                root.SetAttribute(XmlVersionAttribute, new Version(2, 0).ToString(2));
            else
                throw new NotSupportedException("Serialization failed. Unsupported image version!");
            xml.AppendChild(root);
            foreach (FirmwareChunk fc in chunks)
                fc.SerializeXml(root, XmlTemplateVersion);
            XmlWriterSettings wrs = new XmlWriterSettings();
            wrs.Indent = true;
            wrs.IndentChars = "\t";
            xml.Save(XmlWriter.Create(image, wrs));
        }

        public enum ImageType
        {
            Unknown,
            Binary,
            XmlTemplate
        }
    }
}
