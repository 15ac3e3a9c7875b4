/*
 * Answers the state machine's module activate and deactivate requests as resumable sequences. When
 * the optional FdtAdapter subscription server is present, activation subscribes to its
 * DmamOnlyInTopology value and waits for the reply, and deactivation unsubscribes with the same
 * id. Each request runs on its own SequenceContext; a sequence that has to wait returns early and
 * is entered again at position 1 through its proxy. The subscription id kept from activation is
 * used for unsubscribing and for filtering publications, and c_Published passes each Boolean value
 * it receives to the shared hooks object.
 */
namespace Briririx.Alvatec.FunctionManager {
    using System;
    using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
    using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
    using BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService;
    using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService;
    using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.ProgressInformationService;
    using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.FunctionExecutionService;
    using BrinoLin.Services.Application.DataAccess;
    using BrinoLin.BasicDataTypes;
    using BrinoLin.Infrastructure.AsynchronousExecution;
    
    
    public partial class StaticMainPort : PrireLin.Frameworks.FunctionManager.FunctionManagerStaticMainPortBase {
        
        /// <summary>
        /// One instance for the module's lifetime: GetHooks hands it out, InitializeServicesRequest
        /// sets its FrameName and c_Published updates it, so all three act on the same state.
        /// </summary>
        private readonly FunctionManagerHooks _hooks = new FunctionManagerHooks();
        
        /// <summary>
        /// Written only from a successful subscribe response during activation; keeps its default
        /// of 0 when no FdtAdapter service exists.
        /// </summary>
        private int _subscriptionId;
        
        /// <summary>
        /// Registered on ModuleActivateRequest in InitializeServicesRequest; a fresh context in
        /// SequenceDomain per call keeps coroutine state apart between requests.
        /// </summary>
        private void StatemachineContribution_ModuleActivateRequest(int requestId) {
            this.Sequence_StatemachineContribution_ModuleActivateRequest(new SequenceContext(this.SequenceDomain), requestId);
        }
        
