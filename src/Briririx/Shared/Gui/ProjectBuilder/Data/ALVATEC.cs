/*
 * Root of the project topology model: it holds the ports as child items, the packing mode and a
 * delegate that turns device data into devices. It reads and writes itself under the
 * Topology/ALVATEC node of an XML document and recreates ports through CreatePort. It also picks
 * free addresses for new ports.
 */
namespace Briririx.Shared.Gui.ProjectBuilder.Data
{
	using System;
	using System.Xml;
	using System.Collections;
	using BrinoLin.Infrastructure.DesignByContract;
	using Briririx.Shared.Gui.ProjectBuilder.Devices;

	public class ALVATEC : ALVATECItem
	{
		#region Constants
		internal static string SERIALIZER_TYPE = "ALVATEC";
		/// <summary>
		/// FindNextFreePortAddress hands out this address first when no port has a higher one.
		/// </summary>
		public const int COM_STARTADDRESS = 20;
		#endregion

		#region Data
		public delegate IDevice DeviceDeserializerDelegate(String deviceSerializationData, Data.Segment segment);
		#endregion

		#region Public Members
		/// <summary>
		/// Constructor
		/// </summary>
		public ALVATEC(string TagName, DeviceDeserializerDelegate deviceDeSerializer) : base(null, TagName) 
		{
			this.DeviceDeserializer = deviceDeSerializer;
		}
		public ALVATEC() : this(string.Empty, null)
		{}

		public DeviceDeserializerDelegate DeviceDeserializer{get;set;}
		#endregion

		#region Public Properties
		/// <summary>
		/// Builds a new Port array from the items on each call.
		/// </summary>
		public Port[] Ports
		{
			get {return (Port[]) _items.ToArray(typeof(Port));}
		}

		public override string Title 
		{
			get {return string.Format("<{0}>ALVATEC Server", TagName);}
		}
		#endregion

		#region Packing
		private EnumPacking packing = new EnumPacking();
		public EnumPacking Packing
		{
			get {return packing;}
			set {this.packing = value;}
		}
		#endregion

		#region Public Overrides
		/// <summary>
		/// Besides clearing the items, resets Parent to null, as fits the root of the tree.
		/// </summary>
		public override void Clear()
		{
			base.Clear ();
			this.Parent = null;
		}
		#endregion

		#region Serialization

		/// <summary>
		/// Clears first so ports from earlier content do not remain, then reads the
		/// /Topology/ALVATEC node and raises one change notification for the whole load.
		/// </summary>
		public virtual void DeSerialize(XmlDocument xmlDoc)
		{
			Clear();
			this.DeSerialize(xmlDoc.SelectSingleNode("/Topology/ALVATEC"));
			this.FireChildDataChanged();
		}

		/// <summary>
		/// Any existing content of Topology/ALVATEC, attributes included, is removed before the current
		/// state is written.
		/// </summary>
		public void SerializeAlvatec(XmlDocument xmlDoc)
		{
			DbC.Require(this, (xmlDoc != null),"Given Topology shall not be null!");
			
			XmlNode alvatecNode = xmlDoc.SelectSingleNode("Topology/ALVATEC");
			alvatecNode.RemoveAll();
			DbC.Ensure(this, (alvatecNode != null),"Invalid Topology! Couldn't find xml node 'Toplogy/ALVATEC'.");

			this.Serialize(alvatecNode);
		}
		#endregion
		
		/// <summary>
		/// Searches upward from the highest used address for at most Port.MAX_DATA steps, wrapping
		/// from MAX_DATA to 1. Returns 0 if every address tried is taken. With no ports it starts
		/// from 19 and returns 20; with ports at 20 and 21 it returns 22.
		/// </summary>
		public int FindNextFreePortAddress()
		{
			ArrayList usedAddresses = new ArrayList();
			int valueToIterate = COM_STARTADDRESS-1;
			foreach (Port port in Ports)
			{
				int portAddress = System.Convert.ToInt16(port.Address.Address);
				valueToIterate = Math.Max(portAddress,valueToIterate);
				usedAddresses.Add(portAddress);
			}
			for (int counter = 0; counter < Port.MAX_DATA; counter ++)
			{
				valueToIterate ++;
				if (valueToIterate > Port.MAX_DATA) valueToIterate = 1;
				if (usedAddresses.Contains(valueToIterate) == false)
				{
					return valueToIterate;
				}
			}
			return 0;
		}

		#region ALVATECItem Members
		/// <summary>
		/// Writes Packing as an attribute by its enum name, then one child element per non-null
		/// item. Each element is named by the item's SerializerType and filled by the item itself.
		/// </summary>
		protected internal override void Serialize(XmlNode xmlElem)
		{
			XmlAttribute attr = xmlElem.OwnerDocument.CreateAttribute("Packing");
			attr.Value = Enum.GetName(this.Packing.GetType(), this.Packing);
			xmlElem.Attributes.Append(attr);
			foreach (ALVATECItem item in Items)
			{
				if (item == null) continue;
				XmlNode itemNode = xmlElem.OwnerDocument.CreateElement(item.SerializerType);
				item.Serialize(itemNode);
				xmlElem.AppendChild(itemNode);
			}
		}

		/// <summary>
		/// A missing Packing attribute means OneNode; otherwise the name is parsed ignoring case.
		/// </summary>
		protected internal override void DeSerialize (XmlNode xmlNode)
		{	
			XmlNodeList portList = xmlNode.SelectNodes(Port.SERIALIZER_TYPE);
			XmlNode attr = xmlNode.Attributes.GetNamedItem("Packing");
			Port newPort;
			if (attr == null) 
				this.packing = EnumPacking.OneNode;
			else
				this.packing = (EnumPacking) Enum.Parse(typeof(EnumPacking), attr.Value, true);

			foreach (XmlNode port in portList)
			{
				// The new port is given this ALVATEC as its parent; DeSerialize does not add it to the
				// items list here.
				newPort = CreatePort(this);
				newPort.DeSerialize(port);
			}
		}

		protected internal override string SerializerType 
		{
			get {return ALVATEC.SERIALIZER_TYPE;}
		}

		#endregion

		#region Private Members
		/// <summary>
		/// Lets subclasses create their own Port type during loading.
		/// </summary>
		protected virtual Port CreatePort(ALVATEC alvatec)
		{
			return new Port(alvatec, false);
		}
		#endregion
	}
}
