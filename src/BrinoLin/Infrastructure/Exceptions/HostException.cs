/*
 * Serializable CoDIAException subtype with no state of its own, whose constructors hand the
 * message, inner exception or serialization info straight to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace BrinoLin.Infrastructure.Exceptions
{
	[Serializable]
	public class HostException : CoDIAException
	{
		#region Construction

		public HostException()
		{
		}

		public HostException(string message) : base(message)
		{
		}

		public HostException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected HostException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}
		#endregion
	}
}
