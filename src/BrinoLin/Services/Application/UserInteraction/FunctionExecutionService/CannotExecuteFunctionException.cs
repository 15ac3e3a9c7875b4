using System;
using System.Runtime.Serialization;

namespace BrinoLin.Services.Application.UserInteraction.FunctionExecutionService
{

	#region CannotExecuteFunctionException

	/// <summary>
	/// represents the exception which is thrown
	/// when the function cannot be executed.
	/// </summary>
	[Serializable]
	public class CannotExecuteFunctionException : FunctionExecutionException
	{
		#region private constants

		/// <summary>exception message</summary>
		private const string ExceptionMessage = "Cannot execute the specified function.";

		#endregion

		#region construction

		/// <summary>
		/// constructs a new exception for a specified function execution error.
		/// </summary>
		public CannotExecuteFunctionException()
			: base(ExceptionMessage)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function execution error.
		/// </summary>
		public CannotExecuteFunctionException(Exception innerException)
			: base(ExceptionMessage, innerException)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function execution error.
		/// </summary>
		/// <param name="message">the exception message</param>
		public CannotExecuteFunctionException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function execution error.
		/// </summary>
		/// <param name="message">the exception message</param>
		/// <param name="innerException">the root cause</param>
		public CannotExecuteFunctionException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function execution error.
		/// </summary>
		/// <param name="info">Serialized objectdata</param>
		/// <param name="context">Serializatoincontext</param>
		protected CannotExecuteFunctionException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}

		#endregion
	}

	#endregion
}
