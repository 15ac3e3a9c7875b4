using System;

namespace ALVATECServer
{
	/// <summary>
	/// Read Holding Registers request (function code 3).
	/// </summary>
	[Serializable]
	public class MBReadHoldingRegisterReq : ModbusRequest
	{
		public ushort startingAddress;

		public ushort quantity;
	}
}
