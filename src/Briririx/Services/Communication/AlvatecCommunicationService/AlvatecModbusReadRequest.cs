using System;
using AlleLix;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// MODBUS read requests to the devices on one com port, sent through the ALVATEC server (DoModbus) without a connection of their own.
	/// </summary>
	[Serializable()]
	public class AlvatecModbusReadRequest : AlvatecRequestBase
	{
		public readonly string ComPort;
		public readonly ModbusRequest[] Request;

		public AlvatecModbusReadRequest(string comPort, ModbusRequest[] request)
		{
			ComPort = comPort;
			Request = request;
		}
	}
}
