using System;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// Looks for the diagnostic gateways of the given remote subnets (FindNeighbours).
	/// </summary>
	[Serializable()]
	public class FindNeighboursRequestItem : AlvatecRequestBase
	{
		public readonly string[] DiagGateways;

		public FindNeighboursRequestItem(string[] diagGateways)
		{
			DiagGateways = diagGateways;
		}
	}
}
