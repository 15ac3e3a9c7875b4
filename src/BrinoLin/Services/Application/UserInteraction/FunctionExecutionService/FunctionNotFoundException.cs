using System;
using System.Runtime.Serialization;

namespace BrinoLin.Services.Application.UserInteraction.FunctionExecutionService
{
	#region FunctionNotFoundException

	/// <summary>
	/// represents the exception which is thrown
	/// when a specified function cannot be found.
	/// </summary>
	[Serializable]
	public class FunctionNotFoundException : FunctionExecutionException
	{
		#region private constants

		/// <summary>exception message</summary>
		private const string ExceptionMessage = "The specified function is not found.";

		#endregion

		#region construction

		/// <summary>
		/// constructs a new exception for a specified function not found
		/// </summary>
		public FunctionNotFoundException()
			: base(ExceptionMessage)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function not found
		/// </summary>
		public FunctionNotFoundException(Exception innerException)
			: base(ExceptionMessage, innerException)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function not found
		/// </summary>
		/// <param name="message">the exception message</param>
		public FunctionNotFoundException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function not found
		/// </summary>
		/// <param name="message">the exception message</param>
		/// <param name="innerException">the root cause</param>
		public FunctionNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// constructs a new exception for a specified function not found
		/// </summary>
		/// <param name="info">Serialized objectdata</param>
		/// <param name="context">Serializatoincontext</param>
		protected FunctionNotFoundException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}

		#endregion
	}

	#endregion
}
