/*
 * Recognises NFLF111 device master entries, and entries with no IOMType at all, from their
 * DevicePath, and remembers whether the entry is generic. The private TryParse decides both
 * acceptance and the generic flag, and the constructor throws NotSupportedException when it fails.
 * The Unit, Slot and Port properties split the matched path. The selection tree gains a unit level
 * between host and slot, and the slot label names either NFLF111 or the combined generic type.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml;

using PrireLin.Frameworks.DataObjects;



namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Welbetor
{
    public class NFLF111Gen : FFH1Device
    {
        private const string ProjectType = "STARDOM";

        public const string IomType = "NFLF111";
        public const string IomTypeGeneric = "NFLF111/NFJT100-H";
        /// <summary>
        /// Same layout as the NFJT100-H path: project of 1 to 8 characters up to the first dash, greedy host,
        /// three-digit dpi1, one-digit port.
        /// </summary>
        private static readonly Regex RegExNFLF111 = new Regex(@"^(?<project>.{1,8}?)-(?<host>.+)-(?<dpi1>\d{3})-(?<dpi2>\d)$");

        private readonly bool isGeneric;
        private readonly string projectName;
        private readonly string host;
        private readonly string device_path_info1;
        private readonly string device_path_info2;

        public NFLF111Gen(XmlNode deviceMasterNode)
            : base(deviceMasterNode)
        {
            Match regExMatch;
            bool isGeneric;
            if (!TryParse(deviceMasterNode, out regExMatch, out isGeneric))
            { throw new NotSupportedException("The passed deviceMasterNode can not be processed by this class! The IOM type is wrong or DevicePath has wrong format!"); }
            this.isGeneric = isGeneric;
            projectName = regExMatch.Groups["project"].Value;
            host = regExMatch.Groups["host"].Value;
            device_path_info1 = regExMatch.Groups["dpi1"].Value;
            device_path_info2 = regExMatch.Groups["dpi2"].Value;
        }

        private string Unit
        {
            // The first digit of dpi1 is the unit and the next two the slot: dpi1 "103" gives unit
            // "1" and slot "03".
            get { return device_path_info1.Substring(0, 1); }
        }

        private string Slot
        {
            get { return device_path_info1.Substring(1, 2); }
        }

        private string Port
        {
            get { return device_path_info2; }
        }

        public static bool TryParse(XmlNode deviceMasterNode)
        {
            Match regExMatch;
            bool isGeneric;
            return TryParse(deviceMasterNode, out regExMatch, out isGeneric);
        }

        private static bool TryParse(XmlNode deviceMasterNode, out Match regExMatch, out bool isGeneric)
        {
            regExMatch = null;
            // Starts as generic and is cleared when a non-empty IOMType equals NFLF111; any other
            // non-empty IOMType rejects the node outright.
            isGeneric = true;
            var iomTypeNode = deviceMasterNode.SelectSingleNode("IOMType");
            if ((iomTypeNode != null) && (iomTypeNode.InnerText.Length > 0))
            {
                if (iomTypeNode.InnerText != IomType)
                { return false; }
                isGeneric = false;
            }
            // Also reached with a missing or empty IOMType, so such nodes are accepted on
            // DevicePath alone.
            var devicePathNode = deviceMasterNode.SelectSingleNode("DevicePath");
            if ((devicePathNode != null) && (devicePathNode.InnerText.Length > 0))
            {
                regExMatch = RegExNFLF111.Match(devicePathNode.InnerText);
                if (regExMatch.Success)
                {
                    // Generic stays true only without an IOMType and with dpi1 "103": no IOMType
                    // and "103" gives true, no IOMType and "012" gives false, and IOMType NFLF111
                    // gives false for any path.
                    isGeneric &= regExMatch.Groups["dpi1"].Value == "103";
                    return true;
                }
            }
            return false;
        }

        public override void AddToDeviceSelectionTree(XmlNode rootNode)
        {
            XmlNode childNode = SelectAddSubNode("projectType", "STARDOM", rootNode);
            childNode = SelectAddSubNode("project", projectName, childNode);
            childNode = SelectAddSubNode("host", host, childNode);
            // The unit label uses the word Slot followed by the unit digit.
            childNode = SelectAddSubNode("unit", Unit, childNode, "text", "Slot " + Unit);
            // A generic entry is labelled with the combined type, for example "Slot 03 -
            // NFLF111/NFJT100-H" for dpi1 "103".
            var iomType = isGeneric ? IomTypeGeneric : IomType;
            childNode = SelectAddSubNode("slot", Slot, childNode, "text", "Slot " + Slot + " - " + iomType);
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
            // The adm tag uses the full dpi1, unit included, so host "ctl.a" with dpi1 "103" gives
            // "ctl_a-103", and different units under one host get separate adm nodes.
            var admNodeTag = host.Replace('.', '_') + "-" + device_path_info1;
            var admNode = dgwNode.SelectSingleNode(string.Format("Node[@template='adm' and @tag_='{0}']", admNodeTag));
            if (admNode == null)
            {
                admNode = dgwNode.OwnerDocument.CreateElement(TreeNodeText);
                (admNode as XmlElement).SetAttribute("template", "adm");
                (admNode as XmlElement).SetAttribute("address", admAddress.ToString(System.Globalization.CultureInfo.InvariantCulture));
                (admNode as XmlElement).SetAttribute("tag_", admNodeTag);
                dgwNode.AppendChild(admNode);
                // Only a newly created adm node consumes an address; the ref parameter carries the
                // next free number back to the caller.
                admAddress++;
            }
            // Segments are keyed by adm tag and port, so port "1" under "ctl_a-103" becomes
            // "Z_ctl_a-103-1".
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
            // The device node is appended on each call, while the adm and segment nodes above are
            // shared by every device under them.
            segNode.AppendChild(GetDgwTopologyDeviceNode(dgwNode));
        }
    }
}
