using System.Collections;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Services.Communication.AlvatecCommunicationService;
using BrinoLin.Services.Application.Communication.TransactionManagementService;

namespace Briririx.Alvatec.CommServer
{
	/// <summary>
	/// Connection handle for an ALVATEC reached through a named port; the port name takes part in the
	/// handle's hash data.
	/// </summary>
	public class AlvatecPortConnectionHandle : AlvatecConnectionHandle
	{
		/// <summary>
		/// Name of the COMX port that is used to access the ALVATEC.
		/// Like /ser1, /ser2, etc.
		/// </summary>
		public readonly string PortName;

		/// <summary>
		/// All connection data except the port name is passed unchanged to the base handle.
		/// </summary>
		public AlvatecPortConnectionHandle(ITransactionManagementClient client,
			string connectionName, int clientReference, int id, string alvatecIpAddress, ushort alvatecTcpPort,
			string alvatecProxyAddress, ushort alvatecProxyPort,
			enumSoapProxy alvatecProxyType,
			string portName):
			base(client, connectionName, clientReference, id, alvatecIpAddress, alvatecTcpPort, alvatecProxyAddress, alvatecProxyPort, alvatecProxyType)
		{
			PortName = portName;
		}

		/// <summary>
		/// Some more data to include into the hash calculation
		/// </summary>
		protected override void OnGetHashData(ArrayList customHashFields)
		{
			// Base fields are added first so the hash field order stays base-then-derived, keeping
			// handles with equal values equal.
			base.OnGetHashData (customHashFields);
			// Two handles that differ only in port name get different hash data.
			customHashFields.Add(PortName);
		}

		public override string ToString ()
		{
			return GetType() + "(ClientRef: " + ClientReference +
				", ConnectionName: " + ConnectionName + ", AlvatecIpAddress: " + AlvatecIpAddress + ", AlvatecTcpPort: " + AlvatecTcpPort +
				", AlvatecProxyAddress: " + AlvatecProxyAddress + ", AlvatecProxyPort: " + AlvatecProxyPort +
				", AlvatecProxyType: " + AlvatecProxyType +
				", ComPortName: \"" + PortName + "\")";
		}
	}

	/// <summary>
	/// Sealed; adds the Modbus slave address and connect type on top of the port handle.
	/// </summary>
	public sealed class AlvatecModbusConnectionHandle : AlvatecPortConnectionHandle
	{
		/// <summary>
		/// Modbus slave address used in this connection.
		/// </summary>
		public readonly byte ModbusAddress;
		/// <summary>
		/// Kept as a raw value and only added to hash data and ToString here.
		/// </summary>
		public readonly uint ConnectType;

		public AlvatecModbusConnectionHandle(ITransactionManagementClient client,
			string connectionName, int clientReference, int id, string alvatecIpAddress, ushort alvatecTcpPort,
			string alvatecProxyAddress, ushort alvatecProxyPort,
			enumSoapProxy alvatecProxyType,
			byte modbusAddress, string portName, uint connectType):
			base(client, connectionName, clientReference, id, alvatecIpAddress, alvatecTcpPort, alvatecProxyAddress, alvatecProxyPort, alvatecProxyType, portName)
		{
			ModbusAddress = modbusAddress;
			ConnectType = connectType;
		}

		/// <summary>
		/// Some more data to include into the hash calculation
		/// </summary>
		protected override void OnGetHashData(ArrayList customHashFields)
		{
			base.OnGetHashData (customHashFields);
			// Order matters for the hash data: connect type, then Modbus address, after the port
			// name from the base.
			customHashFields.Add(ConnectType);
			customHashFields.Add(ModbusAddress);
		}

		public override string ToString ()
		{
			// Repeats the base text instead of calling base.ToString(), so field changes must be
			// made in both overrides.
			return GetType() + "(ClientRef: " + ClientReference +
				", ConnectionName: " + ConnectionName + ", AlvatecIpAddress: " + AlvatecIpAddress + ", AlvatecTcpPort: " + AlvatecTcpPort +
				", AlvatecProxyAddress: " + AlvatecProxyAddress + ", AlvatecProxyPort: " + AlvatecProxyPort +
				", AlvatecProxyType: " + AlvatecProxyType +
				", ComPortName: \"" + PortName + "\", ModbusAddress: " + ModbusAddress +
				", ConnectType: " + ConnectType + ")";
		}
	}
}
