namespace BrinoLin.Services.Infrastructure.Base.ModuleInformationService
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Exception is thrown if an unknown module name is given to the <see cref="IModuleInformationService.GetModuleInformation">GetModuleInformation</see> function.
	/// </summary>
	[Serializable]
	public class UnknownModuleException : ModuleInformationException
	{
		#region Constants

		/// <summary>
		/// Used by the parameterless and the inner-exception-only constructors. The string
		/// overloads replace it entirely, so a custom message drops this wording.
		/// </summary>
		private const string ExceptionMessage = "The specified module is not found.";

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		public UnknownModuleException() : base(ExceptionMessage)
		{
		}

		/// <summary>
		/// Constructor with inner exception.
		/// </summary>
		/// <param name="innerException">the inner exception</param>
		public UnknownModuleException(Exception innerException) : base(ExceptionMessage, innerException)
		{
		}

		/// <summary>
		/// Constructor with message string.
		/// </summary>
		/// <param name="message">the message</param>
		public UnknownModuleException(string message) : base(message)
		{
		}

		/// <summary>
		/// Constructor with message and inner exception.
		/// </summary>
		/// <param name="message">the message</param>
		/// <param name="innerException">the inner exception</param>
		public UnknownModuleException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Constructor for serialization.
		/// </summary>
		/// <param name="info">holds data for serialization</param>
		/// <param name="context">holds serialization context</param>
		protected UnknownModuleException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		#endregion
	}
}
