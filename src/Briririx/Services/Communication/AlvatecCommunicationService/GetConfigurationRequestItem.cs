using System;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// Reads the ALVATEC server's configuration (GetConfiguration).
	/// </summary>
	[Serializable()]
	public class GetConfigurationRequestItem : AlvatecRequestBase
	{	}
}
