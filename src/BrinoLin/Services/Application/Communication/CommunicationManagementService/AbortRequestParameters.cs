using System;
using System.Collections;

namespace BrinoLin.Services.Application.Communication.CommunicationManagementService
{
	/// <summary>
	/// Parameters to abort a connection.
	/// </summary>
	[Serializable]
	public class AbortRequestParameters : ConnectionParametersBase
	{
		/// <summary>
		/// With no fields, the type alone sets the hash data.
		/// </summary>
		protected override void OnGetHashData(ArrayList customHashFields)
		{
			customHashFields.Add(typeof(AbortRequestParameters));
		}
	}
}
