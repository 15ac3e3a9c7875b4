using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// Result of ConnectDma2: 0 or the ALVATEC exception code, and the MODBUS error of a failed connection.
	/// </summary>
	[Serializable]
	public class ConnectDmaStatus
	{
		public uint result;

		public MBError mbError;
	}
}
