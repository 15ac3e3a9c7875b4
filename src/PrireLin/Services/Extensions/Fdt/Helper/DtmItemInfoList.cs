using System;
using System.Linq;
using System.Xml;
using PrireLin.DataTypes;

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
        /// The id of the device status item that the PACTware frame reads from a DTM.
        /// </summary>
        public const string PACTwareDeviceStatusId = "1";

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

        /// <summary>
        /// Appends an item list with the one item the PACTware frame reads: the device status, a
        /// read-only byte whose values (DtmItemList.NamurStatusToPWEnum) are the NAMUR states.
        /// </summary>
        public static void AppendPACTwareDeviceStatus(XmlDocument document)
        {
            XmlElement list = (XmlElement)document.DocumentElement.AppendChild(document.CreateElement("DtmItemInfoList", Namespace));
            XmlElement item = (XmlElement)list.AppendChild(document.CreateElement("DtmItemInfo", Namespace));
            item.SetAttribute("id", PACTwareDeviceStatusId);
            item.SetAttribute("name", "DeviceStatus");
            item.SetAttribute("access", "read");
            item.SetAttribute("dataType", "byte");
            foreach (ENamurStatus status in Enum.GetValues(typeof(ENamurStatus)).Cast<ENamurStatus>().Distinct())
            {
                XmlElement entry = (XmlElement)item.AppendChild(document.CreateElement("EnumeratorEntry", Namespace));
                entry.SetAttribute("index", DtmItemList.NamurStatusToPWEnum(status).ToString());
                entry.SetAttribute("name", status.ToString());
            }
        }
    }
}
