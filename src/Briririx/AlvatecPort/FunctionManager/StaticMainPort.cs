/*
 * Subscribes to a single value, the COM-port address path, on the offline device-model dataset
 * server when the module state machine asks to activate, and unsubscribes when it asks to
 * deactivate. Each request is answered to the state machine only after the server has replied.
 * Both operations run as coroutine sequences: a starter method binds a proxy and runs the sequence
 * with the request id, the proxy unpacks that id, and the implementation sends the server request
 * at position 0 and handles the reply at position 1. The subscription id saved on activation is
 * the one released on deactivation. Data published for the subscription reaches
 * BaseSubscriptionClient_Published through the client created in GetServiceClient.
 */
using System;
using System.Diagnostics;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Implementation.Clients.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.FunctionManager;

namespace Briririx.AlvatecPort.FunctionManager
{
    /// <summary>
    /// StaticMainPort class provides the main interface for a CoDIA application.
    /// It implements an interface which allows to access a services of the main server.
    /// </summary>
    [RequiredService(DeviceModelDatasetPortAlias, typeof(IBaseSubscriptionServer))]
    [RequiredService("HostProgress", typeof(BrinoLin.Services.Application.UserInteraction.ProgressInformationService.IProgressInformationServer))]
    [RequiredService("HostData", typeof(BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.IBaseSubscriptionServer))]
    [RequiredService("Messaging", typeof(BrinoLin.Services.Application.UserInteraction.MessagingService.IMessagingServer))]
    [RequiredService("HostFunctionExecution", typeof(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer))]
    [DynamicRequiredService("Download", typeof(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer))]
    [DynamicRequiredService("Upload", typeof(BrinoLin.Services.Application.UserInteraction.FunctionExecutionService.IFunctionExecutionServer))]
    public partial class StaticMainPort : FunctionManagerStaticMainPortBase
    {
        // Public port aliases
        public const string DeviceModelDatasetPortAlias = "DeviceModelOfflineDataset";

        // Internal properties
        private int _subscriptionId = -1;

        /// <summary>
        /// Single hooks instance; GetHooks returns it every time, so all users share one set of
        /// function descriptors and their enabled states.
        /// </summary>
        private readonly FunctionManagerHooks
            _hooks = new FunctionManagerHooks();

        // Private properties
        private const string AlvatecPortTypeDataPath = "AddressInformation.ComPort";
        /// <summary>
        /// Paired with the data path above as the only entry in the subscribe request's reference
        /// list.
        /// </summary>
        private const int AlvatecPortTypeReference = 1;
        /// <summary>
        /// Set in InitializeServicesRequest and used by both sequences; it stays null before that
        /// call, or if the service found under the alias is not an IBaseSubscriptionServer, because
        /// of the "as" cast.
        /// </summary>
        private IBaseSubscriptionServer _dmSubscriptionServer;

        protected override IFunctionManagerHooks GetHooks()
        {
            return _hooks;
        }

        /// <summary>
        /// The state-machine handlers are attached before the base call, so activation and
        /// deactivation requests reach this class from then on.
        /// </summary>
        protected override void InitializeServicesRequest(BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.RequiredServices requiredServices)
        {
            StatemachineContribution.ModuleActivateRequest += StatemachineContribution_ModuleActivateRequest;
            StatemachineContribution.ModuleDeactivateRequest += StatemachineContribution_ModuleDeactivateRequest;

            //Get offline DeviceModelDataset service
            _dmSubscriptionServer = (requiredServices.GetService(DeviceModelDatasetPortAlias,
                typeof(IBaseSubscriptionServer)) as IBaseSubscriptionServer);

            base.InitializeServicesRequest(requiredServices);
        }

        /// <summary>
        /// Creates a new client on each call for the dataset alias with the subscription type and
        /// attaches the Published handler; any other alias or type goes to the base class.
        /// </summary>
        public override BrinoLin.Services.AbstractService.IAbstractClient GetServiceClient(string portAliasName, Type requestedService)
        {
            if ((portAliasName == DeviceModelDatasetPortAlias) && (requestedService == typeof(IBaseSubscriptionServer)))
            {
                BaseSubscriptionClient dataClient = new BaseSubscriptionClient();
                dataClient.Published += BaseSubscriptionClient_Published;
                // Register to event                
                return dataClient;
            }

            return base.GetServiceClient(portAliasName, requestedService);
        }

