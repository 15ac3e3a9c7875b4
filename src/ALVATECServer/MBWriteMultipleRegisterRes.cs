using System;

namespace ALVATECServer
{
	/// <summary>
	/// Write Multiple Registers response.
	/// </summary>
	[Serializable]
	public class MBWriteMultipleRegisterRes : ModbusResponse
	{
		public ushort startingAddress;

		public ushort quantityRegisters;
	}
}
