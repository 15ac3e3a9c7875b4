/*
 * Serializable diagnostics response, a ModbusResponse carrying the sub-function and returned
 * 16-bit data words.
 */
using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// Diagnostics response.
	/// </summary>
	[Serializable]
	public class MBDiagnosticsRes : ModbusResponse
	{
		public ushort subFunction;

		[XmlArrayItem("item")]
		public ushort[] inData;
	}
}
