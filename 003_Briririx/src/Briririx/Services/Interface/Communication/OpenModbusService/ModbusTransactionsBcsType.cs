namespace Briririx.Services.Interface.Communication.OpenModbusService
{
	/// <summary>
	/// Connect types of a MODBUS connection that are not a plain AlleLix.ModbusConnectType.
	/// </summary>
	public enum ModbusTransactionsBcsType : uint
	{
		/// <summary>
		/// A device behind an IP port (a diagnostic gateway), where the port and not the MODBUS
		/// address names the device; a bit of its own, apart from every ModbusConnectType.
		/// </summary>
		IP = 0x80
	}
}
