using System;
using AlleLix;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// The answer to an AlvatecModbusReadRequest: the MODBUS responses, in the order of the requests.
	/// </summary>
	[Serializable()]
	public class AlvatecModbusReadResponseItem : AlvatecResponseBase
	{
		public readonly string ComPort;
		public readonly ModbusResponse[] Response;

		public AlvatecModbusReadResponseItem(string comPort, ModbusResponse[] response)
		{
			ComPort = comPort;
			Response = response;
		}
	}
}
