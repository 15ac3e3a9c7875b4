using System;
using System.IO;
using System.Xml;
using PrireLin.Tools.FirmwareFileFramework.Asn1;

namespace PrireLin.Tools.FirmwareFileFramework
{
    /// <summary>
    /// A chunk of type 'Configuration' providing configuration information about
    /// the itemized data in chunk of type 'Parameterization'. The configuration
    /// may itemize target systems or HMI componentes or config pages.
    /// </summary>
    public class ConfigurationChunk : FirmwareChunk
    {
        /// <summary>
        /// The chunk type belonging to this element type.
        /// </summary>
        public const UInt16 DefaultChunkType = (UInt16)ChunkType.Configuration;
        /// <summary>
        /// Gets/sets a collection containing configuration information.
        /// </summary>
        public Asn1ConfigurationRoot ConfigurationRoot { get; set; }
        /// <summary>
        /// Constructor.
        /// </summary>
        public ConfigurationChunk() : base(DefaultChunkType)
        {
        }
        /// <summary>
        /// Constructor for specialized chunk types.
        /// </summary>
        /// <param name="chunkType">The defined chunk type.</param>
        private ConfigurationChunk(UInt16 chunkType) : base(chunkType)
        {
            // This constructor serves the factory, which passes the registered type code; any
            // other code means a wrong registration.
            if (chunkType != DefaultChunkType)
                throw new ArgumentOutOfRangeException(
                    "chunkType",
                    String.Format("Cannot create this chunk with the passed type! (Expected: {0}; Passed {1}", 
                        DefaultChunkType, chunkType));
        }
        /// <summary>
        /// Gets a boolean flag indicating if a chunk is empty (all fields null or empty).
        /// </summary>
        protected override Boolean IsEmpty
        {
            get
            {
                // The chunk is empty only when metadata, chunk ids and target ids are all absent.
                return base.IsEmpty && 
                    (this.ConfigurationRoot == null || 
                        (this.ConfigurationRoot.ChunkIds.Count == 0 && this.ConfigurationRoot.TargetIds.Count == 0));
            }
        }
        /// <summary>
        /// Custom implementation for deserializing the concrete chunk type data from binary input.
        /// </summary>
        protected override void DeserializeData(FirmwareReader firmwareReader, UInt32 dataLength)
        {
            if (dataLength > 0)
            {
                // deserialize data
                Int64 startOfData = firmwareReader.StreamPosition;
                Asn1Element asn1Element = Asn1Element.CreateFromBinary(firmwareReader, null);
                // The element must use up exactly the payload length, so trailing bytes inside the
                // chunk are rejected.
                if (firmwareReader.StreamPosition != (startOfData + (Int64)dataLength))
                    throw new FirmwareReaderException(
                        firmwareReader,
                        this.GetType(),
                        String.Format(
                            "Deserialization of Asn1ConfigurationRoot/Asn1ConfigurationTargetId element does not match content size! (Offset after Deser.:{0} <> data end: {1}",
                            firmwareReader.StreamPosition, startOfData + dataLength));
                // A bare target id at the top level is older output; it is wrapped in a root so
                // callers always see a root.
                if (asn1Element is Asn1ConfigurationRoot)
                    ConfigurationRoot = asn1Element as Asn1ConfigurationRoot;
                // - also take generation from version 1.x, but encapsulate
                // - we need to be backward compatible here, so we have to create
                //   a root chunk and store the single element inside it
                else if (asn1Element is Asn1ConfigurationTargetId)
                {
                    // The old single-element form is turned into a root holding one target id,
                    // which the writer below turns back into a bare element.
                    ConfigurationRoot = new Asn1ConfigurationRoot();
                    this.ConfigurationRoot.TargetIds.Add(asn1Element as Asn1ConfigurationTargetId);
                }
                else
                    throw new FirmwareReaderException(
                        firmwareReader,
                        this.GetType(),
                        "Unable to parse Asn1ConfigurationRoot/Asn1ConfigurationTargetId element (missing or invalid)!");
            }
            else
                this.ConfigurationRoot = new Asn1ConfigurationRoot();
        }
        /// <summary>
        /// Custom implementation for serializing the concrete chunk type data to binary output.
        /// </summary>
        protected internal override void SerializeData(FirmwareWriter firmwareWriter)
        {
            // no elements at all, create at least one root element
            if (ConfigurationRoot == null)
            {
                // A null root is replaced with an empty one and stays on the chunk after the call.
                this.ConfigurationRoot = new Asn1ConfigurationRoot();
                this.ConfigurationRoot.SerializeBinary(firmwareWriter);
            }
            // for backward compatibility write a single entry to the top node
            else if (ConfigurationRoot.ChunkIds.Count == 0 && ConfigurationRoot.TargetIds.Count == 1)
                ConfigurationRoot[0].SerializeBinary(firmwareWriter);
            // write the whole set of collections
            else
                ConfigurationRoot.SerializeBinary(firmwareWriter);
        }
        /// <summary>
        /// Custom implementation for parsing concrete chunk type data from xml.
        /// </summary>
        protected override void DeserializeData(XmlNode contentNode, Version version)
        {
            // Only a single child is accepted, and empty content leaves the root as it was.
            if (contentNode.ChildNodes.Count == 1)
            {
                ConfigurationRoot =
                    Asn1Element.SearchFromXml(
                        contentNode,
                        Asn1ConfigurationRoot.DefaultRegistrationData,
                        version) as Asn1ConfigurationRoot;
                if (ConfigurationRoot == null)
                    throw XmlDeserializationException.Create(
                        this.GetType(),
                        contentNode,
                        "Failed to deserialize Asn1ConfigurationRoot element from xml node content!");
            }
            else if (contentNode.ChildNodes.Count != 0)
                throw XmlDeserializationException.Create(
                    this.GetType(),
                    contentNode,
                    "Node contains more subnodes as expected (expected 1)!");
        }
        /// <summary>
        /// Custom implementation for serializing the concrete chunk type data to xml.
        /// </summary>
        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            // A null root is replaced with an empty one so the Content element is always filled.
            if (this.ConfigurationRoot == null)
                this.ConfigurationRoot = new Asn1ConfigurationRoot();
            ConfigurationRoot.SerializeXml(contentNode, version);
        }
    }
}
