using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// Diagnostics request (function code 8).
	/// </summary>
	[Serializable]
	public class MBDiagnosticsReq : ModbusRequest
	{
		public ushort subFunction;

		[XmlArrayItem("item")]
		public ushort[] data;
	}
}
