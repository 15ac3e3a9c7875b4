/*
 * Serves a device module's private parameters to a parameters client and, when the main port
 * reports a parameter change, pushes the new values to the parent DTM in the topology. Reads are
 * answered at once from the subclass's GetPrivateParameters. Writes run as a resumable sequence
 * that locks the dataset, applies the values through SetPrivateParameters, refreshes the device
 * model, unlocks, and only then replies. Change notifications run a second sequence that finds the
 * parent DTM, allocates an instance of it, calls it through a proxy and releases it. Both
 * sequences can suspend at each request and later resume at a numbered continuation, keeping their
 * locals on the context's object stack. SetClient and SetServers must run before any request or
 * change notification arrives.
 */
using System;
using BrinoLin.Frameworks.BasicDataObjects;
using PrireLin.Frameworks.FdtParametersAdapter;
using BrinoLin.Services.Extension.Fdt.Topology;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using Briririx.Services.Application.Topology;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Services.Extensions.Fdt.Implementation.DirectExecution;
using System.Reflection;
using Briririx.Services.Implementation.Application.Topology;
using PrireLin.Services.Extensions.Fdt.Implementation;

namespace Briririx.Shared.FdtTopologyAdapter
{
    /// <summary>
    /// Subclasses supply only the storage of the parameters through the two abstract methods; this
    /// base handles locking, change propagation and the reply protocol.
    /// </summary>
    public abstract class ParametersServerBase : BrinoLin.Services.Implementation.ServiceBase, Briririx.Services.Application.Topology.IFcdParametersServer
    {
        /// <summary>
        /// Domain given to the sequence contexts started from the write request and from the change
        /// event, and to the DirectClientFactory.
        /// </summary>
        private readonly string _sequenceDomain;
        /// <summary>
        /// Receiver of the replies to both parameter requests; set by SetClient and required
        /// non-null before either request is handled.
        /// </summary>
        private IFcdParametersClient _client = null;
        /// <summary>
        /// Locks and unlocks the dataset around a parameter write; set by SetServers.
        /// </summary>
        private IDataSynchronizationServer _dataSync = null;
        /// <summary>
        /// Source of the ParametersChanged event, and owner of the module dataset and device model
        /// that are refreshed after a write.
        /// </summary>
        private readonly StaticMainPortBase _mainPort;
        /// <summary>
        /// Topology service used for the parent lookup and for allocating and releasing DTM
        /// instances; once non-null it also marks that SetServers has already run.
        /// </summary>
        private ITopologyManagementServer _topology = null;
        /// <summary>
        /// Builds proxies to allocated DTM instances; created in SetServers from the sequence
        /// domain and the topology server.
        /// </summary>
        private DirectClientFactory _directClientFactory;

        /// <summary>
        /// Returns the current parameters; its Uuid decides whether a change is propagated, and
        /// Guid.Empty means nothing is sent.
        /// </summary>
        protected abstract FcdDtmParameters GetPrivateParameters();
        /// <summary>
        /// Applies new parameters; the write sequence calls it only while the dataset lock is held.
        /// </summary>
        protected abstract void SetPrivateParameters(FcdDtmParameters parameters);

        /// <summary>
        /// Subscribes at once, so SetServers must run before the main port raises
        /// ParametersChanged, because the change sequence uses _topology and _directClientFactory
        /// without checking them.
        /// </summary>
        protected ParametersServerBase(string sequenceDomain, StaticMainPortBase mainPort)
        {
            _sequenceDomain = sequenceDomain;
            _mainPort = mainPort;
            _mainPort.ParametersChanged += new System.EventHandler(_mainPort_ParametersChanged);
        }
        /// <summary>
        /// Must precede any parameters request; a null client fails the contract check instead of
        /// being stored.
        /// </summary>
        public void SetClient(IFcdParametersClient client)
        {
            DbC.RequireParameterNotNull(this, client);
            this._client = client;
        }
        #region IFdtClient Members

        /// <summary>
        /// A second call fails the guard below because _topology is then non-null.
        /// </summary>
        public void SetServers(BrinoLin.Services.Application.DataAccess.DataSynchronizationService.IDataSynchronizationServer dataSync, ITopologyManagementServer topology)
        {
            DbC.RequireParameterNotNull(this, dataSync);
            DbC.RequireParameterNotNull(this, topology);
            DbC.Require(this, this._topology == null, "Cannot set TopologyManagementServer twice");
            
            this._dataSync = dataSync;
            this._directClientFactory = new DirectClientFactory(this._sequenceDomain, topology);
            // Proxies created by the factory can serialize types only from registered assemblies,
            // so the assembly holding IFcdParametersServer is registered before any proxy is made.
            this._directClientFactory.RegisterAssemblyForSerialization(typeof(IFcdParametersServer).Assembly);
            // Assigned last, so if the factory setup throws, _topology stays null and SetServers
            // can be called again.
            this._topology = topology;
        }
        #endregion

