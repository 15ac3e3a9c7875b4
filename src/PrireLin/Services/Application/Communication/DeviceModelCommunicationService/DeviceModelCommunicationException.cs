using System;
using System.Runtime.Serialization;
using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Services.Application.Communication.DeviceModelCommunicationService
{
	/// <summary>
	/// Base of the errors the device model communication service answers with.
	/// </summary>
	[Serializable]
	public class DeviceModelCommunicationException : CoDIAException
	{
		public DeviceModelCommunicationException(string message) : base(message)
		{
		}

		public DeviceModelCommunicationException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected DeviceModelCommunicationException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
