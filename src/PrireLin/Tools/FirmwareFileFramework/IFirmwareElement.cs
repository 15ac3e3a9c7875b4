using System;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework
{
    /// <summary>
    /// Interface implemented by all firmware elements, which can be serialized as binary or XML
    /// </summary>
    public interface IFirmwareElement
    {
        /// <summary>
        /// Serializes the element to firmware binary stream.
        /// </summary>
        /// <param name="firmwareWriter">The firmware writer which handles the low level data serialization</param>
        /// <exception cref="FirmwareWriterException">Thrown whenever an exception during serializations occured</exception>
        void SerializeBinary(FirmwareWriter firmwareWriter);

        /// <summary>
        /// Serializes the element to XML node.
        /// </summary>
        /// <param name="parentNode">The XML node element into which the serialized XML node should be inserted</param>
        /// <param name="version">Specific version of firmware file to serialize to, or null to let the element choose a suitable version</param>
        void SerializeXml(XmlNode parentNode, Version version);
    }
}
