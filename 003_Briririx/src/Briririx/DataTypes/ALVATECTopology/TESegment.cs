using System;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// A segment of an ADM (address 1 to 4) with the field devices on it.
	/// </summary>
	[Serializable]
	public class TESegment : TopologyElement
	{
		private byte _address;
		private TENode[] _nodes = new TENode[0];
		private PropertyFlags _addressFlags;

		public TESegment(int address)
			: this((byte)address, string.Empty)
		{
		}

		public TESegment(byte address, string tag)
		{
			_address = address;
			Tag = tag;
		}

		public byte Address
		{
			get { return _address; }
			set { _address = value; }
		}

		public PropertyFlags AddressFlags
		{
			get { return _addressFlags; }
			set { _addressFlags = value; }
		}

		public override PropertyFlags SumPropertyFlags
		{
			get { return base.SumPropertyFlags | _addressFlags; }
		}

		public TENode[] Nodes
		{
			get { return _nodes; }
			set
			{
				_nodes = value ?? new TENode[0];
				foreach (TENode node in _nodes)
				{
					if (node != null)
					{
						node.Parent = this;
					}
				}
			}
		}

		public override TopologyElement[] ChildElements
		{
			get { return _nodes; }
		}
	}
}
