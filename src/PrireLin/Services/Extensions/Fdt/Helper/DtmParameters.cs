using System.Xml;

namespace PrireLin.Services.Extensions.Fdt.Helper
{
    /// <summary>
    /// The DTM's own variables in its parameter document: under the DtmDevice node an
    /// ExportedVariables node holds DtmVariables nodes (one a group, by name), each holding
    /// DtmVariable nodes with name, dataType ("ascii"), value and whether the frame may set it.
    /// </summary>
    public static class DtmParameters
    {
        public const string DtmDeviceElement = "DtmDevice";
        public const string ExportedVariablesElement = "ExportedVariables";
        public const string DtmVariablesElement = "DtmVariables";
        public const string DtmVariableElement = "DtmVariable";

        public static XmlElement AppendExportedVariables(XmlElement dtmDeviceNode)
        {
            XmlElement exportedVariables = dtmDeviceNode.OwnerDocument.CreateElement(ExportedVariablesElement, dtmDeviceNode.NamespaceURI);
            dtmDeviceNode.AppendChild(exportedVariables);
            return exportedVariables;
        }

        public static XmlElement AppendDtmVariables(XmlElement exportedVariablesNode, string name)
        {
            XmlElement dtmVariables = exportedVariablesNode.OwnerDocument.CreateElement(DtmVariablesElement, exportedVariablesNode.NamespaceURI);
            dtmVariables.SetAttribute("name", name);
            exportedVariablesNode.AppendChild(dtmVariables);
            return dtmVariables;
        }

        public static XmlElement AppendAsciiDtmVariable(XmlElement dtmVariablesNode, string name, string value, bool writable)
        {
            XmlElement variable = dtmVariablesNode.OwnerDocument.CreateElement(DtmVariableElement, dtmVariablesNode.NamespaceURI);
            variable.SetAttribute("name", name);
            variable.SetAttribute("dataType", "ascii");
            variable.SetAttribute("value", value ?? string.Empty);
            variable.SetAttribute("writable", writable ? "true" : "false");
            dtmVariablesNode.AppendChild(variable);
            return variable;
        }

        /// <summary>
        /// The value of the ascii variable in the group, empty where the document has none.
        /// </summary>
        public static string GetAsciiExportedValue(XmlDocument doc, string dtmVariablesName, string name)
        {
            foreach (XmlNode node in doc.GetElementsByTagName(DtmVariablesElement, "*"))
            {
                XmlElement group = node as XmlElement;
                if (group == null || group.GetAttribute("name") != dtmVariablesName)
                    continue;
                foreach (XmlNode child in group.ChildNodes)
                {
                    XmlElement variable = child as XmlElement;
                    if (variable != null && variable.LocalName == DtmVariableElement && variable.GetAttribute("name") == name && variable.GetAttribute("dataType") == "ascii")
                        return variable.GetAttribute("value");
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The document's DtmDevice node, null where it has none.
        /// </summary>
        public static XmlElement FindDtmDevice(XmlDocument doc)
        {
            if (doc.DocumentElement != null && doc.DocumentElement.LocalName == DtmDeviceElement)
                return doc.DocumentElement;
            XmlNodeList nodes = doc.GetElementsByTagName(DtmDeviceElement, "*");
            return nodes.Count > 0 ? nodes[0] as XmlElement : null;
        }
    }
}
