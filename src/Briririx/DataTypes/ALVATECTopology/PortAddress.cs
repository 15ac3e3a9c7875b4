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
			AlvatecComm = 3,
			/// <summary>A serial port over USB (a new port of the project builder, address not yet given).</summary>
			USB_Serial = 4,
			/// <summary>A port of a control system's field bus card (the project builder's CENTUM and STARDOM devices).</summary>
			PE = 5,
			/// <summary>A serial port of the ALVATEC server's machine (the project builder's name for SerialPort).</summary>
			SerialPortOverDME = SerialPort,
			/// <summary>A virtual port (the AlvatecPort device model's port type Virtual); no address text is read as one.</summary>
			VIRTUAL = 6,
			// the names the device model gives a gateway's address
			DiagGateway = DiagnosticGateway,
			NetworkPort = DiagnosticGateway,
			DeviceGateway = DiagnosticGateway,
			// the AlvatecPort offline GUI's name of it
			Dgw = DiagnosticGateway,
			// the diagnostic gateway list's name of it
			Gateway = DiagnosticGateway,
			// the offline GUI's name of it (a port whose address is an IP address)
			PortAdress = DiagnosticGateway
		}

		private string _address;
		private EnumPortType _portType;

		public PortAddress(string address, EnumPortType portType)
		{
			_address = address ?? string.Empty;
			_portType = portType;
		}

		/// <summary>
		/// An address as a DTM keeps it in one string: "COMn" is serial port n, a dotted IP
		/// address a diagnostic gateway, an absolute URL an AlvatecComm link; anything else is invalid.
		/// </summary>
		public PortAddress(string combinedAddress)
		{
			_address = combinedAddress ?? string.Empty;
			IPAddress ip;
			if (_address.StartsWith("COM", StringComparison.OrdinalIgnoreCase))
			{
				_address = _address.Substring("COM".Length);
				_portType = EnumPortType.SerialPort;
			}
			else if (_address.Split('.').Length == 4 && IPAddress.TryParse(_address, out ip))
				_portType = EnumPortType.DiagnosticGateway;
			else if (Uri.IsWellFormedUriString(_address, UriKind.Absolute))
				_portType = EnumPortType.AlvatecComm;
			else
				_portType = EnumPortType.Invalid;
		}

		public string Address
		{
			get { return _address; }
			set { _address = value ?? string.Empty; }
		}

		public EnumPortType PortType
		{
			get { return _portType; }
			set { _portType = value; }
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

		/// <summary>
		/// The address in the one string that PortAddress(string combinedAddress) reads: "COMn" for
		/// serial port n, else the address text.
		/// </summary>
		public string CombinedAddress
		{
			get { return _portType == EnumPortType.SerialPort ? "COM" + _address : _address; }
		}

		/// <summary>The address as a topology tree shows it (its combined form).</summary>
		public string GetFormatedAddress()
		{
			return CombinedAddress;
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		public override string ToString()
		{
			return _portType + ":" + _address;
		}

		/// <summary>
		/// Same kind of port and same address text (letter case aside).
		/// </summary>
		public override bool Equals(object obj)
		{
			PortAddress other = obj as PortAddress;
			return other != null && other._portType == _portType
				&& string.Equals(other._address, _address, StringComparison.OrdinalIgnoreCase);
		}

		public override int GetHashCode()
		{
			return _portType.GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(_address);
		}
	}
}
