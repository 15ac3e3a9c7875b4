using System;
using System.Runtime.Serialization;

namespace BrinoLin.Services.Application.Communication.CommunicationManagementService
{
	/// <summary>
	/// A connection could not be closed (answer of a close connection request).
	/// </summary>
	[Serializable]
	public class CannotCloseConnectionException : CommunicationManagementException
	{
		public CannotCloseConnectionException()
			: base("Cannot close connection")
		{
		}

		public CannotCloseConnectionException(string message)
			: base(message)
		{
		}

		protected CannotCloseConnectionException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
