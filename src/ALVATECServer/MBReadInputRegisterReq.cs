using System;

namespace ALVATECServer
{
	/// <summary>
	/// Read Input Registers request (function code 4).
	/// </summary>
	[Serializable]
	public class MBReadInputRegisterReq : ModbusRequest
	{
		public ushort startingAddress;

		public ushort quantity;
	}
}
