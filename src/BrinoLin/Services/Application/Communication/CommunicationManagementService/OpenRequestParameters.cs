using System;
using System.Collections;

namespace BrinoLin.Services.Application.Communication.CommunicationManagementService
{
	/// <summary>
	/// Parameters to open a connection on a channel (the local communication port name).
	/// </summary>
	[Serializable]
	public class OpenRequestParameters : ConnectionParametersBase
	{
		/// <summary>
		/// The channel to open the connection on; empty where the derived parameters say all.
		/// </summary>
		public readonly string Channel;

		public OpenRequestParameters(string channel)
		{
			Channel = channel;
		}

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			customHashFields.Add(Channel);
		}
	}
}
