using System;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// An ADM on a port: its bus address, tag and its four segments.
	/// </summary>
	[Serializable]
	public class TEAdm : TopologyElement
	{
		private byte _address;
		private TESegment[] _segments;
		private PropertyFlags _addressFlags;

		public TEAdm(byte address, string tag, TESegment[] segments)
		{
			_address = address;
			Tag = tag;
			Segments = segments;
		}

		/// <summary>
		/// A new ADM for the port: the lowest address and the first tag "ADM n" the port has free,
		/// with its four segments.
		/// </summary>
		public TEAdm(TEPort port)
			: this(0, string.Empty, new[] { new TESegment(1), new TESegment(2), new TESegment(3), new TESegment(4) })
		{
			for (byte address = 1; address <= 247; address++)
			{
				if (port.IsUniqueAdmAddress(address))
				{
					_address = address;
					break;
				}
			}
			for (int n = 1; Tag.Length == 0; n++)
			{
				string tag = "ADM " + n.ToString(System.Globalization.CultureInfo.InvariantCulture);
				if (port.IsUniqueAdmTag(tag))
				{
					Tag = tag;
				}
			}
		}

		/// <summary>
		/// The tags of the segments in order.
		/// </summary>
		public string[] SegmentTags
		{
			get { return Array.ConvertAll(_segments, segment => segment.Tag); }
		}

		public TEAdm(Guid id, byte address, string tag, TESegment[] segments)
			: this(address, tag, segments)
		{
			Id = id;
		}

		public byte Address
		{
			get { return _address; }
			set { _address = value; }
		}

		/// <summary>
		/// Whether the ADM may take the bus address: 1 to 247 (MODBUS slave addresses) and no
		/// other ADM of the same port has it.
		/// </summary>
		public bool CalcAddressConstraint(byte address)
		{
			if (address < 1 || address > 247)
			{
				return false;
			}
			TEPort port = Parent as TEPort;
			if (port != null)
			{
				foreach (TEAdm other in port.ADMs)
				{
					if (other != this && other.Address == address)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Address flags beside the tag's (see UpdateConstraintsFlags).
		/// </summary>
		public PropertyFlags AddressFlags
		{
			get { return _addressFlags; }
			set { _addressFlags = value; }
		}

		public override PropertyFlags SumPropertyFlags
		{
			get { return base.SumPropertyFlags | _addressFlags; }
		}

		public override void UpdateConstraintsFlags()
		{
			base.UpdateConstraintsFlags();
			_addressFlags = Mark(_addressFlags, !CalcAddressConstraint(_address));
		}

		public TESegment[] Segments
		{
			get { return _segments; }
			set
			{
				_segments = value ?? new TESegment[0];
				foreach (TESegment segment in _segments)
				{
					segment.Parent = this;
				}
			}
		}

		public override TopologyElement[] ChildElements
		{
			get { return _segments; }
		}
	}
}
