using System;

namespace ALVATECServer
{
	/// <summary>
	/// Encapsulated Interface Transport response.
	/// </summary>
	[Serializable]
	public class MBReadEncapsulatedRes : ModbusResponse
	{
		public byte meiType;

		public byte[] meiData;
	}
}
