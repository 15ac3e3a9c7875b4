using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
using Briririx.Services.Application.Topology;
using Briririx.Services.Implementation.Application.Topology;
using PrireLin.Services.Extensions.Fdt.Helper;
using PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution;
using Briririx.Shared.FdtTopologyAdapter;

namespace Briririx.Shared.FdtTopologyAdapter
{
	/// <summary>
	/// Object that contains the sequences to handle a profile's branched topology
	/// arising from 'private' channels - that is: independent topology trees that
	/// are referenced by a primary parent tree using a parameter of the proxy channel.
	/// </summary>
	/// <remarks>
	/// <para>
	/// This object manages its own DataSync calls - the dataset is locked at the start
	/// of each sequence and unlocked before the response is sent to the client.
	/// </para>
	/// </remarks>
	public abstract class FcdParentServerBase : ServiceBase, IFcdParentServer
	{
		/// <summary>
		/// New object
		/// </summary>
		/// <param name="sequenceDomain">Friendly name of the sequence scheduler</param>
		/// <param name="uuid2DtmReference">Reference cache that stores all UUIDs for the
		/// 'private' channels created by this object.</param>
		/// <param name="supportGetSetChildParameters">Flag to indicate if the requests for
		/// the children and their private parameters are supported.</param>
		/// <param name="supportGrandChildren">Flag to indicate if any parent UUID from the client
		/// should be dereferenced to the UUID's DTM and the request passed on to it.</param>
		/// <exception cref="DesignByContractException">thrown when <paramref name="uuid2DtmReference"/> is <b>null</b>.</exception>
		protected FcdParentServerBase(string sequenceDomain, IUuid2DtmReferenceCache uuid2DtmReference, bool supportGetSetChildParameters, bool supportGrandChildren)
		{
			// The cache is the only dependency passed to the constructor. The other servers arrive
			// through setters and are checked in each method that uses them.
			DbC.RequireParameterNotNull(this, uuid2DtmReference);

			_sequenceDomain = sequenceDomain;
			_uuid2DtmReference = uuid2DtmReference;
			_supportGetSetChildParameters = supportGetSetChildParameters;
			_supportGrandChildren = supportGrandChildren;
		}

		/// <summary>
		/// Assigns the FCD client to send data changed events to.
		/// </summary>
		/// <param name="client">New FCD client</param>
		/// <exception cref="DesignByContractException">when <paramref name="client"/> is <b>null</b>.</exception>
		public void SetClient(IFcdParentClient client)
		{
			DbC.RequireParameterNotNull(this, client);

			// Setup own FCD client for proxy communication
			_client = client;
		}

		/// <summary>
		/// Assigns the server for the DataSyncService.
		/// </summary>
		/// <param name="dataSync">New IDataSynchronizationServer</param>
		/// <exception cref="DesignByContractException">when <paramref name="dataSync"/> is <b>null</b>.</exception>
		public void SetDataSyncServer(IDataSynchronizationServer dataSync)
		{
			DbC.RequireParameterNotNull(this, dataSync);

			_dataSync = dataSync;
		}

		/// <summary>
		/// Assigns the server for the ITopologyManagementService service.
		/// </summary>
		/// <param name="topologyManagementServer">New ITopologyManagementServer</param>
		/// <exception cref="DesignByContractException">when <paramref name="topologyManagementServer"/> is <b>null</b>.</exception>
		public void SetTopologyManagementServer(ITopologyManagementServer topologyManagementServer)
		{
			DbC.RequireParameterNotNull(this, topologyManagementServer);

			_topologyManagementServer = topologyManagementServer;

			// Setting a new topology server also replaces the factory, so proxies always go
			// through the current server.
			_directClientFactory = new DirectClientFactory(_sequenceDomain, topologyManagementServer);
			// The assembly holding FcdDtmParameters is registered so that parameter objects can
			// cross the direct proxies.
			_directClientFactory.RegisterAssemblyForSerialization(typeof(FcdDtmParameters).Assembly);
		}

		public void SetOwnTopologyEventsServer(TopologyEventsServerBase topologyEventsServer)
		{
			DbC.RequireParameterNotNull(this, topologyEventsServer);

			// CreateChild requires this server, and it must be set before children are added.
			_myownTopologyEventsServer = topologyEventsServer;
		}

		/// <summary>
		/// Checks if <paramref name="childType"/> is supported.
		/// </summary>
		/// <param name="childType">Child type to test</param>
		/// <returns>A flag that indicates if <paramref name="childType" /> is supported.</returns>
		protected abstract bool IsChildTypeSupported(EnumFcdChildDescription childType);

		/// <summary>
		/// Handles the change of a newly created child's private parameters.
		/// </summary>
		/// <param name="context">Threading context to use</param>
		/// <param name="oldUuid">UUID the child had before its parameters were set</param>
		/// <param name="newParameters">Parameters that were set on the child</param>
		[Sequence]
		protected abstract void Sequence_ExecutePrivateParametersChanged(SequenceContext context, Guid oldUuid, FcdDtmParameters newParameters);

		/// <summary>
		/// Gets the TopologyManagementServer object.
		/// </summary>
		protected ITopologyManagementServer TopologyManagementServer
		{
			get
			{
				return _topologyManagementServer;
			}
		}

		/// <summary>
		/// Gets the DataSyncServer object.
		/// </summary>
		protected IDataSynchronizationServer DataSyncServer
		{
			get
			{
				return _dataSync;
			}
		}

		/// <summary>
		/// Gets a factory object for generating direct execution FDT services.
		/// </summary>
		protected DirectClientFactory DirectClientFactory
		{
			get
			{
				return _directClientFactory;
			}
		}

		#region Handle '2nd stage' for missing Children and the FcdParent 3rd stage

		/// <summary>
		/// This server will create a fake parent for the FCD client.
		/// The 'parent' DTM reference will be obtained from the primary FCD server. If there
		/// is no parent, the 'parent' DTM reference.
		/// Then the channels belonging to the 'parent' will be opened and a
		/// GetChildren command will be made. A filter will be applied so that only the
		/// ChildDtm and its associated Parameters are obtained. The resulting parameter
		/// is then parsed for the FDT child type. The channels are then closed.
		/// </summary>
		/// <param name="context">Threading context to use</param>
		/// <param name="requestId">Identifier for request</param>
#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		private void Sequence_GetChildren(SequenceContext context, int requestId)
		{
			EnumFcdChildDescription[] childTypes = null;
			CoDIAException exception = null;
			NestedCallHandle nestedCallHandle = null;
			DtmChannel channel = null;
			TopologyManagementClientData.GetChildDtmsResponse response = null;
			IFcdParametersServer paramSvc;
			int i;
			FcdParametersClientData.GetPrivateParametersResponse paramResponse;
			TopologyManagementClientData.AllocateDtmInstanceResponse dtm;
			DbC.RequireMemberNotNull(this, _topologyManagementServer);

			// No children at this level, so no use in reporting these channels
			childTypes = null;

			// 'parent' node's DTM in special case has no uuid, so allocate an independent one
			nestedCallHandle = GetIndependentNestedCallHandle();
			// Every sequence locks the dataset before touching the topology. A lock failure jumps
			// to Done, past the unlock, because nothing is held.
			_dataSync.LockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(1)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Done;

			// Initialize the UUID cache
			_uuid2DtmReference.Sequence_Initialize(context.NewChild(), nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(2)) return;

			// Get the single channel for the FDT topology
			Sequence_GetFirstChannelCached(context.NewChild(), nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(3)) return;
			// If there are no channels, there is nothing to do in this object
			exception = context.ExecutionResult.Result.ResponseCode;
			// If no channel can be obtained, the dataset is unlocked and the channel error is
			// reported, with a null list.
			if (!exception.IsSuccess()) goto Error;
			// Get the child DTMs of the 'parent' DTM's channel
			channel = context.ExecutionResult.Result.ToObject() as DtmChannel;
			DbC.RequireParameterNotNull(this, channel);
			_topologyManagementServer.GetChildDtmsRequest(context.RequestIdentifier, nestedCallHandle, channel);
			context.Yield();
			if (context.WaitForResponse(4)) return;
			DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetChildDtmsResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Error;
			// Construct the list of child types by parsing the child's fcdDtmParams.
			response = context.ExecutionResult.Result as TopologyManagementClientData.GetChildDtmsResponse;
			// The result has one slot per child DTM, in channel order. Zero children give an empty
			// array, not null.
			childTypes = new EnumFcdChildDescription[response.ChildDtms.Length];
			for (i = 0; i < childTypes.Length; i++)
			{
				// Allocate the child DTM's instance
				_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, response.ChildDtms[i]);
				context.Yield();
				if (context.WaitForResponse(5)) return;
				DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
				exception = context.ExecutionResult.Result.ResponseCode;
				// If allocation fails, this slot keeps the enum default and the loop moves on. The
				// reported exception is the code of the last allocation attempt, because each
				// iteration overwrites it.
				if (!exception.IsSuccess()) continue;

				dtm = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
				paramSvc = CreateDirectFcdParametersServerProxy(dtm.DtmInstance, nestedCallHandle);
				paramSvc.GetPrivateParametersRequest(context.RequestIdentifier);
				context.Yield();
				if (context.WaitForResponse(6)) return;
				DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.GetPrivateParametersResponse));
				// A failed parameter read is only logged. The type is still read from the
				// response.
				DbC.WarnIfNotSuccess(this, context, "GetPrivateParametersRequest");
				paramResponse = context.ExecutionResult.Result as FcdParametersClientData.GetPrivateParametersResponse;
				childTypes[i] = paramResponse.Parameters.ChildType;

				// Each child instance is released inside the loop, so at most one child instance
				// is held at a time.
				_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, dtm.DtmInstance);
				context.Yield();
				if (context.WaitForResponse(7)) return;
				DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
				DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
			}

		// Both the success path and every jump to Error pass through the unlock, so the lock is
		// released before the client receives the answer.
		Error:	// unlock the dataset
			_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(8)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
			// An unlock failure is asserted, not merged into the exception sent to the client.
			DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
		Done:
			_client.GetChildrenResponse(requestId, exception, childTypes);
		}
#endif

		// Sequence_GetChildren above is the co-routine compiler's input form; it runs in this step
		// form (position n resumes after the n-th wait of the input form).
		private sealed class GetChildrenLocals
		{
			public EnumFcdChildDescription[] childTypes;
			public CoDIAException exception;
			public NestedCallHandle nestedCallHandle;
			public TopologyManagementClientData.GetChildDtmsResponse response;
			public TopologyManagementClientData.AllocateDtmInstanceResponse dtm;
			public int i;
		}

		private void Sequence_GetChildren(SequenceContext context, int requestId)
		{
			context.ContextInformation.SequenceFunction = Sequence_GetChildren_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { requestId });
		}

		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		[SynchronousExecutionAllowed]
		private void Sequence_GetChildren_Proxy(SequenceContext context)
		{
			Sequence_GetChildren_Impl(context, (int)context.SequenceParameters[0]);
		}

		private void Sequence_GetChildren_Impl(SequenceContext context, int requestId)
		{
			GetChildrenLocals locals;
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 8)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			int step = context.ExecutionPosition;
			locals = step == 0 ? new GetChildrenLocals() : (GetChildrenLocals)context.PopObject();
			while (true)
			{
				int wait;
				switch (step)
				{
					case 0:
						DbC.RequireMemberNotNull(this, _topologyManagementServer);
						locals.nestedCallHandle = GetIndependentNestedCallHandle();
						_dataSync.LockDatasetRequest(context.RequestIdentifier);
						wait = 1;
						break;
					case 1:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 9; continue; }
						_uuid2DtmReference.Sequence_Initialize(context.NewChild(), locals.nestedCallHandle);
						wait = 2;
						break;
					case 2:
						Sequence_GetFirstChannelCached(context.NewChild(), locals.nestedCallHandle);
						wait = 3;
						break;
					case 3:
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 10; continue; }
						DtmChannel channel = context.ExecutionResult.Result.ToObject() as DtmChannel;
						DbC.RequireParameterNotNull(this, channel);
						_topologyManagementServer.GetChildDtmsRequest(context.RequestIdentifier, locals.nestedCallHandle, channel);
						wait = 4;
						break;
					case 4:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetChildDtmsResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 10; continue; }
						locals.response = context.ExecutionResult.Result as TopologyManagementClientData.GetChildDtmsResponse;
						locals.childTypes = new EnumFcdChildDescription[locals.response.ChildDtms.Length];
						locals.i = 0;
						step = 11;
						continue;
					case 11:
						// the next child, else unlock
						if (locals.i >= locals.childTypes.Length) { step = 10; continue; }
						_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, locals.response.ChildDtms[locals.i]);
						wait = 5;
						break;
					case 5:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { locals.i++; step = 11; continue; }
						locals.dtm = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
						IFcdParametersServer paramSvc = CreateDirectFcdParametersServerProxy(locals.dtm.DtmInstance, locals.nestedCallHandle);
						paramSvc.GetPrivateParametersRequest(context.RequestIdentifier);
						wait = 6;
						break;
					case 6:
						DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.GetPrivateParametersResponse));
						DbC.WarnIfNotSuccess(this, context, "GetPrivateParametersRequest");
						FcdParametersClientData.GetPrivateParametersResponse paramResponse = context.ExecutionResult.Result as FcdParametersClientData.GetPrivateParametersResponse;
						locals.childTypes[locals.i] = paramResponse.Parameters.ChildType;
						_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, locals.dtm.DtmInstance);
						wait = 7;
						break;
					case 7:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
						DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
						locals.i++;
						step = 11;
						continue;
					case 10:
						// Error: unlock the dataset
						_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
						wait = 8;
						break;
					case 8:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
						DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
						step = 9;
						continue;
					default:
						// Done
						_client.GetChildrenResponse(requestId, locals.exception, locals.childTypes);
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return;
				}
				context.Yield();
				if (context.WaitForResponse(wait))
				{
					context.PushObject(locals);
					context.SequenceParameters[0] = requestId;
					return;
				}
				context.BreakAfterYield = true;
				step = wait;
			}
		}

		/// <summary>
		/// This server will create a fake parent for the FCD client.
		/// The 'parent' DTM reference will be obtained from the primary FCD server. If there
		/// is no parent, the 'parent' DTM reference.
		/// Then the channels belonging to the 'parent' will be opened and a
		/// GetChildren command will be made. The private parameters of each
		/// child DTM are obtained. The channels are then closed.
		/// </summary>
		/// <param name="context">Threading context to use</param>
		/// <param name="requestId">Identifier for request</param>
