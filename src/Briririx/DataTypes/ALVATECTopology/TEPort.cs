using System;
using System.Collections.Generic;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// A port of an ALVATEC, with the address it is reached at and the ADMs on it.
	/// </summary>
	[Serializable]
	public class TEPort : TopologyElement
	{
		private PortAddress _address;
		private readonly List<TEAdm> _adms = new List<TEAdm>();
		private PropertyFlags _addressFlags;
		private PropertyFlags _portTypeFlags;

		public TEPort(PortAddress address)
		{
			_address = address;
		}

		/// <summary>
		/// A port of the given id whose address is set later (an older project's port).
		/// </summary>
		public TEPort(Guid id)
			: this(new PortAddress(string.Empty, PortAddress.EnumPortType.Invalid))
		{
			Id = id;
		}

		public TEPort(PortAddress address, string tag)
			: this(address)
		{
			Tag = tag;
		}

		public PortAddress Address
		{
			get { return _address; }
			set { _address = value; }
		}

		public PropertyFlags AddressFlags
		{
			get { return _addressFlags; }
			set { _addressFlags = value; }
		}

		public PropertyFlags PortTypeFlags
		{
			get { return _portTypeFlags; }
			set { _portTypeFlags = value; }
		}

		public override PropertyFlags SumPropertyFlags
		{
			get { return base.SumPropertyFlags | _addressFlags | _portTypeFlags; }
		}

		public override void UpdateConstraintsFlags()
		{
			base.UpdateConstraintsFlags();
			_addressFlags = Mark(_addressFlags, !CalcAddressConstraint(_address));
			_portTypeFlags = Mark(_portTypeFlags, !CalcPortTypeConstraint(_address));
		}

		public TEAdm[] ADMs
		{
			get { return _adms.ToArray(); }
		}

		public override TopologyElement[] ChildElements
		{
			get { return ADMs; }
		}

		public void AddAdm(TEAdm adm)
		{
			adm.Parent = this;
			_adms.Add(adm);
		}

		public bool RemoveAdm(TEAdm adm)
		{
			return _adms.Remove(adm);
		}

		/// <summary>
		/// Whether no ADM of the port has the tag.
		/// </summary>
		public bool IsUniqueAdmTag(string tag)
		{
			return !_adms.Exists(adm => adm.Tag == tag);
		}

		/// <summary>
		/// The ADM of the id, or null.
		/// </summary>
		public TEAdm FindAdm(Guid id)
		{
			return _adms.Find(adm => adm.Id == id);
		}

		/// <summary>
		/// Whether no ADM of the port has the address.
		/// </summary>
		public bool IsUniqueAdmAddress(byte address)
		{
			return !_adms.Exists(adm => adm.Address == address);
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
				foreach (TopologyElement element in Parent.ChildElements)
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
