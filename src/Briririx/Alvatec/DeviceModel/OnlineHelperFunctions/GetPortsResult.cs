/*
 * Returns a list of port names as a serializable function result whose hash data is built from
 * those names.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;

namespace Briririx.Alvatec.DeviceModel.OnlineHelperFunctions
{
	/// <summary>
	/// Summary description for GetPortsFunctionResult.
	/// </summary>
	[Serializable]
	public class GetPortsResult : FunctionResult
	{
		public readonly string[] Ports;
	
		public GetPortsResult(string[] ports)
		{
			Ports = ports;
		}

		protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
		{
			// With no ports the type itself is added, so an empty result still contributes a hash
			// field.
			if (Ports.Length==0)
				customHashFields.Add(typeof(GetPortsResult));
			else
				customHashFields.AddRange(Ports);
		}
	}
}