#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		private void Sequence_GetChildPrivateParameters(SequenceContext context, int requestId)
		{
			FcdDtmParameters[] paramsList = null;
			CoDIAException exception = null;
			NestedCallHandle nestedCallHandle = null;
			DtmChannel channel = null;
			TopologyManagementClientData.GetChildDtmsResponse response = null;
			IFcdParametersServer paramSvc;
			int i;
			FcdParametersClientData.GetPrivateParametersResponse paramResponse;
			TopologyManagementClientData.AllocateDtmInstanceResponse dtm;
			DbC.RequireMemberNotNull(this, _topologyManagementServer);

			// No children at this level, so no use in reporting these channels
			paramsList = null;

			// 'parent' node's DTM in special case has no uuid, so allocate an independent one
			nestedCallHandle = GetIndependentNestedCallHandle();
			_dataSync.LockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(1)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Done;

			// Initialize the UUID cache
			_uuid2DtmReference.Sequence_Initialize(context.NewChild(), nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(2)) return;

			// Get the single channel for the FDT topology
			Sequence_GetFirstChannelCached(context.NewChild(), nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(3)) return;
			// If there are no channels, there is nothing to do in this object
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Error;
			// Get the child DTMs of the 'parent' DTM's channel
			channel = context.ExecutionResult.Result.ToObject() as DtmChannel;
			DbC.RequireParameterNotNull(this, channel);

			_topologyManagementServer.GetChildDtmsRequest(context.RequestIdentifier, nestedCallHandle, channel);
			context.Yield();
			if (context.WaitForResponse(4)) return;
			DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetChildDtmsResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Error;
			// Construct the list of the child's fcdDtmParams.
			response = context.ExecutionResult.Result as TopologyManagementClientData.GetChildDtmsResponse;
			// There is one slot per child in channel order. A child whose allocation fails leaves
			// a null entry in its slot.
			paramsList = new FcdDtmParameters[response.ChildDtms.Length];
			for (i = 0; i < paramsList.Length; i++)
			{
				// Allocate the child DTM's instance
				_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, response.ChildDtms[i]);
				context.Yield();
				if (context.WaitForResponse(5)) return;
				DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
				exception = context.ExecutionResult.Result.ResponseCode;
				if (!exception.IsSuccess()) continue;

				dtm = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
				paramSvc = CreateDirectFcdParametersServerProxy(dtm.DtmInstance, nestedCallHandle);
				paramSvc.GetPrivateParametersRequest(context.RequestIdentifier);
				context.Yield();
				if (context.WaitForResponse(6)) return;
				DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.GetPrivateParametersResponse));
				DbC.WarnIfNotSuccess(this, context, "GetPrivateParametersRequest");
				paramResponse = context.ExecutionResult.Result as FcdParametersClientData.GetPrivateParametersResponse;
				paramsList[i] = paramResponse.Parameters;

				_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, dtm.DtmInstance);
				context.Yield();
				if (context.WaitForResponse(7)) return;
				DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
				DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
			}

		Error:	// unlock the dataset
			_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(8)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
			DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
		Done:
			_client.GetChildPrivateParametersResponse(requestId, exception, paramsList);
		}
#endif

		// Sequence_GetChildPrivateParameters above is the co-routine compiler's input form; it runs
		// in this step form (position n resumes after the n-th wait of the input form).
		private sealed class GetChildPrivateParametersLocals
		{
			public FcdDtmParameters[] paramsList;
			public CoDIAException exception;
			public NestedCallHandle nestedCallHandle;
			public TopologyManagementClientData.GetChildDtmsResponse response;
			public TopologyManagementClientData.AllocateDtmInstanceResponse dtm;
			public int i;
		}

		private void Sequence_GetChildPrivateParameters(SequenceContext context, int requestId)
		{
			context.ContextInformation.SequenceFunction = Sequence_GetChildPrivateParameters_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { requestId });
		}

		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		[SynchronousExecutionAllowed]
		private void Sequence_GetChildPrivateParameters_Proxy(SequenceContext context)
		{
			Sequence_GetChildPrivateParameters_Impl(context, (int)context.SequenceParameters[0]);
		}

		private void Sequence_GetChildPrivateParameters_Impl(SequenceContext context, int requestId)
		{
			GetChildPrivateParametersLocals locals;
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 8)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			int step = context.ExecutionPosition;
			locals = step == 0 ? new GetChildPrivateParametersLocals() : (GetChildPrivateParametersLocals)context.PopObject();
			while (true)
			{
				int wait;
				switch (step)
				{
					case 0:
						DbC.RequireMemberNotNull(this, _topologyManagementServer);
						// 'parent' node's DTM in special case has no uuid, so allocate an independent one
						locals.nestedCallHandle = GetIndependentNestedCallHandle();
						_dataSync.LockDatasetRequest(context.RequestIdentifier);
						wait = 1;
						break;
					case 1:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 9; continue; }
						_uuid2DtmReference.Sequence_Initialize(context.NewChild(), locals.nestedCallHandle);
						wait = 2;
						break;
					case 2:
						Sequence_GetFirstChannelCached(context.NewChild(), locals.nestedCallHandle);
						wait = 3;
						break;
					case 3:
						// If there are no channels, there is nothing to do in this object
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 10; continue; }
						DtmChannel channel = context.ExecutionResult.Result.ToObject() as DtmChannel;
						DbC.RequireParameterNotNull(this, channel);
						_topologyManagementServer.GetChildDtmsRequest(context.RequestIdentifier, locals.nestedCallHandle, channel);
						wait = 4;
						break;
					case 4:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetChildDtmsResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 10; continue; }
						locals.response = context.ExecutionResult.Result as TopologyManagementClientData.GetChildDtmsResponse;
						// There is one slot per child in channel order. A child whose allocation fails
						// leaves a null entry in its slot.
						locals.paramsList = new FcdDtmParameters[locals.response.ChildDtms.Length];
						locals.i = 0;
						step = 11;
						continue;
					case 11:
						// the next child, else unlock
						if (locals.i >= locals.paramsList.Length) { step = 10; continue; }
						_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, locals.response.ChildDtms[locals.i]);
						wait = 5;
						break;
					case 5:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { locals.i++; step = 11; continue; }
						locals.dtm = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
						IFcdParametersServer paramSvc = CreateDirectFcdParametersServerProxy(locals.dtm.DtmInstance, locals.nestedCallHandle);
						paramSvc.GetPrivateParametersRequest(context.RequestIdentifier);
						wait = 6;
						break;
					case 6:
						DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.GetPrivateParametersResponse));
						DbC.WarnIfNotSuccess(this, context, "GetPrivateParametersRequest");
						FcdParametersClientData.GetPrivateParametersResponse paramResponse = context.ExecutionResult.Result as FcdParametersClientData.GetPrivateParametersResponse;
						locals.paramsList[locals.i] = paramResponse.Parameters;
						_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, locals.dtm.DtmInstance);
						wait = 7;
						break;
					case 7:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
						DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
						locals.i++;
						step = 11;
						continue;
					case 10:
						// Error: unlock the dataset
						_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
						wait = 8;
						break;
					case 8:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
						DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
						step = 9;
						continue;
					default:
						// Done
						_client.GetChildPrivateParametersResponse(requestId, locals.exception, locals.paramsList);
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return;
				}
				context.Yield();
				if (context.WaitForResponse(wait))
				{
					context.PushObject(locals);
					context.SequenceParameters[0] = requestId;
					return;
				}
				context.BreakAfterYield = true;
				step = wait;
			}
		}

		/// <summary>
		/// This sequence first obtains the fake 'parent' DTM's channel and its child DTMs.
		/// The number of child DTMs must match the number of <paramref name="childParameters"/>.
		/// Each child parameter's UUID is then related to the child DTM at the same position
		/// and the parameters are set as the child's private parameters.
		/// </summary>
		/// <param name="context">Threading context to use</param>
		/// <param name="requestId">Identifier for request</param>
		/// <param name="childParameters">Private parameters of the children</param>
#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		private void Sequence_SetChildPrivateParameters(SequenceContext context, int requestId, FcdDtmParameters[] childParameters)
		{
			CoDIAException exception = null;
			NestedCallHandle nestedCallHandle = null;
			DtmChannel channel = null;
			TopologyManagementClientData.GetChildDtmsResponse response = null;
			int i;
			TopologyManagementClientData.AllocateDtmInstanceResponse dtm;
			IFcdParametersServer paramSvc;
			DbC.RequireMemberNotNull(this, _topologyManagementServer);

			// 'parent' node's DTM in special case has no uuid, so allocate an independent one
			nestedCallHandle = GetIndependentNestedCallHandle();
			_dataSync.LockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(1)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Done;

			// Initialize the UUID cache
			_uuid2DtmReference.Sequence_Initialize(context.NewChild(), nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(2)) return;

			// Get the single channel for the FDT topology
			Sequence_GetFirstChannelCached(context.NewChild(), nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(3)) return;
			// If there are no channels, there is nothing to do in this object
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Error;
			
			channel = context.ExecutionResult.Result.ToObject() as DtmChannel;
			DbC.RequireParameterNotNull(this, channel);
			_topologyManagementServer.GetChildDtmsRequest(context.RequestIdentifier, nestedCallHandle, channel);
			context.Yield();
			if (context.WaitForResponse(4)) return;
			DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetChildDtmsResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Error;

			response = context.ExecutionResult.Result as TopologyManagementClientData.GetChildDtmsResponse;
			// Children and parameters are paired by position, so the counts must match. For
			// example, 3 child DTMs and 2 parameter sets give an error and nothing is set.
			if (response.ChildDtms.Length != childParameters.Length)
			{
				exception = new CoDIAException("Number of childParameters does not match number of actual child DTMs");
				goto Error;
			}

			// Relate and set the private parameters of each child
			for (i = 0; i < childParameters.Length; i++)
			{
				// relate the software UUID to the software instance (for next channel stage protocol pass)
				((IUuid2DtmReferenceTable)_uuid2DtmReference)[childParameters[i].Uuid] = response.ChildDtms[i];


				// Allocate the child DTM's instance
				_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, response.ChildDtms[i]);
				context.Yield();
				if (context.WaitForResponse(5)) return;
				DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
				exception = context.ExecutionResult.Result.ResponseCode;
				// An allocation failure skips this child and continues with the next one. The
				// reported exception is the last allocation result.
				if (!exception.IsSuccess()) continue;

				dtm = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
				paramSvc = CreateDirectFcdParametersServerProxy(dtm.DtmInstance, nestedCallHandle);
				paramSvc.SetPrivateParametersRequest(context.RequestIdentifier, childParameters[i]);
				context.Yield();
				if (context.WaitForResponse(6)) return;
				DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.SetPrivateParametersResponse));
				// A failed set on one child is only logged and does not stop the others.
				DbC.WarnIfNotSuccess(this, context, "SetPrivateParametersRequest");

				_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, dtm.DtmInstance);
				context.Yield();
				if (context.WaitForResponse(7)) return;
				DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
				DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
			}

		Error:	// unlock the dataset
			_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(8)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
			DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
		Done:
			_client.SetChildPrivateParametersResponse(requestId, exception);
		}
#endif

		// Sequence_SetChildPrivateParameters above is the co-routine compiler's input form; it runs
		// in this step form (position n resumes after the n-th wait of the input form).
		private sealed class SetChildPrivateParametersLocals
		{
			public CoDIAException exception;
			public NestedCallHandle nestedCallHandle;
			public TopologyManagementClientData.GetChildDtmsResponse response;
			public TopologyManagementClientData.AllocateDtmInstanceResponse dtm;
			public int i;
		}

		private void Sequence_SetChildPrivateParameters(SequenceContext context, int requestId, FcdDtmParameters[] childParameters)
		{
			context.ContextInformation.SequenceFunction = Sequence_SetChildPrivateParameters_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { requestId, childParameters });
		}

		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		private void Sequence_SetChildPrivateParameters_Proxy(SequenceContext context)
		{
			Sequence_SetChildPrivateParameters_Impl(context, (int)context.SequenceParameters[0], (FcdDtmParameters[])context.SequenceParameters[1]);
		}

		private void Sequence_SetChildPrivateParameters_Impl(SequenceContext context, int requestId, FcdDtmParameters[] childParameters)
		{
			SetChildPrivateParametersLocals locals;
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 8)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			int step = context.ExecutionPosition;
			locals = step == 0 ? new SetChildPrivateParametersLocals() : (SetChildPrivateParametersLocals)context.PopObject();
			while (true)
			{
				int wait;
				switch (step)
				{
					case 0:
						DbC.RequireMemberNotNull(this, _topologyManagementServer);
						// 'parent' node's DTM in special case has no uuid, so allocate an independent one
						locals.nestedCallHandle = GetIndependentNestedCallHandle();
						_dataSync.LockDatasetRequest(context.RequestIdentifier);
						wait = 1;
						break;
					case 1:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 9; continue; }
						_uuid2DtmReference.Sequence_Initialize(context.NewChild(), locals.nestedCallHandle);
						wait = 2;
						break;
					case 2:
						Sequence_GetFirstChannelCached(context.NewChild(), locals.nestedCallHandle);
						wait = 3;
						break;
					case 3:
						// If there are no channels, there is nothing to do in this object
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 10; continue; }
						DtmChannel channel = context.ExecutionResult.Result.ToObject() as DtmChannel;
						DbC.RequireParameterNotNull(this, channel);
						_topologyManagementServer.GetChildDtmsRequest(context.RequestIdentifier, locals.nestedCallHandle, channel);
						wait = 4;
						break;
					case 4:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetChildDtmsResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 10; continue; }
						locals.response = context.ExecutionResult.Result as TopologyManagementClientData.GetChildDtmsResponse;
						// Children and parameters are paired by position, so the counts must match. For
						// example, 3 child DTMs and 2 parameter sets give an error and nothing is set.
						if (locals.response.ChildDtms.Length != childParameters.Length)
						{
							locals.exception = new CoDIAException("Number of childParameters does not match number of actual child DTMs");
							step = 10;
							continue;
						}
						locals.i = 0;
						step = 11;
						continue;
					case 11:
						// the next child, else unlock
						if (locals.i >= childParameters.Length) { step = 10; continue; }
						// relate the software UUID to the software instance (for next channel stage protocol pass)
						((IUuid2DtmReferenceTable)_uuid2DtmReference)[childParameters[locals.i].Uuid] = locals.response.ChildDtms[locals.i];
						_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, locals.response.ChildDtms[locals.i]);
						wait = 5;
						break;
					case 5:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						// An allocation failure skips this child and continues with the next one. The
						// reported exception is the last allocation result.
						if (!locals.exception.IsSuccess()) { locals.i++; step = 11; continue; }
						locals.dtm = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
						IFcdParametersServer paramSvc = CreateDirectFcdParametersServerProxy(locals.dtm.DtmInstance, locals.nestedCallHandle);
						paramSvc.SetPrivateParametersRequest(context.RequestIdentifier, childParameters[locals.i]);
						wait = 6;
						break;
					case 6:
						DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.SetPrivateParametersResponse));
						// A failed set on one child is only logged and does not stop the others.
						DbC.WarnIfNotSuccess(this, context, "SetPrivateParametersRequest");
						_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, locals.dtm.DtmInstance);
						wait = 7;
						break;
					case 7:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
						DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
						locals.i++;
						step = 11;
						continue;
					case 10:
						// Error: unlock the dataset
						_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
						wait = 8;
						break;
					case 8:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
						DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
						step = 9;
						continue;
					default:
						// Done
						_client.SetChildPrivateParametersResponse(requestId, locals.exception);
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return;
				}
				context.Yield();
				if (context.WaitForResponse(wait))
				{
					context.PushObject(locals);
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = childParameters;
					return;
				}
				context.BreakAfterYield = true;
				step = wait;
			}
		}

		#endregion

		#region Handle child add/remove/parameter change


		/// <summary>
		/// This sequence first obtains the fake 'parent' DTM's channel.
		/// The child <paramref name="childType"/> is checked using
		/// <see cref="IsChildTypeSupported"/>, if not supported an error is returned.
		/// The child DTM type is looked up and the child DTM is created. Unless the
		/// own topology events server adds it as a normal child, the child's UUID is
		/// related to the new DTM and <paramref name="parameters"/> are set as the
		/// child's private parameters.
		/// </summary>
		/// <param name="context">Threading context to use</param>
		/// <param name="requestId">Identifier for request</param>
		/// <param name="childType">FCD type of the child to add</param>
		/// <param name="parameters">Parameters of the child to add</param>
