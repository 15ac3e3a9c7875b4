/*
   ***************************************************************
   ** DO NOT MODIFY THIS FILE BECAUSE ANY CHANGES WILL BE LOST! **
   ***************************************************************
*/

using System;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
	/// <summary>
	/// Abort parameters with no fields of their own.
	/// </summary>
	[Serializable]
	public class ProfibusAbortRequestParameters : AbortRequestParameters
	{
		#region AbstractCloneable implementation

		protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
		{
			base.OnGetHashData(customHashFields);
			// Adds its own Type to the hash data. An instance therefore differs from a base
			// AbortRequestParameters, or from another subclass with identical base fields.
			customHashFields.Add(typeof(ProfibusAbortRequestParameters));
		}

		#endregion
	}
}
