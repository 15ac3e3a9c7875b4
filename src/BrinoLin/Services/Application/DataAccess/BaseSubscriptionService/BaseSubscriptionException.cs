using System;
using System.Runtime.Serialization;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Exceptions.ApplicationModule;

namespace BrinoLin.Services.Application.DataAccess.BaseSubscriptionService
{
	#region Class BaseSubscriptionException
	/// <summary>
	/// An exception being thrown in data access subscription logic.
	/// </summary>
	[Serializable]
    public abstract class BaseSubscriptionException: BaseServicesException
    {
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message">Exception message.</param>
		protected BaseSubscriptionException(string message): base(message)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message">Exception message.</param>
		/// <param name="innerException">Inner exception.</param>
		protected BaseSubscriptionException(string message, Exception innerException): base(message, innerException)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		protected BaseSubscriptionException(SerializationInfo info, StreamingContext context): base(info, context)
		{
		}
		#endregion
    }
	#endregion
	
	#region Class UnknownSubscriptionException
	/// <summary>
	/// An exception being thrown if the reference used to refer to a subscription is not valid.
	/// </summary>
	[Serializable]
	public class UnknownSubscriptionException: BaseSubscriptionException
	{
		#region Attributes
		/// <summary>
		/// Default value of the exception message.
		/// </summary>
        private const string ExceptionMessage = "The unknown subscription is found.";
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		public UnknownSubscriptionException(): base(ExceptionMessage)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
        public UnknownSubscriptionException(Exception innerException)
            : base(ExceptionMessage, innerException)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message">Exception message.</param>
		public UnknownSubscriptionException(string message): base(message)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message">Exception message.</param>
		/// <param name="innerException">Inner exception.</param>
		public UnknownSubscriptionException(string message, Exception innerException): base(message, innerException)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		protected UnknownSubscriptionException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion
	}
	#endregion
	
	#region Class InvalidDataReferenceException
	/// <summary>
	/// An exception being thrown if the reference used to refer to a data object is not valid.
	/// </summary>
	[Serializable]
	public class InvalidDataReferenceException: BaseSubscriptionException
	{
		#region Attributes
		/// <summary>
		/// Default value of the exception message.
		/// </summary>
        private const string ExceptionMessage = "The data object reference is invalid.";
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		public InvalidDataReferenceException(): base(ExceptionMessage)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public InvalidDataReferenceException(Exception innerException): base(ExceptionMessage, innerException)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message">Exception message.</param>
		public InvalidDataReferenceException(string message): base(message)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message">Exception message.</param>
		/// <param name="innerException">Inner exception.</param>
		public InvalidDataReferenceException(string message, Exception innerException): base(message, innerException)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		protected InvalidDataReferenceException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion
	}
	#endregion
}