#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		private void Sequence_CreateChild(SequenceContext context, int requestId, EnumFcdChildDescription childType, FcdDtmParameters parameters)
		{
			CoDIAException exception = null;
			NestedCallHandle nestedCallHandle = null;
			DtmChannel channel = null;
			DtmType dtmType = null;
			bool addAsNormalChild;
			TopologyManagementClientData.CreateChildDtmResponse response = null;
			TopologyManagementClientData.AllocateDtmInstanceResponse dtm;
			DtmInstance dtmInstance = null;
			IFcdParametersServer paramSvc;
			FcdParametersClientData.GetPrivateParametersResponse paramResult;
			Guid parentUuid;
			DbC.RequireMemberNotNull(this, _topologyManagementServer);

			// 'parent' node's DTM in special case has no uuid, so allocate an independent one
			nestedCallHandle = GetIndependentNestedCallHandle();
			_dataSync.LockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(1)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Done;

			// Initialize the UUID cache
			_uuid2DtmReference.Sequence_Initialize(context.NewChild(), nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(2)) return;

			// Test if child is supported
			if (!IsChildTypeSupported(childType))
			{
				exception = new CoDIAException("Invalid child type to add: " + childType);
				goto Error;
			}

			// Get the single channel for the FDT topology
			Sequence_GetFirstChannelCached(context.NewChild(), nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(3)) return;
			// If there are no channels, there is nothing to do in this object
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Error;
			channel = context.ExecutionResult.Result.ToObject() as DtmChannel;
			DbC.RequireParameterNotNull(this, channel);

			// Obtain the software reference using a Canonical name
			Sequence_GetChildTypeCached(context.NewChild(), ChildTypeHelper.GetDtmName(childType), "OBNEREL GmbH");
			context.Yield();
			if (context.WaitForResponse(4)) return;
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Error;
			dtmType = context.ExecutionResult.Result.ToObject() as DtmType;
			if (dtmType == null)
			{
				Log.Warn(this, "DtmType not found!");
				exception = new CoDIAException("DtmType not found!");
				goto Error;
			}

			// create child DTM and obtain an 'edit' channel for it
			DbC.RequireMemberNotNull(this, _myownTopologyEventsServer);
			// This must run before CreateChildDtmRequest, because the events server applies these
			// parameters to the next child it sees being created. Its return value decides who
			// records the new child's UUID.
			addAsNormalChild = _myownTopologyEventsServer.SetParametersForNextNewChild(childType, parameters);
			_topologyManagementServer.CreateChildDtmRequest(context.RequestIdentifier, nestedCallHandle, channel, dtmType);
			context.Yield();
			if (context.WaitForResponse(5)) return;
			DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.CreateChildDtmResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Error;

			// When the events server does not take over, this sequence maps the requested UUID to
			// the new reference and pushes the parameters itself.
			if (!addAsNormalChild)
			{
				response = context.ExecutionResult.Result as TopologyManagementClientData.CreateChildDtmResponse;
				((IUuid2DtmReferenceTable)_uuid2DtmReference)[parameters.Uuid] = response.DtmReference;

				// instantiate the child DTM to obtain the actual UUID and parameters
				_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, response.DtmReference);
				context.Yield();
				if (context.WaitForResponse(6)) return;
				DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
				exception = context.ExecutionResult.Result.ResponseCode;
				if (!exception.IsSuccess()) goto Error;

				dtm = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
				dtmInstance = dtm.DtmInstance;

				paramSvc = CreateDirectFcdParametersServerProxy(dtmInstance, nestedCallHandle);
				paramSvc.GetPrivateParametersRequest(context.RequestIdentifier);
				context.Yield();
				if (context.WaitForResponse(7)) return;
				DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.GetPrivateParametersResponse));
				paramResult = context.ExecutionResult.Result as FcdParametersClientData.GetPrivateParametersResponse;
				// This is the UUID the freshly created child reports before its parameters are
				// set. It is passed on later as the old UUID.
				parentUuid = paramResult.Parameters.Uuid;

				// if parent's software (field device) is different, remove reference
				if (_uuid2DtmReference.Contains(parentUuid)) _uuid2DtmReference.Remove(parentUuid);
				// Correct the adm uuid with field device uuid
				exception = context.ExecutionResult.Result.ResponseCode;
				if (!exception.IsSuccess()) goto Error1;
				// Only a successful read leads to setting the requested parameters.
				paramSvc.SetPrivateParametersRequest(context.RequestIdentifier, parameters);
				context.Yield();
				if (context.WaitForResponse(8)) return;
				DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.SetPrivateParametersResponse));
				exception = context.ExecutionResult.Result.ResponseCode;
				if (!exception.IsSuccess()) goto Error1;
				// The subclass is told about the change only after the set succeeded, and it gets
				// the UUID the child had before.
				Sequence_ExecutePrivateParametersChanged(context.NewChild(), parentUuid, parameters);
				context.Yield();
				if (context.WaitForResponse(9)) return;
				exception = context.ExecutionResult.Result.ResponseCode;

			// Every path after a successful allocation ends here, so the instance is always
			// released.
			Error1:		// close 2nd stage DTM's instance
				_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, dtmInstance);
				context.Yield();
				if (context.WaitForResponse(10)) return;
				DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
				DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
			}
			else
			{
				// 'myOwn' TEs have already stored the UUID, so now check
				DbC.Assert(this, _uuid2DtmReference.Contains(parameters.Uuid), "UUID not saved by TopologyEventsServer");
			}

		Error:	// unlock the dataset
			_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(11)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
			DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
		Done:
			_client.AddChildResponse(requestId, exception);
		}
#endif

		// Sequence_CreateChild above is the co-routine compiler's input form; it runs in this step
		// form (position n resumes after the n-th wait of the input form).
		private sealed class CreateChildLocals
		{
			public CoDIAException exception;
			public NestedCallHandle nestedCallHandle;
			public DtmChannel channel;
			public bool addAsNormalChild;
			public DtmInstance dtmInstance;
			public IFcdParametersServer paramSvc;
			public Guid parentUuid;
		}

		private void Sequence_CreateChild(SequenceContext context, int requestId, EnumFcdChildDescription childType, FcdDtmParameters parameters)
		{
			context.ContextInformation.SequenceFunction = Sequence_CreateChild_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { requestId, childType, parameters });
		}

		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		[SynchronousExecutionAllowed]
		private void Sequence_CreateChild_Proxy(SequenceContext context)
		{
			Sequence_CreateChild_Impl(context, (int)context.SequenceParameters[0], (EnumFcdChildDescription)context.SequenceParameters[1], (FcdDtmParameters)context.SequenceParameters[2]);
		}

		private void Sequence_CreateChild_Impl(SequenceContext context, int requestId, EnumFcdChildDescription childType, FcdDtmParameters parameters)
		{
			CreateChildLocals locals;
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 11)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			int step = context.ExecutionPosition;
			locals = step == 0 ? new CreateChildLocals() : (CreateChildLocals)context.PopObject();
			while (true)
			{
				int wait;
				switch (step)
				{
					case 0:
						DbC.RequireMemberNotNull(this, _topologyManagementServer);
						// 'parent' node's DTM in special case has no uuid, so allocate an independent one
						locals.nestedCallHandle = GetIndependentNestedCallHandle();
						_dataSync.LockDatasetRequest(context.RequestIdentifier);
						wait = 1;
						break;
					case 1:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 12; continue; }
						_uuid2DtmReference.Sequence_Initialize(context.NewChild(), locals.nestedCallHandle);
						wait = 2;
						break;
					case 2:
						// Test if child is supported
						if (!IsChildTypeSupported(childType))
						{
							locals.exception = new CoDIAException("Invalid child type to add: " + childType);
							step = 13;
							continue;
						}
						// Get the single channel for the FDT topology
						Sequence_GetFirstChannelCached(context.NewChild(), locals.nestedCallHandle);
						wait = 3;
						break;
					case 3:
						// If there are no channels, there is nothing to do in this object
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 13; continue; }
						locals.channel = context.ExecutionResult.Result.ToObject() as DtmChannel;
						DbC.RequireParameterNotNull(this, locals.channel);
						// Obtain the software reference using a Canonical name
						Sequence_GetChildTypeCached(context.NewChild(), ChildTypeHelper.GetDtmName(childType), "OBNEREL GmbH");
						wait = 4;
						break;
					case 4:
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 13; continue; }
						DtmType dtmType = context.ExecutionResult.Result.ToObject() as DtmType;
						if (dtmType == null)
						{
							Log.Warn(this, "DtmType not found!");
							locals.exception = new CoDIAException("DtmType not found!");
							step = 13;
							continue;
						}
						// create child DTM and obtain an 'edit' channel for it
						DbC.RequireMemberNotNull(this, _myownTopologyEventsServer);
						locals.addAsNormalChild = _myownTopologyEventsServer.SetParametersForNextNewChild(childType, parameters);
						_topologyManagementServer.CreateChildDtmRequest(context.RequestIdentifier, locals.nestedCallHandle, locals.channel, dtmType);
						wait = 5;
						break;
					case 5:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.CreateChildDtmResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 13; continue; }
						if (locals.addAsNormalChild)
						{
							// 'myOwn' TEs have already stored the UUID, so now check
							DbC.Assert(this, _uuid2DtmReference.Contains(parameters.Uuid), "UUID not saved by TopologyEventsServer");
							step = 13;
							continue;
						}
						TopologyManagementClientData.CreateChildDtmResponse response = context.ExecutionResult.Result as TopologyManagementClientData.CreateChildDtmResponse;
						((IUuid2DtmReferenceTable)_uuid2DtmReference)[parameters.Uuid] = response.DtmReference;
						// instantiate the child DTM to obtain the actual UUID and parameters
						_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, response.DtmReference);
						wait = 6;
						break;
					case 6:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 13; continue; }
						locals.dtmInstance = (context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse).DtmInstance;
						locals.paramSvc = CreateDirectFcdParametersServerProxy(locals.dtmInstance, locals.nestedCallHandle);
						locals.paramSvc.GetPrivateParametersRequest(context.RequestIdentifier);
						wait = 7;
						break;
					case 7:
						DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.GetPrivateParametersResponse));
						FcdParametersClientData.GetPrivateParametersResponse paramResult = context.ExecutionResult.Result as FcdParametersClientData.GetPrivateParametersResponse;
						locals.parentUuid = paramResult.Parameters.Uuid;
						// if parent's software (field device) is different, remove reference
						if (_uuid2DtmReference.Contains(locals.parentUuid)) _uuid2DtmReference.Remove(locals.parentUuid);
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 131; continue; }
						locals.paramSvc.SetPrivateParametersRequest(context.RequestIdentifier, parameters);
						wait = 8;
						break;
					case 8:
						DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.SetPrivateParametersResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 131; continue; }
						Sequence_ExecutePrivateParametersChanged(context.NewChild(), locals.parentUuid, parameters);
						wait = 9;
						break;
					case 9:
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						step = 131;
						continue;
					case 131:
						// Error1: close 2nd stage DTM's instance
						_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, locals.dtmInstance);
						wait = 10;
						break;
					case 10:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
						DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
						step = 13;
						continue;
					case 13:
						// Error: unlock the dataset
						_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
						wait = 11;
						break;
					case 11:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
						DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
						step = 12;
						continue;
					default:
						// Done
						_client.AddChildResponse(requestId, locals.exception);
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return;
				}
				context.Yield();
				if (context.WaitForResponse(wait))
				{
					context.PushObject(locals);
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = childType;
					context.SequenceParameters[2] = parameters;
					return;
				}
				context.BreakAfterYield = true;
				step = wait;
			}
		}

		/// <summary>
		/// This sequence accepts a secondary invocation of the add child command for a child
		/// of the DTM identified by <paramref name="parentUuid"/>. The parent's DTM is looked up
		/// and the add child command is passed on to it with an empty parent UUID.
		/// </summary>
		/// <param name="context">Threading context to use</param>
		/// <param name="requestId">Identifier for request</param>
		/// <param name="parentUuid">Uuid of incoming child to specified DTM</param>
		/// <param name="childType">FCD type of the child to add to the specified DTM</param>
		/// <param name="parameters">Parameters string of child to add to the specified DTM</param>
