/*
 * Models one port in the ALVATEC topology. A port is an ALVATECItem that holds a PortAddress, and
 * its child items are Adm objects. It can create a unique tag for itself, find an ADM by bus
 * address, and suggest the next free ADM address. It also reads and writes its address and
 * children as XML. The Address setter raises the change notification; writes made directly to the
 * field in the constructors and in DeSerialize do not.
 */
using System;

using Briririx.DataTypes.ALVATECTopology;
using System.Collections;
using System.Xml;

namespace Briririx.Shared.Gui.ProjectBuilder.Data
{
    public class Port : ALVATECItem
    {
        #region Class members
        protected PortAddress address;
        #endregion

        #region Class constructors
        public Port(ALVATEC Parent, string Tag, PortAddress Address)
            : base(Parent, Tag)
        {
            address = Address;
        }

        /// <summary>
        /// With createTagAndAddress false, the base constructor sets the tag and nothing here
        /// assigns address.
        /// </summary>
        public Port(ALVATEC Parent, bool createTagAndAddress)
            : base(Parent)
        {
            if (createTagAndAddress)
            {
                string strTag;
                // Tries PORT001, PORT002 and so on, and keeps the first name that is unique among
                // the parent's children. For example, if PORT001 and PORT002 exist, the result is
                // PORT003. Because "d3" only sets a minimum width, counts past 999 give four
                // digits, such as PORT1000.
                int i = 1;
                do
                {
                    strTag = String.Format("PORT{0:d3}", i);
                    i++;
                } while (!Parent.CheckIfChildTagNameUnique(strTag));

                _tagName = strTag;

                // A new port starts as USB serial with an empty address, so Title shows it as
                // "<???,PORT003>Port" until an address is set.
                address = new PortAddress(String.Empty, PortAddress.EnumPortType.USB_Serial);
            }
        }
        #endregion

        #region Class methods/funktions
        /// <summary>
        /// Virtual, so a subclass can supply a derived Adm type; DeSerialize builds every child ADM
        /// through this method.
        /// </summary>
        protected virtual Adm CreateAdm(Port port)
        {
            return new Adm(port);
        }

        /// <summary>
        /// Does a linear search over a fresh snapshot of DMAs and returns the first match, or null
        /// if no ADM has that address.
        /// </summary>
        public Adm FindAdmByAddress(int admAddress)
        {
            foreach (Adm dma in DMAs)
            {
                if (dma.Address == admAddress)
                {
                    return dma;
                }
            }

            // Not found
            return null;
        }

        /// <summary>
        /// Starts one above the highest address in use and counts upward, skipping used addresses.
        /// When it passes Adm.MAX_DATA it wraps to Adm.MIN_DATA and continues. For example, used
        /// {1, 2, 5} gives 6. If the highest used address equals Adm.MAX_DATA, the search continues
        /// from Adm.MIN_DATA. With no ADMs the search starts at 0, so the first candidate is 1.
        /// </summary>
        public int FindNextFreeDMAAddress()
        {
            ArrayList addressUsed = new ArrayList();
            int maxAddress = 0;
            foreach (Adm adm in DMAs)
            {
                maxAddress = Math.Max(adm.Address, maxAddress);
                addressUsed.Add(adm.Address);
            }

            do
            {
                maxAddress++;
                if (maxAddress > Adm.MAX_DATA)
                {
                    maxAddress = Adm.MIN_DATA;
                }
            } while (addressUsed.Contains(maxAddress));

            return maxAddress;
        }
        #endregion

        #region Class properties
        public Adm[] DMAs
        {
            // Copies the child list into a new array on each access; ArrayList.ToArray throws
            // InvalidCastException if any child is not an Adm.
            get { return (Adm[])_items.ToArray(typeof(Adm)); }
        }

        public override string Title
        {
            get 
            {
                // Only a USB serial port with an empty address gets the "???" placeholder; every
                // other case shows the formatted address.
                if ((address.PortType == PortAddress.EnumPortType.USB_Serial) && (address.Address.Length == 0))
                    return String.Format("<???,{0}>Port", TagName);
                else
                    return String.Format("<{0},{1}>Port", address.GetFormatedAddress(), TagName);
            }
        }

        public override int MinData
        { 
            get { return Port.MIN_DATA; }
        }

        public override int MaxData
        {
            get { return Port.MAX_DATA; }
        }

        public static int MIN_DATA
        {
            get { return 1; }
        }

        public static int MAX_DATA
        {
            get { return 255; }
        }

        public PortAddress Address
        {
            get { return address; }
            set
            {
                address = value;
                FireChildDataChanged();
            }
        }

        #endregion

        #region Serializable members

        /// <summary>
        /// The Address attribute is optional; if it is missing, address keeps the value set by the
        /// constructor.
        /// </summary>
        protected internal override void DeSerialize(XmlNode xmlNode)
        {
            base.DeSerialize(xmlNode);

            // Read address attribute
            XmlNode nodeAddr = xmlNode.Attributes.GetNamedItem("Address");
            if (nodeAddr != null)
            {
                address = new PortAddress(nodeAddr.Value);
            }

            // Children are read from elements named by Adm.SERIALIZER_TYPE. Only when there are
            // none does it fall back to "DMA" elements, so a node that has both kinds loads only
            // the first kind.
            XmlNodeList admNodes = xmlNode.SelectNodes(Adm.SERIALIZER_TYPE);
            // For backward compatibility
            if ((admNodes == null) || (admNodes.Count == 0))
            {
                admNodes = xmlNode.SelectNodes("DMA");
            }
            foreach (XmlNode admNode in admNodes)
            {
                Adm adm = CreateAdm(this);
                adm.DeSerialize(admNode);
            }
        }

        protected internal override void Serialize(XmlNode xmlElem)
        {
            base.Serialize(xmlElem);

            XmlAttribute attrAddress = xmlElem.OwnerDocument.CreateAttribute("Address");
            // Writes the combined form, which DeSerialize turns back into an address through the
            // string constructor of PortAddress.
            attrAddress.Value = address.CombinedAddress;
            xmlElem.Attributes.Append(attrAddress);
        }

        internal static string SERIALIZER_TYPE = "Port";

        protected internal override string SerializerType
        {
            get { return SERIALIZER_TYPE; }
        }

        #endregion
    }
}
