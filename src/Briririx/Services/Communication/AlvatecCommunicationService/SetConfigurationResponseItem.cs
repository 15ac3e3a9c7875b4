using System;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// The answer to a SetConfigurationRequestItem: 0, else the server's error code (uint.MaxValue for an error without one).
	/// </summary>
	[Serializable()]
	public class SetConfigurationResponseItem : AlvatecResponseBase
	{
		public readonly uint Result;

		public SetConfigurationResponseItem(uint result)
		{
			Result = result;
		}
	}
}