#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		private void Sequence_AddChildOnChild(SequenceContext context, int requestId, Guid parentUuid, EnumFcdChildDescription childType, FcdDtmParameters parameters)
		{
			CoDIAException exception = null;
			NestedCallHandle nestedCallHandle = null;
			DtmReference parentDtmReference = null;
			TopologyManagementClientData.AllocateDtmInstanceResponse dtm;
			DtmInstance parentDtm = null;
			IFcdParentServer paramSvc;
			// parentUuid is a value type, so this check cannot fail. The Guid.Empty case is routed
			// away by AddChildRequest.
			DbC.RequireParameterNotNull(this, parentUuid);

			// 'parent' node's DTM in special case has no uuid, so allocate an independent one
			nestedCallHandle = GetIndependentNestedCallHandle();
			_dataSync.LockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(1)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Done;

			// Initialize the UUID cache
			_uuid2DtmReference.Sequence_Initialize(context.NewChild(), nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(2)) return;

			// Deconstruct parent UUID to DtmReference
			Sequence_FindChildReference(context.NewChild(), parentUuid, nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(3)) return;
			// The lookup reports Success even when nothing is found, so only the null reference
			// identifies an unknown parent.
			parentDtmReference = context.ExecutionResult.Result.ToObject() as DtmReference;
			if (parentDtmReference == null)
			{
				Log.Warn(this, "parentUuid not found in cache: " + parentUuid);
				exception = new CoDIAException("parentUuid not found in cache: " + parentUuid);
				goto Error;
			}
			// Allocate the parent DTM's instance
			_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, parentDtmReference);
			context.Yield();
			if (context.WaitForResponse(4)) return;
			DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Error;

			dtm = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
			parentDtm = dtm.DtmInstance;

			paramSvc = CreateDirectFcdParentServerProxy(parentDtm, nestedCallHandle);
			// The request is forwarded with Guid.Empty, so the receiving DTM handles it as its own
			// child. Each forward moves exactly one level down.
			paramSvc.AddChildRequest(context.RequestIdentifier, Guid.Empty, childType, parameters);
			context.Yield();
			if (context.WaitForResponse(5)) return;
			DbC.AssertResponseType(this, context, typeof(FcdParentClientData.AddChildResponse));
			// The forwarded result becomes this request's result. The release below does not
			// change it.
			exception = context.ExecutionResult.Result.ResponseCode;

			// close 2nd stage DTM's instance
			_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, parentDtm);
			context.Yield();
			if (context.WaitForResponse(6)) return;
			DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
			DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");

		Error:	// unlock the dataset
			_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(7)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
			DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
		Done:
			_client.AddChildResponse(requestId, exception);
		}
#endif

		// Sequence_AddChildOnChild above is the co-routine compiler's input form; it runs in this step
		// form (position n resumes after the n-th wait of the input form).
		private sealed class AddChildOnChildLocals
		{
			public CoDIAException exception;
			public NestedCallHandle nestedCallHandle;
			public DtmInstance parentDtm;
		}

		private void Sequence_AddChildOnChild(SequenceContext context, int requestId, Guid parentUuid, EnumFcdChildDescription childType, FcdDtmParameters parameters)
		{
			context.ContextInformation.SequenceFunction = Sequence_AddChildOnChild_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { requestId, parentUuid, childType, parameters });
		}

		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		private void Sequence_AddChildOnChild_Proxy(SequenceContext context)
		{
			Sequence_AddChildOnChild_Impl(context, (int)context.SequenceParameters[0], (Guid)context.SequenceParameters[1], (EnumFcdChildDescription)context.SequenceParameters[2], (FcdDtmParameters)context.SequenceParameters[3]);
		}

		private void Sequence_AddChildOnChild_Impl(SequenceContext context, int requestId, Guid parentUuid, EnumFcdChildDescription childType, FcdDtmParameters parameters)
		{
			AddChildOnChildLocals locals;
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 7)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			int step = context.ExecutionPosition;
			locals = step == 0 ? new AddChildOnChildLocals() : (AddChildOnChildLocals)context.PopObject();
			while (true)
			{
				int wait;
				switch (step)
				{
					case 0:
						DbC.RequireParameterNotNull(this, parentUuid);
						// 'parent' node's DTM in special case has no uuid, so allocate an independent one
						locals.nestedCallHandle = GetIndependentNestedCallHandle();
						_dataSync.LockDatasetRequest(context.RequestIdentifier);
						wait = 1;
						break;
					case 1:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 8; continue; }
						_uuid2DtmReference.Sequence_Initialize(context.NewChild(), locals.nestedCallHandle);
						wait = 2;
						break;
					case 2:
						// Deconstruct parent UUID to DtmReference
						Sequence_FindChildReference(context.NewChild(), parentUuid, locals.nestedCallHandle);
						wait = 3;
						break;
					case 3:
						DtmReference parentDtmReference = context.ExecutionResult.Result.ToObject() as DtmReference;
						if (parentDtmReference == null)
						{
							Log.Warn(this, "parentUuid not found in cache: " + parentUuid);
							locals.exception = new CoDIAException("parentUuid not found in cache: " + parentUuid);
							step = 9;
							continue;
						}
						// Allocate the parent DTM's instance
						_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, parentDtmReference);
						wait = 4;
						break;
					case 4:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 9; continue; }
						locals.parentDtm = (context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse).DtmInstance;
						IFcdParentServer paramSvc = CreateDirectFcdParentServerProxy(locals.parentDtm, locals.nestedCallHandle);
						// The request is forwarded with Guid.Empty, so the receiving DTM handles it as its own child.
						paramSvc.AddChildRequest(context.RequestIdentifier, Guid.Empty, childType, parameters);
						wait = 5;
						break;
					case 5:
						DbC.AssertResponseType(this, context, typeof(FcdParentClientData.AddChildResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						// close 2nd stage DTM's instance
						_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, locals.parentDtm);
						wait = 6;
						break;
					case 6:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
						DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
						step = 9;
						continue;
					case 9:
						// Error: unlock the dataset
						_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
						wait = 7;
						break;
					case 7:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
						DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
						step = 8;
						continue;
					default:
						// Done
						_client.AddChildResponse(requestId, locals.exception);
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return;
				}
				context.Yield();
				if (context.WaitForResponse(wait))
				{
					context.PushObject(locals);
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = parentUuid;
					context.SequenceParameters[2] = childType;
					context.SequenceParameters[3] = parameters;
					return;
				}
				context.BreakAfterYield = true;
				step = wait;
			}
		}

		/// <summary>
		/// This sequence first looks up the child <paramref name="childUuid"/> using
		/// <see cref="Sequence_FindChildReference"/>, if not found an error is returned.
		/// Then the fake 'parent' DTM's channel is obtained and the child is deleted.
		/// </summary>
		/// <param name="context">Threading context to use</param>
		/// <param name="requestId">Identifier for request</param>
		/// <param name="childUuid">Uuid of the child to remove</param>
#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		private void Sequence_RemoveChild(SequenceContext context, int requestId, Guid childUuid)
		{
			CoDIAException exception = null;
			NestedCallHandle nestedCallHandle = null;
			DtmReference dtmReference = null;
			DtmChannel channel = null;
			DbC.RequireMemberNotNull(this, _topologyManagementServer);

			// 'parent' node's DTM in special case has no uuid, so allocate an independent one
			nestedCallHandle = GetIndependentNestedCallHandle();
			_dataSync.LockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(1)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Done;

			// Initialize the UUID cache
			_uuid2DtmReference.Sequence_Initialize(context.NewChild(), nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(2)) return;



			// Deconstruct child UUID to DtmReference
			Sequence_FindChildReference(context.NewChild(), childUuid, nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(3)) return;
			dtmReference = context.ExecutionResult.Result.ToObject() as DtmReference;
			if (dtmReference == null)
			{
				Log.Warn(this, "parentUuid not found in cache: " + childUuid);
				exception = new CoDIAException("ChildUuid not found: " + childUuid);
				goto Error;
			}

			// Get the single channel for the FDT topology
			Sequence_GetFirstChannelCached(context.NewChild(), nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(4)) return;
			// If there are no channels, there is nothing to do in this object
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Error;

			// Delete the child DTM from the 'parent' DTM's channel
			channel = context.ExecutionResult.Result.ToObject() as DtmChannel;
			DbC.RequireParameterNotNull(this, channel);
			_topologyManagementServer.DeleteChildDtmRequest(context.RequestIdentifier, nestedCallHandle, dtmReference, channel);
			context.Yield();
			if (context.WaitForResponse(5)) return;
			DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.DeleteChildDtmResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			// The cache entry is removed whatever the delete response says.
			_uuid2DtmReference.Remove(childUuid);

		Error:	// unlock the dataset
			_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(6)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
			DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
		Done:
			_client.RemoveChildResponse(requestId, exception);
		}
#endif

		// Sequence_RemoveChild above is the co-routine compiler's input form; it runs in this step
		// form (position n resumes after the n-th wait of the input form).
		private sealed class RemoveChildLocals
		{
			public CoDIAException exception;
			public NestedCallHandle nestedCallHandle;
			public DtmReference dtmReference;
		}

		private void Sequence_RemoveChild(SequenceContext context, int requestId, Guid childUuid)
		{
			context.ContextInformation.SequenceFunction = Sequence_RemoveChild_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { requestId, childUuid });
		}

		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		private void Sequence_RemoveChild_Proxy(SequenceContext context)
		{
			Sequence_RemoveChild_Impl(context, (int)context.SequenceParameters[0], (Guid)context.SequenceParameters[1]);
		}

		private void Sequence_RemoveChild_Impl(SequenceContext context, int requestId, Guid childUuid)
		{
			RemoveChildLocals locals;
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 6)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			int step = context.ExecutionPosition;
			locals = step == 0 ? new RemoveChildLocals() : (RemoveChildLocals)context.PopObject();
			while (true)
			{
				int wait;
				switch (step)
				{
					case 0:
						DbC.RequireMemberNotNull(this, _topologyManagementServer);
						// 'parent' node's DTM in special case has no uuid, so allocate an independent one
						locals.nestedCallHandle = GetIndependentNestedCallHandle();
						_dataSync.LockDatasetRequest(context.RequestIdentifier);
						wait = 1;
						break;
					case 1:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 7; continue; }
						_uuid2DtmReference.Sequence_Initialize(context.NewChild(), locals.nestedCallHandle);
						wait = 2;
						break;
					case 2:
						// Deconstruct child UUID to DtmReference
						Sequence_FindChildReference(context.NewChild(), childUuid, locals.nestedCallHandle);
						wait = 3;
						break;
					case 3:
						locals.dtmReference = context.ExecutionResult.Result.ToObject() as DtmReference;
						if (locals.dtmReference == null)
						{
							Log.Warn(this, "parentUuid not found in cache: " + childUuid);
							locals.exception = new CoDIAException("ChildUuid not found: " + childUuid);
							step = 8;
							continue;
						}
						// Get the single channel for the FDT topology
						Sequence_GetFirstChannelCached(context.NewChild(), locals.nestedCallHandle);
						wait = 4;
						break;
					case 4:
						// If there are no channels, there is nothing to do in this object
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 8; continue; }
						// Delete the child DTM from the 'parent' DTM's channel
						DtmChannel channel = context.ExecutionResult.Result.ToObject() as DtmChannel;
						DbC.RequireParameterNotNull(this, channel);
						_topologyManagementServer.DeleteChildDtmRequest(context.RequestIdentifier, locals.nestedCallHandle, locals.dtmReference, channel);
						wait = 5;
						break;
					case 5:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.DeleteChildDtmResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						// The cache entry is removed whatever the delete response says.
						_uuid2DtmReference.Remove(childUuid);
						step = 8;
						continue;
					case 8:
						// Error: unlock the dataset
						_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
						wait = 6;
						break;
					case 6:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
						DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
						step = 7;
						continue;
					default:
						// Done
						_client.RemoveChildResponse(requestId, locals.exception);
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return;
				}
				context.Yield();
				if (context.WaitForResponse(wait))
				{
					context.PushObject(locals);
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = childUuid;
					return;
				}
				context.BreakAfterYield = true;
				step = wait;
			}
		}

		/// <summary>
		/// This sequence accepts a secondary invocation of the remove child command
		/// <see cref="Sequence_RemoveChild"/> for a child of the DTM identified by
		/// <paramref name="parentUuid"/>. The parent's DTM is looked up and the remove
		/// child command is passed on to it with an empty parent UUID.
		/// </summary>
		/// <param name="context">Threading context to use</param>
		/// <param name="requestId">Identifier for request</param>
		/// <param name="parentUuid">Uuid of incoming child to specified DTM</param>
		/// <param name="childUuid">Uuid of the child to remove from the specified DTM</param>
		/// <remarks>
		/// There is no parameter for EnumFcdChildDescription as the parent DTM/UUID checker
		/// will determine its DTM name (they're the same). Hence an 'Enum' describing the DTM type
		/// is redundant.
		/// </remarks>
#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		private void Sequence_RemoveChildOnChild(SequenceContext context, int requestId, Guid parentUuid, Guid childUuid)
		{
			CoDIAException exception = null;
			NestedCallHandle nestedCallHandle = null;
			DtmReference parentDtmReference = null;
			TopologyManagementClientData.AllocateDtmInstanceResponse dtm;
			DtmInstance parentDtm = null;
			IFcdParentServer paramSvc;
			DbC.RequireParameterNotNull(this, parentUuid);

			// 'parent' node's DTM in special case has no uuid, so allocate an independent one
			nestedCallHandle = GetIndependentNestedCallHandle();
			_dataSync.LockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(1)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Done;

			// Initialize the UUID cache
			_uuid2DtmReference.Sequence_Initialize(context.NewChild(), nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(2)) return;

			// Deconstruct parent UUID to DtmReference
			Sequence_FindChildReference(context.NewChild(), parentUuid, nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(3)) return;
			parentDtmReference = context.ExecutionResult.Result.ToObject() as DtmReference;
			if (parentDtmReference == null)
			{
				Log.Warn(this, "parentUuid not found in cache: " + parentUuid);
				exception = new CoDIAException("parentUuid not found in cache: " + parentUuid);
				goto Error;
			}
			// Allocate the parent DTM's instance
			_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, parentDtmReference);
			context.Yield();
			if (context.WaitForResponse(4)) return;
			DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Error;

			dtm = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
			parentDtm = dtm.DtmInstance;

			paramSvc = CreateDirectFcdParentServerProxy(parentDtm, nestedCallHandle);
			// Guid.Empty makes the parent DTM remove its own direct child.
			paramSvc.RemoveChildRequest(context.RequestIdentifier, Guid.Empty, childUuid);
			context.Yield();
			if (context.WaitForResponse(5)) return;
			DbC.AssertResponseType(this, context, typeof(FcdParentClientData.RemoveChildResponse));
			exception = context.ExecutionResult.Result.ResponseCode;

			// close 2nd stage DTM's instance
			_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, parentDtm);
			context.Yield();
			if (context.WaitForResponse(6)) return;
			DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
			DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");

		Error:	// unlock the dataset
			_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(7)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
			DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
		Done:
			_client.RemoveChildResponse(requestId, exception);
		}