        /// <summary>
        /// Runs up to twice per request: at position 0 it sends the subscribe request, and at
        /// position 1, after the response, it reads the result; the position checks below pick
        /// which part runs.
        /// </summary>
        private void Sequence_StatemachineContribution_ModuleActivateRequest_Impl_F8D45F31(SequenceContext context, int requestId) {
            if ((context.ExecutionPosition < 0)) {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;
            BaseSubscriptionClientData.SubscribeResponse _Resp11 = null;
            DataReference[] subscriptions = null;
            // On resume the locals come back from the context stack in reverse of the order they
            // were pushed before suspending, so subscriptions is popped first.
            if ((context.ExecutionPosition != 0)) {
                subscriptions = ((DataReference[])(context.PopObject()));
                _Resp11 = ((BaseSubscriptionClientData.SubscribeResponse)(context.PopObject()));
            }
            // First pass only; any position above 1 means the sequence already finished and cannot
            // run again.
            if ((context.ExecutionPosition != 1)) {
                if ((context.ExecutionPosition > 1)) {
                    throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
                }
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                    System.Diagnostics.Debugger.Break();
                }
                // Without the optional adapter nothing is subscribed and activation still reports
                // success below.
                if ((this._fdtAdapterSubscription != null)) {
                    subscriptions = new DataReference[1];
                    // A single reference to DmamOnlyInTopology with index 0; c_Published later
                    // matches publications by the returned subscription id, not by this name.
                    subscriptions[0] = new DataReference(new DataObjectReferenceValue("DmamOnlyInTopology"), 0);
                    this._fdtAdapterSubscription.SubscribeRequest(context.RequestIdentifier, subscriptions);
                    context.Yield();
                    // When the sequence must wait, the locals and requestId are saved and the
                    // method returns; the proxy reads SequenceParameters[0] back as requestId when
                    // the coroutine resumes at position 1.
                    if (context.WaitForResponse(1)) {
                        context.PushObject(_Resp11);
                        context.PushObject(subscriptions);
                        ((object[])(context.SequenceParameters))[0] = requestId;
                        return;
                    }
                    // No suspension was needed, so execution falls through into the response
                    // handling in this same call.
                    context.BreakAfterYield = true;
                }
            }
            // Checked again because this block also runs on resume; with no adapter no request was
            // sent and there is no response to read.
            if ((this._fdtAdapterSubscription != null)) {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                    System.Diagnostics.Debugger.Break();
                }
                // Both assertions must pass before the cast, so a failed or unexpected response
                // never reaches _subscriptionId.
                BrinoLin.Infrastructure.DesignByContract.DbC.AssertResponseSuccess(this, context);
                BrinoLin.Infrastructure.DesignByContract.DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService.BaseSubscriptionClientData.SubscribeResponse));
                _Resp11 = ((BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService.BaseSubscriptionClientData.SubscribeResponse)(context.ExecutionResult.Result));
                this._subscriptionId = _Resp11.SubscriptionId;
            }
            // Reported on every path that gets this far, with or without the adapter, so the state
            // machine's activate request is always answered.
            this.StatemachineContribution.ModuleActivateResponse(requestId, BrinoLin.Infrastructure.Exceptions.CoDIAException.Success);
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }
        
        /// <summary>
        /// SequenceFunction passes only the context, so the proxy unpacks requestId from the first
        /// parameter slot and casts it to int.
        /// </summary>
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute()]
        private void Sequence_StatemachineContribution_ModuleActivateRequest_Proxy_F8D45F31(SequenceContext context) {
            object[] seqParams = context.SequenceParameters;
            this.Sequence_StatemachineContribution_ModuleActivateRequest_Impl_F8D45F31(context, ((int)(seqParams[0])));
        }
        
        /// <summary>
        /// A null context is replaced by a default one, a disposed context is rejected, and
        /// requestId is handed to ExecuteSequence as the sequence parameter.
        /// </summary>
        private void Sequence_StatemachineContribution_ModuleActivateRequest(SequenceContext context, int requestId) {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_StatemachineContribution_ModuleActivateRequest_Proxy_F8D45F31);
            if ((context == null)) {
                context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            }
            if (context.IsDisposed()) {
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is dispo" +
                        "sed. Re-create the SequenceContext object or set it to null to start sequence" +
                        " again.");
            }
            context.ContextInformation.SequenceFunction = sequenceFunction;
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, requestId);
        }
        
        /// <summary>
        /// Runs in SequenceDomainShutdown rather than SequenceDomain, unlike activation.
        /// </summary>
        private void StatemachineContribution_ModuleDeactivateRequest(int requestId) {
            this.Sequence_StatemachineContribution_ModuleDeactivateRequest(new SequenceContext(this.SequenceDomainShutdown), requestId);
        }
        
        /// <summary>
        /// Same two-pass shape as activation, but no locals survive the suspension because nothing
        /// from the unsubscribe response is read.
        /// </summary>
        private void Sequence_StatemachineContribution_ModuleDeactivateRequest_Impl_162A4EE5(SequenceContext context, int requestId) {
            if ((context.ExecutionPosition < 0)) {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Executing;
            if ((context.ExecutionPosition != 1)) {
                if ((context.ExecutionPosition > 1)) {
                    throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
                }
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                    System.Diagnostics.Debugger.Break();
                }
                if ((this._fdtAdapterSubscription != null)) {
                    // Uses the id stored during activation; if activation never got a response
                    // this is still 0.
                    this._fdtAdapterSubscription.UnsubscribeRequest(context.RequestIdentifier, this._subscriptionId);
                    context.Yield();
                    if (context.WaitForResponse(1)) {
                        ((object[])(context.SequenceParameters))[0] = requestId;
                        return;
                    }
                    context.BreakAfterYield = true;
                }
            }
            // Only the success and type of the unsubscribe response are checked; its contents are
            // not used.
            if ((this._fdtAdapterSubscription != null)) {
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) {
                    System.Diagnostics.Debugger.Break();
                }
                BrinoLin.Infrastructure.DesignByContract.DbC.AssertResponseSuccess(this, context);
                BrinoLin.Infrastructure.DesignByContract.DbC.AssertResponseType(this, context, typeof(BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService.BaseSubscriptionClientData.UnsubscribeResponse));
            }
            // As with activation, success is reported whether or not the adapter exists.
            this.StatemachineContribution.ModuleDeactivateResponse(requestId, BrinoLin.Infrastructure.Exceptions.CoDIAException.Success);
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
        }
        
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFoundAttribute()]
        private void Sequence_StatemachineContribution_ModuleDeactivateRequest_Proxy_162A4EE5(SequenceContext context) {
            object[] seqParams = context.SequenceParameters;
            this.Sequence_StatemachineContribution_ModuleDeactivateRequest_Impl_162A4EE5(context, ((int)(seqParams[0])));
        }
        
        private void Sequence_StatemachineContribution_ModuleDeactivateRequest(SequenceContext context, int requestId) {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_StatemachineContribution_ModuleDeactivateRequest_Proxy_162A4EE5);
            if ((context == null)) {
                context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            }
            if (context.IsDisposed()) {
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is dispo" +
                        "sed. Re-create the SequenceContext object or set it to null to start sequence" +
                        " again.");
            }
            context.ContextInformation.SequenceFunction = sequenceFunction;
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, requestId);
        }

        /// <summary>
        /// Publications of the FDT adapter's DmamOnlyInTopology (subscribed on activation): while
        /// it is true the offline, topology and diagnostics windows are only used in the background.
        /// </summary>
        private void c_Published(PrireLin.Services.Application.DataAccess.PublishNotificationData[] data) {
            // Notifications for other subscriptions, or with null data, are skipped.
            foreach (PrireLin.Services.Application.DataAccess.PublishNotificationData notification in data) {
                if (notification.SubscriptionId != this._subscriptionId || notification.Data == null)
                    continue;
                foreach (BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.SubscriptionData item in notification.Data) {
                    // Items whose value is not a BooleanValue are ignored; when several Boolean
                    // items arrive, each is applied in order, so the last one wins.
                    BooleanValue value = item.Value as BooleanValue;
                    if (value != null)
                        this._hooks.SetDmamOnlyInTopology(value.Value);
                }
            }
        }
    }
}
