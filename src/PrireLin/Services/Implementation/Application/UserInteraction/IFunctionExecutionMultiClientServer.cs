using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;

namespace PrireLin.Services.Implementation.Application.UserInteraction
{
	/// <summary>
	/// Public interface for a concrete implementation of the service function execution.
	/// </summary>
	/// <remarks>
	/// The concrete server implementation can choose any type but may not combine them. For example the client implementation
	/// may have sequences and message processing callbacks.
	/// <list type="bullet">
	/// <item><description>SendResponse for immediate replying</description></item>
	/// <item><description>SendAsyncResponse to buffer one response</description></item>
	/// <item><description>SendErrorResponse if an internal error had happend</description></item>
	/// <item><description>
	/// Sequences for operations that require a more sophisticated asynchronous communication with multi-threading just pass in a method
	/// marked with the CoDIA.Sequence attribute to your implementing MultiClientServer instance.
	/// </description></item>
	/// </list>
	/// </remarks>
	public interface IFunctionExecutionMultiClientServer
	{
		/// <summary>
		/// Cancels the running function instance given by functionHandle; requestId is the client's
		/// identifier for this request.
		/// </summary>
		void Sequence_CancelRequest(SequenceContext context, IFunctionExecutionClient client, int requestId, FunctionInstanceHandle functionHandle);
		/// <summary>
		/// Starts the identified function with the given parameters; a handle from this call can
		/// then be passed to Sequence_CancelRequest.
		/// </summary>
		void Sequence_InvokeFunctionRequest(SequenceContext context, IFunctionExecutionClient client, int requestId, FunctionIdentifier functionIdentifier, FunctionParameters parameters);
	}
}