#endif

		// Sequence_RemoveChildOnChild above is the co-routine compiler's input form; it runs in this step
		// form (position n resumes after the n-th wait of the input form).
		private sealed class RemoveChildOnChildLocals
		{
			public CoDIAException exception;
			public NestedCallHandle nestedCallHandle;
			public DtmInstance parentDtm;
		}

		private void Sequence_RemoveChildOnChild(SequenceContext context, int requestId, Guid parentUuid, Guid childUuid)
		{
			context.ContextInformation.SequenceFunction = Sequence_RemoveChildOnChild_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { requestId, parentUuid, childUuid });
		}

		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		private void Sequence_RemoveChildOnChild_Proxy(SequenceContext context)
		{
			Sequence_RemoveChildOnChild_Impl(context, (int)context.SequenceParameters[0], (Guid)context.SequenceParameters[1], (Guid)context.SequenceParameters[2]);
		}

		private void Sequence_RemoveChildOnChild_Impl(SequenceContext context, int requestId, Guid parentUuid, Guid childUuid)
		{
			RemoveChildOnChildLocals locals;
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 7)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			int step = context.ExecutionPosition;
			locals = step == 0 ? new RemoveChildOnChildLocals() : (RemoveChildOnChildLocals)context.PopObject();
			while (true)
			{
				int wait;
				switch (step)
				{
					case 0:
						DbC.RequireParameterNotNull(this, parentUuid);
						// 'parent' node's DTM in special case has no uuid, so allocate an independent one
						locals.nestedCallHandle = GetIndependentNestedCallHandle();
						_dataSync.LockDatasetRequest(context.RequestIdentifier);
						wait = 1;
						break;
					case 1:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 8; continue; }
						_uuid2DtmReference.Sequence_Initialize(context.NewChild(), locals.nestedCallHandle);
						wait = 2;
						break;
					case 2:
						// Deconstruct parent UUID to DtmReference
						Sequence_FindChildReference(context.NewChild(), parentUuid, locals.nestedCallHandle);
						wait = 3;
						break;
					case 3:
						DtmReference parentDtmReference = context.ExecutionResult.Result.ToObject() as DtmReference;
						if (parentDtmReference == null)
						{
							Log.Warn(this, "parentUuid not found in cache: " + parentUuid);
							locals.exception = new CoDIAException("parentUuid not found in cache: " + parentUuid);
							step = 9;
							continue;
						}
						// Allocate the parent DTM's instance
						_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, parentDtmReference);
						wait = 4;
						break;
					case 4:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 9; continue; }
						locals.parentDtm = (context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse).DtmInstance;
						IFcdParentServer paramSvc = CreateDirectFcdParentServerProxy(locals.parentDtm, locals.nestedCallHandle);
						// Guid.Empty makes the parent DTM remove its own direct child.
						paramSvc.RemoveChildRequest(context.RequestIdentifier, Guid.Empty, childUuid);
						wait = 5;
						break;
					case 5:
						DbC.AssertResponseType(this, context, typeof(FcdParentClientData.RemoveChildResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						// close 2nd stage DTM's instance
						_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, locals.parentDtm);
						wait = 6;
						break;
					case 6:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
						DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
						step = 9;
						continue;
					case 9:
						// Error: unlock the dataset
						_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
						wait = 7;
						break;
					case 7:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
						DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
						step = 8;
						continue;
					default:
						// Done
						_client.RemoveChildResponse(requestId, locals.exception);
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return;
				}
				context.Yield();
				if (context.WaitForResponse(wait))
				{
					context.PushObject(locals);
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = parentUuid;
					context.SequenceParameters[2] = childUuid;
					return;
				}
				context.BreakAfterYield = true;
				step = wait;
			}
		}

		/// <summary>
		/// This sequence first looks up the child <paramref name="childUuid"/> using
		/// <see cref="Sequence_FindChildReference"/>, if not found an error is returned.
		/// The child's DtmReference is used to gain an instance, then
		/// the child's parameters <paramref name="newParameters"/> are set.
		/// </summary>
		/// <param name="context">Threading context to use</param>
		/// <param name="requestId">Identifier for request</param>
		/// <param name="childUuid">Uuid of the child to change</param>
		/// <param name="newParameters">New parameters of the child</param>
#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		private void Sequence_ChangeChildParameters(SequenceContext context, int requestId, Guid childUuid, FcdDtmParameters newParameters)
		{
			CoDIAException exception = null;
			NestedCallHandle nestedCallHandle = null;
			DtmReference dtmReference = null;
			TopologyManagementClientData.AllocateDtmInstanceResponse dtm;
			IFcdParametersServer paramSvc;
			DbC.RequireMemberNotNull(this, _topologyManagementServer);

			// 'parent' node's DTM in special case has no uuid, so allocate an independent one
			nestedCallHandle = GetIndependentNestedCallHandle();
			_dataSync.LockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(1)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Done;

			// Initialize the UUID cache
			_uuid2DtmReference.Sequence_Initialize(context.NewChild(), nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(2)) return;

			// Deconstruct child UUID to DtmReference
			Sequence_FindChildReference(context.NewChild(), childUuid, nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(3)) return;
			dtmReference = context.ExecutionResult.Result.ToObject() as DtmReference;
			if (dtmReference == null)
			{
				Log.Warn(this, "ChildUuid not found: " + childUuid);
				exception = new CoDIAException("ChildUuid not found: " + childUuid);
				goto Error;
			}

			// Allocate the child DTM's instance
			_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, dtmReference);
			context.Yield();
			if (context.WaitForResponse(4)) return;
			DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Error;

			dtm = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;

			paramSvc = CreateDirectFcdParametersServerProxy(dtm.DtmInstance, nestedCallHandle);
			paramSvc.SetPrivateParametersRequest(context.RequestIdentifier, newParameters);
			context.Yield();
			if (context.WaitForResponse(5)) return;
			DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.SetPrivateParametersResponse));
			// The outcome of the set becomes the reported result.
			exception = context.ExecutionResult.Result.ResponseCode;


			// relate the child's reference to its new UUID
			_uuid2DtmReference.Remove(childUuid);
			((IUuid2DtmReferenceTable)_uuid2DtmReference)[newParameters.Uuid] = dtmReference;


			_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, dtm.DtmInstance);
			context.Yield();
			if (context.WaitForResponse(6)) return;
			DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
			DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");

		Error:	// unlock the dataset
			_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(7)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
			DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
		Done:
			_client.ChangeParametersResponse(requestId, exception);
		}
#endif

		// Sequence_ChangeChildParameters above is the co-routine compiler's input form; it runs in this step
		// form (position n resumes after the n-th wait of the input form).
		private sealed class ChangeChildParametersLocals
		{
			public CoDIAException exception;
			public NestedCallHandle nestedCallHandle;
			public DtmReference dtmReference;
			public DtmInstance dtmInstance;
		}

		private void Sequence_ChangeChildParameters(SequenceContext context, int requestId, Guid childUuid, FcdDtmParameters newParameters)
		{
			context.ContextInformation.SequenceFunction = Sequence_ChangeChildParameters_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { requestId, childUuid, newParameters });
		}

		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		private void Sequence_ChangeChildParameters_Proxy(SequenceContext context)
		{
			Sequence_ChangeChildParameters_Impl(context, (int)context.SequenceParameters[0], (Guid)context.SequenceParameters[1], (FcdDtmParameters)context.SequenceParameters[2]);
		}

		private void Sequence_ChangeChildParameters_Impl(SequenceContext context, int requestId, Guid childUuid, FcdDtmParameters newParameters)
		{
			ChangeChildParametersLocals locals;
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 7)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			int step = context.ExecutionPosition;
			locals = step == 0 ? new ChangeChildParametersLocals() : (ChangeChildParametersLocals)context.PopObject();
			while (true)
			{
				int wait;
				switch (step)
				{
					case 0:
						DbC.RequireMemberNotNull(this, _topologyManagementServer);
						// 'parent' node's DTM in special case has no uuid, so allocate an independent one
						locals.nestedCallHandle = GetIndependentNestedCallHandle();
						_dataSync.LockDatasetRequest(context.RequestIdentifier);
						wait = 1;
						break;
					case 1:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 8; continue; }
						_uuid2DtmReference.Sequence_Initialize(context.NewChild(), locals.nestedCallHandle);
						wait = 2;
						break;
					case 2:
						// Deconstruct child UUID to DtmReference
						Sequence_FindChildReference(context.NewChild(), childUuid, locals.nestedCallHandle);
						wait = 3;
						break;
					case 3:
						locals.dtmReference = context.ExecutionResult.Result.ToObject() as DtmReference;
						if (locals.dtmReference == null)
						{
							Log.Warn(this, "ChildUuid not found: " + childUuid);
							locals.exception = new CoDIAException("ChildUuid not found: " + childUuid);
							step = 9;
							continue;
						}
						// Allocate the child DTM's instance
						_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, locals.dtmReference);
						wait = 4;
						break;
					case 4:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 9; continue; }
						locals.dtmInstance = (context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse).DtmInstance;
						IFcdParametersServer paramSvc = CreateDirectFcdParametersServerProxy(locals.dtmInstance, locals.nestedCallHandle);
						paramSvc.SetPrivateParametersRequest(context.RequestIdentifier, newParameters);
						wait = 5;
						break;
					case 5:
						DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.SetPrivateParametersResponse));
						// The outcome of the set becomes the reported result.
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						// relate the child's reference to its new UUID
						_uuid2DtmReference.Remove(childUuid);
						((IUuid2DtmReferenceTable)_uuid2DtmReference)[newParameters.Uuid] = locals.dtmReference;
						_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, locals.dtmInstance);
						wait = 6;
						break;
					case 6:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
						DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
						step = 9;
						continue;
					case 9:
						// Error: unlock the dataset
						_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
						wait = 7;
						break;
					case 7:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
						DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
						step = 8;
						continue;
					default:
						// Done
						_client.ChangeParametersResponse(requestId, locals.exception);
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return;
				}
				context.Yield();
				if (context.WaitForResponse(wait))
				{
					context.PushObject(locals);
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = childUuid;
					context.SequenceParameters[2] = newParameters;
					return;
				}
				context.BreakAfterYield = true;
				step = wait;
			}
		}

		/// <summary>
		/// This sequence accepts a secondary invocation of the change parameters command
		/// <see cref="Sequence_ChangeChildParameters"/> for a child of the DTM identified by
		/// <paramref name="parentUuid"/>. The parent's DTM is looked up and the change
		/// parameters command is passed on to it with an empty parent UUID.
		/// </summary>
		/// <param name="context">Threading context to use</param>
		/// <param name="requestId">Identifier for request</param>
		/// <param name="parentUuid">Uuid of incoming child to specified DTM</param>
		/// <param name="childUuid">Uuid of the child of the specified DTM to change</param>
		/// <param name="newParameters">New parameters of the child</param>
#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		private void Sequence_ChangeChildParametersOnChild(SequenceContext context, int requestId, Guid parentUuid, Guid childUuid, FcdDtmParameters newParameters)
		{
			CoDIAException exception = null;
			NestedCallHandle nestedCallHandle = null;
			DtmReference parentDtmReference = null;
			TopologyManagementClientData.AllocateDtmInstanceResponse dtm;
			DtmInstance parentDtmInstance = null;
			IFcdParentServer paramSvc;
			DbC.RequireParameterNotNull(this, parentUuid);

			// 'parent' node's DTM in special case has no uuid, so allocate an independent one
			nestedCallHandle = GetIndependentNestedCallHandle();
			_dataSync.LockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(1)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Done;

			// Initialize the UUID cache
			_uuid2DtmReference.Sequence_Initialize(context.NewChild(), nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(2)) return;

			// Deconstruct parent UUID to DtmReference
			Sequence_FindChildReference(context.NewChild(), parentUuid, nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(3)) return;
			parentDtmReference = context.ExecutionResult.Result.ToObject() as DtmReference;
			if (parentDtmReference == null)
			{
				Log.Warn(this, "parentUuid not found: " + parentUuid);
				exception = new CoDIAException("parentUuid not found in cache: " + parentUuid);
				goto Error;
			}
			// Allocate the parent DTM's instance
			_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, parentDtmReference);
			context.Yield();
			if (context.WaitForResponse(4)) return;
			DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Error;

			dtm = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
			parentDtmInstance = dtm.DtmInstance;

			paramSvc = CreateDirectFcdParentServerProxy(parentDtmInstance, nestedCallHandle);
			// The change is forwarded with Guid.Empty, so the parent DTM applies it to its own
			// child.
			paramSvc.ChangeParametersRequest(context.RequestIdentifier, Guid.Empty, childUuid, newParameters);
			context.Yield();
			if (context.WaitForResponse(5)) return;
			DbC.AssertResponseType(this, context, typeof(FcdParentClientData.ChangeParametersResponse));
			exception = context.ExecutionResult.Result.ResponseCode;

			// close 2nd stage DTM's instance
			_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, parentDtmInstance);
			context.Yield();
			if (context.WaitForResponse(6)) return;
			DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
			DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");

		Error:	// unlock the dataset
			_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(7)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
			DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
		Done:
			_client.ChangeParametersResponse(requestId, exception);
		}
