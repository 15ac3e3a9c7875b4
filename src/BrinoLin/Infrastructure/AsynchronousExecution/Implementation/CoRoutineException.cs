/*
 * Defines the exception raised when a sequence function fails while running. Its constructors
 * either use a fixed default message or pass the caller's message and inner exception on to the
 * base type.
 */
using System;
using System.Runtime.Serialization;

using BrinoLin.Infrastructure.Exceptions;

namespace BrinoLin.Infrastructure.AsynchronousExecution.Implementation
{
	[Serializable]
	public sealed class CoRoutineException : CoDIAException
	{
		private const string ExceptionMessage = "An error during execution of sequence function occurred.";

		public CoRoutineException() : base("An error during execution of sequence function occurred.")
		{
		}

		public CoRoutineException(Exception innerException) : base("An error during execution of sequence function occurred.", innerException)
		{
		}

		public CoRoutineException(string message) : base(message)
		{
		}

		public CoRoutineException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Lets the runtime rebuild the exception when it is deserialized.
		/// </summary>
		private CoRoutineException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
