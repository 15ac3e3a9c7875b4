using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace PrireLin.Services.Extensions.Fdt.Helper
{
    /// <summary>
    /// The data bytes of an FDT communication document: an fdt:CommunicationData element under the
    /// request or response element, its bytes as hexadecimal digits in the byteArray attribute.
    /// </summary>
    public static class Communication
    {
        public const string CommunicationDataElement = "CommunicationData";
        public const string ByteArrayAttribute = "byteArray";

        public static XmlElement CreateCommunicationData(this XmlDocument document, XmlElement parent, byte[] data)
        {
            StringBuilder hex = new StringBuilder(data.Length * 2);
            foreach (byte b in data)
                hex.Append(b.ToString("X2", CultureInfo.InvariantCulture));
            XmlElement element = document.CreateElement("fdt", CommunicationDataElement, FdtXmlDocument.FdtDataTypesNamespace);
            element.SetAttribute(ByteArrayAttribute, hex.ToString());
            parent.AppendChild(element);
            return element;
        }

        /// <summary>
        /// The bytes of the element's communication data; none when it has no such element.
        /// </summary>
        public static byte[] GetCommunicationData(this FdtXmlDocument document, XmlElement parent)
        {
            XmlElement element = parent.SelectSingleNode("fdt:" + CommunicationDataElement, document.NamespaceManager) as XmlElement;
            if (element == null)
                return new byte[0];
            string hex = element.GetAttribute(ByteArrayAttribute);
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            return data;
        }
    }
}
