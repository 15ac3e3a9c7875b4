/*
 * Exception signalling that a connection could not be opened. Where no message is given, its
 * constructors use the fixed text "Cannot open connection", and they forward everything to
 * CommunicationManagementException.
 */
using System;
using System.Runtime.Serialization;

namespace BrinoLin.Services.Application.Communication.CommunicationManagementService
{
	/// <summary>
	/// A connection could not be opened (answer of an open connection request).
	/// </summary>
	[Serializable]
	public class CannotOpenConnectionException : CommunicationManagementException
	{
		public CannotOpenConnectionException()
			: base("Cannot open connection")
		{
		}

		public CannotOpenConnectionException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Wraps the underlying cause under the fixed message, so callers need not word one.
		/// </summary>
		public CannotOpenConnectionException(Exception innerException)
			: base("Cannot open connection", innerException)
		{
		}

		public CannotOpenConnectionException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected CannotOpenConnectionException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
