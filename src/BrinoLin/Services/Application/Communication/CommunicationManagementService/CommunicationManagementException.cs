/*
 * Abstract base for the communication management service's exceptions. It adds no state and only
 * relays constructor arguments to BaseServicesException.
 */
using System;
using System.Runtime.Serialization;
using BrinoLin.Infrastructure.Exceptions.ApplicationModule;

namespace BrinoLin.Services.Application.Communication.CommunicationManagementService
{
	/// <summary>
	/// exceptions from the communication management service
	/// </summary>
	[Serializable]
	public abstract class CommunicationManagementException : BaseServicesException
	{
		/// <summary>
		/// The constructors are protected, so only derived exceptions such as
		/// CannotOpenConnectionException can create one.
		/// </summary>
		protected CommunicationManagementException()
			: base()
		{
		}

		protected CommunicationManagementException(string message)
			: base(message)
		{
		}

		protected CommunicationManagementException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Restores an instance during deserialization.
		/// </summary>
		protected CommunicationManagementException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
