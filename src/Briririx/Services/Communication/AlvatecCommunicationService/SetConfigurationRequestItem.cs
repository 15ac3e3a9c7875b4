using System;
using AlleLix;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// Writes the given configuration to the ALVATEC server (SetConfiguration).
	/// </summary>
	[Serializable()]
	public class SetConfigurationRequestItem : AlvatecRequestBase
	{
		public readonly ALVATECConfig Configuration;

		public SetConfigurationRequestItem(ALVATECConfig configuration)
		{
			Configuration = configuration;
		}
	}
}
