/*
 * Defines an abstract base and three serializable exception types for failures while starting the
 * device application: an invalid configuration, a failed initialization, and a missing or
 * unconnected service. Each concrete type keeps a fixed default message, which its parameterless
 * and inner-exception-only constructors use. The other constructors accept a custom message, and a
 * protected serialization constructor lets instances survive runtime serialization.
 */
using System;
using System.Runtime.Serialization;

namespace BrinoLin.Services.Infrastructure.Base.ApplicationInitializationService
{
	/// <summary>
	/// Base class for exceptions in the Application.ApplicationInitialisationService.
	/// </summary>
   [Serializable]
   public abstract class ApplicationInitializationException : BrinoLin.Infrastructure.Exceptions.ApplicationModule.BaseServicesException
	{
		/// <summary>
		/// The constructors are protected, so only derived types can be created, and catching this
		/// type catches each of the three exceptions below.
		/// </summary>
		protected ApplicationInitializationException( string message ) : base( message ) { }

		protected ApplicationInitializationException( string message, Exception innerException ) : base( message, innerException ) { }

      /// <summary>
      /// The runtime uses this when deserializing, and each derived type chains its own
      /// serialization constructor to it.
      /// </summary>
      protected ApplicationInitializationException( SerializationInfo info, StreamingContext context ) : base( info, context ) { }
   }

	/// <summary>
	/// Exception denoting an invalid configuration.
	/// </summary>
   [Serializable]
   public class InvalidConfigurationException : ApplicationInitializationException
	{
		/// <summary>
		/// Message used when the caller supplies none.
		/// </summary>
		private const string ExceptionMessage = "The configuration of the device application is invalid.";

		public InvalidConfigurationException() : base( ExceptionMessage ) { }

		/// <summary>
		/// Keeps the default message and records the underlying cause as InnerException.
		/// </summary>
		public InvalidConfigurationException( System.Exception innerException ) : base( ExceptionMessage, innerException ) { }

		/// <summary>
		/// Replaces the default message entirely, with no default text added.
		/// </summary>
		public InvalidConfigurationException( string message ) : base( message ) { }

		public InvalidConfigurationException( string message, Exception innerException ) : base( message, innerException ) { }

      protected InvalidConfigurationException( SerializationInfo info, StreamingContext context ) : base( info, context ) { }
   }

	/// <summary>
	/// Exception denoting that the application cannot to initialize.
	/// </summary>
   [Serializable]
   public class CannotInitializeApplicationException : ApplicationInitializationException
	{
		/// <summary>
		/// Default text for the two constructors that take no message.
		/// </summary>
		private const string ExceptionMessage = "Cannot to initialize the device application.";

		public CannotInitializeApplicationException() : base( ExceptionMessage ) { }

		public CannotInitializeApplicationException( System.Exception innerException ) : base( ExceptionMessage, innerException ) { }

		public CannotInitializeApplicationException( string message ) : base( message ) { }

		public CannotInitializeApplicationException( string message, Exception innerException ) : base( message, innerException ) { }

      protected CannotInitializeApplicationException( SerializationInfo info, StreamingContext context ) : base( info, context ) { }
   }
   /// <summary>
	/// Exception denoting missing service functionality.
	/// </summary>
   [Serializable]
   public class ServiceNotImplementedException : ApplicationInitializationException
   {
      /// <summary>
      /// Shared by the parameterless and inner-exception constructors below.
      /// </summary>
      private const string ExceptionMessage = "The required service is not implemented or is not correctly connected.";

      public ServiceNotImplementedException() : base( ExceptionMessage ) { }

      public ServiceNotImplementedException( System.Exception innerException ) : base( ExceptionMessage, innerException ) { }

      public ServiceNotImplementedException( string message ) : base( message ) { }

      public ServiceNotImplementedException( string message, Exception innerException ) : base( message, innerException ) { }

      protected ServiceNotImplementedException( SerializationInfo info, StreamingContext context ) : base( info, context ) { }
   }

}
