using System;

namespace ALVATECServer
{
	/// <summary>
	/// Write Single Register request (function code 6).
	/// </summary>
	[Serializable]
	public class MBWriteSingleRegisterReq : ModbusRequest
	{
		public ushort registerAddress;

		public ushort registerValue;
	}
}
