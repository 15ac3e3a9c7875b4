using System;

namespace ALVATECServer
{
	/// <summary>
	/// Read Exception Status response.
	/// </summary>
	[Serializable]
	public class MBReadExceptionStatusRes : ModbusResponse
	{
		public byte outputData;
	}
}
