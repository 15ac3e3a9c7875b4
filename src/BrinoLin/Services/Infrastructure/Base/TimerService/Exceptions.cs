/*
 * Defines the timer service's exceptions: an abstract TimerException derived from
 * BaseServicesException, and five concrete subclasses for distinct timer failures. Each subclass
 * has a fixed default message, which its parameterless and inner-exception-only constructors use.
 * Two further constructors take a caller-supplied message instead. A protected serialization
 * constructor lets instances marked Serializable be rebuilt from SerializationInfo. Catching
 * TimerException handles all five subclasses at once.
 */
using System;
using System.Runtime.Serialization;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Exceptions.ApplicationModule;


namespace BrinoLin.Services.Infrastructure.Base.TimerService
{
	/// <summary>
	/// Every constructor is protected and the class is abstract, so an instance only exists as one
	/// of the subclasses; each subclass's serialization constructor forwards to the one here.
	/// </summary>
	[Serializable]
	public abstract class TimerException : BaseServicesException
	{
		protected TimerException(String message) : base(message)
		{
		}

		protected TimerException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected TimerException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}


	[Serializable]
	public class UnknownTimerIdentifierException : TimerException
	{
		/// <summary>
		/// Used only by the two constructors that take no message argument, so a caller-supplied
		/// message fully replaces it.
		/// </summary>
		private const string ExceptionMessage = "The unknown timer identifier is found.";

		public UnknownTimerIdentifierException() : base(ExceptionMessage)
		{
		}

		public UnknownTimerIdentifierException(Exception innerException) : base(ExceptionMessage, innerException)
		{
		}

		public UnknownTimerIdentifierException(String message) : base(message)
		{
		}

		public UnknownTimerIdentifierException(String message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Serialization needs this constructor; it forwards the stored state up the base chain
		/// rather than using ExceptionMessage.
		/// </summary>
		protected UnknownTimerIdentifierException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}


	[Serializable]
	public class TimerAbortedException : TimerException
	{
		/// <summary>
		/// This default describes a server-side abort of all active timer operations, unlike the
		/// other defaults, which name one bad identifier, bad parameters or a failed start.
		/// </summary>
		private const string ExceptionMessage = "The server has aborted all active timer operations.";

		public TimerAbortedException() : base(ExceptionMessage)
		{
		}

		public TimerAbortedException(Exception innerException) : base(ExceptionMessage, innerException)
		{
		}

		public TimerAbortedException(String message) : base(message)
		{
		}

		public TimerAbortedException(String message, Exception innerException) : base(message, innerException)
		{
		}

		protected TimerAbortedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}


	[Serializable]
	public class InvalidTimerParametersException : TimerException
	{
		private const string ExceptionMessage = "Specified timer parameters are invalid.";

		public InvalidTimerParametersException() : base(ExceptionMessage)
		{
		}

		public InvalidTimerParametersException(Exception innerException) : base(ExceptionMessage, innerException)
		{
		}

		public InvalidTimerParametersException(String message) : base(message)
		{
		}

		public InvalidTimerParametersException(String message, Exception innerException) : base(message, innerException)
		{
		}

		protected InvalidTimerParametersException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}


	[Serializable]
	public class CannotStartTimerException : TimerException
	{
		private const string ExceptionMessage = "The timer cannot be started.";

		public CannotStartTimerException() : base(ExceptionMessage)
		{
		}

		public CannotStartTimerException(Exception innerException) : base(ExceptionMessage, innerException)
		{
		}

		public CannotStartTimerException(String message) : base(message)
		{
		}

		public CannotStartTimerException(String message, Exception innerException) : base(message, innerException)
		{
		}

		protected CannotStartTimerException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}


	[Serializable]
	public class InvalidModuleIdentiferException : TimerException
	{
		private const string ExceptionMessage = "The invalid module identifier is found.";

		/// <summary>
		/// The constructors follow the same pattern as the other subclasses: the two without a
		/// message argument fall back to ExceptionMessage.
		/// </summary>
		public InvalidModuleIdentiferException() : base(ExceptionMessage)
		{
		}

		public InvalidModuleIdentiferException(Exception innerException) : base(ExceptionMessage, innerException)
		{
		}

		public InvalidModuleIdentiferException(String message) : base(message)
		{
		}

		public InvalidModuleIdentiferException(String message, Exception innerException) : base(message, innerException)
		{
		}

		protected InvalidModuleIdentiferException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
