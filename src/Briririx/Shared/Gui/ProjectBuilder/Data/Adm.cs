/*
 * Models an addressed module under a Port in the item tree, owning Segment children that Segments
 * reads back from the inherited _items list. The named constructor makes one segment per number
 * from Segment.MIN_DATA to MAX_DATA. The protected constructor starts empty for loading, and
 * DeSerialize rebuilds the children from child XML elements through the overridable CreateSegment.
 * Serialize adds only the Address attribute on top of the base output.
 */
namespace Briririx.Shared.Gui.ProjectBuilder.Data
{
    using System.Xml;
    using System.Windows.Forms;
    using Controls;

    public class Adm : ALVATECItem
    {
        internal static string SERIALIZER_TYPE = "ADM";
        protected int address;


        #region Constructors

        protected internal Adm(Port Parent) : base(Parent) { }

        public Adm(Port Parent, string TagName)
            : base(Parent, TagName)
    	{
    		// create 4 segments 
            for (int i = Segment.MIN_DATA; i <= Segment.MAX_DATA; i++)
            {
                // This gives addresses 1 to 4 with empty tag names. Because Active defaults to
                // false, each segment reports a tag like "Unused_1".
                new Segment(this, string.Empty, i);
            }
    	}
        /// <summary>
        /// Chains to the segment-creating constructor first, so the four segments exist before the
        /// address is set.
        /// </summary>
        public Adm(Port Parent, string TagName, int Address)
            : this(Parent, TagName)
        {
            address = Address;
        }
        #endregion

        /// <summary>
        /// Overridable so a derived module can supply its own segment type during DeSerialize.
        /// </summary>
        protected virtual Segment CreateSegment(Adm adm)
        {
            return new Segment(adm);
        }

        #region Properties

        public Segment[] Segments
        {
            get
            {
                return (Segment[])_items.ToArray(typeof(Segment));
            }
        }

        public override string Title
        {
            // For example, address 5 and tag "M1" give "<005,M1>HD2-DM-A", because d3 pads to
            // three digits.
            get { return string.Format("<{0:d3},{1}>HD2-DM-A", address, TagName); }
        }
        #endregion


        #region Data

        public override int MinData
        {
            get { return MIN_DATA; }
        }

        public override int MaxData
        {
            get { return MAX_DATA; }
        }


        public static int MIN_DATA
        {
            get { return 1; }
        }


        public static int MAX_DATA
        {
            get { return 247; }
        }


        public int Address
        {
            get
            {
                return address;
            }
            set 
            { 
                address = value;
                // DeSerialize writes the field directly, so loading raises no change notification.
                this.FireChildDataChanged();
            }
        }
        #endregion

        #region Perstistence

        protected internal override void DeSerialize(XmlNode xmlNode)
        {
            base.DeSerialize(xmlNode);
            XmlNode address = xmlNode.Attributes.GetNamedItem("Address");
            if (address != null)
            {
                // ToInt16 throws for values outside the short range; a missing attribute leaves
                // the address unchanged.
                this.address = XmlConvert.ToInt16(address.Value);
            }
            // The relative name selects only direct child elements named "Segment".
            XmlNodeList nodes = xmlNode.SelectNodes(Segment.SERIALIZER_TYPE);
            foreach (XmlNode node in nodes)
            {
                Segment segment = CreateSegment(this);
                segment.DeSerialize(node);
            }
        }

        protected internal override void Serialize(XmlNode xmlElem)
        {
            base.Serialize(xmlElem);
            XmlAttribute addressAttribute = xmlElem.OwnerDocument.CreateAttribute("Address");
            addressAttribute.Value = this.Address.ToString();
            xmlElem.Attributes.Append(addressAttribute);
        }

        protected internal override string SerializerType
        {
            get { return SERIALIZER_TYPE; }
        } 
        #endregion


        #region Functions
        public void RemoveADMFromTree(ref TreeViewEx tree, TreeNodeCollection nodes)
        {
            TreeNode remove = null;
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == this)
                {
                    remove = node;
                    break;
                }
                // Recursion runs only into nodes that did not match, and the matched node is
                // removed after the loop so the collection is not changed while it is being
                // enumerated.
                RemoveADMFromTree(ref tree, node.Nodes);
            }
            if (remove != null)
            {
                remove.Remove();
            }
        } 
        #endregion
    }
}
