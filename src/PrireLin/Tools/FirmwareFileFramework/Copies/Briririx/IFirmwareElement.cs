/*
 * Lets an element write itself as firmware binary or as XML for a given version.
 */
namespace PrireLin.Tools.FirmwareFileFramework
{
    public interface IFirmwareElement
    {
        void SerializeBinary(FirmwareWriter firmwareWriter);
        void SerializeXml(System.Xml.XmlNode parentNode, System.Version version);
    }
}
