using System;

namespace ALVATECServer
{
	/// <summary>
	/// Write Single Register response.
	/// </summary>
	[Serializable]
	public class MBWriteSingleRegisterRes : ModbusResponse
	{
		public ushort startingAddress;

		public ushort registerValue;
	}
}
