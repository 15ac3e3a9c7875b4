using System;
using System.Xml.Serialization;

namespace ALVATECServer
{
	/// <summary>
	/// A Modbus response from the ALVATEC server: the common header of every response type.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(MBReadExceptionStatusRes))]
	[XmlInclude(typeof(MBWriteMultipleRegisterRes))]
	[XmlInclude(typeof(MBWriteSingleRegisterRes))]
	[XmlInclude(typeof(MBReadInputRegisterRes))]
	[XmlInclude(typeof(MBReadHoldingRegisterRes))]
	[XmlInclude(typeof(MBReadEncapsulatedRes))]
	[XmlInclude(typeof(MBDiagnosticsRes))]
	[XmlInclude(typeof(MBExceptionRes))]
	public abstract class ModbusResponse
	{
		public MBFuncCode functionCode;

		public byte modbusAddress;

		public uint reference;
	}
}
