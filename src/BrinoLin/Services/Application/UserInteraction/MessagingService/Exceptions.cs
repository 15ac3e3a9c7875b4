/*
 * Defines an abstract messaging exception base and two concrete exceptions that report that input
 * dialogs or error dialogs are not supported. Each concrete type falls back to a fixed default
 * message in its parameterless and inner-exception-only constructors, while the other constructors
 * use the caller's text. The protected SerializationInfo constructors pass the data to the base,
 * so the types can be restored after deserialization as their Serializable attribute requires.
 */
namespace BrinoLin.Services.Application.UserInteraction.MessagingService
{
	using System;
	using System.Runtime.Serialization;

	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Infrastructure.Exceptions;
	using BrinoLin.Infrastructure.Exceptions.ApplicationModule;

	[Serializable]
	public abstract class MessagingException : BaseServicesException
	{
		/// <summary>
		/// All constructors are protected, so only subclasses create this type; it adds no state
		/// beyond BaseServicesException.
		/// </summary>
		protected MessagingException(string message) : base(message)
		{
		}

		protected MessagingException(string message, Exception innerException) : base (message, innerException)
		{
		}

		protected MessagingException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	[Serializable]
	public class InputDialogNotSupportedException : MessagingException
	{
		#region Members

		/// <summary>
		/// Used only when no message is supplied; a caller's message replaces it entirely rather
		/// than being appended to it.
		/// </summary>
		private const string ExceptionMessage = "Input dialogs are not supported.";

		#region Construction

		public InputDialogNotSupportedException() : base(ExceptionMessage)
		{
		}

		public InputDialogNotSupportedException(Exception innerException) : base(ExceptionMessage, innerException)
		{
		}

		/// <summary>
		/// Use this overload or the next one to give text other than the default.
		/// </summary>
		public InputDialogNotSupportedException(string message) : base(message)
		{
		}

		public InputDialogNotSupportedException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected InputDialogNotSupportedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion
		#endregion
	}

	[Serializable]
	public class ErrorDialogNotSupportedException : MessagingException
	{
		#region Members

		/// <summary>
		/// Default text for the parameterless and inner-exception-only constructors.
		/// </summary>
		private const string ExceptionMessage = "Error dialogs are not supported.";

		#region Construction

		public ErrorDialogNotSupportedException() : base(ExceptionMessage)
		{
		}

		public ErrorDialogNotSupportedException(Exception innerException) : base(ExceptionMessage, innerException)
		{
		}

		public ErrorDialogNotSupportedException(string message) : base(message)
		{
		}

		public ErrorDialogNotSupportedException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected ErrorDialogNotSupportedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion
		#endregion
	}
}
