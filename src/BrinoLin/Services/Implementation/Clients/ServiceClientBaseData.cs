namespace BrinoLin.Services.Implementation.Clients
{
	#region using Statements

	using BrinoLin.Infrastructure.AsynchronousExecution;
	using BrinoLin.Infrastructure.Exceptions;

	#endregion

	/// <summary>
	/// Base class for service responses.
	/// </summary>
	/// <remarks>
	/// Forces response to have a request identifier, and a result code.
	/// </remarks>
	public class ServiceClientBaseData : AsyncResult
	{
		#region Constructors and Destructor

		/// <summary>
		/// No response data is passed, so ResponseParameters is empty. A null result becomes
		/// CoDIAException.Success.
		/// </summary>
		public ServiceClientBaseData(int requestId, CoDIAException result) : base(requestId, result)
		{
		}

		#endregion
	}
}
