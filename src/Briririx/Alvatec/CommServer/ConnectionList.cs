/*
 * Keeps the open Alvatec connection handles and gives each new handle an integer ID that no handle
 * in the list holds. Handles are looked up by Modbus address plus port name, by port name alone
 * with Modbus handles excluded, or by equality with a given handle. New IDs count forward from the
 * last one issued and skip any ID still in the list.
 */
using System.Collections;
using System.Collections.Generic;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using Briririx.Services.Communication.AlvatecCommunicationService;

namespace Briririx.Alvatec.CommServer {
	public sealed class ConnectionList : IEnumerable {
		public int Count => _connections.Count;

		public AlvatecConnectionHandle this[int i] => _connections[i];

		public IEnumerator GetEnumerator() => _connections.GetEnumerator();

		private readonly List<AlvatecConnectionHandle> _connections = new List<AlvatecConnectionHandle>();
		/// <summary>
		/// Last ID issued; it starts at 0, so the first handle gets ID 1.
		/// </summary>
		private int _lastId;

		/// <summary>
		/// Returns the one Modbus handle whose address and port name both match, or null; the
		/// assert checks that no second handle matches.
		/// </summary>
		public AlvatecModbusConnectionHandle Find(byte modbusAddress, string portName) {
			AlvatecModbusConnectionHandle handle = null;
			foreach (AlvatecConnectionHandle item in _connections) {
				AlvatecModbusConnectionHandle h = item as AlvatecModbusConnectionHandle;
				if (h != null && h.ModbusAddress == modbusAddress && h.PortName == portName) {
					DbC.Assert(this, handle == null, "ADM found twice in list of locked ADMs", null);
					handle = h;
				}
			}
			return handle;
		}

		/// <summary>
		/// The type checks skip every Modbus handle, so only a non-Modbus port handle on the named
		/// port counts; returns null if there is none.
		/// </summary>
		public AlvatecPortConnectionHandle Find(string portName) {
			AlvatecPortConnectionHandle handle = null;
			foreach (AlvatecConnectionHandle item in _connections) {
				AlvatecModbusConnectionHandle modbusHandle = item as AlvatecModbusConnectionHandle;
				AlvatecPortConnectionHandle portHandle = item as AlvatecPortConnectionHandle;
				if (portHandle != null && modbusHandle == null && portHandle.PortName == portName) {
					DbC.Assert(this, handle == null, "Port found twice in connection list", null);
					handle = portHandle;
				}
			}
			return handle;
		}

		/// <summary>
		/// Matches by the handle's Equals, so the result is the stored handle equal to the
		/// argument, not necessarily the same object.
		/// </summary>
		public AlvatecConnectionHandle Find(AlvatecConnectionHandle handle) {
			foreach (AlvatecConnectionHandle item in _connections) {
				if (item.Equals(handle))
					return item;
			}
			return null;
		}

		public AlvatecModbusConnectionHandle Add(ITransactionManagementClient client, string connectionName,
			int clientRef, string alvatecIpAddress, ushort alvatecTcpPort, string alvatecProxyAddress, ushort alvatecProxyPort,
			enumSoapProxy alvatecProxyType, byte modbusAddress, string portName, uint connectType) {
			// The ID is fixed before the handle is built so the handle carries it from
			// construction on.
			int id = GetUnusedId();
			AlvatecModbusConnectionHandle handle = new AlvatecModbusConnectionHandle(client, connectionName, clientRef, id,
				alvatecIpAddress, alvatecTcpPort, alvatecProxyAddress, alvatecProxyPort, alvatecProxyType, modbusAddress, portName, connectType);
			_connections.Add(handle);
			return handle;
		}

		public AlvatecPortConnectionHandle Add(ITransactionManagementClient client, string connectionName, int clientRef,
			string alvatecIpAddress, ushort alvatecTcpPort, string alvatecProxyAddress, ushort alvatecProxyPort,
			enumSoapProxy alvatecProxyType, string portName) {
			int id = GetUnusedId();
			AlvatecPortConnectionHandle handle = new AlvatecPortConnectionHandle(client, connectionName, clientRef, id,
				alvatecIpAddress, alvatecTcpPort, alvatecProxyAddress, alvatecProxyPort, alvatecProxyType, portName);
			_connections.Add(handle);
			return handle;
		}

		public AlvatecConnectionHandle Add(ITransactionManagementClient client, string connectionName, int clientRef,
			string alvatecIpAddress, ushort alvatecTcpPort, string alvatecProxyAddress, ushort alvatecProxyPort,
			enumSoapProxy alvatecProxyType) {
			int id = GetUnusedId();
			AlvatecConnectionHandle handle = new AlvatecConnectionHandle(client, connectionName, clientRef, id,
				alvatecIpAddress, alvatecTcpPort, alvatecProxyAddress, alvatecProxyPort, alvatecProxyType);
			_connections.Add(handle);
			return handle;
		}

		/// <summary>
		/// Removing a handle does not lower _lastId, so the next Add does not hand out the freed
		/// ID.
		/// </summary>
		public void Remove(AlvatecConnectionHandle d) => _connections.Remove(d);

		public void Clear() => _connections.Clear();

		/// <summary>
		/// Example: with _lastId 3 and handles holding IDs 4 and 5, it tries 4, then 5, then
		/// returns 6 and stores 6 as _lastId.
		/// </summary>
		private int GetUnusedId() {
			int newId = _lastId;
			// Among Count+1 consecutive candidates at least one must be free, so this count bounds
			// the search.
			int checkCount = _connections.Count + 1;
			bool inUse;
			do {
				newId++;
				DbC.Assert(this, checkCount-- >= 0, "Looped too long!", null);
				inUse = false;
				foreach (AlvatecConnectionHandle item in _connections) {
					if (item.ID != newId)
						continue;
					inUse = true;
					break;
				}
			} while (inUse);
			_lastId = newId;
			return newId;
		}
	}
}
