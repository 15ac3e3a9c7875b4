using System;
using System.Globalization;
using System.Xml;
using PrireLin.DataTypes;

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

        /// <summary>
        /// Appends an item read at the given time with its quality ("good", "bad", ...).
        /// </summary>
        public static XmlElement AppendDtmItem(XmlElement itemList, string id, DateTime timestamp, string quality)
        {
            XmlElement item = (XmlElement)itemList.AppendChild(itemList.OwnerDocument.CreateElement("DtmItem", Namespace));
            item.SetAttribute("id", id);
            item.SetAttribute("timestamp", timestamp.ToString("s", CultureInfo.InvariantCulture));
            item.SetAttribute("quality", quality);
            return item;
        }

        /// <summary>
        /// Appends the item's value as a number of the given FDT data type ("byte", "int", ...).
        /// </summary>
        public static void AppendNumberData(XmlElement item, string dataType, byte value)
        {
            XmlElement data = (XmlElement)item.AppendChild(item.OwnerDocument.CreateElement("NumberData", Namespace));
            data.SetAttribute("dataType", dataType);
            data.SetAttribute("value", value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The value of the device status item (DtmItemInfoList.AppendPACTwareDeviceStatus) for a
        /// NAMUR status: the status's own number.
        /// </summary>
        public static byte NamurStatusToPWEnum(ENamurStatus status)
        {
            return (byte)status;
        }
    }
}
