using System.Xml;

namespace PrireLin.Services.Extensions.Fdt.Helper
{
    /// <summary>
    /// The answer to IDtmSingleDeviceDataAccess.ItemListRequest: the FDT item information document
    /// (&lt;FDT xmlns="x-schema:DTMItemInfoSchema.xml"&gt;&lt;DtmItemInfoList&gt;...).
    /// </summary>
    public static class DtmItemInfoList
    {
        public const string Namespace = "x-schema:DTMItemInfoSchema.xml";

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
        /// Appends an item list with no items: the DTM offers none.
        /// </summary>
        public static void AppendEmptyDocument(XmlDocument document)
        {
            document.DocumentElement.AppendChild(document.CreateElement("DtmItemInfoList", Namespace));
        }
    }
}
