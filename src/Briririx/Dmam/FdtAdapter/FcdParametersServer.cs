/*
 * Serves the module's private parameters. A get request builds FcdDmamParameters from the
 * dataset's Uuid and Tag and answers at once. A set request runs as a resumable co-routine that
 * locks the dataset through the data-synchronization server, writes the new identifier, updates
 * the device model through the main port, reports the change, unlocks, and answers the client with
 * the resulting response code. SetClient is needed before either request, and SetDataSyncServer as
 * well before a set request.
 */
using System;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService;

namespace Briririx.Dmam.FdtAdapter
{
	public class FcdParametersServer : BrinoLin.Services.Implementation.ServiceBase , Briririx.Services.Application.Topology.IFcdParametersServer
	{
		/// <summary>
		/// Domain in which each set request's sequence context is created.
		/// </summary>
		private string _sequenceDomain;
		private Briririx.Services.Application.Topology.IFcdParametersClient _client;
		private DmamFdtParametersAdapterDataset _dataset;
		private StaticMainPort _mainPort;
		private BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer _dataSync;

		public FcdParametersServer(string sequenceDomain, DmamFdtParametersAdapterDataset dataset, StaticMainPort mainPort)
		{
			_sequenceDomain = sequenceDomain;
			_dataset = dataset;
			_mainPort = mainPort;
		}

		public void SetClient(Briririx.Services.Application.Topology.IFcdParametersClient client)
		{
			_client = client;
		}
		public void SetDataSyncServer(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer server)
		{
			_dataSync = server;
			
		}
		#region IFcdParametersServer Members

		void Briririx.Services.Application.Topology.IFcdParametersServer.GetPrivateParametersRequest(int requestId)
		{
			BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, this._client);

			// A null or empty Uuid yields Guid.Empty; any other text must be in a GUID format, or
			// the Guid constructor throws.
			Guid guid = Guid.Empty;
			if (_dataset.Uuid.Value != null && _dataset.Uuid.Value.Length > 0)
				guid = new Guid(_dataset.Uuid.Value);

			Briririx.Services.Application.Topology.FcdDtmParameters parameters =
				new Briririx.Services.Application.Topology.FcdDmamParameters(guid, _dataset.Tag.Value);


			// The get path passes Success unconditionally.
			_client.GetPrivateParametersResponse(requestId, BrinoLin.Infrastructure.Exceptions.CoDIAException.Success , parameters);
		}

		void Briririx.Services.Application.Topology.IFcdParametersServer.SetPrivateParametersRequest(int requestId, Briririx.Services.Application.Topology.FcdDtmParameters parameters)
		{
			// Each set request starts with a new context in the server's sequence domain.
			Sequence_SetPrivateParametersRequest(new SequenceContext(this._sequenceDomain), requestId, parameters);	
		}

		#endregion

		/// <summary>
		/// Resumable sequence: position 0 locks the dataset, 1 takes the lock and writes the
		/// identifier and starts the model update, 2 unlocks, 3 answers the client.
		/// </summary>
		private void Sequence_SetPrivateParametersRequest_Impl(SequenceContext context, int requestId, Briririx.Services.Application.Topology.FcdDtmParameters parameters)
		{
			// Positions outside 0 to 3 mean the sequence was resumed before its start or after its
			// end.
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			if (context.ExecutionPosition > 3)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			switch (context.ExecutionPosition)
			{
				case 0:
					BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, this._client);
					BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, this._dataSync);
					BrinoLin.Infrastructure.DesignByContract.DbC.RequireParameterNotNull(this, context);
					BrinoLin.Infrastructure.DesignByContract.DbC.RequireParameterNotNull(this, parameters);

					// The dataset is locked before any field changes; the response is checked once
					// it has arrived.
					_dataSync.LockDatasetRequest(context.RequestIdentifier);
					// When WaitForResponse returns true the method exits and is re-entered later
					// at position 1; otherwise execution falls straight into case 1 with
					// BreakAfterYield set.
					context.Yield();
					if (context.WaitForResponse(1))
						return;
					context.BreakAfterYield = true;
					goto case 1;
				case 1:
					BrinoLin.Infrastructure.DesignByContract.DbC.AssertResponseSuccess(this, context);
					BrinoLin.Infrastructure.DesignByContract.DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));

					Briririx.Services.Application.Topology.FcdDmamParameters dmamParameters =
						parameters as Briririx.Services.Application.Topology.FcdDmamParameters;
					// Only the FcdDmamParameters subtype is accepted, and this check runs after
					// the lock has been granted.
					BrinoLin.Infrastructure.DesignByContract.DbC.Require(this, dmamParameters != null, "parameters.Parameters are no FcdDmamParameters");

					// Only the identifier is taken from the parameters; the dataset's Tag is left
					// as it was.
					_dataset.Uuid.Value = dmamParameters.Uuid.ToString();
					// The transaction is finished before the device model update starts.
					_dataset.ToplevelTreenode.TransactionFinished();

					// The model update runs as a child sequence, and the wait lets it finish before
					// parameters are reported changed.
					_mainPort.Sequence_UpdateDeviceModel(context.NewChild(), null);
					context.Yield();
					if (context.WaitForResponse(2))
						return;
					context.BreakAfterYield = true;
					goto case 2;
				case 2:
					// Raised only once the child model update has completed.
					_mainPort.OnParametersChanged();

					_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
					context.Yield();
					if (context.WaitForResponse(3))
						return;
					context.BreakAfterYield = true;
					goto case 3;
				case 3:
					BrinoLin.Infrastructure.DesignByContract.DbC.AssertResponseSuccess(this, context);
					BrinoLin.Infrastructure.DesignByContract.DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));

					// The code passed to the client is the context's execution result, checked
					// just above as the unlock response.
					_client.SetPrivateParametersResponse(requestId, context.ExecutionResult.Result.ResponseCode);
					context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
					return;
			}
		}

		/// <summary>
		/// Co-routine entry point that unpacks the boxed request id and parameters in the order the
		/// starter packed them.
		/// </summary>
		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		private void Sequence_SetPrivateParametersRequest_Proxy(SequenceContext context)
		{
			object[] sequenceParameters = context.SequenceParameters;
			Sequence_SetPrivateParametersRequest_Impl(context, (int)sequenceParameters[0], (Briririx.Services.Application.Topology.FcdDtmParameters)sequenceParameters[1]);
		}

		private void Sequence_SetPrivateParametersRequest(SequenceContext context, int requestId, Briririx.Services.Application.Topology.FcdDtmParameters parameters)
		{
			// A null context is replaced by a default one, though the only shown caller passes its
			// own.
			if (context == null)
				context = new SequenceContext();
			// The proxy is set as the sequence function, so CoRoutine can resume the sequence from
			// the stored parameter array.
			context.ContextInformation.SequenceFunction = Sequence_SetPrivateParametersRequest_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { requestId, parameters });
		}
	}
}
