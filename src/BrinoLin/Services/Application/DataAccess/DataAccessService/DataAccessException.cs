#region Using directives

using System;
using System.Runtime.Serialization;

using BrinoLin.Infrastructure.Exceptions.ApplicationModule;

#endregion

namespace BrinoLin.Services.Application.DataAccess.DataAccessService {
  #region public class DataAccessException : BaseServicesException

	/// <summary>
	///	The base exception for all exceptions that can be thrown by
	/// the data access service.
	/// </summary>
	[Serializable]
	public abstract class DataAccessException : BaseServicesException {
		#region instance constructor

		/// <summary>Initializes a new instance of the <see cref="DataAccessException"/> class.</summary>
		/// <remarks>Unique exception ID is allocated.</remarks>
		protected DataAccessException(String message) : base(message) { }

		/// <summary>Initializes a new instance of the <see cref="DataAccessException"/> class.</summary>
		/// <remarks>Unique exception ID is allocated.</remarks>
		protected DataAccessException(String message, Exception innerException) : base(message, innerException) { }

		/// <summary>Initializes a new instance of the <see cref="DataAccessException"/> class.</summary>
		/// <remarks>This constructor is needed for deserialization when remoting.</remarks>
		protected DataAccessException(SerializationInfo info, StreamingContext context) : base(info, context) { }

		#endregion
	}

  #endregion
	#region public class CannotReadDataObjectException : DataAccessException

	/// <summary>
	///	The exception to throw when the read request is denied.
	/// </summary>
	[Serializable]
  public class CannotReadDataObjectException : DataAccessException {
		#region static fields

		/// <summary>
		/// The message text is returned as it stands, and callers or tests may compare against it.
		/// </summary>
		private const String ExceptionMessage = "Cannot to read the specified data object.";

		#endregion

		#region instance constructor

		/// <summary>Initializes a new instance of the <see cref="CannotReadDataObjectException"/> class.</summary>
		public CannotReadDataObjectException() : base(ExceptionMessage) { }

		/// <summary>Initializes a new instance of the <see cref="CannotReadDataObjectException"/> class.</summary>
		public CannotReadDataObjectException(Exception innerException) : base(ExceptionMessage, innerException) { }

		/// <summary>Initializes a new instance of the <see cref="CannotReadDataObjectException"/> class.</summary>
		public CannotReadDataObjectException(String message) : base(message) { }

		/// <summary>Initializes a new instance of the <see cref="CannotReadDataObjectException"/> class.</summary>
		public CannotReadDataObjectException(String message, Exception innerException) : base(message, innerException) { }

		/// <summary>Initializes a new instance of the <see cref="CannotReadDataObjectException"/> class.</summary>
		/// <remarks>This constructor is needed for deserialization when remoting.</remarks>
		protected CannotReadDataObjectException(SerializationInfo info, StreamingContext context) : base(info, context) { }

		#endregion
	}

  #endregion
  #region public class CannotWriteDataObjectException : DataAccessException

	/// <summary>
	///	The exception to throw when the write request is denied.
	/// </summary>
	[Serializable]
  public class CannotWriteDataObjectException : DataAccessException {
		#region static fields

		/// <summary>
		/// The default message used when no custom message is supplied.
		/// </summary>
		private const String ExceptionMessage = "Cannot to write the value into the specified data object.";

		#endregion

		#region instance constructor

		/// <summary>Initializes a new instance of the <see cref="CannotWriteDataObjectException"/> class.</summary>
		public CannotWriteDataObjectException() : base(ExceptionMessage) { }

		/// <summary>Initializes a new instance of the <see cref="CannotWriteDataObjectException"/> class.</summary>
		public CannotWriteDataObjectException(Exception innerException) : base(ExceptionMessage, innerException) { }

		/// <summary>Initializes a new instance of the <see cref="CannotWriteDataObjectException"/> class.</summary>
		public CannotWriteDataObjectException(String message) : base(message) { }

		/// <summary>Initializes a new instance of the <see cref="CannotWriteDataObjectException"/> class.</summary>
		public CannotWriteDataObjectException(String message, Exception innerException) : base(message, innerException) { }

		/// <summary>Initializes a new instance of the <see cref="CannotWriteDataObjectException"/> class.</summary>
		/// <remarks>This constructor is needed for deserialization when remoting.</remarks>
		protected CannotWriteDataObjectException(SerializationInfo info, StreamingContext context) : base(info, context) { }

		#endregion
  }

  #endregion
	#region public class InvalidAccessModeException : DataAccessException

	/// <summary>
	///	The exception to throw when access mode is invalid.
	/// </summary>
	[Serializable]
  public class InvalidAccessModeException : DataAccessException {
		#region static fields

		/// <summary>
		/// The default message used by the parameterless constructor and the inner-exception
		/// constructor.
		/// </summary>
		private const String ExceptionMessage = "The invalid access mode is specified.";

		#endregion
		#region instance constructor

		/// <summary>Initializes a new instance of the <see cref="InvalidAccessModeException"/> class.</summary>
		public InvalidAccessModeException() : base(ExceptionMessage) { }

		/// <summary>Initializes a new instance of the <see cref="InvalidAccessModeException"/> class.</summary>
		public InvalidAccessModeException(Exception innerException) : base(ExceptionMessage, innerException) { }

		/// <summary>Initializes a new instance of the <see cref="InvalidAccessModeException"/> class.</summary>
		public InvalidAccessModeException(String message) : base(message) { }

		/// <summary>Initializes a new instance of the <see cref="InvalidAccessModeException"/> class.</summary>
		public InvalidAccessModeException(String message, Exception innerException) : base(message, innerException) { }

		/// <summary>Initializes a new instance of the <see cref="InvalidAccessModeException"/> class.</summary>
		/// <remarks>This constructor is needed for deserialization when remoting.</remarks>
		protected InvalidAccessModeException(SerializationInfo info, StreamingContext context) : base(info, context) { }

		#endregion
	}
	#endregion
}
