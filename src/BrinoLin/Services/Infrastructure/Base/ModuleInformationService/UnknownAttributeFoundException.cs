namespace BrinoLin.Services.Infrastructure.Base.ModuleInformationService
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Exception is thrown if an unknown attribute is requested by <see cref="IModuleInformationService.GetModuleInformation"/> 
	/// call.
	/// </summary>
	[Serializable]
	public class UnknownAttributeFoundException : ModuleInformationException
	{
		#region Constants

		/// <summary>
		/// Used by the parameterless and the inner-exception-only constructors. The string
		/// overloads replace it entirely, so a custom message drops this wording.
		/// </summary>
		private const string ExceptionMessage = "The requested module attribute is not found.";

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		public UnknownAttributeFoundException() : base(ExceptionMessage)
		{
		}

		/// <summary>
		/// Constructor with inner exception.
		/// </summary>
		/// <param name="innerException">the inner exception</param>
		public UnknownAttributeFoundException(Exception innerException) : base(ExceptionMessage, innerException)
		{
		}

		/// <summary>
		/// Constructor with string variable.
		/// </summary>
		/// <param name="message">the message</param>
		public UnknownAttributeFoundException(string message) : base(message)
		{
		}

		/// <summary>
		/// Constructor with message and inner exception.
		/// </summary>
		/// <param name="message">the message</param>
		/// <param name="innerException">the inner exception</param>
		public UnknownAttributeFoundException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Constructor for serialization.
		/// </summary>
		/// <param name="info">holds data for serialization</param>
		/// <param name="context">holds serialization context</param>
		protected UnknownAttributeFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion
	}
}
