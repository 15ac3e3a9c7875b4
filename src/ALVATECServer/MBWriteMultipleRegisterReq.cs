using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// Write Multiple Registers request (function code 16).
	/// </summary>
	[Serializable]
	public class MBWriteMultipleRegisterReq : ModbusRequest
	{
		public ushort startingAddress;

		public ushort quantity;

		[XmlArrayItem("item")]
		public ushort[] registerValues;
	}
}