#endif

		// Sequence_ChangeChildParametersOnChild above is the co-routine compiler's input form; it runs in this step
		// form (position n resumes after the n-th wait of the input form).
		private sealed class ChangeChildParametersOnChildLocals
		{
			public CoDIAException exception;
			public NestedCallHandle nestedCallHandle;
			public DtmInstance parentDtm;
		}

		private void Sequence_ChangeChildParametersOnChild(SequenceContext context, int requestId, Guid parentUuid, Guid childUuid, FcdDtmParameters newParameters)
		{
			context.ContextInformation.SequenceFunction = Sequence_ChangeChildParametersOnChild_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { requestId, parentUuid, childUuid, newParameters });
		}

		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		private void Sequence_ChangeChildParametersOnChild_Proxy(SequenceContext context)
		{
			Sequence_ChangeChildParametersOnChild_Impl(context, (int)context.SequenceParameters[0], (Guid)context.SequenceParameters[1], (Guid)context.SequenceParameters[2], (FcdDtmParameters)context.SequenceParameters[3]);
		}

		private void Sequence_ChangeChildParametersOnChild_Impl(SequenceContext context, int requestId, Guid parentUuid, Guid childUuid, FcdDtmParameters newParameters)
		{
			ChangeChildParametersOnChildLocals locals;
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 7)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			int step = context.ExecutionPosition;
			locals = step == 0 ? new ChangeChildParametersOnChildLocals() : (ChangeChildParametersOnChildLocals)context.PopObject();
			while (true)
			{
				int wait;
				switch (step)
				{
					case 0:
						DbC.RequireParameterNotNull(this, parentUuid);
						// 'parent' node's DTM in special case has no uuid, so allocate an independent one
						locals.nestedCallHandle = GetIndependentNestedCallHandle();
						_dataSync.LockDatasetRequest(context.RequestIdentifier);
						wait = 1;
						break;
					case 1:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 8; continue; }
						_uuid2DtmReference.Sequence_Initialize(context.NewChild(), locals.nestedCallHandle);
						wait = 2;
						break;
					case 2:
						// Deconstruct parent UUID to DtmReference
						Sequence_FindChildReference(context.NewChild(), parentUuid, locals.nestedCallHandle);
						wait = 3;
						break;
					case 3:
						DtmReference parentDtmReference = context.ExecutionResult.Result.ToObject() as DtmReference;
						if (parentDtmReference == null)
						{
							Log.Warn(this, "parentUuid not found: " + parentUuid);
							locals.exception = new CoDIAException("parentUuid not found in cache: " + parentUuid);
							step = 9;
							continue;
						}
						// Allocate the parent DTM's instance
						_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, parentDtmReference);
						wait = 4;
						break;
					case 4:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 9; continue; }
						locals.parentDtm = (context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse).DtmInstance;
						IFcdParentServer paramSvc = CreateDirectFcdParentServerProxy(locals.parentDtm, locals.nestedCallHandle);
						// The change is forwarded with Guid.Empty, so the parent DTM applies it to its own child.
						paramSvc.ChangeParametersRequest(context.RequestIdentifier, Guid.Empty, childUuid, newParameters);
						wait = 5;
						break;
					case 5:
						DbC.AssertResponseType(this, context, typeof(FcdParentClientData.ChangeParametersResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						// close 2nd stage DTM's instance
						_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, locals.parentDtm);
						wait = 6;
						break;
					case 6:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
						DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
						step = 9;
						continue;
					case 9:
						// Error: unlock the dataset
						_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
						wait = 7;
						break;
					case 7:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
						DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
						step = 8;
						continue;
					default:
						// Done
						_client.ChangeParametersResponse(requestId, locals.exception);
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return;
				}
				context.Yield();
				if (context.WaitForResponse(wait))
				{
					context.PushObject(locals);
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = parentUuid;
					context.SequenceParameters[2] = childUuid;
					context.SequenceParameters[3] = newParameters;
					return;
				}
				context.BreakAfterYield = true;
				step = wait;
			}
		}

		#endregion

		#region Private Functions


		/// <summary>
		/// Obtain and return a pseudo service interface implementation for IFcdParentServer.
		/// The operation is direct as if on the same node - the returned server will send
		/// commands directly to the remote DTM belonging to the same parent FDT Resource. 
		/// </summary>
		/// <param name="childDtmInstance">Dtm for the child</param>
		/// <param name="nestedCallHandle">NestedCallHandle to associate with</param>
		/// <returns>Server proxy object.</returns>
		/// <exception cref="DesignByContractException">thrown when <paramref name="childDtmInstance"/> is null.</exception>
		private IFcdParentServer CreateDirectFcdParentServerProxy(DtmInstance childDtmInstance, NestedCallHandle nestedCallHandle)
		{
			DbC.RequireMemberNotNull(this, _directClientFactory);
			DbC.RequireParameterNotNull(this, childDtmInstance);

			// The proxy sends requests straight to the given instance under the same nested call
			// handle, so its responses come back into the calling sequence.
			return _directClientFactory.CreateServerProxy(typeof(IFcdParentServer), new FcdParentClient(), childDtmInstance, nestedCallHandle)
				as IFcdParentServer;
		}

		/// <summary>
		/// Obtain and return a pseudo service interface implementation for IFcdParametersServer.
		/// The operation is direct as if on the same node - the returned server will send
		/// commands directly to the remote DTM belonging to the same parent FDT Resource. 
		/// </summary>
		/// <param name="childDtmInstance">Dtm for the child</param>
		/// <param name="nestedCallHandle">NestedCallHandle to associate with</param>
		/// <returns>Server proxy object.</returns>
		/// <exception cref="DesignByContractException">thrown when <paramref name="childDtmInstance"/> is null.</exception>
		private IFcdParametersServer CreateDirectFcdParametersServerProxy(DtmInstance childDtmInstance, NestedCallHandle nestedCallHandle)
		{
			DbC.RequireMemberNotNull(this, _directClientFactory);
			DbC.RequireParameterNotNull(this, childDtmInstance);

			return _directClientFactory.CreateServerProxy(typeof(IFcdParametersServer), new FcdParametersClient(), childDtmInstance, nestedCallHandle)
				as IFcdParametersServer;
		}

		/// <summary>
		/// This function is provided to enable parent classes that use a unique nested call
		/// handle to be supplied to this object.
		/// </summary>
		/// <returns>Null to use no identifier.</returns>
		protected virtual NestedCallHandle GetIndependentNestedCallHandle()
		{
			// The default is null, meaning no shared handle. Subclasses override this to supply
			// one.
			return null;
		}

		#endregion

		#region IFcdParentServer Members

		/// <summary>
		/// Receive the request for the children's types.
		/// </summary>
		/// <param name="requestId">Request identifier</param>
		void IFcdParentServer.GetChildrenRequest(int requestId)
		{
			// All three child-list requests are rejected unless the constructor enabled them.
			DbC.Assert(this, _supportGetSetChildParameters, "Not implemented for this server");
			Sequence_GetChildren(new SequenceContext(_sequenceDomain), requestId);
		}

		/// <summary>
		/// Receive the request for the children's private parameters.
		/// </summary>
		/// <param name="requestId">Request identifier</param>
		void IFcdParentServer.GetChildPrivateParametersRequest(int requestId)
		{
			DbC.Assert(this, _supportGetSetChildParameters, "Not implemented for this server");
			Sequence_GetChildPrivateParameters(new SequenceContext(_sequenceDomain), requestId);
		}

		/// <summary>
		/// Receive the request to set the children's private parameters.
		/// </summary>
		/// <param name="requestId">Request identifier</param>
		/// <param name="childParameters">Private parameters of the children</param>
		void IFcdParentServer.SetChildPrivateParametersRequest(int requestId, FcdDtmParameters[] childParameters)
		{
			DbC.Assert(this, _supportGetSetChildParameters, "Not implemented for this server");
			Sequence_SetChildPrivateParameters(new SequenceContext(_sequenceDomain), requestId, childParameters);
		}

		/// <summary>
		/// Receive the request to add a child, either to this parent or to the child
		/// identified by <paramref name="parentUuid"/>.
		/// </summary>
		/// <param name="requestId">Request identifier</param>
		/// <param name="parentUuid">Parent component or <see cref="Guid.Empty"/> for this parent</param>
		/// <param name="childType">FCD type of the child to add</param>
		/// <param name="parameters">Parameters of the child to add</param>
		void IFcdParentServer.AddChildRequest(int requestId, Guid parentUuid, EnumFcdChildDescription childType, FcdDtmParameters parameters)
		{
			// Guid.Empty addresses this server's own children. Any other UUID names a child DTM to
			// forward to, which needs grandchild support.
			if (parentUuid == Guid.Empty)
			{
				Sequence_CreateChild(new SequenceContext(_sequenceDomain), requestId, childType, parameters);
				return;
			}

			DbC.Require(this, _supportGrandChildren, "ParentUuid is not supported by this server");
			Sequence_AddChildOnChild(new SequenceContext(_sequenceDomain), requestId, parentUuid, childType, parameters);
		}

		/// <summary>
		/// Receive the request to remove a child, either from this parent or from the child
		/// identified by <paramref name="parentUuid"/>.
		/// </summary>
		/// <param name="requestId">Request identifier</param>
		/// <param name="parentUuid">Parent component or <see cref="Guid.Empty"/> for this parent</param>
		/// <param name="childUuid">Child to remove</param>
		void IFcdParentServer.RemoveChildRequest(int requestId, Guid parentUuid, Guid childUuid)
		{
			if (parentUuid == Guid.Empty)
			{
				Sequence_RemoveChild(new SequenceContext(_sequenceDomain), requestId, childUuid);
				return;
			}

			DbC.Require(this, _supportGrandChildren, "ParentUuid is not supported by this server");
			Sequence_RemoveChildOnChild(new SequenceContext(_sequenceDomain), requestId, parentUuid, childUuid);
		}

		/// <summary>
		/// Receive the request to change a child's parameters, either of this parent's child
		/// or of a child of the component identified by <paramref name="parentUuid"/>.
		/// </summary>
		/// <param name="requestId">Request identifier</param>
		/// <param name="parentUuid">Parent component or <see cref="Guid.Empty"/> for this parent</param>
		/// <param name="childUuid">Child to change</param>
		/// <param name="newParameters">New parameters of the child</param>
		void IFcdParentServer.ChangeParametersRequest(int requestId, Guid parentUuid, Guid childUuid, FcdDtmParameters newParameters)
		{
			if (parentUuid == Guid.Empty)
			{
				Sequence_ChangeChildParameters(new SequenceContext(_sequenceDomain), requestId, childUuid, newParameters);
				return;
			}

			DbC.Require(this, _supportGrandChildren, "ParentUuid is not supported by this server");
			Sequence_ChangeChildParametersOnChild(new SequenceContext(_sequenceDomain), requestId, parentUuid, childUuid, newParameters);
		}

		/// <summary>
		/// Receive the remote function invocation.
		/// </summary>
		/// <param name="requestId">Request identifier</param>
		/// <param name="parentUuid">Parent component to query</param>
		/// <param name="childUuid">Child component to execute function on</param>
		/// <param name="functionName">Name of function</param>
		/// <param name="parameters">Function parameters</param>
		void IFcdParentServer.ExecuteFunctionRequest(int requestId, Guid parentUuid, Guid childUuid, string functionName, FunctionParameters parameters)
		{
			// ExecuteFunction has no grandchild check. A non-empty parent UUID is always
			// forwarded.
			Sequence_ExecuteFunction(new SequenceContext(_sequenceDomain),
				requestId,
				parentUuid,
				childUuid,
				functionName,
				parameters);
		}


		/// <summary>
		/// Obtain the executable command from components.
		/// </summary>
		/// <param name="context">Threading context to use</param>
		/// <param name="requestId">Request identifier</param>
		/// <param name="parentUuid">Parent component to query</param>
		/// <param name="childUuid">Child component to execute function on</param>
		/// <param name="functionName">Name of function</param>
		/// <param name="parameters">Function parameters</param>
#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		private void Sequence_ExecuteFunction(SequenceContext context,
			int requestId,
			Guid parentUuid,
			Guid childUuid,
			string functionName,
			FunctionParameters parameters)
		{
			NestedCallHandle nestedCallHandle;
			CoDIAException exception = null;
			DtmReference childReference;
			TopologyManagementClientData.AllocateDtmInstanceResponse allocateResponse;
			DtmInstance childInstance;
			IFcdParentServer parentProxy;
			IFunctionExecutionServer functionSvcServer;
			DbC.RequireMemberNotNull(this, _uuid2DtmReference);

			// 'parent' node's DTM may lack a Uuid, so allocate an independent NestedCallHandle
			nestedCallHandle = GetIndependentNestedCallHandle();
			_dataSync.LockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(1)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
			exception = context.ExecutionResult.Result.ResponseCode;
			if (!exception.IsSuccess()) goto Done;

			// Initialize the UUID cache
			_uuid2DtmReference.Sequence_Initialize(context.NewChild(), nestedCallHandle);
			context.Yield();
			if (context.WaitForResponse(2)) return;

			// Handle the child call down the tree
			if (parentUuid != Guid.Empty)
			{
				// Deconstruct parent UUID to DtmReference
				Sequence_FindChildReference(context.NewChild(), parentUuid, nestedCallHandle);
				context.Yield();
				if (context.WaitForResponse(3)) return;
				childReference = context.ExecutionResult.Result.ToObject() as DtmReference;
				if (childReference == null)
				{
					Log.Warn(this, "parentUuid not found: " + parentUuid);
					exception = new CoDIAException("parentUuid not found in cache: " + parentUuid);
					goto Error;
				}
				// Allocate the parent DTM's instance
				_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, childReference);
				context.Yield();
				if (context.WaitForResponse(4)) return;
				DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
				exception = context.ExecutionResult.Result.ResponseCode;
				if (!exception.IsSuccess()) goto Error;

				allocateResponse = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
				childInstance = allocateResponse.DtmInstance;

				// Execute the command on the child
				parentProxy = CreateDirectFcdParentServerProxy(childInstance, nestedCallHandle);
				// Guid.Empty makes the parent run the function on its own child, taking the else
				// branch there.
				parentProxy.ExecuteFunctionRequest(context.RequestIdentifier, Guid.Empty, childUuid, functionName, parameters);
				context.Yield();
				if (context.WaitForResponse(5)) return;
				DbC.AssertResponseType(this, context, typeof(FcdParentClientData.ExecuteFunctionResponse));
				exception = context.ExecutionResult.Result.ResponseCode;

				// close 2nd stage DTM's instance
				_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, childInstance);
				context.Yield();
				if (context.WaitForResponse(6)) return;
				DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
				DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
			}
			else
			{
				// Find child reference from UUID cache
				Sequence_FindChildReference(context.NewChild(), childUuid, nestedCallHandle);
				context.Yield();
				if (context.WaitForResponse(7)) return;
				childReference = context.ExecutionResult.Result.ToObject() as DtmReference;
				if (childReference == null)
				{
					Log.Warn(this, "childUuid not found: " + childUuid);
					exception = new CoDIAException("childUuid not found in cache: " + childUuid);
					goto Error;
				}
				// Call the child component and invoke the command locally
				_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, childReference);
				context.Yield();
				if (context.WaitForResponse(8)) return;
				DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
				exception = context.ExecutionResult.Result.ResponseCode;
				if (!exception.IsSuccess()) goto Error;

				allocateResponse = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
				childInstance = allocateResponse.DtmInstance;

				// Directly execute the function (as delegated from local channel)
				functionSvcServer = _directClientFactory.CreateServerProxy(typeof(IFunctionExecutionServer), 
					new FunctionExecutionClient(), childInstance, nestedCallHandle) as IFunctionExecutionServer;
				functionSvcServer.InvokeFunctionRequest(context.RequestIdentifier, new FunctionIdentifier(functionName), parameters);
				context.Yield();
				if (context.WaitForResponse(9)) return;
				DbC.AssertResponseType(this, context, typeof(FunctionExecutionClientData.InvokeFunctionResponse));
				// The invocation result is reported even if the release below fails.
				exception = context.ExecutionResult.Result.ResponseCode;

				// close FDT DTM
				_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, childInstance);
				context.Yield();
				if (context.WaitForResponse(10)) return;
				DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
				DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
			}

		Error:	// unlock the dataset
			_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
			context.Yield();
			if (context.WaitForResponse(11)) return;
			DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
			DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
		Done:
			_client.ExecuteFunctionResponse(requestId, exception);
		}
