/*
 * Wraps the ALVATECConfig read for a GetConfigurationRequestItem, as an AlvatecResponseBase that
 * an AlvatecTransactionResponse can carry back.
 */
using System;
using AlleLix;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// The answer to a GetConfigurationRequestItem.
	/// </summary>
	[Serializable()]
	public class GetConfigurationResponseItem : AlvatecResponseBase
	{
		public readonly ALVATECConfig Configuration;

		public GetConfigurationResponseItem(ALVATECConfig configuration)
		{
			Configuration = configuration;
		}
	}
}
