using System;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// Switches the locating (blinking) of the given diagnostic gateways on or off (LocateDiagGateways).
	/// </summary>
	[Serializable()]
	public class LocateDiagGatewaysRequestItem : AlvatecRequestBase
	{
		public readonly string[] DiagGateways;
		public readonly bool Enable;

		public LocateDiagGatewaysRequestItem(string[] diagGateways, bool enable)
		{
			DiagGateways = diagGateways;
			Enable = enable;
		}
	}
}
