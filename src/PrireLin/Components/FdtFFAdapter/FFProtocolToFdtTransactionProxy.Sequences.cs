using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Application.Communication;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using PrireLin.Services.Application.Communication.TransactionManagementService;
using PrireLin.Components.FdtFFAdapter.ProtocolSpecific;

namespace PrireLin.Components.FdtFFAdapter
{
	/// <summary>
	/// The rest of FFProtocolToFdtTransactionProxy: its open and close sequences (the connect and
	/// disconnect documents to the parent's channel, as the base carries them out) and the FMS
	/// communication reference an FMS initiate answer gives the connection.
	/// </summary>
	public partial class FFProtocolToFdtTransactionProxy
	{
		private void Sequence_OpenConnectionRequest_Impl_4E8A6909(SequenceContext context, int requesterRequestId, int clientRef, string name, OpenRequestParameters parameters)
		{
			Step_OpenConnectionRequest(context, requesterRequestId, clientRef, name, parameters);
		}

		private void Sequence_CloseConnectionRequest_Impl_306AD298(SequenceContext context, int requesterRequestId, ConnectionHandle handle, CloseRequestParameters parameters)
		{
			if (context.ExecutionPosition == 0)
				_handleToFmsCommReference.Remove(handle);
			Step_CloseConnectionRequest(context, requesterRequestId, handle, parameters);
		}

		protected override void OnTransactionsResponse(ConnectionHandle handle, TransactionResponseBase[] responses)
		{
			foreach (TransactionResponseBase response in responses ?? new TransactionResponseBase[0])
				if (response is FFFmsInitiateResponse)
					_handleToFmsCommReference[handle] = ((FFFmsInitiateResponse)response).FmsCommReference;
		}
	}
}
