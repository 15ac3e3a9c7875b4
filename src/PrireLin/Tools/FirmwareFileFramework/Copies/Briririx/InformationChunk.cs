using PrireLin.Tools.FirmwareFileFramework.Asn1;
using System;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework
{
    /// <summary>
    /// This class handles the information chunk for firmware files
    /// </summary>
    public class InformationChunk : FirmwareChunk
    {
        #region Properties

        /// <summary>
        /// Gets or sets the informations container
        /// </summary>
        public Asn1Informations Informations { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="InformationChunk"/> class.
        /// </summary>
        /// <param name="chunkType">The type of the chunk.</param>
        protected InformationChunk(UInt16 chunkType) : base(chunkType)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="InformationChunk"/> is empty.
        /// </summary>
        protected override bool IsEmpty
        {
            // Empty only when the base chunk reports empty and there are no information items as
            // well; a missing container counts as empty.
            get
            {
                if (base.IsEmpty)
                {
                    if (this.Informations != null)
                        return this.Informations.Items.Count == 0;
                    else
                        return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Deserializes the data from the binary firmware reader.
        /// </summary>
        /// <param name="firmwareReader">The firmware reader.</param>
        /// <param name="dataLength">Length of the data.</param>
        /// <exception cref="FirmwareReaderException"></exception>
        protected override void DeserializeData(FirmwareReader firmwareReader, UInt32 dataLength)
        {
            // A zero data length means the chunk carries no payload, so an empty container is set
            // in place of reading, leaving Informations non-null afterwards.
            if (dataLength > 0)
            {
                long expectedOffset = firmwareReader.StreamPosition;

                // The payload must be one complete Informations element; any other element type
                // comes back as null from the cast and is rejected below.
                Asn1Informations informationsElement = Asn1Element.CreateFromBinary(firmwareReader) as Asn1Informations;
                if (informationsElement == null)
                    throw new FirmwareReaderException(firmwareReader, this.GetType(), "Unable to parse Asn1Descriptions element (missing or invalid)!");
                else
                {
                    // The element must end exactly at the chunk's data end. Trailing bytes or an
                    // overrun both throw, so the reader is never left at an unchecked position.
                    if (firmwareReader.StreamPosition != expectedOffset + dataLength)
                        throw new FirmwareReaderException(firmwareReader, this.GetType(), string.Format("Deserialization of Asn1Descriptions element does not match content size! (Offset after Deser.:{0} <> data end: {1}", firmwareReader.StreamPosition, expectedOffset + dataLength));

                    // Assigned only after both checks pass, so a failed read leaves the previous
                    // value in place.
                    this.Informations = informationsElement;
                }
            }
            else
                this.Informations = new Asn1Informations();
        }

        /// <summary>
        /// Deserializes in XML.
        /// </summary>
        /// <param name="contentNode">The content node.</param>
        /// <param name="version">The version.</param>
        /// <exception cref="XmlDeserializationException">
        /// Failed to deserialize Asn1Informations element from xml node content!
        /// or
        /// Node contains more subnodes as expected (expected 1)!
        /// </exception>
        protected override void DeserializeData(XmlNode contentNode, Version version)
        {
            // Exactly one child node is parsed. Zero children is accepted silently and leaves
            // Informations unchanged, and more than one throws.
            if (contentNode.ChildNodes.Count == 1)
            {
                // The Informations node is located by its registration data, not by its position
                // or tag name.
                this.Informations = Asn1Element.SearchFromXml(contentNode, Asn1Informations.DefaultRegistrationData, version) as Asn1Informations;
                if (this.Informations == null)
                    throw XmlDeserializationException.Create(this.GetType(), contentNode, "Failed to deserialize Asn1Informations element from xml node content!");
            }
            else
                if (contentNode.ChildNodes.Count != 0)
                throw XmlDeserializationException.Create(this.GetType(), contentNode, "Node contains more subnodes as expected (expected 1)!");
        }

        /// <summary>
        /// Serializes the data in binary for the firmware writer.
        /// </summary>
        /// <param name="firmwareWriter">The firmware writer.</param>
        protected internal override void SerializeData(FirmwareWriter firmwareWriter)
        {
            // A null container is replaced by an empty one before writing, so serializing always
            // leaves Informations non-null as a side effect.
            if (this.Informations == null)
                this.Informations = new Asn1Informations();

            this.Informations.SerializeBinary(firmwareWriter);
        }

        /// <summary>
        /// Serializes the data writes it into an xml node.
        /// </summary>
        /// <param name="contentNode">The content node.</param>
        /// <param name="version">The version.</param>
        protected override void SerializeData(XmlNode contentNode, Version version)
        {
            // Same lazy creation as the binary path, which keeps XML and binary output consistent
            // for a chunk that was never filled.
            if (this.Informations == null)
                this.Informations = new Asn1Informations();

            this.Informations.SerializeXml(contentNode, version);
        }

        #endregion Methods
    }
}
