using System;
using System.Net;

namespace Briririx.DataTypes.ALVATECTopology
{
	/// <summary>
	/// Address of an ALVATEC port: the text of the address and the kind of port it is read for (the
	/// IP address of a diagnostic gateway, the number of a serial port, the URL of an AlvatecComm link).
	/// </summary>
	[Serializable]
	public class PortAddress : ICloneable
	{
		public enum EnumPortType
		{
			Invalid = 0,
			DiagnosticGateway = 1,
			SerialPort = 2,
			AlvatecComm = 3
		}

		private readonly string _address;
		private readonly EnumPortType _portType;

		public PortAddress(string address, EnumPortType portType)
		{
			_address = address ?? string.Empty;
			_portType = portType;
		}

		public string Address
		{
			get { return _address; }
		}

		public EnumPortType PortType
		{
			get { return _portType; }
		}

		/// <summary>
		/// Whether the address text is well formed for the kind of port.
		/// </summary>
		public bool IsWellFormed
		{
			get
			{
				switch (_portType)
				{
					case EnumPortType.DiagnosticGateway:
						IPAddress ip;
						return _address.Split('.').Length == 4 && IPAddress.TryParse(_address, out ip);
					case EnumPortType.SerialPort:
						int port;
						return int.TryParse(_address, out port) && port >= 1 && port <= 255;
					case EnumPortType.AlvatecComm:
						return Uri.IsWellFormedUriString(_address, UriKind.Absolute);
					default:
						return false;
				}
			}
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		public override string ToString()
		{
			return _portType + ":" + _address;
		}
	}
}
