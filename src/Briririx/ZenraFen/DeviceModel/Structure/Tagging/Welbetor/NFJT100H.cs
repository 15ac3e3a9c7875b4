/*
 * Recognises a device master entry whose IOMType is exactly "NFJT100-H" and whose DevicePath
 * matches the project-host-dpi1-dpi2 pattern, then places the device in two XML trees. The
 * constructor runs the private TryParse, throws NotSupportedException when it fails, and otherwise
 * keeps the four matched groups. The public TryParse lets callers test a node first.
 * AddToDeviceSelectionTree builds a nested chain down to the device. AddToDgwTopologyTree reuses
 * or creates an adm node and a segment node before appending the device node.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml;

using PrireLin.Frameworks.DataObjects;



namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Welbetor
{
    public class NFJT100H : FFH1Device
    {
        private const string ProjectType = "STARDOM";

        public const string IomType = "NFJT100-H";
        /// <summary>
        /// The lazy project group stops at the first dash, which must fall within the first nine
        /// characters, while the greedy host keeps any later dashes: "P1-ab-cd-012-3" gives project
        /// "P1", host "ab-cd", dpi1 "012" and dpi2 "3".
        /// </summary>
        private static readonly Regex RegExNFJT100H = new Regex(@"^(?<project>.{1,8}?)-(?<host>.+)-(?<dpi1>\d{3})-(?<dpi2>\d)$");

        private readonly string projectName;
        private readonly string host;
        private readonly string device_path_info1;
        private readonly string device_path_info2;

        public NFJT100H(XmlNode deviceMasterNode)
            : base(deviceMasterNode)
        {
            Match regExMatch;
            if (!TryParse(deviceMasterNode, out regExMatch))
            { throw new NotSupportedException("The passed deviceMasterNode can not be processed by this class! The IOM type is wrong or DevicePath has wrong format!"); }
            projectName = regExMatch.Groups["project"].Value;
            host = regExMatch.Groups["host"].Value;
            device_path_info1 = regExMatch.Groups["dpi1"].Value;
            device_path_info2 = regExMatch.Groups["dpi2"].Value;
        }

        private string Slot
        {
            // Drops the first digit of dpi1, so dpi1 "012" yields slot "12".
            get { return device_path_info1.Substring(1, 2); }
        }

        private string Port
        {
            get { return device_path_info2; }
        }

        public static bool TryParse(XmlNode deviceMasterNode)
        {
            Match regExMatch;
            return TryParse(deviceMasterNode, out regExMatch);
        }

        private static bool TryParse(XmlNode deviceMasterNode, out Match regExMatch)
        {
            regExMatch = null;
            var iomTypeNode = deviceMasterNode.SelectSingleNode("IOMType");
            // Only the exact text NFJT100-H passes; an absent, empty or different IOMType rejects
            // the node without reading DevicePath.
            if ((iomTypeNode != null) && (iomTypeNode.InnerText.Length > 0) && (iomTypeNode.InnerText == IomType))
            {
                var devicePathNode = deviceMasterNode.SelectSingleNode("DevicePath");
                if ((devicePathNode != null) && (devicePathNode.InnerText.Length > 0))
                {
                    regExMatch = RegExNFJT100H.Match(devicePathNode.InnerText);
                    return regExMatch.Success;
                }
            }
            return false;
        }

        public override void AddToDeviceSelectionTree(XmlNode rootNode)
        {
            // Each SelectAddSubNode result becomes the parent of the next level, giving the
            // nesting projectType, project, host, slot, port, device.
            XmlNode childNode = SelectAddSubNode("projectType", "STARDOM", rootNode);
            childNode = SelectAddSubNode("project", projectName, childNode);
            childNode = SelectAddSubNode("host", host, childNode);
            childNode = SelectAddSubNode("slot", Slot, childNode, "text", "Slot " + Slot + " - NFJT100-H");
            childNode = SelectAddSubNode("port", Port, childNode, new string[] {
                "text", "Ch " + Port,
                "devicePath", DevicePath,
                "collapsed", true.ToString()
            });
            SelectAddSubNode("device", Tag, childNode, new string[] {
                "text", Tag + " [" + Address + "]",
                "enabled", false.ToString(),
                "canBeChecked", false.ToString(),
                "checked", false.ToString()
            });
        }

        /// <summary>
        /// Adds the device model of this device as subtree to the DGW's topology device tree.
        /// </summary>
        public override void AddToDgwTopologyTree(XmlNode dgwNode, ref int admAddress)
        {
            // Dots in host become underscores before dpi1 is appended, so host "ctl.a" with dpi1
            // "012" gives adm tag "ctl_a-012"; devices sharing host and dpi1 share this adm node.
            var admNodeTag = host.Replace('.', '_') + "-" + device_path_info1;
            var admNode = dgwNode.SelectSingleNode(string.Format("Node[@template='adm' and @tag_='{0}']", admNodeTag));
            if (admNode == null)
            {
                admNode = dgwNode.OwnerDocument.CreateElement(TreeNodeText);
                (admNode as XmlElement).SetAttribute("template", "adm");
                (admNode as XmlElement).SetAttribute("address", admAddress.ToString(System.Globalization.CultureInfo.InvariantCulture));
                (admNode as XmlElement).SetAttribute("tag_", admNodeTag);
                dgwNode.AppendChild(admNode);
                // admAddress advances only when a new adm node is created, so reused nodes consume
                // no number and the caller's next new adm node gets the following address.
                admAddress++;
            }
            // Continuing the example, port "3" gives segment id "Z_ctl_a-012-3", looked up only
            // under this adm node.
            var segId = "Z_" + admNodeTag + "-" + Port;
            var segNode = admNode.SelectSingleNode(string.Format("Node[@template='segment' and @tag_='{0}']", segId));
            if (segNode == null)
            {
                segNode = dgwNode.OwnerDocument.CreateElement(TreeNodeText);
                (segNode as XmlElement).SetAttribute("template", "segment");
                (segNode as XmlElement).SetAttribute("address", Port);
                (segNode as XmlElement).SetAttribute("tag_", segId);
                (segNode as XmlElement).SetAttribute("description", DevicePath);
                (segNode as XmlElement).SetAttribute("confSegId", DevicePath);
                admNode.AppendChild(segNode);
            }
            // Unlike the adm and segment nodes, the device node is appended on every call without
            // a lookup.
            segNode.AppendChild(GetDgwTopologyDeviceNode(dgwNode));
        }
    }
}
