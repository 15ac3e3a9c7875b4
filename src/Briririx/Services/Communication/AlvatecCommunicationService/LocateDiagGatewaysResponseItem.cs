using System;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// The answer to a LocateDiagGatewaysRequestItem: one error code a gateway, in its order.
	/// </summary>
	[Serializable()]
	public class LocateDiagGatewaysResponseItem : AlvatecResponseBase
	{
		public readonly uint[] Results;

		public LocateDiagGatewaysResponseItem(uint[] results)
		{
			Results = results;
		}
	}
}
