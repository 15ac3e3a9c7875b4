using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// A Modbus request sent to the ALVATEC server: the common header of every request type.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(MBReadExceptionStatusReq))]
	[XmlInclude(typeof(MBWriteMultipleRegisterReq))]
	[XmlInclude(typeof(MBWriteSingleRegisterReq))]
	[XmlInclude(typeof(MBReadInputRegisterReq))]
	[XmlInclude(typeof(MBReadHoldingRegisterReq))]
	[XmlInclude(typeof(MBReadEncapsulatedReq))]
	[XmlInclude(typeof(MBDiagnosticsReq))]
	public abstract class ModbusRequest
	{
		public byte modbusAddress;

		public uint reference;

		public uint maxRetries;
	}
}
