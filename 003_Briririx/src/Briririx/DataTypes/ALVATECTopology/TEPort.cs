using System;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// A port of an ALVATEC, with the address it is reached at.
	/// </summary>
	[Serializable]
	public class TEPort : TopologyElementBase
	{
		private PortAddress _address;

		public TEPort(PortAddress address)
		{
			_address = address;
		}

		public PortAddress Address
		{
			get { return _address; }
		}

		/// <summary>
		/// Whether the port may take the address: it is well formed for its kind of port and no other
		/// port of the same ALVATEC has it.
		/// </summary>
		public bool CalcAddressConstraint(PortAddress address)
		{
			if (!address.IsWellFormed)
			{
				return false;
			}
			if (Parent != null)
			{
				foreach (TopologyElementBase element in Parent.ChildElements)
				{
					TEPort other = element as TEPort;
					if (other != null && other != this && other.Address.PortType == address.PortType
						&& string.Equals(other.Address.Address, address.Address, StringComparison.OrdinalIgnoreCase))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Whether the port may be of the kind of the address: any kind but Invalid.
		/// </summary>
		public bool CalcPortTypeConstraint(PortAddress address)
		{
			return address.PortType != PortAddress.EnumPortType.Invalid;
		}
	}
}
