namespace BrinoLin.Infrastructure.Exceptions.ApplicationModule
{
	#region using Statements

	using System;
	using System.Runtime.Serialization;

	#endregion

	/// <summary>
	/// Base exception for all additional service exceptions
	/// </summary>
	[Serializable]
	public abstract class BaseServicesException : ApplicationModuleException
	{
		#region Constants

		/// <summary>
		/// Parameterless construction gets this text instead of the framework's default message.
		/// Derived exceptions that never pass a message of their own inherit it.
		/// </summary>
		protected const string DefaultMessage = "An error occurred during the service call.";

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// default constructor
		/// </summary>
		protected BaseServicesException() : base(DefaultMessage)
		{
		}

		/// <summary>
		/// constructor with string variable
		/// </summary>
		/// <param name="message">the message</param>
		protected BaseServicesException(string message) : base(message)
		{
		}

		/// <summary>
		/// constructor with message and inner exception
		/// </summary>
		/// <param name="message">the message</param>
		/// <param name="innerException">the inner exception</param>
		protected BaseServicesException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// We need this constructor to implement exception serialization
		/// </summary>
		/// <param name="info">holds data for serialization</param>
		/// <param name="context">holds serialization context</param>
		protected BaseServicesException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion
	}
}
