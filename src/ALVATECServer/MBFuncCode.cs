namespace ALVATECServer
{
	/// <summary>
	/// Modbus function code of a request or response, as the ALVATEC server names it.
	/// </summary>
	public enum MBFuncCode
	{
		Unavailable = 0,
		ReadHoldingRegisters = 3,
		ReadInputRegisters = 4,
		WriteSingleRegisters = 6,
		ReadExceptionStatus = 7,
		Diagnostics = 8,
		WriteMultipleRegisters = 16,
		EncapsulatedInterfaceTransport = 43,
		ModbusException = 128
	}
}
