using System;

namespace ALVATECServer
{
	/// <summary>
	/// Encapsulated Interface Transport request (function code 43).
	/// </summary>
	[Serializable]
	public class MBReadEncapsulatedReq : ModbusRequest
	{
		public byte meiType;

		public byte[] meiData;
	}
}
