using System;
using System.Runtime.Serialization;

using BrinoLin.Infrastructure.Exceptions.ApplicationModule;

namespace BrinoLin.Services.Application.UserInteraction.FunctionExecutionService
{

	#region FunctionExecutionException

	/// <summary>
	/// represents all exceptions which are derived from the function execution exception.
	/// </summary>
	/// <remarks>http://www.c-sharpcorner.com/Code/2004/Aug/CustomExceptions.asp</remarks>
	[Serializable]
	public abstract class FunctionExecutionException : BaseServicesException
	{
		#region construction

		/// <summary>
		/// constructs a new instance
		/// </summary>
		/// <param name="message">the exception message</param>
		protected FunctionExecutionException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// constructs a new instance
		/// </summary>
		/// <param name="message">the exception message</param>
		/// <param name="innerException">the root cause</param>
		protected FunctionExecutionException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// constructs a new instance
		/// </summary>
		/// <param name="info">the serialized informations</param>
		/// <param name="context">the context</param>
		protected FunctionExecutionException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}

		#endregion
	}
	#endregion
}
