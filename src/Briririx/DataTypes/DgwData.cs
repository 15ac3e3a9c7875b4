using System;

namespace Briririx.DataTypes
{
	/// <summary>
	/// A diagnostic gateway found on the network, as the gateway scan lists it: the id the scan gave it,
	/// its subnet, the IP configuration in use, serial number, tag and who locked it.
	/// </summary>
	[Serializable]
	public class DgwData : ICloneable
	{
		private readonly int _id;
		private readonly string _subnet;
		private readonly string _ipAddress;
		private readonly string _subnetMask;
		private readonly string _defaultGateway;
		private readonly string _serialNumber;
		private readonly string _tag;
		private readonly string _lockedBy;

		public DgwData(int id, string subnet, string ipAddress, string subnetMask, string defaultGateway,
			string serialNumber, string tag, string lockedBy)
		{
			_id = id;
			_subnet = subnet;
			_ipAddress = ipAddress;
			_subnetMask = subnetMask;
			_defaultGateway = defaultGateway;
			_serialNumber = serialNumber;
			_tag = tag;
			_lockedBy = lockedBy;
		}

		public int Id
		{
			get { return _id; }
		}

		public string Subnet
		{
			get { return _subnet; }
		}

		public string IpAddress
		{
			get { return _ipAddress; }
		}

		public string SubnetMask
		{
			get { return _subnetMask; }
		}

		public string DefaultGateway
		{
			get { return _defaultGateway; }
		}

		public string SerialNumber
		{
			get { return _serialNumber; }
		}

		public string Tag
		{
			get { return _tag; }
		}

		public string LockedBy
		{
			get { return _lockedBy; }
		}

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
