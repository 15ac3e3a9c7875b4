using AlleLix;

namespace CoDIA.Schemas.OutputTables
{
	/// <summary>
	/// Values of the output tables' interface to the ALVATEC server.
	/// </summary>
	public static class OutputTableInterface
	{
		/// <summary>
		/// How a connection through the ALVATEC server is made (the ModbusConnectType it is sent as).
		/// </summary>
		public enum EAlvatecConnectType : uint
		{
			/// <summary>
			/// The whole port, no single device.
			/// </summary>
			PORT = ModbusConnectType.PortOnly
		}
	}
}
