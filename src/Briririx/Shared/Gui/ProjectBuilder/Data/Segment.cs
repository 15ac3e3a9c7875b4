namespace Briririx.Shared.Gui.ProjectBuilder.Data
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Windows.Forms;
    using Devices;
    using Controls;
    using AlleLix;

    /// <summary>
    /// The Segment is the smallest ProjectBuilder unit and represents one DP segment line usually with at least one device on it.
    /// 
    /// </summary>
    public class Segment : ALVATECItem
    {
        public static string SERIALIZER_TYPE = "Segment";
        public static string UNUSED_PREFIX = "Unused_";

        protected IDevice device;
        protected bool active;
        protected int address;


        #region Constructors

        /// <summary>
        /// Initializes a new instance of <i>Segment</i> for some certain <see cref="Adm"/>.
        /// </summary>
        /// <param name="Parent">The <i>ADM</i> instance provided as parent of the segment.</param>
        protected internal Segment(Adm Parent)
            : base(Parent)
        {
        }

        /// <summary>
        /// Intializes a new instance of <i>Segment</i> for some certain <see cref="Adm"/> and DP-Line.
        /// </summary>
        /// <param name="Parent">The <i>ADM</i> instance provided as parent of the segment.</param>
        /// <param name="TagName">The TagName of the Segment-Instance (and the DMA Data Tag).</param>
        /// <param name="Address">The address of the DP-Line.</param>
        protected internal Segment(Adm Parent, string TagName, int Address)
            : base(Parent, TagName)
        {
            this.address = Address;
        }

        #endregion

        public override string Title
        {
            // When no device is assigned, the device path part is left empty.
            get { return string.Format("<{0},{1}>{2}", Address, TagName, device == null ? string.Empty : device.DevicePath); }
        }

        public override string TagName
        {
            get
            {
                // An inactive segment hides its stored tag and reports "Unused_" plus its address;
                // for example, address 3 gives "Unused_3". The stored _tagName is kept unchanged.
                return Active ? base.TagName : UNUSED_PREFIX + Address.ToString();
            }
            set
            {
                base.TagName = value;
            }
        }

        /// <summary>
        /// Dot-joined path of ALVATEC, port, module and segment tags. It needs the full parent chain,
        /// or it throws.
        /// </summary>
        public string OpcPath
        {
            get
            {
                string alvatecTagName = this.ALVATEC.TagName;
                string portTagName = this.Port.TagName;
                string admTagName = this.ADM.TagName;
                return alvatecTagName + "." + portTagName + "." + admTagName + "." + TagName;
            }
        }

        #region Data

        public override int MinData
        {
            get { return MIN_DATA; }
        }

        public override int MaxData
        {
            get { return MAX_DATA; }
        }


        /// <summary>
        /// Segment addresses run from 1 to 4. Adm creates one segment for each value in this range.
        /// </summary>
        public static int MIN_DATA
        {
            get { return 1; }
        }

        public static int MAX_DATA
        {
            get { return 4; }
        }

        #endregion

        #region Persistence

        /// <summary>
        /// Loads the segment from the specified xmlNode and all its children.
        /// </summary>
        /// <param name="xmlNode">The xmlNode whiches data has to be loaded.</param>
        protected internal override void DeSerialize(XmlNode xmlNode)
        {
            base.DeSerialize(xmlNode);
            XmlNode address = xmlNode.Attributes.GetNamedItem("Address");
            if (address != null)
            {
                // ToInt16 throws OverflowException on values outside the Int16 range. If the
                // attribute is missing, the address set by the constructor is kept.
                this.address = XmlConvert.ToInt16(address.Value);
            }

            XmlNode active = xmlNode.Attributes.GetNamedItem("Active");
            // A missing Active attribute means active. The value is lowered because
            // XmlConvert.ToBoolean accepts only lowercase "true" and "false".
            this.active = active == null ? true : XmlConvert.ToBoolean(active.Value.ToLower());

            XmlNodeList nodes = xmlNode.SelectNodes(DeviceTag.SERIALIZER_TYPE);
            foreach (XmlNode node in nodes)
            {
                // The DeviceTag constructor is given this segment as parent, and the tag is not
                // added here explicitly.
                DeviceTag deviceTag = new DeviceTag(this);
                deviceTag.DeSerialize(node);
            }
            XmlNode devAttr = xmlNode.Attributes.GetNamedItem("Device");
            // Devices are restored only if the ALVATEC provides a deserializer. Otherwise the Device
            // attribute is ignored and device stays null.
            if (this.ALVATEC.DeviceDeserializer != null && devAttr != null)
            {
                this.device = this.ALVATEC.DeviceDeserializer(devAttr.Value, this);
            }

            //Takes the TagName of the Segment-Instance from the device while it is still unused.
            if (_tagName.StartsWith("Unused_") && device != null)
            {
                this._tagName = device.SegmentTagName;
            }
        }

        /// <summary>
        /// Writes the segment instance to the specified xmlNode and all its children.
        /// </summary>
        /// <param name="xmlElem">The XmlElement instance containing all persistence relevant information.</param>
        protected internal override void Serialize(XmlNode xmlElem)
        {
            base.Serialize(xmlElem);
            // Active is always written, so reloading never falls back to the default of true.
            XmlAttribute activeAttribute = xmlElem.OwnerDocument.CreateAttribute("Active");
            activeAttribute.Value = XmlConvert.ToString(Active);
            xmlElem.Attributes.Append(activeAttribute);
            XmlAttribute addressAttribute = xmlElem.OwnerDocument.CreateAttribute("Address");
            addressAttribute.Value = XmlConvert.ToString(Address);
            xmlElem.Attributes.Append(addressAttribute);

            if (this.device != null)
            {
                XmlAttribute deviceAttribute = xmlElem.OwnerDocument.CreateAttribute("Device");
                deviceAttribute.Value = this.Device.GetSerializedValue();
                xmlElem.Attributes.Append(deviceAttribute);
            }
        }

        protected internal override string SerializerType
        {
            get { return Segment.SERIALIZER_TYPE; }
        }

        #endregion

        #region Properties

        public IDevice Device
        {
            get { return device; }
            set { device = value; }
        }

        /// <summary>
        /// A fresh snapshot array on each call; changing it does not change the segment.
        /// </summary>
        public DeviceTag[] DeviceTags
        {
            get
            {
                return (DeviceTag[])_items.ToArray(typeof(DeviceTag));
            }
        }

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        /// <summary>
        /// Adds new port and module nodes on every call rather than reusing existing ones, so
        /// calling it for several segments of one module creates duplicate parent nodes.
        /// </summary>
        public TreeNode AddToTree(ref TreeViewEx tree, TreeNodeCollection nodes)
        {
            TreeNode portNode = tree.AddNode(nodes, Port.Title, Port, (int)Briririx.Shared.Gui.ProjectBuilder.Resources.ImageList.enumPFIcons.Port);
            TreeNode admNode = tree.AddNode(portNode.Nodes, ADM.Title, ADM, (int)Briririx.Shared.Gui.ProjectBuilder.Resources.ImageList.enumPFIcons.Adm);
            TreeNode segNode = tree.AddNode(admNode.Nodes, this.Title, this, (int)Briririx.Shared.Gui.ProjectBuilder.Resources.ImageList.enumPFIcons.Segment);
            foreach (DeviceTag device in this._items)
            {
                tree.AddNode(segNode.Nodes, device.Title, device, (int)Briririx.Shared.Gui.ProjectBuilder.Resources.ImageList.enumPFIcons.Device);
            }
            return segNode;
        }

        public void RemoveFromTree(ref TreeViewEx tree, TreeNodeCollection nodes)
        {
            RemoveFromTree(ref tree, this, nodes);
        }

        /// <summary>
        /// Depth-first search for the node tagged with segment. It assumes the node has a module
        /// parent and a port grandparent.
        /// </summary>
        private static void RemoveFromTree(ref TreeViewEx tree, ALVATECItem segment, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == segment)
                {
                    TreeNode adm = node.Parent;
                    TreeNode port = adm.Parent;
                    node.Remove();
                    // Empty module and port nodes are pruned so no childless branch is left
                    // behind.
                    if (adm.Nodes.Count == 0)
                    {
                        adm.Remove();
                    }
                    if (port.Nodes.Count == 0)
                    {
                        port.Remove();
                    }
                    // Stops at the first match at this level. Matches deeper in other subtrees are
                    // still searched by the recursive calls.
                    break;
                }
                else
                {
                    RemoveFromTree(ref tree, segment, node.Nodes);
                }
            }
        }
        #endregion

        #region Convenience

        public Adm ADM
        {
            get
            {
                return this.Parent as Adm;
            }
            set
            {
                this.Parent = value;
            }
        }
        /// <summary>
        /// Walks up the parents through the Adm; if ADM is null, this throws
        /// NullReferenceException.
        /// </summary>
        public Port Port
        {
            get
            {
                return ADM.Parent as Port;
            }
            set
            {
                ADM.Parent = value;
            }
        }
        public ALVATEC ALVATEC
        {
            get
            {
                return Port.Parent as ALVATEC;
            }
            set
            {
                Port.Parent = value;
            }
        }

        #endregion

        #region DbC

        /// <summary>
        /// The address is fixed at construction. Any attempt to set it fails the contract check.
        /// </summary>
        public int Address
        {
            get { return address; }
            set
            {
                BrinoLin.Infrastructure.DesignByContract.DbC.Fail(this, "Setting Segment Address is not allowed!");
                BrinoLin.Infrastructure.DesignByContract.DbC.RequireParameterNotNull(this, value);
            }
        }
        #endregion
    }
}
