/*
 * Serializable DataObjectException subtype that adds no state: its four constructors pass the
 * message, inner exception or serialization data unchanged to the base, and the protected one lets
 * the runtime rebuild the exception during deserialization.
 */
namespace BrinoLin.Infrastructure.Exceptions.ApplicationModule
{
	using System;
	using System.Runtime.Serialization;

	[Serializable]
	public class UnknownDataObjectException : DataObjectException
	{
		#region Construction

		public UnknownDataObjectException()
		{
		}

		public UnknownDataObjectException(string message) : base(message)
		{
		}

		public UnknownDataObjectException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected UnknownDataObjectException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion
	}
}
