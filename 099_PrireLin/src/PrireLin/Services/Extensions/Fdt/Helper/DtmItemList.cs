using System.Xml;

namespace PrireLin.Services.Extensions.Fdt.Helper
{
    /// <summary>
    /// The answer to IDtmSingleDeviceDataAccess.ReadRequest: the FDT item document with the values
    /// read (&lt;FDT xmlns="x-schema:DTMItemListSchema.xml"&gt;&lt;DtmItemList&gt;&lt;DtmItem id=...&gt;...).
    /// </summary>
    public static class DtmItemList
    {
        public const string Namespace = "x-schema:DTMItemListSchema.xml";

        /// <summary>
        /// The document with its FDT root and no item list yet.
        /// </summary>
        public static XmlDocument CreateBaseDocument()
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
            document.AppendChild(document.CreateElement("FDT", Namespace));
            return document;
        }

        /// <summary>
        /// Appends the (empty) item list that the items read go into.
        /// </summary>
        public static XmlElement AppendDtmItemList(XmlDocument document)
        {
            return (XmlElement)document.DocumentElement.AppendChild(document.CreateElement("DtmItemList", Namespace));
        }
    }
}
