/*
 * Defines the abstract licensing exception base and OperationNotLicensedException, which signals
 * an operation that is not licensed. The concrete type falls back to a fixed message when it is
 * built without a message or with only an inner exception. Its other constructors use the caller's
 * message, and the protected SerializationInfo constructors let both types be restored after
 * serialization.
 */
namespace PrireLin.Services.Application.Licensing.LicensingService
{
	using System;
	using System.Runtime.Serialization;

	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Infrastructure.Exceptions;
	using BrinoLin.Infrastructure.Exceptions.ApplicationModule;

	[Serializable]
	public abstract class LicensingException : BaseServicesException
	{
		/// <summary>
		/// Protected constructors only, so the base is created solely through subclasses.
		/// </summary>
		protected LicensingException(string message) : base(message)
		{
		}

		protected LicensingException(string message, Exception innerException) 
						: base (message, innerException)
		{
		}

		protected LicensingException(SerializationInfo si, StreamingContext sc) : base(si, sc)
		{
		}
	}

	[Serializable]
	public class OperationNotLicensedException : LicensingException
	{
		#region Data Members

		/// <summary>
		/// Default text for the parameterless and inner-exception-only constructors.
		/// </summary>
		private const string ExceptionMessage = "The specified operation is not licensed.";

		#region Methods

		public OperationNotLicensedException() : base(ExceptionMessage)
		{
		}

		public OperationNotLicensedException(Exception innerException) 
							: base(ExceptionMessage, innerException)
		{
		}

		public OperationNotLicensedException(string message) : base(message)
		{
		}

		public OperationNotLicensedException(string message, Exception innerException) 
									: base(message, innerException)
		{
		}

		protected OperationNotLicensedException(SerializationInfo si, StreamingContext sc) : base(si, sc)
		{
		}
		#endregion
		#endregion
	}
}
