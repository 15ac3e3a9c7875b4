using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// Read Input Registers response.
	/// </summary>
	[Serializable]
	public class MBReadInputRegisterRes : ModbusResponse
	{
		[XmlArrayItem("item")]
		public ushort[] inData;
	}
}
