using System;
using System.Runtime.Serialization;
using BrinoLin.Infrastructure.Exceptions.ApplicationModule;
using BrinoLin.Services.Application.Communication.TransactionManagementService;

namespace BrinoLin.Services.Application.Communication.TransactionManagementService
{
	/// <summary>
	/// exceptions from the transaction management service
	/// </summary>
	[Serializable]
	public abstract class TransactionManagementException : BaseServicesException
	{
		/// <summary>
        /// Constructor
		/// </summary>
        protected TransactionManagementException()
            : base()
		{
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">message text</param>
        protected TransactionManagementException(string message)
            : base(message)
		{
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">message text</param>
		/// <param name="innerException">source exception</param>
		protected TransactionManagementException(string message, Exception innerException) : base( message, innerException)
		{
		}
		/// <summary>
		/// Constructor used in the serialisation process (receiving)
		/// </summary>
		/// <param name="info">serialisation information</param>
		/// <param name="context">streaming context</param>
		protected TransactionManagementException( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
	}

	/// <summary>
	/// exceptions if any communication error
	/// </summary>
	[Serializable]
	public class CommunicationErrorException : TransactionManagementException
	{
		/// <summary>
		/// exception message
		/// </summary>
		private const string ExceptionMessage = 
			"Communication error is detected.";

		/// <summary>
		/// Constructor without parameters
		/// </summary>
		public CommunicationErrorException() : base(
			CommunicationErrorException.ExceptionMessage )
		{
		}
		/// <summary>
		/// Constructor with inner exception parameter.
		/// When the inner exception is present, it will be used 
		/// as the cause of this exception.
		/// </summary>
		/// <param name="innerException">source exception, which only will be set as 
		/// the inner exception of the current exception</param>
		public CommunicationErrorException( Exception innerException )
            : base( CommunicationErrorException.ExceptionMessage, innerException )
		{
		}
		/// <summary>
		/// Constructor with a custom exception message
		/// </summary>
		/// <param name="message">exception message</param>
		public CommunicationErrorException( string message )
			: base( message )
		{
		}
		/// <summary>
		/// Constructor with a custom exception message 
		/// and the innerException parameter
		/// </summary>
		/// <param name="message">exception message</param>
		/// <param name="innerException">source exception, which only will be set as 
		/// the inner exception of the current exception</param>
		public CommunicationErrorException(
			string message,
			Exception innerException
			) : base( 
			message ,
			innerException )
		{
		}
		/// <summary>
		/// Constructor used in the serialisation process (receiving)
		/// </summary>
		/// <param name="info">serialisation information</param>
		/// <param name="context">streaming context</param>
		protected CommunicationErrorException( 
			SerializationInfo info, 
			StreamingContext context ) : base( info, context )
		{
		}
	}


	/// <summary>
	/// exception if the server cannot interpret the transaction object
	/// </summary>
	[Serializable]
	public class InvalidTransactionException : TransactionManagementException
	{
		/// <summary>
		/// exception message
		/// </summary>
		private const string ExceptionMessage = 
			"The server cannot interpret the transaction object.";

		/// <summary>
		/// Constructor without parameters
		/// </summary>
		public InvalidTransactionException() : base(
			InvalidTransactionException.ExceptionMessage )
		{
		}
		/// <summary>
		/// Constructor with inner exception parameter.
		/// When the inner exception is present, it will be used 
		/// as the cause of this exception.
		/// </summary>
		/// <param name="innerException">source exception, which only will be set as 
		/// the inner exception of the current exception</param>
		public InvalidTransactionException( Exception innerException )
            : base( InvalidTransactionException.ExceptionMessage, innerException )
		{
		}
		/// <summary>
		/// Constructor with a custom exception message
		/// </summary>
		/// <param name="message">exception message</param>
		public InvalidTransactionException( string message )
			: base( message )
		{
		}
		/// <summary>
		/// Constructor with a custom exception message 
		/// and the innerException parameter
		/// </summary>
		/// <param name="message">exception message</param>
		/// <param name="innerException">source exception, which only will be set as 
		/// the inner exception of the current exception</param>
		public InvalidTransactionException(
			string message,
			Exception innerException
			) : base( 
			message ,
			innerException )
		{
		}
		/// <summary>
		/// Constructor used in the serialisation process (receiving)
		/// </summary>
		/// <param name="info">serialisation information</param>
		/// <param name="context">streaming context</param>
		protected InvalidTransactionException( 
			SerializationInfo info, 
			StreamingContext context ) : base( info, context )
		{
		}
	}

	/// <summary>
	/// exception if the connection is already locked for this client
	/// </summary>
	[Serializable]
	public class ConnectionAlreadyLockedException : TransactionManagementException
	{
		/// <summary>
		/// exception message
		/// </summary>
		private const string ExceptionMessage = 
			"The connection is already locked for this client.";

		/// <summary>
		/// Constructor without parameters
		/// </summary>
		public ConnectionAlreadyLockedException() : base(
			ConnectionAlreadyLockedException.ExceptionMessage )
		{
		}
		/// <summary>
		/// Constructor with inner exception parameter.
		/// When the inner exception is present, it will be used 
		/// as the cause of this exception.
		/// </summary>
		/// <param name="innerException">source exception, which only will be set as 
		/// the inner exception of the current exception</param>
		public ConnectionAlreadyLockedException( Exception innerException )
            : base( ConnectionAlreadyLockedException.ExceptionMessage, innerException )
		{
		}
		/// <summary>
		/// Constructor with a custom exception message
		/// </summary>
		/// <param name="message">exception message</param>
		public ConnectionAlreadyLockedException( string message )
			: base( message )
		{
		}
		/// <summary>
		/// Constructor with a custom exception message 
		/// and the innerException parameter
		/// </summary>
		/// <param name="message">exception message</param>
		/// <param name="innerException">source exception, which only will be set as 
		/// the inner exception of the current exception</param>
		public ConnectionAlreadyLockedException(
			string message,
			Exception innerException
			) : base( 
			message ,
			innerException )
		{
		}
		/// <summary>
		/// Constructor used in the serialisation process (receiving)
		/// </summary>
		/// <param name="info">serialisation information</param>
		/// <param name="context">streaming context</param>
		protected ConnectionAlreadyLockedException( 
			SerializationInfo info, 
			StreamingContext context ) : base( info, context )
		{
		}
	}


	/// <summary>
	/// exception if the connection cannot be unlocked
	/// </summary>
	[Serializable]
	public class CannotUnlockConnectionException : TransactionManagementException
	{
		/// <summary>
		/// exception message
		/// </summary>
		private const string ExceptionMessage = 
			"Connection cannot be unlocked.";

		/// <summary>
		/// Constructor without parameters
		/// </summary>
		public CannotUnlockConnectionException() : base(
			CannotUnlockConnectionException.ExceptionMessage )
		{
		}
		/// <summary>
		/// Constructor with inner exception parameter.
		/// When the inner exception is present, it will be used 
		/// as the cause of this exception.
		/// </summary>
		/// <param name="innerException">source exception, which only will be set as 
		/// the inner exception of the current exception</param>
		public CannotUnlockConnectionException( Exception innerException )
            : base( CannotUnlockConnectionException.ExceptionMessage, innerException )
		{
		}
		/// <summary>
		/// Constructor with a custom exception message
		/// </summary>
		/// <param name="message">exception message</param>
		public CannotUnlockConnectionException( string message )
			: base( message )
		{
		}
		/// <summary>
		/// Constructor with a custom exception message 
		/// and the innerException parameter
		/// </summary>
		/// <param name="message">exception message</param>
		/// <param name="innerException">source exception, which only will be set as 
		/// the inner exception of the current exception</param>
		public CannotUnlockConnectionException(
			string message,
			Exception innerException
			) : base( 
			message ,
			innerException )
		{
		}
		/// <summary>
		/// Constructor used in the serialisation process (receiving)
		/// </summary>
		/// <param name="info">serialisation information</param>
		/// <param name="context">streaming context</param>
		protected CannotUnlockConnectionException( 
			SerializationInfo info, 
			StreamingContext context ) : base( info, context )
		{
		}
	}


	/// <summary>
	/// exception if the transaction was aborted
	/// </summary>
	[Serializable]
	public class TransactionAbortedException : TransactionManagementException
	{
		/// <summary>
		/// exception message
		/// </summary>
		private const string ExceptionMessage = 
			"Transaction aborted.";

		/// <summary>
		/// Constructor without parameters
		/// </summary>
		public TransactionAbortedException() : base(
			TransactionAbortedException.ExceptionMessage )
		{
		}
		/// <summary>
		/// Constructor with inner exception parameter.
		/// When the inner exception is present, it will be used 
		/// as the cause of this exception.
		/// </summary>
		/// <param name="innerException">source exception, which only will be set as 
		/// the inner exception of the current exception</param>
		public TransactionAbortedException( Exception innerException )
            : base( TransactionAbortedException.ExceptionMessage, innerException )
		{
		}
		/// <summary>
		/// Constructor with a custom exception message
		/// </summary>
		/// <param name="message">exception message</param>
		public TransactionAbortedException( string message )
			: base( message )
		{
		}
		/// <summary>
		/// Constructor with a custom exception message 
		/// and the innerException parameter
		/// </summary>
		/// <param name="message">exception message</param>
		/// <param name="innerException">source exception, which only will be set as 
		/// the inner exception of the current exception</param>
		public TransactionAbortedException(
			string message,
			Exception innerException
			) : base( 
			message ,
			innerException )
		{
		}
		/// <summary>
		/// Constructor used in the serialisation process (receiving)
		/// </summary>
		/// <param name="info">serialisation information</param>
		/// <param name="context">streaming context</param>
		protected TransactionAbortedException( 
			SerializationInfo info, 
			StreamingContext context ) : base( info, context )
		{
		}
	}
}
