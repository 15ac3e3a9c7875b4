using System;
using System.Runtime.Serialization;

namespace BrinoLin.Services.Application.UserInteraction.FunctionExecutionService
{

	#region FunctionExecutionCanceledException

	/// <summary>
	/// represents the exception which is thrown
	/// when the function execution is canceled.
	/// </summary>
	[Serializable]
	public class FunctionExecutionCanceledException : FunctionExecutionException
	{
		#region private constants

		/// <summary>exception message</summary>
		private const string ExceptionMessage = "The function execution is canceled.";

		#endregion

		#region construction

		/// <summary>
		/// constructs a new exception for a specified function execution error.
		/// </summary>
		public FunctionExecutionCanceledException()
			: base(ExceptionMessage)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function execution error.
		/// </summary>
		public FunctionExecutionCanceledException(Exception innerException)
			: base(ExceptionMessage, innerException)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function execution error.
		/// </summary>
		/// <param name="message">the exception message</param>
		public FunctionExecutionCanceledException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function execution error.
		/// </summary>
		/// <param name="message">the exception message</param>
		/// <param name="innerException">the root cause</param>
		public FunctionExecutionCanceledException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function execution error.
		/// </summary>
		/// <param name="info">Serialized objectdata</param>
		/// <param name="context">Serializatoincontext</param>
		protected FunctionExecutionCanceledException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}

		#endregion
	}

	#endregion
}
