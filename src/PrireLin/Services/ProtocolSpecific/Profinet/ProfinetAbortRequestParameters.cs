/*
 * Profinet abort parameters that add nothing but their own type to the base hash data.
 */
using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Text;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Implementation;

namespace PrireLin.Services.ProtocolSpecific.Profinet
{
	[Serializable]
	public sealed class ProfinetAbortRequestParameters : AbortRequestParameters
	{
		protected override void OnGetHashData(ArrayList customHashFields)
		{
			base.OnGetHashData (customHashFields);
			// Adding the type makes the hash data differ from a plain AbortRequestParameters that
			// has the same base fields.
			customHashFields.Add (typeof(ProfinetAbortRequestParameters));
		}
	}
}
