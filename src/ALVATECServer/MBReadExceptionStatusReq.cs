using System;

namespace ALVATECServer
{
	/// <summary>
	/// Read Exception Status request (function code 7).
	/// </summary>
	[Serializable]
	public class MBReadExceptionStatusReq : ModbusRequest
	{
	}
}
