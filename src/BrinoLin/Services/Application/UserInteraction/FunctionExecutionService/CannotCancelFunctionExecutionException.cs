using System;
using System.Runtime.Serialization;

namespace BrinoLin.Services.Application.UserInteraction.FunctionExecutionService
{

	#region CannotCancelFunctionExecutionException

	/// <summary>
	/// represents the exception which is thrown
	/// when the function execution cannot be canceled.
	/// </summary>
	[Serializable]
	public class CannotCancelFunctionExecutionException : FunctionExecutionException
	{
		#region private constants

		/// <summary>exception message</summary>
		private const string ExceptionMessage = "The function execution cannot be canceled.";

		#endregion

		#region construction

		/// <summary>
		/// constructs a new exception for a specified function execution error.
		/// </summary>
		public CannotCancelFunctionExecutionException()
			: base(ExceptionMessage)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function execution error.
		/// </summary>
		public CannotCancelFunctionExecutionException(Exception innerException)
			: base(ExceptionMessage, innerException)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function execution error.
		/// </summary>
		/// <param name="message">the exception message</param>
		public CannotCancelFunctionExecutionException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function execution error.
		/// </summary>
		/// <param name="message">the exception message</param>
		/// <param name="innerException">the root cause</param>
		public CannotCancelFunctionExecutionException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function execution error.
		/// </summary>
		/// <param name="info">Serialized objectdata</param>
		/// <param name="context">Serializatoincontext</param>
		protected CannotCancelFunctionExecutionException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}

		#endregion
	}

	#endregion
}
