using System;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// The answer to a GetMaxRequestTimeoutRequestItem: one timeout a com port, in its order.
	/// </summary>
	[Serializable()]
	public class GetMaxRequestTimeoutResponseItem : AlvatecResponseBase
	{
		public readonly uint[] MaxRequestTimeouts;

		public GetMaxRequestTimeoutResponseItem(uint[] maxRequestTimeouts)
		{
			MaxRequestTimeouts = maxRequestTimeouts;
		}
	}
}
