/*
 * Defines an abstract progress-information exception base and three concrete exceptions: an
 * invalid progress handle, a progress value out of range, and a failure to create the progress
 * information. Each concrete type stores a fixed default message that its parameterless
 * constructor and its protected inner-exception-only constructor use; the public string
 * constructors take the caller's text instead. The protected SerializationInfo constructors
 * forward to the base so each type can be restored after deserialization.
 */
namespace BrinoLin.Services.Application.UserInteraction.ProgressInformationService
{
	using System;
	using System.Runtime.Serialization;

	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Infrastructure.Exceptions;
	using BrinoLin.Infrastructure.Exceptions.ApplicationModule;

	[Serializable]
	public abstract class ProgressInformationException : BaseServicesException
	{
		/// <summary>
		/// Protected constructors only, so this type is created solely through its subclasses.
		/// </summary>
		protected ProgressInformationException(string message) : base(message)
		{
		}

		protected ProgressInformationException(string message, Exception innerException) : base (message, innerException)
		{
		}

		protected ProgressInformationException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	[Serializable]
	public class InvalidProgressHandleException : ProgressInformationException
	{
		#region Members

		/// <summary>
		/// Default text used when no message is given.
		/// </summary>
		private const string ExceptionMessage = "Invalid progress handle.";

		#region Construction

		public InvalidProgressHandleException() : base(ExceptionMessage)
		{
		}

		/// <summary>
		/// This overload is protected, unlike the message-taking ones, so outside code that wants
		/// an inner exception must supply its own text through the public (string, Exception)
		/// constructor.
		/// </summary>
		protected InvalidProgressHandleException(Exception innerException) : base(ExceptionMessage, innerException)
		{
		}

		public InvalidProgressHandleException(string message) : base(message)
		{
		}

		public InvalidProgressHandleException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected InvalidProgressHandleException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion
		#endregion
	}

	[Serializable]
	public class InvalidProgressValueException : ProgressInformationException
	{
		#region Members

		/// <summary>
		/// Default text used when no message is given.
		/// </summary>
		private const string ExceptionMessage = "The progress value is out of ranges.";

		#region Construction
		public InvalidProgressValueException() : base(ExceptionMessage)
		{
		}

		/// <summary>
		/// Protected like the handle exception's counterpart; public callers must pass their own
		/// message together with the inner exception.
		/// </summary>
		protected InvalidProgressValueException(Exception innerException) : base(ExceptionMessage, innerException)
		{
		}

		public InvalidProgressValueException(string message) : base(message)
		{
		}

		public InvalidProgressValueException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected InvalidProgressValueException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion
		#endregion
	}

	[Serializable]
	public class CannotCreateProgressInformationException : ProgressInformationException
	{
		#region Members

		/// <summary>
		/// Default text used when no message is given.
		/// </summary>
		private const string ExceptionMessage = "Cannot create the progress information.";

		#region Construction
		public CannotCreateProgressInformationException() : base(ExceptionMessage)
		{
		}

		/// <summary>
		/// Protected like the other two counterparts; public callers must pass their own message
		/// together with the inner exception.
		/// </summary>
		protected CannotCreateProgressInformationException(Exception innerException) : base(ExceptionMessage, innerException)
		{
		}

		public CannotCreateProgressInformationException(string message) : base(message)
		{
		}

		public CannotCreateProgressInformationException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected CannotCreateProgressInformationException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion
		#endregion
	}
}
