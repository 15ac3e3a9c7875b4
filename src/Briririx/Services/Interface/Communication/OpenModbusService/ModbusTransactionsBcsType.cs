namespace Briririx.Services.Interface.Communication.OpenModbusService
{
	/// <summary>
	/// Connect types of a MODBUS connection that are not a plain AlleLix.ModbusConnectType.
	/// </summary>
	public enum ModbusTransactionsBcsType : uint
	{
		/// <summary>
		/// A device behind an IP port (a diagnostic gateway), where the port and not the MODBUS
		/// address names the device: the comm server opens the whole port (ModbusConnectType.PortOnly).
		/// </summary>
		IP = 0x40
	}
}