#endif

		// Sequence_ExecuteFunction above is the co-routine compiler's input form; it runs in this step
		// form (position n resumes after the n-th wait of the input form).
		private sealed class ExecuteFunctionLocals
		{
			public CoDIAException exception;
			public NestedCallHandle nestedCallHandle;
			public DtmInstance childInstance;
		}

		private void Sequence_ExecuteFunction(SequenceContext context, int requestId, Guid parentUuid, Guid childUuid, string functionName, FunctionParameters parameters)
		{
			context.ContextInformation.SequenceFunction = Sequence_ExecuteFunction_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { requestId, parentUuid, childUuid, functionName, parameters });
		}

		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		private void Sequence_ExecuteFunction_Proxy(SequenceContext context)
		{
			Sequence_ExecuteFunction_Impl(context, (int)context.SequenceParameters[0], (Guid)context.SequenceParameters[1], (Guid)context.SequenceParameters[2], (string)context.SequenceParameters[3], (FunctionParameters)context.SequenceParameters[4]);
		}

		private void Sequence_ExecuteFunction_Impl(SequenceContext context, int requestId, Guid parentUuid, Guid childUuid, string functionName, FunctionParameters parameters)
		{
			ExecuteFunctionLocals locals;
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 11)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			int step = context.ExecutionPosition;
			locals = step == 0 ? new ExecuteFunctionLocals() : (ExecuteFunctionLocals)context.PopObject();
			while (true)
			{
				int wait;
				switch (step)
				{
					case 0:
						DbC.RequireMemberNotNull(this, _uuid2DtmReference);
						// 'parent' node's DTM may lack a Uuid, so allocate an independent NestedCallHandle
						locals.nestedCallHandle = GetIndependentNestedCallHandle();
						_dataSync.LockDatasetRequest(context.RequestIdentifier);
						wait = 1;
						break;
					case 1:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.LockDatasetResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 12; continue; }
						_uuid2DtmReference.Sequence_Initialize(context.NewChild(), locals.nestedCallHandle);
						wait = 2;
						break;
					case 2:
						// Handle the child call down the tree: deconstruct parent UUID to DtmReference, else find
						// child reference from UUID cache
						Sequence_FindChildReference(context.NewChild(), parentUuid != Guid.Empty ? parentUuid : childUuid, locals.nestedCallHandle);
						wait = parentUuid != Guid.Empty ? 3 : 7;
						break;
					case 3:
					case 7:
						DtmReference childReference = context.ExecutionResult.Result.ToObject() as DtmReference;
						if (childReference == null)
						{
							string name = step == 3 ? "parentUuid" : "childUuid";
							Guid uuid = step == 3 ? parentUuid : childUuid;
							Log.Warn(this, name + " not found: " + uuid);
							locals.exception = new CoDIAException(name + " not found in cache: " + uuid);
							step = 13;
							continue;
						}
						_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, childReference);
						wait = step + 1;
						break;
					case 4:
					case 8:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!locals.exception.IsSuccess()) { step = 13; continue; }
						locals.childInstance = (context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse).DtmInstance;
						if (step == 4)
						{
							// Execute the command on the child; Guid.Empty makes the parent run the function on
							// its own child, taking the else branch there.
							IFcdParentServer parentProxy = CreateDirectFcdParentServerProxy(locals.childInstance, locals.nestedCallHandle);
							parentProxy.ExecuteFunctionRequest(context.RequestIdentifier, Guid.Empty, childUuid, functionName, parameters);
						}
						else
						{
							// Directly execute the function (as delegated from local channel)
							IFunctionExecutionServer functionSvcServer = _directClientFactory.CreateServerProxy(typeof(IFunctionExecutionServer),
								new FunctionExecutionClient(), locals.childInstance, locals.nestedCallHandle) as IFunctionExecutionServer;
							functionSvcServer.InvokeFunctionRequest(context.RequestIdentifier, new FunctionIdentifier(functionName), parameters);
						}
						wait = step + 1;
						break;
					case 5:
					case 9:
						if (step == 5)
							DbC.AssertResponseType(this, context, typeof(FcdParentClientData.ExecuteFunctionResponse));
						else
							DbC.AssertResponseType(this, context, typeof(FunctionExecutionClientData.InvokeFunctionResponse));
						// The result is reported even if the release below fails.
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						// close 2nd stage DTM's instance
						_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, locals.nestedCallHandle, locals.childInstance);
						wait = step + 1;
						break;
					case 6:
					case 10:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
						DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
						step = 13;
						continue;
					case 13:
						// Error: unlock the dataset
						_dataSync.UnlockDatasetRequest(context.RequestIdentifier);
						wait = 11;
						break;
					case 11:
						DbC.AssertResponseType(this, context, typeof(DataSynchronizationClientData.UnlockDatasetResponse));
						DbC.AssertResponseSuccess(this, context, "Unlock dataset failed");
						step = 12;
						continue;
					default:
						// Done
						_client.ExecuteFunctionResponse(requestId, locals.exception);
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return;
				}
				context.Yield();
				if (context.WaitForResponse(wait))
				{
					context.PushObject(locals);
					context.SequenceParameters[0] = requestId;
					context.SequenceParameters[1] = parentUuid;
					context.SequenceParameters[2] = childUuid;
					context.SequenceParameters[3] = functionName;
					context.SequenceParameters[4] = parameters;
					return;
				}
				context.BreakAfterYield = true;
				step = wait;
			}
		}

		#endregion

		#region Channel Handling

		#region Get the single channel that is the first channel


		/// <summary>
		/// Get the first channel available in DTM.
		/// No link required for Secondary topology server.
		/// </summary>
		/// <param name="context">Threading context to use</param>
		/// <param name="nestedCallHandle">Nested call handle to use or <b>null</b> to start call</param>
#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		public void Sequence_GetFirstChannelCached(SequenceContext context, NestedCallHandle nestedCallHandle)
		{
			CoDIAException exception = CoDIAException.Success;
			TopologyManagementClientData.AllocateDtmInstanceResponse dtmResponse;
			DtmInstance dtm;
			TopologyManagementClientData.GetDtmChannelsResponse channelsResponse;

			DbC.RequireMemberNotNull(this, _topologyManagementServer);

			// If cache doesn't contain channel, obtain it
			if (_firstChannel == null)
			{
				// Parent DTM must belong to single DTM instance in a remote application
				_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, DtmReference.CurrentDtmReference);
				// Each WaitForResponse carries its own step number, counted up in the order of the
				// wait points in this method. When the call returns true the sequence is suspended
				// here and later resumed at that step, so numbers must stay distinct within one
				// method.
				context.Yield();
				if (context.WaitForResponse(1)) return;
				DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
				exception = context.ExecutionResult.Result.ResponseCode;
				// If allocation fails there is no instance, so the release is skipped. The
				// sequence result then carries the failure and a null channel.
				if (!context.ExecutionResult.IsSuccessful()) goto Error;
				dtmResponse = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
				dtm = dtmResponse.DtmInstance;

				// Get channels on parent DTM
				_topologyManagementServer.GetDtmChannelsRequest(context.RequestIdentifier, nestedCallHandle, dtm);
				context.Yield();
				if (context.WaitForResponse(2)) return;
				DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetDtmChannelsResponse));
				exception = context.ExecutionResult.Result.ResponseCode;
				// The parent instance is released whether or not the channel query succeeded.
				if (context.ExecutionResult.IsSuccessful())
				{
					channelsResponse = context.ExecutionResult.Result as TopologyManagementClientData.GetDtmChannelsResponse;
					// A null or empty channel array counts as a failure. Only index 0 is used, so
					// a DTM with three channels gives channel 0 and the other two are never
					// reported.
					if (channelsResponse.Channels == null || channelsResponse.Channels.Length < 1)
						exception = new CoDIAException("No channels found");
					else
						_firstChannel = channelsResponse.Channels[0];
				}

				// close parent DTM
				_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, dtm);
				context.Yield();
				if (context.WaitForResponse(3)) return;
				DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
				DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
			}

		Error:
			// return result
			context.SetSequenceResult(exception, _firstChannel);
		}
#endif

		// Sequence_GetFirstChannelCached above is the co-routine compiler's input form; it runs in
		// this step form (position n resumes after the n-th wait of the input form).
		private sealed class GetFirstChannelLocals
		{
			public CoDIAException exception = CoDIAException.Success;
			public DtmInstance dtm;
		}

		public void Sequence_GetFirstChannelCached(SequenceContext context, NestedCallHandle nestedCallHandle)
		{
			context.ContextInformation.SequenceFunction = Sequence_GetFirstChannelCached_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { nestedCallHandle });
		}

		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		private void Sequence_GetFirstChannelCached_Proxy(SequenceContext context)
		{
			Sequence_GetFirstChannelCached_Impl(context, (NestedCallHandle)context.SequenceParameters[0]);
		}

		private void Sequence_GetFirstChannelCached_Impl(SequenceContext context, NestedCallHandle nestedCallHandle)
		{
			GetFirstChannelLocals locals;
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 3)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			int step = context.ExecutionPosition;
			locals = step == 0 ? new GetFirstChannelLocals() : (GetFirstChannelLocals)context.PopObject();
			while (true)
			{
				int wait;
				switch (step)
				{
					case 0:
						DbC.RequireMemberNotNull(this, _topologyManagementServer);
						// If cache doesn't contain channel, obtain it
						if (_firstChannel != null) { step = 4; continue; }
						_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, DtmReference.CurrentDtmReference);
						wait = 1;
						break;
					case 1:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (!context.ExecutionResult.IsSuccessful()) { step = 4; continue; }
						locals.dtm = (context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse).DtmInstance;
						// Get channels on parent DTM
						_topologyManagementServer.GetDtmChannelsRequest(context.RequestIdentifier, nestedCallHandle, locals.dtm);
						wait = 2;
						break;
					case 2:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetDtmChannelsResponse));
						locals.exception = context.ExecutionResult.Result.ResponseCode;
						if (context.ExecutionResult.IsSuccessful())
						{
							TopologyManagementClientData.GetDtmChannelsResponse channelsResponse = context.ExecutionResult.Result as TopologyManagementClientData.GetDtmChannelsResponse;
							if (channelsResponse.Channels == null || channelsResponse.Channels.Length < 1)
								locals.exception = new CoDIAException("No channels found");
							else
								_firstChannel = channelsResponse.Channels[0];
						}
						// close parent DTM
						_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, locals.dtm);
						wait = 3;
						break;
					case 3:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
						DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
						step = 4;
						continue;
					default:
						// Error: return result
						context.SetSequenceResult(locals.exception, _firstChannel);
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return;
				}
				context.Yield();
				if (context.WaitForResponse(wait))
				{
					context.PushObject(locals);
					context.SequenceParameters[0] = nestedCallHandle;
					return;
				}
				context.BreakAfterYield = true;
				step = wait;
			}
		}

		#endregion

		#region Get the DtmType for the Child DTM - using channel's device manufacturer (vendor) and device name

		/// <summary>
		/// Gets the child type using the topology management service. The child type is
		/// first looked up in the cache, if not found a topology management service call is made.
		/// Where several types with differing versions are found, the first one whose version
		/// does not start with 1.23 or 1.25 is used.
		/// </summary>
		/// <param name="context">Threading context to use</param>
		/// <param name="childDtmName">Name of the child DTM</param>
		/// <param name="vendor">Vendor of the child DTM</param>
		/// <returns>Dtm type for the child DTM to create.</returns>
#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		public void Sequence_GetChildTypeCached(SequenceContext context, string childDtmName, string vendor)
		{
			string fullName;
			TopologyManagementClientData.GetDtmTypesResponse dtmTypesResponse;
			IList<DtmType> dtmTypes;
			DtmType childDtm = null;

			DbC.RequireMemberNotNull(this, _topologyManagementServer);

			// The cache key is the name followed directly by the vendor, so name "Abc" with vendor
			// "Xyz" gives the key "AbcXyz".
			fullName = childDtmName + vendor;
			if (_dtmTypes.Contains(fullName))
			{
				// A cache hit answers without yielding, so no WaitForResponse step is used on this
				// path.
				context.SetSequenceResult(CoDIAException.Success, _dtmTypes[fullName] as DtmType);
			}
			else
			{
				// The null argument is passed through unchanged to the type query.
				_topologyManagementServer.GetDtmTypesRequest(context.RequestIdentifier, null);
				context.Yield();
				if (context.WaitForResponse(1)) return;
				DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetDtmTypesResponse));

				if (context.ExecutionResult.IsSuccessful())
				{
					dtmTypesResponse = context.ExecutionResult.Result as TopologyManagementClientData.GetDtmTypesResponse;
					dtmTypes = DtmTypeParser.GetDtmTypes(dtmTypesResponse.DtmTypes, childDtmName, vendor, null);
					if (dtmTypes != null && dtmTypes.Count > 0)
					{
						// A single match is taken whatever its version, even one that the
						// multi-match filter would skip.
						if (dtmTypes.Count == 1) childDtm = dtmTypes[0];
						else
						{
							// use the first type that is not of an excluded version
							foreach (DtmType candidateType in dtmTypes)
							{
								// With several matches, a type with a null version is never
								// chosen. Types whose version starts with one of the two listed
								// prefixes are skipped as well. The first remaining type in list
								// order wins.
								if (candidateType.Version != null && !candidateType.Version.StartsWith("1.23") &&
									!candidateType.Version.StartsWith("1.25"))
								{
									childDtm = candidateType;
									break;
								}
							}
						}
					}

					// Only a successful lookup is cached. If nothing qualifies, an error is
					// returned and the next call queries the topology service again.
					if (childDtm != null)
					{
						_dtmTypes[fullName] = childDtm;
						context.SetSequenceResult(CoDIAException.Success, childDtm);
					}
					else
					{
						// No logger because this means a programming error
						context.SetSequenceResult(new CoDIAException("DtmType not found (name=\"" + childDtmName + "\"; vendor=\"" + vendor + "\")"));
					}
				}
				else context.SetSequenceResult(context.ExecutionResult.Result.ResponseCode);
			}
		}
