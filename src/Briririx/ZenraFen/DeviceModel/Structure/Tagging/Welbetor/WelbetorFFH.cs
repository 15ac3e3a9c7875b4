/*
 * Builds tree XML for fieldbus H1 devices read from a device-master export. FFH1Device parses the
 * fields every device shares from a DeviceMaster node and offers a helper that finds or creates
 * tree nodes. Each subclass parses its own DevicePath format and places the device in two trees:
 * the device selection tree (project type, project, station, node, slot, port, device) and the
 * gateway topology tree (ADM, segment, device). ALF111 is the subclass here: its static TryParse
 * decides whether a node belongs to it, and its constructor repeats that check and keeps the regex
 * groups for later tree building.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Welbetor
{
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Xml;
    using BrinoLin.Infrastructure.DesignByContract;

    /// <summary>
    /// Derived classes must pass a DeviceMaster node to the constructor and implement both
    /// tree-building methods.
    /// </summary>
    public abstract class FFH1Device
    {
        #region Constants and Fields

        /// <summary>
        /// Labels used as tree node text and identifiers; ALF111 uses the CENTUM name as its
        /// project type.
        /// </summary>
        public const string CentumProjectName = "CENTUM";

        public const string StardomProjectName = "STARDOM";

        public const string TreeFcsText = "FCS";

        public const string TreeNodeText = "Node";

        public const string TreeSlotText = "Slot";

        public const string TreePortText = "Ch";

        /// <summary>
        /// Stays 0 when the Address element is missing or empty.
        /// </summary>
        private readonly int address;

        private readonly string devicePath;

        /// <summary>
        /// The optional text fields default to an empty string rather than null, so Description and
        /// callers can use them without null checks.
        /// </summary>
        private readonly string model = "";

        private readonly string revision = "";

        private readonly string tag = "";

        private readonly string vendor = "";

        #endregion

        #region Constructors and Destructors

        protected FFH1Device(XmlNode deviceMasterNode)
        {
            // DevicePath is the only required element; without it the node is rejected with
            // NotSupportedException before any other field is read.
            XmlNode node = deviceMasterNode.SelectSingleNode("DevicePath");
            if (node == null || node.InnerText.Length == 0)
                throw new NotSupportedException("The passed deviceMasterNode can not be processed by this class! The Device Path is missing!");
            this.devicePath = node.InnerText;

            XmlNode addressNode = deviceMasterNode.SelectSingleNode("Address");
            if (addressNode != null && addressNode.InnerText.Length > 0)
                this.address = this.ParseSerializedInt(addressNode.InnerText);

            // Device details sit in a nested Device element, and each one that is missing or empty
            // keeps its empty-string default.
            XmlNode tagNode = deviceMasterNode.SelectSingleNode("Device/DeviceTag");
            if (tagNode != null && tagNode.InnerText.Length > 0)
                this.tag = tagNode.InnerText;

            XmlNode vendorNode = deviceMasterNode.SelectSingleNode("Device/Vendor");
            if (vendorNode != null && vendorNode.InnerText.Length > 0)
                this.vendor = vendorNode.InnerText;

            XmlNode modelNode = deviceMasterNode.SelectSingleNode("Device/Model");
            if (modelNode != null && modelNode.InnerText.Length > 0)
                this.model = modelNode.InnerText;

            XmlNode revisionNode = deviceMasterNode.SelectSingleNode("Device/Revision");
            if (revisionNode != null && revisionNode.InnerText.Length > 0)
                this.revision = revisionNode.InnerText;
        }

        #endregion

        #region Public Properties

        public string DevicePath
        {
            get { return this.devicePath; }
        }

        public string Tag
        {
            get { return this.tag; }
        }

        public int Address
        {
            get { return this.address; }
        }

        public string Vendor
        {
            get { return this.vendor; }
        }

        public string Model
        {
            get { return this.model; }
        }

        public string Revision
        {
            get { return this.revision; }
        }

        public string Description
        {
            get
            {
                // Joins the non-empty vendor, model and revision with comma separators, then cuts
                // the trailing separator: vendor V with revision 2 gives "V, 2, " and then "V, 2",
                // and three empty fields give an empty string.
                string desc = "";

                if (!string.IsNullOrEmpty(this.vendor))
                    desc += this.Vendor + ", ";

                if (!string.IsNullOrEmpty(this.model))
                    desc += this.model + ", ";

                if (!string.IsNullOrEmpty(this.revision))
                    desc += this.revision + ", ";

                if (desc.Length > 0)
                    return desc.Remove(desc.Length - 2, 2);
                else
                    return desc;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds this device under its place in the selection tree, reusing path nodes that earlier
        /// devices created.
        /// </summary>
        public abstract void AddToDeviceSelectionTree(XmlNode rootNode);

        /// <summary>
        /// admAddress is shared across calls, so each newly created parent node gets the next
        /// number.
        /// </summary>
        public abstract void AddToDgwTopologyTree(XmlNode dgwNode, ref int admAddress);

        #endregion

        #region Methods

        protected XmlNode GetDgwTopologyDeviceNode(XmlNode dgwNode)
        {
            // Device leaf for the topology tree; it is created in dgwNode's document but not
            // appended, so the caller decides where it goes.
            XmlElement nodeElem = dgwNode.OwnerDocument.CreateElement(TreeNodeText);
            nodeElem.SetAttribute("template", "device");
            // Invariant culture keeps the address text the same regardless of the current locale.
            nodeElem.SetAttribute("address", this.address.ToString(CultureInfo.InvariantCulture));
            nodeElem.SetAttribute("tag_", this.tag);
            nodeElem.SetAttribute("description", this.Description);

            return nodeElem;
        }

        protected int ParseSerializedInt(string intString)
        {
            // "0x1A" and "26" both give 26; only a lowercase 0x prefix selects hexadecimal, so
            // "0X1A" goes to int.Parse and throws FormatException.
            if (intString.StartsWith("0x"))
                return Convert.ToInt32(intString.Substring(2), 16);

            return int.Parse(intString);
        }

        protected XmlNode SelectAddSubNode(string nameValue, string idValue, XmlNode parentNode, params string[] keyValueAttributes)
        {
            // Extra attributes arrive as key and value pairs, so an odd count fails the contract.
            DbC.Require(this, keyValueAttributes.Length % 2 == 0, "Length of 'keyValueAttributes' has to be a multiple of 2!");

            // A child is identified by both name and id; if one exists it is returned unchanged
            // and the extra attributes are ignored.
            XmlNode result = parentNode.SelectSingleNode("Node[@name='" + nameValue + "' and @id='" + idValue + "']");

            if (result == null)
            {
                result = parentNode.OwnerDocument.CreateElement(TreeNodeText);
                (result as XmlElement).SetAttribute("name", nameValue);
                (result as XmlElement).SetAttribute("id", idValue);
                // Pairs are applied in order, so a later duplicate key overwrites an earlier one.
                for (int i = 0; i < keyValueAttributes.Length; i += 2)
                {
                    DbC.Assert(this, keyValueAttributes[i] != null && keyValueAttributes[i].Length > 0, "Keys in 'keyValueAttributes' have to be non-empty strings!", null);
                    (result as XmlElement).SetAttribute(keyValueAttributes[i], keyValueAttributes[i + 1]);
                }

                // Defaults apply only where the caller did not supply the key: text falls back to
                // the id, and a node is checkable and unchecked unless canBeChecked was given.
                if (result.Attributes["text"] == null)
                    (result as XmlElement).SetAttribute("text", idValue);
                if (result.Attributes["canBeChecked"] == null)
                {
                    (result as XmlElement).SetAttribute("canBeChecked", Boolean.TrueString);
                    (result as XmlElement).SetAttribute("checked", Boolean.FalseString);
                }

                // Only newly created nodes are appended, so repeated calls for the same path build
                // one shared branch.
                parentNode.AppendChild(result);
            }

            return result;
        }

        #endregion
    }

    /// <summary>
    /// Device on an ALF111 module, whose DevicePath has the form project-dddd-ddddd-d or
    /// project-dddd-ddddd-dd.
    /// </summary>
    public class ALF111 : FFH1Device
    {
        #region Constants and Fields

        public const string IomType = "ALF111";

        /// <summary>
        /// Groups: project has 1 to 8 characters, dpi1 4 digits, dpi2 5 digits and dpi3 1 or 2
        /// digits, separated by hyphens, and the pattern must match the whole path.
        /// </summary>
        private static readonly Regex RegExAlf111 = new Regex(@"^(?<project>.{1,8})-(?<dpi1>\d{4})-(?<dpi2>\d{5})-(?<dpi3>\d{1,2})$");

        private const string ProjectType = CentumProjectName;

        private readonly string projectName;

        private readonly string device_path_info1;

        private readonly string device_path_info2;

        private readonly string device_path_info3;

        #endregion

        #region Constructors and Destructors

        public ALF111(XmlNode deviceMasterNode)
            : base(deviceMasterNode)
        {
            Match m;
            // Repeats the static check, so a node that fails it cannot be built even if the caller
            // skipped TryParse.
            if (!TryParse(deviceMasterNode, out m))
                throw new NotSupportedException("The passed deviceMasterNode can not be processed by this class! The IOM type is wrong or DevicePath has wrong format!");

            this.projectName = m.Groups["project"].Value;
            this.device_path_info1 = m.Groups["dpi1"].Value;
            this.device_path_info2 = m.Groups["dpi2"].Value;
            this.device_path_info3 = m.Groups["dpi3"].Value;
        }

        #endregion

        #region Properties

        private string Fcs
        {
            get { return this.device_path_info1; }
        }

        /// <summary>
        /// Node takes characters 1 and 2 of the five-digit dpi2, and Slot takes its last character:
        /// for dpi2 01102, Node is 11 and Slot is 2.
        /// </summary>
        private string Node
        {
            get { return this.device_path_info2.Substring(1, 2); }
        }

        private string Slot
        {
            get { return this.device_path_info2.Substring(4, 1); }
        }

        private string Port
        {
            get { return this.device_path_info3; }
        }

        /// <summary>
        /// Leading zeros are removed for display and tags: port 05 becomes 5, while port 0 or 00
        /// becomes an empty string.
        /// </summary>
        private string Port_Short
        {
            get { return this.device_path_info3.TrimStart('0'); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Public check the importer uses to pick a device class without constructing one.
        /// </summary>
        public static bool TryParse(XmlNode deviceMasterNode)
        {
            Match m;

            return TryParse(deviceMasterNode, out m);
        }

        public override void AddToDeviceSelectionTree(XmlNode rootNode)
        {
            // Each call descends one level and reuses an existing node with the same name and id,
            // so devices sharing project, station, node, slot and port share a branch; only the
            // port node carries devicePath, which the importer later uses to match checked ports
            // back to devices.
            XmlNode curNode = this.SelectAddSubNode("projectType", ProjectType, rootNode);
            curNode = this.SelectAddSubNode("project", this.projectName, curNode);
            curNode = this.SelectAddSubNode("fcs", this.Fcs, curNode, "text", TreeFcsText + " " + this.Fcs);
            curNode = this.SelectAddSubNode("node", this.Node, curNode, "text", TreeNodeText + " " + this.Node);
            curNode = this.SelectAddSubNode("slot", this.Slot, curNode, "text", TreeSlotText + " " + this.Slot + " - ALF111");
            curNode = this.SelectAddSubNode("port", this.Port, curNode, "text", TreePortText + " " + this.Port_Short, "devicePath", this.DevicePath, "collapsed", Boolean.TrueString);
            // The device leaf is shown but disabled and not checkable, so selection happens at
            // port level and above.
            this.SelectAddSubNode("device", this.Tag, curNode, "text", this.Tag + " [" + this.Address + "]", "enabled", Boolean.FalseString, "canBeChecked", Boolean.FalseString, "checked", Boolean.FalseString);
        }

        public override void AddToDgwTopologyTree(XmlNode dgwNode, ref int admAddress)
        {
            // There is one ADM node per dpi1-dpi2 pair: for the path ABC-0001-01102-05 the ADM tag
            // is 0001-01102 and the segment tag is Z_0001-01102-5.
            string admTagName = this.device_path_info1 + "-" + this.device_path_info2;
            XmlNode admNode = dgwNode.SelectSingleNode("Node[@template='adm' and @tag_='" + admTagName + "']");
            if (admNode == null)
            {
                admNode = dgwNode.OwnerDocument.CreateElement(TreeNodeText);
                (admNode as XmlElement).SetAttribute("template", "adm");
                (admNode as XmlElement).SetAttribute("address", admAddress.ToString(CultureInfo.InvariantCulture));
                (admNode as XmlElement).SetAttribute("tag_", admTagName);
                dgwNode.AppendChild(admNode);
                // The counter moves only when a new ADM node is created, so ADM addresses count up
                // from the caller's start value in order of first appearance.
                admAddress++;
            }

            string segmentTagName = "Z_" + admTagName + "-" + this.Port_Short;
            XmlNode segmentNode = admNode.SelectSingleNode("Node[@template='segment' and @tag_='" + segmentTagName + "']");
            if (segmentNode == null)
            {
                // The segment address is the trimmed port number, and DevicePath serves both as
                // the description and as the configured segment id.
                segmentNode = dgwNode.OwnerDocument.CreateElement(TreeNodeText);
                (segmentNode as XmlElement).SetAttribute("template", "segment");
                (segmentNode as XmlElement).SetAttribute("address", this.Port_Short);
                (segmentNode as XmlElement).SetAttribute("tag_", segmentTagName);
                (segmentNode as XmlElement).SetAttribute("description", this.DevicePath);
                (segmentNode as XmlElement).SetAttribute("confSegId", this.DevicePath);
                admNode.AppendChild(segmentNode);
            }

            // Each call appends a new device node, even if the same device was added before.
            segmentNode.AppendChild(this.GetDgwTopologyDeviceNode(dgwNode));
        }

        #endregion

        #region Methods

        private static bool TryParse(XmlNode deviceMasterNode, out Match regExMatch)
        {
            regExMatch = null;

            XmlNode iomTypeNode = deviceMasterNode.SelectSingleNode("IOMType");
            // A missing or empty IOMType does not reject the node; only a different non-empty
            // value does.
            if (iomTypeNode != null && iomTypeNode.InnerText.Length > 0 && iomTypeNode.InnerText != IomType)
                return false;

            XmlNode devicePathNode = deviceMasterNode.SelectSingleNode("DevicePath");
            if (devicePathNode != null && devicePathNode.InnerText.Length > 0)
            {
                // The match reaches the constructor through the out parameter, so each call
                // matches the path only once.
                regExMatch = RegExAlf111.Match(devicePathNode.InnerText);
                return regExMatch.Success;
            }

            // Without a DevicePath the node is rejected and the match stays null.
            return false;
        }

        #endregion
    }
}