        #region IFcdParametersServer Members

        /// <summary>
        /// Answers synchronously with Success and the subclass's current parameters; no dataset
        /// lock is taken for reads.
        /// </summary>
        void IFcdParametersServer.GetPrivateParametersRequest(int requestId)
        {
            DbC.RequireMemberNotNull(this, this._client);

            _client.GetPrivateParametersResponse(requestId, CoDIAException.Success, GetPrivateParameters());
        }

        void IFcdParametersServer.SetPrivateParametersRequest(int requestId, Briririx.Services.Application.Topology.FcdDtmParameters parameters)
        {
            // Each write starts a fresh context in the sequence domain; the reply to the client is
            // sent from inside the sequence, not here.
            Sequence_SetPrivateParametersRequest(new SequenceContext(_sequenceDomain), requestId, parameters);
        }
        #region SetPrivateParameters

        /// <summary>
        /// Resumable body of the write. Position 0 starts afresh; 1 to 3 resume after the lock,
        /// device-model update and unlock responses; a higher position means the run has already
        /// finished. Whenever it has to wait, it saves sequenceResult and its arguments on the
        /// context and returns.
        /// </summary>
        private void Sequence_SetPrivateParametersRequest_Impl_DB6FEEA7(SequenceContext context, int requestId, FcdDtmParameters parameters)
        {
            CoDIAException sequenceResult = default(CoDIAException);
            // A negative position means ExecuteSequence has not started this context.
            if ((context.ExecutionPosition < 0))
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            // On resume, restore the result that was pushed at ExitFunction before suspending.
            if ((context.ExecutionPosition != 0))
            {
                sequenceResult = ((CoDIAException)(context.PopObject()));
            }
            int position = context.ExecutionPosition;
            if ((position == 1))
            {
                goto Continuation0;
            }
            else
            {
                if ((position == 2))
                {
                    goto Continuation1;
                }
                else
                {
                    if ((position == 3))
                    {
                        goto Continuation2;
                    }
                    else
                    {
                        if ((position > 3))
                        {
                            // Positions above 3 belong to a run that has already passed its last
                            // continuation, so re-entering it throws.
                            throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
                        }
                        // Breaks into the debugger when the coroutine diagnostics ask for it at
                        // this step.
                        if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                        {
                            System.Diagnostics.Debugger.Break();
                        }
                        // Both SetClient and SetServers must have run, because the sequence uses
                        // _dataSync now and _client in its final reply.
                        DbC.RequireMemberNotNull(this, this._client);
                        DbC.RequireMemberNotNull(this, this._dataSync);
                        DbC.RequireParameterNotNull(this, context);
                        DbC.RequireParameterNotNull(this, parameters);
                        // The dataset is locked first, so the write, the transaction finish and
                        // the device-model update all happen under one lock.
                        _dataSync.LockDatasetRequest(context.RequestIdentifier);
                        context.Yield();
                        // When WaitForResponse returns true, the sequence leaves through
                        // ExitFunction to save its state and later resumes at position 1;
                        // otherwise execution falls straight into Continuation0.
                        if (context.WaitForResponse(1))
                        {
                            goto ExitFunction;
                        }
                        context.BreakAfterYield = true;
                    }
                }
            }
        Continuation0:
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }
            // The lock response must be a LockDatasetResponse; its code becomes the reply to the
            // client if locking failed.
            DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService.DataSynchronizationClientData.LockDatasetResponse));
            sequenceResult = context.ExecutionResult.Result.ResponseCode;
            // A failed lock skips both the write and the unlock, since no lock is held, and
            // replies straight away with the lock's error code.
            if ((!context.ExecutionResult.IsSuccessful()))
            {
                goto ShortCircuit0;
            }
            // Modify parameter
            SetPrivateParameters(parameters);

            // Clear tabelle für Zustand Topologie unabhängig
            _mainPort.ModuleDataset.DataObjectContainer.ToplevelTreenode.TransactionFinished();

            // Mitteilen dass sich der Baum geändert hat
            _mainPort.Sequence_UpdateDeviceModel(context.NewChild());

            // UpdateDeviceModel was started above as a child sequence; suspending here waits for
            // that child to finish before the dataset is unlocked.
            context.Yield();
            if (context.WaitForResponse(2))
            {
                goto ExitFunction;
            }
            context.BreakAfterYield = true;

        Continuation1:
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }
            // Overwrites the lock's code with the device-model update's code, and the unlock below
            // does not change it again. For example, a successful lock followed by a failed update
            // replies with the update's failure.
            sequenceResult = context.ExecutionResult.Result.ResponseCode;
            // The unlock follows every successful lock, whatever the update returned.
            _dataSync.UnlockDatasetRequest(context.RequestIdentifier);
            context.Yield();
            if (context.WaitForResponse(3))
            {
                goto ExitFunction;
            }
            context.BreakAfterYield = true;

        Continuation2:
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }
            // An unlock failure fails this contract assertion instead of being reported through
            // sequenceResult.
            DbC.AssertResponseSuccess(this, context);
            DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.DataAccess.DataSynchronizationService.DataSynchronizationClientData.UnlockDatasetResponse));
        // Shared exit for both success and lock failure: reply once, then mark the sequence
        // completed.
        ShortCircuit0:
            // Respond
            this._client.SetPrivateParametersResponse(requestId, sequenceResult);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Completed;
            return;
        // Suspension path: the result and both arguments are stored so the proxy can rebuild the
        // call on resume, and the next entry pops sequenceResult again.
        ExitFunction:
            context.PushObject(sequenceResult);

            // The index order must match the proxy's reads: 0 is requestId and 1 is parameters.
            context.SequenceParameters[0] = requestId;
            context.SequenceParameters[1] = parameters;
        }

        /// <summary>
        /// Registered as the write sequence's function; it unpacks SequenceParameters by position
        /// and casts them back to their types.
        /// </summary>
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute()]
        private void Sequence_SetPrivateParametersRequest_Proxy_DB6FEEA7(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_SetPrivateParametersRequest_Impl_DB6FEEA7(context, ((int)(parameters[0])), ((FcdDtmParameters)(parameters[1])));
        }

        /// <summary>
        /// Starts a write sequence. A null context gets a new default context, and a disposed one
        /// throws, because a finished run cannot be restarted with it.
        /// </summary>
        private void Sequence_SetPrivateParametersRequest(SequenceContext context, int requestId, FcdDtmParameters parameters)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = Sequence_SetPrivateParametersRequest_Proxy_DB6FEEA7;
            if ((context == null))
            {
                context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            }
            if (context.IsDisposed())
            {
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object" +
                        " is disposed. Re-create the SequenceContext object or set it to null to start seq" +
                        "uence again."
                        );
            }
            context.ContextInformation.SequenceFunction = sequenceFunction;
            // Arguments are passed in the order the proxy reads them.
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, new object[] {
                        requestId,
                        parameters});
        }
        #endregion
        #endregion

        #region OnParameterChanged

        /// <summary>
        /// Each change event starts its own context, so overlapping changes run as separate
        /// sequences.
        /// </summary>
        private void _mainPort_ParametersChanged(object sender, EventArgs e)
        {
            Sequence_OnParameterChanged(new SequenceContext(_sequenceDomain));
        }

        /// <summary>
        /// Change propagation body: positions 1 to 4 resume after the parent lookup, the
        /// allocation, the remote notification and the release. Four locals survive each suspension
        /// on the context's stack.
        /// </summary>
        private void Sequence_OnParameterChanged_Impl_AF2731D5(SequenceContext context)
        {
            Briririx.Services.Application.Topology.FcdDtmParameters parameter = default(Briririx.Services.Application.Topology.FcdDtmParameters);
            BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse parentDtmsResponse = default(BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse);
            BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse allocateResponse = default(BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse);
            Briririx.Services.Application.Topology.IFcdTopologyServer allocatedTopologyServer = default(Briririx.Services.Application.Topology.IFcdTopologyServer);
            if ((context.ExecutionPosition < 0))
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            if ((context.ExecutionPosition != 0))
            {
                // Pops in reverse of the push order at ExitFunction: the proxy first and the
                // parameters last.
                allocatedTopologyServer = ((Briririx.Services.Application.Topology.IFcdTopologyServer)(context.PopObject()));
                allocateResponse = ((BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse)(context.PopObject()));
                parentDtmsResponse = ((BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse)(context.PopObject()));
                parameter = ((Briririx.Services.Application.Topology.FcdDtmParameters)(context.PopObject()));
            }
            int position = context.ExecutionPosition;
            if ((position == 1))
            {
                goto Continuation0;
            }
            else
            {
                if ((position == 2))
                {
                    goto Continuation1;
                }
                else
                {
                    if ((position == 3))
                    {
                        goto Continuation2;
                    }
                    else
                    {
                        if ((position == 4))
                        {
                            goto Continuation3;
                        }
                        else
                        {
                            if ((position > 4))
                            {
                                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
                            }
                            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            {
                                System.Diagnostics.Debugger.Break();
                            }

                            // The parameters are read once at the start, and this same snapshot is
                            // sent to the parent later, even if the subclass's values change while
                            // the sequence waits.
                            parameter = GetPrivateParameters();

                            // LOKAL
                            if ((parameter.Uuid != System.Guid.Empty))
                            {
                                // A non-empty Uuid triggers a lookup of the current DTM's parent;
                                // with Guid.Empty the sequence jumps to ShortCircuit1 and
                                // completes without sending any request.
                                _topology.GetParentDtmsRequest(context.RequestIdentifier, null, BrinoLin.Services.Extension.Fdt.Topology.DtmReference.CurrentDtmReference);
                                context.Yield();
                                if (context.WaitForResponse(1))
                                {
                                    goto ExitFunction;
                                }
                                context.BreakAfterYield = true;
                            }
                            else
                            {
                                goto ShortCircuit1;
                            }
                        }
                    }
                }
            }
        Continuation0:
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }
            DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse));
            // A failed lookup ends the sequence without a report; nothing has been allocated yet,
            // so nothing needs releasing.
            if ((!context.ExecutionResult.IsSuccessful()))
            {
                goto ShortCircuit0;
            }
            parentDtmsResponse = (context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.GetParentDtmsResponse);

            // LOKAL
            _topology.AllocateDtmInstanceRequest(context.RequestIdentifier, null, parentDtmsResponse.ParentDtm);
            // The parent DTM instance allocated just above is the target of the proxy below, and
            // it must be released at the end.
            context.Yield();
            if (context.WaitForResponse(2))
            {
                goto ExitFunction;
            }
            context.BreakAfterYield = true;


        Continuation1:
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }
            DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse));
            // An allocation failure also skips the release, since no instance exists.
            if ((!context.ExecutionResult.IsSuccessful()))
            {
                goto ShortCircuit0;
            }
            allocateResponse = (context.ExecutionResult.Result as BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.AllocateDtmInstanceResponse);
            // Proxy to the allocated instance, paired with a new FcdTopologyClient object.
            allocatedTopologyServer = (_directClientFactory.CreateServerProxy(typeof(IFcdTopologyServer),
                                                                              new FcdTopologyClient(),
                                                                              allocateResponse.DtmInstance,
                                                                              null) as IFcdTopologyServer);

            //REMOTE
            allocatedTopologyServer.PrivateParametersChangedRequest(context.RequestIdentifier, parameter.Uuid, parameter);

            // Waits for the parent's response to the notification, which carried the Uuid and the
            // snapshot read at the start.
            context.Yield();
            if (context.WaitForResponse(3))
            {
                goto ExitFunction;
            }
            context.BreakAfterYield = true;

        Continuation2:
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }
            // Only the response type is checked, so the release goes ahead whether or not the
            // parent accepted the change.
            DbC.AssertResponseType(this, context, typeof(FcdTopologyClientData.PrivateParametersChangedResponse));

            // The release needs the instance from allocateResponse, which is why that response is
            // kept across suspensions.
            _topology.ReleaseDtmInstanceRequest(context.RequestIdentifier, null, allocateResponse.DtmInstance);
            context.Yield();
            if (context.WaitForResponse(4))
            {
                goto ExitFunction;
            }
            context.BreakAfterYield = true;

        Continuation3:
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
            {
                System.Diagnostics.Debugger.Break();
            }
            // The release response is only type-checked; its success is not examined.
            DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Extension.Fdt.Topology.TopologyManagementService.TopologyManagementClientData.ReleaseDtmInstanceResponse));
        // Both early exits land here, so the sequence just completes and the failures are not
        // reported to anyone.
        ShortCircuit0:
        ShortCircuit1:
            context.ExecutionState = SequenceContext.SequenceExecutionState.Completed;
            return;
        // Suspension path: pushes the four locals in the order that the restore at the top pops in
        // reverse.
        ExitFunction:
            context.PushObject(parameter);
            context.PushObject(parentDtmsResponse);
            context.PushObject(allocateResponse);
            context.PushObject(allocatedTopologyServer);
        }

        /// <summary>
        /// Registered as the change sequence's function; it re-enters the body without any
        /// arguments.
        /// </summary>
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute()]
        private void Sequence_OnParameterChanged_Proxy_AF2731D5(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_OnParameterChanged_Impl_AF2731D5(context);
        }

        /// <summary>
        /// Same start rules as the write sequence, but with an empty argument array.
        /// </summary>
        private void Sequence_OnParameterChanged(SequenceContext context)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = Sequence_OnParameterChanged_Proxy_AF2731D5;
            if ((context == null))
            {
                context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            }
            if (context.IsDisposed())
            {
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object" +
                        " is disposed. Re-create the SequenceContext object or set it to null to start seq" +
                        "uence again."
                        );
            }
            context.ContextInformation.SequenceFunction = sequenceFunction;
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, new object[0]);
        }

        #endregion
    }
}