#endif

		// Sequence_GetChildTypeCached above is the co-routine compiler's input form; it runs in this step
		// form (position n resumes after the n-th wait of the input form).
		private sealed class GetChildTypeCachedLocals
		{
			public string fullName;
		}

		public void Sequence_GetChildTypeCached(SequenceContext context, string childDtmName, string vendor)
		{
			context.ContextInformation.SequenceFunction = Sequence_GetChildTypeCached_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { childDtmName, vendor });
		}

		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		private void Sequence_GetChildTypeCached_Proxy(SequenceContext context)
		{
			Sequence_GetChildTypeCached_Impl(context, (string)context.SequenceParameters[0], (string)context.SequenceParameters[1]);
		}

		private void Sequence_GetChildTypeCached_Impl(SequenceContext context, string childDtmName, string vendor)
		{
			GetChildTypeCachedLocals locals;
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 1)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			int step = context.ExecutionPosition;
			locals = step == 0 ? new GetChildTypeCachedLocals() : (GetChildTypeCachedLocals)context.PopObject();
			while (true)
			{
				int wait;
				switch (step)
				{
					case 0:
						DbC.RequireMemberNotNull(this, _topologyManagementServer);
						locals.fullName = childDtmName + vendor;
						if (_dtmTypes.Contains(locals.fullName))
						{
							// A cache hit answers without yielding
							context.SetSequenceResult(CoDIAException.Success, _dtmTypes[locals.fullName] as DtmType);
							step = 2;
							continue;
						}
						_topologyManagementServer.GetDtmTypesRequest(context.RequestIdentifier, null);
						wait = 1;
						break;
					case 1:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetDtmTypesResponse));
						if (context.ExecutionResult.IsSuccessful())
						{
							TopologyManagementClientData.GetDtmTypesResponse dtmTypesResponse = context.ExecutionResult.Result as TopologyManagementClientData.GetDtmTypesResponse;
							IList<DtmType> dtmTypes = DtmTypeParser.GetDtmTypes(dtmTypesResponse.DtmTypes, childDtmName, vendor, null);
							DtmType childDtm = null;
							if (dtmTypes != null && dtmTypes.Count > 0)
							{
								if (dtmTypes.Count == 1) childDtm = dtmTypes[0];
								else
								{
									// use the first type that is not of an excluded version
									foreach (DtmType candidateType in dtmTypes)
									{
										if (candidateType.Version != null && !candidateType.Version.StartsWith("1.23") &&
											!candidateType.Version.StartsWith("1.25"))
										{
											childDtm = candidateType;
											break;
										}
									}
								}
							}
							if (childDtm != null)
							{
								_dtmTypes[locals.fullName] = childDtm;
								context.SetSequenceResult(CoDIAException.Success, childDtm);
							}
							else
							{
								// No logger because this means a programming error
								context.SetSequenceResult(new CoDIAException("DtmType not found (name=\"" + childDtmName + "\"; vendor=\"" + vendor + "\")"));
							}
						}
						else context.SetSequenceResult(context.ExecutionResult.Result.ResponseCode);
						step = 2;
						continue;
					default:
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return;
				}
				context.Yield();
				if (context.WaitForResponse(wait))
				{
					context.PushObject(locals);
					context.SequenceParameters[0] = childDtmName;
					context.SequenceParameters[1] = vendor;
					return;
				}
				context.BreakAfterYield = true;
				step = wait;
			}
		}

		#endregion

		#region Attempt to find child channel in channel cache


		/// <summary>
		/// Look up the DtmReference of a child by its UUID. If the UUID cache does not contain it,
		/// the private parameters of the children of the first channel are read and the cache is
		/// updated with their UUIDs.
		/// </summary>
		/// <param name="context">Threading context to use</param>
		/// <param name="uuid">UUID to look up</param>
		/// <param name="nestedCallHandle">client's call handle</param>
		/// <returns>DtmReference object or <b>null</b>.</returns>
#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		private void Sequence_FindChildReference(SequenceContext context, Guid uuid, NestedCallHandle nestedCallHandle)
		{
			DtmReference dtmReference;
			DtmChannel dtmChannel;
			TopologyManagementClientData.GetChildDtmsResponse childResponse = null;
			DtmReference[] childDtms;
			int i;
			bool matchFound;
			DtmReference resultRef;
			TopologyManagementClientData.AllocateDtmInstanceResponse dtmInstanceMsg;
			FcdParametersClientData.GetPrivateParametersResponse fcdParametersResponse;
			Guid swUuid;
			Guid fdUuid;

			// Uuid cache contains childrens' UUIDs and their DTM handles
			dtmReference = _uuid2DtmReference[uuid];
			if (dtmReference == null)
			{
				Log.Debug(this, "child Uuid not found in cache: " + uuid);

				// Perform a lookup
				Sequence_GetFirstChannelCached(context.NewChild(), nestedCallHandle);
				context.Yield();
				if (context.WaitForResponse(1)) return;

				// If the channel cannot be obtained, the sequence still ends with Success and the
				// reference found so far, which is null on this path. Callers therefore test the
				// reference for null rather than the response code.
				if (!context.ExecutionResult.IsSuccessful()) goto Error;

				dtmChannel = (DtmChannel)context.ExecutionResult.Result.ToObject();

				_topologyManagementServer.GetChildDtmsRequest(context.RequestIdentifier, nestedCallHandle, dtmChannel);
				context.Yield();
				if (context.WaitForResponse(2)) return;
				DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetChildDtmsResponse));
				childResponse = context.ExecutionResult.Result as TopologyManagementClientData.GetChildDtmsResponse;
				childDtms = childResponse.ChildDtms;
				// The scan goes through the children in channel order and stops after the first
				// child whose UUID matches.
				for (i = 0; i < childDtms.Length; i++)
				{
					matchFound = false;
					resultRef = childDtms[i];
					// Get the private parameters (uuid) of the child and cache with reference
					_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, resultRef);
					context.Yield();
					if (context.WaitForResponse(3)) return;
					DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
					// A child that cannot be allocated is skipped, and its cache entry is left as
					// it was.
					if (!context.ExecutionResult.IsSuccessful()) continue;

					dtmInstanceMsg = context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse;
					IFcdParametersServer fcdParameters = CreateDirectFcdParametersServerProxy(dtmInstanceMsg.DtmInstance, nestedCallHandle);
					fcdParameters.GetPrivateParametersRequest(context.RequestIdentifier);
					context.Yield();
					if (context.WaitForResponse(4)) return;
					DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.GetPrivateParametersResponse));
					if (context.ExecutionResult.IsSuccessful())
					{
						fcdParametersResponse = context.ExecutionResult.Result as FcdParametersClientData.GetPrivateParametersResponse;
						swUuid = fcdParametersResponse.Parameters.Uuid;
						// Test if an instance uuid
						if (swUuid != Guid.Empty)
						{
							// Check if software UUID has changed - remove the reference from the
							// incompatible, partially defunct software
							fdUuid = _uuid2DtmReference.GetUuid(resultRef);
							if (fdUuid != Guid.Empty && fdUuid != swUuid) _uuid2DtmReference.Remove(fdUuid);

							// If not found, or not here, then update
							if (!_uuid2DtmReference.Contains(swUuid) || _uuid2DtmReference[swUuid].SystemTag != resultRef.SystemTag)
								((IUuid2DtmReferenceTable)_uuid2DtmReference)[swUuid] = resultRef;
							if (swUuid == uuid) matchFound = true;
						}
					}
					// The instance is released even when the parameter read failed, because only a
					// successful allocation reaches this point.
					_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, dtmInstanceMsg.DtmInstance);
					context.Yield();
					if (context.WaitForResponse(5)) return;
					DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
					DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
					if (matchFound) break;
				}
				// The cache is read again after the scan, because the loop fills the cache rather
				// than returning the match directly.
				dtmReference = _uuid2DtmReference[uuid];
				if (dtmReference == null) Log.Warn(this, "Child Uuid not found in children list from IFdtTopology.GetChildNodes: " + uuid);
			}

		Error:
			context.SetSequenceResult(CoDIAException.Success, dtmReference);
		}
#endif

		// Sequence_FindChildReference above is the co-routine compiler's input form; it runs in this step
		// form (position n resumes after the n-th wait of the input form).
		private sealed class FindChildReferenceLocals
		{
			public DtmReference dtmReference;
			public DtmReference[] childDtms;
			public int i;
			public bool matchFound;
			public DtmReference resultRef;
			public DtmInstance dtmInstance;
		}

		private void Sequence_FindChildReference(SequenceContext context, Guid uuid, NestedCallHandle nestedCallHandle)
		{
			context.ContextInformation.SequenceFunction = Sequence_FindChildReference_Proxy;
			CoRoutine.ExecuteSequence(context, new object[] { uuid, nestedCallHandle });
		}

		[BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
		[SynchronousExecutionAllowed]
		private void Sequence_FindChildReference_Proxy(SequenceContext context)
		{
			Sequence_FindChildReference_Impl(context, (Guid)context.SequenceParameters[0], (NestedCallHandle)context.SequenceParameters[1]);
		}

		private void Sequence_FindChildReference_Impl(SequenceContext context, Guid uuid, NestedCallHandle nestedCallHandle)
		{
			FindChildReferenceLocals locals;
			if (context.ExecutionPosition < 0)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
			if (context.ExecutionPosition > 5)
				throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
			int step = context.ExecutionPosition;
			locals = step == 0 ? new FindChildReferenceLocals() : (FindChildReferenceLocals)context.PopObject();
			while (true)
			{
				int wait;
				switch (step)
				{
					case 0:
						// Uuid cache contains childrens' UUIDs and their DTM handles
						locals.dtmReference = _uuid2DtmReference[uuid];
						if (locals.dtmReference != null) { step = 6; continue; }
						Log.Debug(this, "child Uuid not found in cache: " + uuid);
						// Perform a lookup
						Sequence_GetFirstChannelCached(context.NewChild(), nestedCallHandle);
						wait = 1;
						break;
					case 1:
						// Without a channel the sequence ends with Success and a null reference.
						if (!context.ExecutionResult.IsSuccessful()) { step = 6; continue; }
						DtmChannel dtmChannel = (DtmChannel)context.ExecutionResult.Result.ToObject();
						_topologyManagementServer.GetChildDtmsRequest(context.RequestIdentifier, nestedCallHandle, dtmChannel);
						wait = 2;
						break;
					case 2:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.GetChildDtmsResponse));
						locals.childDtms = (context.ExecutionResult.Result as TopologyManagementClientData.GetChildDtmsResponse).ChildDtms;
						locals.i = 0;
						step = 7;
						continue;
					case 7:
						// the next child, else read the cache again
						if (locals.i >= locals.childDtms.Length) { step = 8; continue; }
						locals.matchFound = false;
						locals.resultRef = locals.childDtms[locals.i];
						// Get the private parameters (uuid) of the child and cache with reference
						_topologyManagementServer.AllocateDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, locals.resultRef);
						wait = 3;
						break;
					case 3:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.AllocateDtmInstanceResponse));
						if (!context.ExecutionResult.IsSuccessful()) { locals.i++; step = 7; continue; }
						locals.dtmInstance = (context.ExecutionResult.Result as TopologyManagementClientData.AllocateDtmInstanceResponse).DtmInstance;
						IFcdParametersServer fcdParameters = CreateDirectFcdParametersServerProxy(locals.dtmInstance, nestedCallHandle);
						fcdParameters.GetPrivateParametersRequest(context.RequestIdentifier);
						wait = 4;
						break;
					case 4:
						DbC.AssertResponseType(this, context, typeof(FcdParametersClientData.GetPrivateParametersResponse));
						if (context.ExecutionResult.IsSuccessful())
						{
							FcdParametersClientData.GetPrivateParametersResponse fcdParametersResponse = context.ExecutionResult.Result as FcdParametersClientData.GetPrivateParametersResponse;
							Guid swUuid = fcdParametersResponse.Parameters.Uuid;
							// Test if an instance uuid
							if (swUuid != Guid.Empty)
							{
								// Check if software UUID has changed - remove the reference from the
								// incompatible, partially defunct software
								Guid fdUuid = _uuid2DtmReference.GetUuid(locals.resultRef);
								if (fdUuid != Guid.Empty && fdUuid != swUuid) _uuid2DtmReference.Remove(fdUuid);
								// If not found, or not here, then update
								if (!_uuid2DtmReference.Contains(swUuid) || _uuid2DtmReference[swUuid].SystemTag != locals.resultRef.SystemTag)
									((IUuid2DtmReferenceTable)_uuid2DtmReference)[swUuid] = locals.resultRef;
								if (swUuid == uuid) locals.matchFound = true;
							}
						}
						_topologyManagementServer.ReleaseDtmInstanceRequest(context.RequestIdentifier, nestedCallHandle, locals.dtmInstance);
						wait = 5;
						break;
					case 5:
						DbC.AssertResponseType(this, context, typeof(TopologyManagementClientData.ReleaseDtmInstanceResponse));
						DbC.WarnIfNotSuccess(this, context, "ReleaseDtmInstanceRequest");
						if (locals.matchFound) { step = 8; continue; }
						locals.i++;
						step = 7;
						continue;
					case 8:
						// The cache is read again after the scan
						locals.dtmReference = _uuid2DtmReference[uuid];
						if (locals.dtmReference == null) Log.Warn(this, "Child Uuid not found in children list from IFdtTopology.GetChildNodes: " + uuid);
						step = 6;
						continue;
					default:
						// Error: return result
						context.SetSequenceResult(CoDIAException.Success, locals.dtmReference);
						context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
						return;
				}
				context.Yield();
				if (context.WaitForResponse(wait))
				{
					context.PushObject(locals);
					context.SequenceParameters[0] = uuid;
					context.SequenceParameters[1] = nestedCallHandle;
					return;
				}
				context.BreakAfterYield = true;
				step = wait;
			}
		}

		#endregion

		#endregion

		#region Member Variables

		private readonly string _sequenceDomain;
		private IFcdParentClient _client;
		private readonly IUuid2DtmReferenceCache _uuid2DtmReference;
		private readonly bool _supportGetSetChildParameters;
		private readonly bool _supportGrandChildren;

		// Cache of the DtmTypes, keyed by DTM name and vendor
		private readonly HybridDictionary _dtmTypes = new HybridDictionary();

		// Server for talking to TopologyManagement Service
		private ITopologyManagementServer _topologyManagementServer;
		private IDataSynchronizationServer _dataSync;
		private DirectClientFactory _directClientFactory;

		// single channel that can be used to obtain container DTMs
		private DtmChannel _firstChannel;

		// topology events server that stores the parameters of the next new child
		private TopologyEventsServerBase _myownTopologyEventsServer;
		#endregion
	}
}