        /// <summary>
        /// A null context is replaced by a new one and a disposed one is rejected; the request id
        /// is passed as the single sequence parameter, which the proxy casts back to int.
        /// </summary>
        private void Sequence_SubscribeData(SequenceContext context, int requestId)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_SubscribeData_Proxy);
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, new object[] { requestId });
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed] // the dataset's subscription server may answer before the yield
        private void Sequence_SubscribeData_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_SubscribeData_Impl(context, (int)parameters[0]);
        }

        private void Sequence_SubscribeData_Impl(SequenceContext context, int requestId)
        {
            // A negative position means the coroutine never started this sequence.
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            //Get variables or initialize them (Database)
            BaseSubscriptionClientData.SubscribeResponse subscriptionResponse = default(BaseSubscriptionClientData.SubscribeResponse);
            BrinoLin.Services.Application.DataAccess.DataReference[] requestedReferenceList = null;
            // On resumption at position 1, the saved locals are popped in reverse push order: the
            // reference list was pushed last, so it comes off first, then the response
            // placeholder.
            if (context.ExecutionPosition != 0)
            {
                requestedReferenceList = (BrinoLin.Services.Application.DataAccess.DataReference[])context.PopObject();
                subscriptionResponse = (BaseSubscriptionClientData.SubscribeResponse)context.PopObject();
            }

            // Position 0 sends the request; positions above 1 mean the sequence has already run to
            // its end.
            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1)
                    throw new ExecutionFinishedException();

                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    Debugger.Break();
                requestedReferenceList = new[]
                {
                    new BrinoLin.Services.Application.DataAccess.DataReference(new DataObjectReferenceValue(AlvatecPortTypeDataPath), AlvatecPortTypeReference)
                };
                // The context's request identifier is sent so that the server's reply resumes this
                // same context.
                _dmSubscriptionServer.SubscribeRequest(context.RequestIdentifier, requestedReferenceList);

                context.Yield();

                // When a response is still pending, the locals and request id are saved and the
                // method returns, to be re-entered at position 1; otherwise BreakAfterYield is set
                // and this same call goes on to handle the reply below.
                if (context.WaitForResponse(1))
                {
                    //Store variables into context
                    context.PushObject(subscriptionResponse);
                    context.PushObject(requestedReferenceList);
                    context.SequenceParameters[0] = requestId;
                    return;
                }

                context.BreakAfterYield = true;
            }

            // Restore variables or initialize them (Database) from context
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                Debugger.Break();
            // Checks that the server reply succeeded, with this message, before the result is
            // read.
            DbC.AssertResponseSuccess(this, context, "SubscribeRequest failed");

            subscriptionResponse = context.ExecutionResult.Result as BaseSubscriptionClientData.SubscribeResponse;
            // Saved for the unsubscribe sequence; it keeps its initial -1 until a subscribe
            // completes.
            _subscriptionId = subscriptionResponse.SubscriptionId;

            // The activation is answered with Success only after the subscription id is stored, so
            // deactivation can release it.
            StatemachineContribution.ModuleActivateResponse(requestId, BrinoLin.Infrastructure.Exceptions.CoDIAException.Success);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }
        
        private void StatemachineContribution_ModuleActivateRequest(int RequestId)
        {
            // Activation runs in SequenceDomain, while deactivation below uses
            // SequenceDomainShutdown.
            Sequence_SubscribeData(new SequenceContext(SequenceDomain), RequestId);

        }

        private void Sequence_UnsubscribeData(SequenceContext context, int requestId)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_UnsubscribeData_Proxy);
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, new object[] { requestId });
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed] // the dataset's subscription server may answer before the yield
        private void Sequence_UnsubscribeData_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_UnsubscribeData_Impl(context, (int)parameters[0]);
        }

        private void Sequence_UnsubscribeData_Impl(SequenceContext context, int requestId)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // Same two-position layout as the subscribe sequence, except that only the request id
            // has to survive the yield.
            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1)
                    throw new ExecutionFinishedException();

                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    Debugger.Break();
                // Releases whatever id the last completed subscribe stored; without a prior
                // activation this sends -1.
                _dmSubscriptionServer.UnsubscribeRequest(context.RequestIdentifier, _subscriptionId);

                context.Yield();

                if (context.WaitForResponse(1))
                {
                    //Store variables into context
                    context.SequenceParameters[0] = requestId;
                    return;
                }

                context.BreakAfterYield = true;
            }

            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                Debugger.Break();
            DbC.AssertResponseSuccess(this, context, "UnsubscribeRequest failed");

            // The deactivation is acknowledged only after the server confirms the unsubscribe.
            StatemachineContribution.ModuleDeactivateResponse(requestId, BrinoLin.Infrastructure.Exceptions.CoDIAException.Success);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        private void StatemachineContribution_ModuleDeactivateRequest(int RequestId)
        {
            Sequence_UnsubscribeData(new SequenceContext(SequenceDomainShutdown), RequestId);
        }
    }
}
