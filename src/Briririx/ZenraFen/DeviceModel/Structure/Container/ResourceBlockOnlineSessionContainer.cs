/*
 * Holds the session-side data objects of a resource block and runs four user commands that write a
 * block parameter to the device: activate or deactivate FD_SIMULATE.ENABLE_DISABLE, and lock or
 * unlock WRITE_LOCK. Decorate fills the FDCondition array and subscribes the command handlers, and
 * Initialize takes the needed services from initData; both must run before any command fires. Each
 * handler sets the new value on FFResourceBlockParameters, viewed as
 * FFResourceBlockOfflineContainer, and then starts a coroutine sequence. That sequence sends a
 * write request, yields, and on the response finishes the command with success or error.
 * Activating simulation requires the simulate bit in BLOCK_ERR; without it a dialog sequence runs
 * instead and no write is sent.
 */
using System;
using System.Collections;
using System.Diagnostics;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Services.ProtocolSpecific.FF;
using Briririx.ZenraFen.DeviceModel.DataObjects;
using Briririx.ZenraFen.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes.ZenraFen;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    [ProcessClassAttributes]
    [SessionOnlyContainer]
    public class ResourceBlockOnlineSessionContainer : ResourceBlockOnlineContainerBase
    {
        /// <summary>
        /// Bit mask tested against BLOCK_ERR. Value 8 is bit 3 (zero-based), so BLOCK_ERR 0x0A
        /// gives 0x0A &amp; 8 = 8 and activation proceeds, while 0x04 gives 0 and only the dialog
        /// is shown.
        /// </summary>
        private const int SimulateActiveBit = 8;

        // Session Values
        public DgwResourceBlockOnlineSessionContainer DgwResourceBlockParameters;
        [NoConstraints]
        [BlockNameDependency("BLOCK_TAG_LowPrio", "Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.BlockName.Format", "663ce8e8-92d1-4968-a31c-c8696e8e64ec", "Resource ({0})", "Format specifier for the Block Name of the ResourceBlock")]
        public LocalizedStringDataObject BlockName;

        /// <summary>
        /// Triggers the FStateActionDependency on SET_FSTATE. FreezeSessionBeforeWrite is false, so
        /// a write through it does not freeze the session first.
        /// </summary>
        [NoConstraints]
        [DependencyAttribute(typeof(FStateActionDependency),
            "FFResourceBlockParameters.SET_FSTATE")]
        [DAWritable(FreezeSessionBeforeWrite = false)]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.SetFState", "ce20c7ea-13da-4db9-ae53-0012aeec373d", "Set Fault State", "Label Set Fault State")]
        public BooleanDataObject SetFState;
        [NoConstraints]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.ClrFState", "c5cfffab-f372-4a31-9bd9-1dfdd8247660", "Clear Fault State", "Label Clear Fault State")]
        [Dependency(typeof(FStateActionDependency),
            "FFResourceBlockParameters.CLR_FSTATE")]
        [DAWritable(FreezeSessionBeforeWrite = false)]
        public BooleanDataObject ClrFState;

        [NoConstraints]
        [VirtualDeviceParameter]
        [ConstantHelp("PrireLin.DataObjects.ProtocolSpecific.FF.Strings", "WRITE_LOCK.Help", "327d93eb-a078-46a4-87a6-4baf644fbd18", "Write Lock", "Help WRITE_LOCK (Device Model State)")]
        [SessionManagementBaseTarget("FFResourceBlockParameters.WRITE_LOCK")]
        [ConstantLabel("PrireLin.DataObjects.ProtocolSpecific.FF.Strings", "WRITE_LOCK", "52cdf97f-ae16-43b2-ba6c-a7c1c519fda9", "Write Lock", "WRITE_LOCK (Device Model State)")]
        public GenericNonExtendableEnumerationDataObject<EResourceWriteLock> WRITE_LOCK_DM;

        /// <summary>
        /// Offered only while ENABLE_DISABLE is false; DeactivateFDSimulate below uses the opposite
        /// condition, so at most one of the two applies at a time.
        /// </summary>
        [ApplicableIfArgumentsAndParametersEqual("FFResourceBlockParameters.FD_SIMULATE.ENABLE_DISABLE", false)]
        [NoConstraints]
        [VirtualDeviceParameter]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.ActivateFDSimulate", "98909009-0f0e-4320-ab53-ee6984f57428", "Activate ENABLE_DISABLE", "Label Activate FD_SIMULATE.ENABLE_DISABLE")]
        [DAWritable]
        [Dependency(typeof(SynchronizedForwarder), "FFResourceBlockParameters.FD_SIMULATE")]
        public CommandDataObject ActivateFDSimulate;

        [ApplicableIfArgumentsAndParametersEqual("FFResourceBlockParameters.FD_SIMULATE.ENABLE_DISABLE", true)]
        [NoConstraints]
        [VirtualDeviceParameter]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.DeactivateFDSimulate", "dbec2ec0-32bb-42d2-877f-3deb731f3879", "Deactivate ENABLE_DISABLE", "Label Deactivate FD_SIMULATE.ENABLE_DISABLE")]
        [DAWritable]
        [Dependency(typeof(SynchronizedForwarder), "FFResourceBlockParameters.FD_SIMULATE")]
        public CommandDataObject DeactivateFDSimulate;

        /// <summary>
        /// Unlike ActivateWriteLock, this command has no FEATURES_SEL condition on its writability.
        /// </summary>
        [VirtualDeviceParameter]
        [NoConstraints]
        [DAWritable]
        [Dependency(typeof(SynchronizedForwarder), "FFResourceBlockParameters.WRITE_LOCK")]
        public CommandDataObject RemoveWriteLock;

        /// <summary>
        /// Writable only when DAWritableIfFeatureWriteLockEnabled allows it, based on FEATURES_SEL,
        /// in addition to the WRITE_LOCK forwarding.
        /// </summary>
        [VirtualDeviceParameter]
        [NoConstraints]
        [DAWritable]
        [DependencyAttribute(typeof(DAWritableIfFeatureWriteLockEnabled), "FFResourceBlockParameters.FEATURES_SEL")]
        [Dependency(typeof(SynchronizedForwarder), "FFResourceBlockParameters.WRITE_LOCK")]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.ActivateWrieLock", "71faf694-fd6e-42ab-98d3-242cb3a4ce81", "Activate WRITE_LOCK", "Label Activate WRIE_LOCK")]
        public CommandDataObject ActivateWriteLock;

        [NoConstraints]
        [Dependency(typeof(BlockOverallStatusIconDependency), EConstraintDependencyUsage.BuildUpDataObject, "BLOCK_ERR")]
        public GenericNonExtendableEnumerationDataObject<BlockOverallStatusEnum> BlockOverallStatusIcon;

        /// <summary>
        /// Merges BLOCK_ERR with FDDiagnosticState. It feeds CombinedBlockErrorAndFDStatusIcon and
        /// TreeBlockOverallStatus, so changes here reach both.
        /// </summary>
        [Dependency(typeof(BlockErrorAndFDStateDependency), EConstraintDependencyUsage.BuildUpDataObject, "BLOCK_ERR", "FDDiagnosticState")]
        [NoConstraints]
        public GenericNonExtendableBitEnumerationDataObject<BlockOverallStatusBitEnum> CombinedBlockErrorAndFDStatus;

        [Dependency(typeof(BlockOverallStatusIconDependency), EConstraintDependencyUsage.BuildUpDataObject, "CombinedBlockErrorAndFDStatus")]
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<BlockOverallStatusEnum> CombinedBlockErrorAndFDStatusIcon;

        [NoConstraints]
        [Dependency(typeof(TreeBlockOverallStatusDependency), EConstraintDependencyUsage.BuildUpDataObject, "MODE_BLK.TARGET", "CombinedBlockErrorAndFDStatus")]
        public GenericNonExtendableBitEnumerationDataObject<BlockOverallStatusBitEnum> TreeBlockOverallStatus;

        /// <summary>
        /// End of the status chain: FD_X_ACTIVE gives FDDiagnosticState, then
        /// CombinedBlockErrorAndFDStatus, then its icon, and here the icon is combined with
        /// MODE_BLK.TARGET.
        /// </summary>
        [NoConstraints]
        [Dependency(typeof(TreeBlockOverallStatusIconDependency), "MODE_BLK.TARGET", "CombinedBlockErrorAndFDStatusIcon")]
        [VirtualDeviceParameter]
        public GenericNonExtendableEnumerationDataObject<BlockOverallStatusEnum> TreeBlockOverallStatusIcon;

        [Dependency(typeof(FDDiagnosticStateDependency),
            "FFResourceBlockParameters.FD_FAIL_ACTIVE", "FFResourceBlockParameters.FD_OFFSPEC_ACTIVE", "FFResourceBlockParameters.FD_MAINT_ACTIVE", "FFResourceBlockParameters.FD_CHECK_ACTIVE")]
        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "FDDiagnosticState", "5e832038-2522-46a5-b2da-d6a7aadbe863", "Diagnostic state", "Helper dataobject which combines the FD_X_ACTIVE to a single status")]
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<FDDiagnosticStateEnum> FDDiagnosticState;

        [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "IdentificationAreaFDDiagnosticState", "5105436b-29df-4046-aeff-69908ab1ca76", "Diagnostic state", "Helper dataobject which combines the FD_X_ACTIVE to a single status and set it to disabled when Target Mode is OOS")]
        [ConstantHelp("Briririx.ZenraFen.DeviceModel.Strings", "IdentificationAreaFDDiagnosticState.Help", "148ac59c-2da7-4a56-86ee-80e47adc0368", "Respresents the Field diagnostic state", "Helper dataobject which combines the FD_X_ACTIVE to a single status and set it to disabled when Target Mode is OOS")]
        [Dependency(typeof(IdentificationAreaFDDiagnosticStateDependency), "MODE_BLK.TARGET", "FDDiagnosticState")]
        [NoConstraints]
        [VirtualDeviceParameter]
        public GenericNonExtendableEnumerationDataObject<BlockOverallStatusEnum> IdentificationAreaFDDiagnosticState;

        /// <summary>
        /// Decorate writes one FDConditionsEnum value into each element by index. The enum must
        /// therefore have no more than 10 values, or the loop indexes past the array.
        /// </summary>
        [DataObjectContainerArray(10)]
        public FDConditionOnlineContainer[] FDCondition;

        /// <summary>
        /// These four services are set once in Initialize, where each must be non-null, and the
        /// command handlers and sequences depend on them.
        /// </summary>
        private IMessagingServer _messagingServer;
        private string _sequenceDomain;
        private IDatasetSessionManager _sessionManager;
        private IExplicitDataObjectCommunicationServer _explicitCommServer;

        /// <summary>
        /// The command events are subscribed here, so a command executed before Decorate has run
        /// reaches no handler.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            // The base call runs first because the loop and subscriptions below dereference
            // FDCondition elements and the command objects.
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            // The cast to uint[] depends on FDConditionsEnum having uint as its underlying type;
            // with any other type, `as` yields null and the next line throws.
            uint[] enumItems = Enum.GetValues(typeof(FDConditionsEnum)) as uint[];
            // The i-th element receives the i-th enum value in the order Enum.GetValues returns
            // them, sorted by their unsigned magnitude.
            for (int i = 0; i < enumItems.Length; i++)
                FDCondition[i].Condition.Value = (FDConditionsEnum) enumItems[i];

            ActivateFDSimulate.ExecuteCommandEvent += ActivateFDSimulate_ExecuteCommandEvent;
            DeactivateFDSimulate.ExecuteCommandEvent += DeactivateFDSimulate_ExecuteCommandEvent;
            ActivateWriteLock.ExecuteCommandEvent += ActivateWriteLock_ExecuteCommandEvent;
            RemoveWriteLock.ExecuteCommandEvent += RemoveWriteLock_ExecuteCommandEvent;
        }

        /// <summary>
        /// A missing service, or one of the wrong type, becomes null through `as` and is rejected
        /// by the DbC checks. base.Initialize runs only after all four checks pass.
        /// </summary>
        public override void Initialize(IDictionary initData)
        {
            _messagingServer = initData["MessagingService"] as IMessagingServer; 
            _sequenceDomain = initData["SequenceDomain"] as string;
            _sessionManager = initData["SessionManager"] as IDatasetSessionManager;
            _explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
            DbC.RequireMemberNotNull(this, _messagingServer);
            DbC.RequireMemberNotNull(this, _sequenceDomain);
            DbC.RequireMemberNotNull(this, _sessionManager);
            DbC.RequireMemberNotNull(this, _explicitCommServer);
            base.Initialize(initData);
        }

        /// <summary>
        /// Each invocation gets a fresh SequenceContext in the configured sequence domain, so
        /// concurrent commands do not share coroutine state.
        /// </summary>
        void ActivateFDSimulate_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            SequenceContext context = new SequenceContext(_sequenceDomain);
            // Example: with BLOCK_ERR = 8 the masked value is 8, so the value is set and written;
            // with BLOCK_ERR = 0 the dialog path runs instead.
            if (((int)BLOCK_ERR.Value & SimulateActiveBit) != 0)
            {
                ((FFResourceBlockOfflineContainer)FFResourceBlockParameters).FD_SIMULATE.ENABLE_DISABLE.Value = true;
                // The value is set on the local data object first, so the write request carries
                // true.
                Sequence_WriteParameter(context, ((FFResourceBlockOfflineContainer)FFResourceBlockParameters).FD_SIMULATE, e.Command);
            }
            else
            {
                // No parameter is changed on this path, and the dialog sequence finishes the
                // command itself.
                Sequence_ShowMessageWhenActivateFDSimulateNotAllowed(context, e.Command);
            }
        }

        /// <summary>
        /// Deactivation has no BLOCK_ERR check, so it is always attempted.
        /// </summary>
        void DeactivateFDSimulate_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            ((FFResourceBlockOfflineContainer)FFResourceBlockParameters).FD_SIMULATE.ENABLE_DISABLE.Value = false;
            SequenceContext context = new SequenceContext(_sequenceDomain);
            Sequence_WriteParameter(context, ((FFResourceBlockOfflineContainer)FFResourceBlockParameters).FD_SIMULATE, e.Command);
        }

        void ActivateWriteLock_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // The write uses whatever value WRITE_LOCK holds when the request is built, so the
            // Locked assignment must come before the write call.
            SequenceContext context = new SequenceContext(_sequenceDomain);
            ((FFResourceBlockOfflineContainer)FFResourceBlockParameters).WRITE_LOCK.Value = EResourceWriteLock.Locked;
            Sequence_WriteParameter(context, ((FFResourceBlockOfflineContainer)FFResourceBlockParameters).WRITE_LOCK, e.Command);
        }

        void RemoveWriteLock_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Same pattern as ActivateWriteLock, but with Unlocked as the written value.
            SequenceContext context = new SequenceContext(_sequenceDomain);
            ((FFResourceBlockOfflineContainer)FFResourceBlockParameters).WRITE_LOCK.Value = EResourceWriteLock.Unlocked;
            Sequence_WriteParameter(context, ((FFResourceBlockOfflineContainer)FFResourceBlockParameters).WRITE_LOCK, e.Command);
        }

        /// <summary>
        /// Re-entrant coroutine body. At position 0 it sends the request and yields. It returns
        /// early when WaitForResponse(1) is true and is re-entered through the proxy at position 1
        /// to finish. When it is false, it sets BreakAfterYield and finishes in the same call.
        /// </summary>
        private void Sequence_WriteParameter_Impl(SequenceContext context, IDataObjectBase dataObject, CommandDataObject sender)
        {
            // A negative position means the sequence was never started, and a position above 1
            // means it has already completed; both are rejected.
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1)
                    throw new ExecutionFinishedException();
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    Debugger.Break();
                // The request runs in a child context of this sequence, and its response is what
                // the completion step inspects.
                _explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), dataObject);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    // Arguments are stored by index 0 and 1 so the proxy can rebuild them on
                    // re-entry. The order must match the array built in Sequence_WriteParameter.
                    context.SequenceParameters[0] = dataObject;
                    context.SequenceParameters[1] = sender;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                Debugger.Break();
            // Completion expects a WriteDataObjectResponse; any other response type fails the
            // assertion before the command is finished.
            DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.WriteDataObjectResponse)); 
            // The command's outcome follows the write result, which lets the UI tell a failed
            // device write from a successful one.
            if (context.ExecutionResult.IsSuccessful())
                sender.ExecutionFinishedWithSuccess();
            else
                sender.ExecutionFinishedWithError();
            // Marked Finished only after the command is notified, so the completion steps stay
            // inside the running state.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Entry point the coroutine engine calls. It casts SequenceParameters back to the Impl
        /// argument types, so the stored order and types must stay in step with that method.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_WriteParameter_Proxy(SequenceContext context)
        {
            Sequence_WriteParameter_Impl(context, (IDataObjectBase) context.SequenceParameters[0], (CommandDataObject) context.SequenceParameters[1]);
        }

        /// <summary>
        /// Starts the write sequence. A null context is replaced by a new SequenceContext without a
        /// sequence domain, and a disposed one is refused, because finished contexts cannot be
        /// restarted.
        /// </summary>
        private void Sequence_WriteParameter(SequenceContext context, IDataObjectBase dataObject, CommandDataObject sender)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction selSeqFunc = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_WriteParameter_Proxy);

            if (context == null)
            {
                context = new SequenceContext();
            }

            if (context.IsDisposed())
            {
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }

            context.ContextInformation.SequenceFunction = selSeqFunc;
            // The object array becomes the initial SequenceParameters: index 0 holds the data
            // object and index 1 the command.
            CoRoutine.ExecuteSequence(context, new object[] { dataObject, sender});
        }

        /// <summary>
        /// Same two-phase pattern as the write sequence, with a single saved parameter. The dialog
        /// answer is not inspected, and the command always ends with success.
        /// </summary>
        private void Sequence_ShowMessageWhenActivateFDSimulateNotAllowed_Impl(SequenceContext context, CommandDataObject sender)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1)
                    throw new ExecutionFinishedException();
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    Debugger.Break();
                // Unlike the write, the request is issued with this context's RequestIdentifier
                // rather than a child context. The only button offered is OK.
                _messagingServer.ShowInputDialogRequest(
                    context.RequestIdentifier,
                    new BrinoLin.BasicDataTypes.LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.ActivateFDSimulate.Errortitle", "c8cda403-a16d-4acf-b055-f367f267301c", "Activating ENABLE_DISABLE not allowed", "Messagetitle when Activate FD_SIMULATE.ENABLE_DISABLE is not allowed"),
                    new BrinoLin.BasicDataTypes.LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.ActivateFDSimulate.Errormessage", "0838165b-b029-488b-aaab-d6321c655196", "Activating FD_SIMULATE.ENABLE_DISABLE is not allowed. Activate the simulate switch on the IO Board and ensure that the BLOCK_ERR.SimulateActive bit is set.", "Messagetext when Activate FD_SIMULATE.ENABLE_DISABLE is not allowed."),
                    InputDialogIcon.Information,
                    InputDialogButtons.Ok,
                    InputDialogButton.OK);
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    // Only the command is saved, at index 0, matching the single-element array
                    // passed by Sequence_ShowMessageWhenActivateFDSimulateNotAllowed.
                    context.SequenceParameters[0] = sender;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                Debugger.Break();
            // Success is reported even though no write took place; the dialog alone explains why
            // activation did not happen.
            sender.ExecutionFinishedWithSuccess();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
        private void Sequence_ShowMessageWhenActivateFDSimulateNotAllowed_Proxy(SequenceContext context)
        {
            // Rebuilds the single argument from index 0 of SequenceParameters before resuming the
            // body.
            Sequence_ShowMessageWhenActivateFDSimulateNotAllowed_Impl(context, (CommandDataObject) context.SequenceParameters[0]);
        }

        /// <summary>
        /// Mirrors Sequence_WriteParameter: a null context is replaced, a disposed one is refused,
        /// and the proxy is registered before the sequence starts.
        /// </summary>
        private void Sequence_ShowMessageWhenActivateFDSimulateNotAllowed(SequenceContext context, CommandDataObject sender)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction selSeqFunc = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(this.Sequence_ShowMessageWhenActivateFDSimulateNotAllowed_Proxy);

            if (context == null)
            {
                context = new SequenceContext();
            }

            if (context.IsDisposed())
            {
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }

            context.ContextInformation.SequenceFunction = selSeqFunc;
            CoRoutine.ExecuteSequence(context, new object[] { sender});
        }
    }
}
