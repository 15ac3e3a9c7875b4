using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// Read Holding Registers response.
	/// </summary>
	[Serializable]
	public class MBReadHoldingRegisterRes : ModbusResponse
	{
		[XmlArrayItem("item")]
		public ushort[] inData;
	}
}
