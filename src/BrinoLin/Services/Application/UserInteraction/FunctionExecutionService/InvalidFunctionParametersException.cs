using System;
using System.Runtime.Serialization;

namespace BrinoLin.Services.Application.UserInteraction.FunctionExecutionService
{
	#region InvalidFunctionParametersException

	/// <summary>
	/// represents the exception which is thrown
	/// when the function parameters are invalid.
	/// </summary>
	[Serializable]
	public class InvalidFunctionParametersException : FunctionExecutionException
	{
		#region private constants

		/// <summary>exception message</summary>
		private const string ExceptionMessage = "The server cannot interpret specified function parameters.";

		#endregion

		#region construction

		/// <summary>
		/// constructs a new exception for a specified function parameters error.
		/// </summary>
		public InvalidFunctionParametersException()
			: base(ExceptionMessage)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function parameters error.
		/// </summary>
		public InvalidFunctionParametersException(Exception innerException)
			: base(ExceptionMessage, innerException)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function parameters error.
		/// </summary>
		/// <param name="message">the exception message</param>
		public InvalidFunctionParametersException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function parameters error.
		/// </summary>
		/// <param name="message">the exception message</param>
		/// <param name="innerException">the root cause</param>
		public InvalidFunctionParametersException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function parameters error.
		/// </summary>
		/// <param name="info">Serialized objectdata</param>
		/// <param name="context">Serializatoincontext</param>
		protected InvalidFunctionParametersException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}

		#endregion
	}

	#endregion
}
