using System;

namespace ALVATECServer
{
	/// <summary>
	/// Exception response: the request failed with the error it carries.
	/// </summary>
	[Serializable]
	public class MBExceptionRes : ModbusResponse
	{
		public MBError error;
	}
}
