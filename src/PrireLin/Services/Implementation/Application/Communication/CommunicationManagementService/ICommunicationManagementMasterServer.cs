using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace PrireLin.Services.Implementation.Application.Communication.CommunicationManagementService
{
	/// <summary>
	/// Public interface for a concrete implementation of the generic service communication management.
	/// The concrete server implementation can choose any type but may not combine them. For example the client implementation may have sequences and message
	/// processing callbacks.
	/// - SendResponse for immediate replying
	/// - SendAsyncResponse to buffer one response
	/// - SendErrorResponse if an internal error had happend
	///
	/// - Sequences
	///   For operations that require a more sophisticated ansynchronous communication with multi-threading just pass in a method marked with the
	///   CoDIA.Sequence attribute to your implementing MultiClientServer instance.
	/// </summary>
	public interface ICommunicationManagementMasterServer
	{
		/// <summary>
		/// Registers a client under its sequence domain; the sequences below expect a client passed
		/// to them to be registered here first.
		/// </summary>
		void AddClient(string clientSequenceDomain, ICommunicationManagementClient client);
		/// <summary>
		/// Unregisters a client added by AddClient.
		/// </summary>
		void RemoveClient(ICommunicationManagementClient client);

        /// <summary>
        /// clientReference comes from the client and is its own key for correlating the connection
        /// it gets back.
        /// </summary>
        [Sequence]
        void Sequence_OpenConnectionRequest(SequenceContext context, ICommunicationManagementClient client, int clientReference, string connectionName, OpenRequestParameters parameters);

        /// <summary>
        /// Closes the connection given by the handle, applying the given close parameters.
        /// </summary>
        [Sequence]
        void Sequence_CloseConnectionRequest(SequenceContext context, ICommunicationManagementClient client, BrinoLin.Services.Application.Communication.ConnectionHandle handle, CloseRequestParameters parameters);

        /// <summary>
        /// Aborts the connection without going through the normal close path.
        /// </summary>
        [Sequence]
        void Sequence_AbortConnectionRequest(SequenceContext context, ICommunicationManagementClient client, BrinoLin.Services.Application.Communication.ConnectionHandle handle, AbortRequestParameters parameters);
	}
}
