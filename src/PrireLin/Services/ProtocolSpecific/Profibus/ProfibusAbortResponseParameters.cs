/*
 * Profibus abort response parameters that keep the base class's hash fields and append their own
 * type, so the type itself becomes part of the hash data.
 */
namespace PrireLin.Services.ProtocolSpecific.Profibus
{
	using System;
	using System.Collections;

	using BrinoLin.Services.Application.Communication.CommunicationManagementService;

	/// <summary>
	/// Summary description for ProfibusAbortResponseParameters.
	/// </summary>
	[Serializable]
	public class ProfibusAbortResponseParameters : AbortResponseParameters
	{
		protected override void OnGetHashData(ArrayList customHashFields)
		{
			base.OnGetHashData(customHashFields);
			customHashFields.Add(typeof(ProfibusAbortResponseParameters));
		}
	}
}
