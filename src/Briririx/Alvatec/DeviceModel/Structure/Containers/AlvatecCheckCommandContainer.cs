/*
 * Runs the ALVATEC connection check as a resumable coroutine sequence. Executing CheckCommand
 * triggers the handler attached in Decorate, which starts the sequence. On its first pass the
 * sequence sets CheckResult to CheckingInProgress, sends a check request built from the
 * communication settings and yields. On resumption it restores its saved locals from the context's
 * object stack, copies the server's result into CheckResult and marks the command finished.
 * Initialize must run before a command executes, because the sequence uses the domain, service and
 * settings captured there.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    /// <summary>
    /// Runs an asynchronous connection check against the ALVATEC server and stores the outcome in
    /// CheckResult.
    /// </summary>
    public class AlvatecCheckCommandContainer : DataObjectContainerBase
    {
        /// <summary>
        /// Settings container read from initData under the session's alias; it supplies the
        /// address, port and proxy values for every check.
        /// </summary>
        private AlvatecDataObjectContainer _commSettings;

        [DAWritable]
        [NoConstraints]
        [NoApplyOnWrite]
        [ConstantLabel("Alvatec.Strings", "CheckALVATECConnection",
                       "18c25b9e-995d-4134-a883-23e1123a267d",
                       "Check",
                       "Command Check ALVATEC Connection")]
        public CommandDataObject CheckCommand;

        /// <summary>
        /// Starts at enumeration value 0. It is overwritten with CheckingInProgress when a check
        /// begins and with the server's result when the response is handled.
        /// </summary>
        [NoConstraints]
        [ConstantEnumerationDefault(0)]
        [ConstantLabel("Alvatec.Strings", "ConnectionCheckResult",
                       "f676119d-fc7e-46b1-a187-fb58ddf580e1",
                       "ALVATEC communication status",
                       "Label ALVATEC communication status")]
        public GenericNonExtendableEnumerationDataObject<global::Briririx.Services.Communication.AlvatecCommunicationService.enumCheckAlvatec> CheckResult;

        /// <summary>
        /// Domain name passed to each new SequenceContext created for a check.
        /// </summary>
        private string _sequenceDomain;
        private IAlvatecCommServer _alvatecCommServer;

        /// <summary>
        /// Requires the sequence domain, the ALVATEC communication service and the settings container;
        /// DbC rejects initialization if any is missing or of the wrong type.
        /// </summary>
        public override void Initialize(System.Collections.IDictionary initData)
        {
            base.Initialize(initData);
            _sequenceDomain = initData["SequenceDomain"] as string;
            _alvatecCommServer = initData["AlvatecCommService"] as IAlvatecCommServer;
            // Reads the container that the session base registered under AlvatecCommSettingsAlias.
            _commSettings = initData[AlvatecOfflineSessionBase.AlvatecCommSettingsAlias] as AlvatecDataObjectContainer;

            DbC.RequireMemberNotNull(this, _sequenceDomain);
            DbC.RequireMemberNotNull(this, _alvatecCommServer);
            DbC.RequireMemberNotNull(this, _commSettings);
        }

        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            // From here on, each execution of CheckCommand starts the check sequence through
            // CheckAlvatecCommClient.
            CheckCommand.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(CheckAlvatecCommClient);
        }

        private void CheckAlvatecCommClient(object sender, CommandExecutionEventArgs e)
        {
            // Creates a new context in the configured domain for every execution and passes the
            // executing command as the sequence argument.
            this.Sequence_CheckAlvatecCommClient(new SequenceContext(_sequenceDomain), e.Command);
        }

        /// <summary>
        /// Coroutine body split at one yield point. Position 0 is the first pass, which sends the
        /// request, and position 1 is the resumption after the response. Locals are pushed onto the
        /// context before returning and popped on resumption; a position above 1 means the sequence
        /// has already ended.
        /// </summary>
        private void Sequence_CheckAlvatecCommClient_Impl_4781C7E7(SequenceContext context, CommandDataObject command)
        {           
            String ipAddress;
            enumSoapProxy proxyType;
            AlvatecCommClientData.CheckAlvatecResponse response = null;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // On a resumed pass, pops the locals in the reverse of the push order: response, then
            // proxyType, then ipAddress.
            if (context.ExecutionPosition != 0)
            {
                response = (AlvatecCommClientData.CheckAlvatecResponse)context.PopObject();
                proxyType = (enumSoapProxy)context.PopObject();
                ipAddress = (string)context.PopObject();
            }

            if (context.ExecutionPosition != 1)
            {
                if (context.ExecutionPosition > 1) throw new ExecutionFinishedException();

				if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
					System.Diagnostics.Debugger.Break();
				
                // Shows CheckingInProgress until a response arrives.
                this.CheckResult.Value = enumCheckAlvatec.CheckingInProgress;
                // Falls back to the default address with proxy type 0 unless AlvatecLocation is 1,
                // which selects the configured address and proxy.
                ipAddress = (string)this._commSettings.IpAddress.DefaultValue.BoxedValue;
                proxyType = (enumSoapProxy)0;
                
                if (this._commSettings.AlvatecLocation.Value == 1)
                {
                    ipAddress = this._commSettings.IpAddress.Value;
                    proxyType = (enumSoapProxy)this._commSettings.ProxyType.Value;
                }
                // IpPort, ProxyAddress and ProxyPort always come from the settings, whichever
                // location is selected. Only the address and the proxy type depend on
                // AlvatecLocation.
                this._alvatecCommServer.CheckAlvatecRequest(context.RequestIdentifier, new StringValue(ipAddress), new U16Value(this._commSettings.IpPort.Value), new StringValue(this._commSettings.ProxyAddress.Value), new U16Value(this._commSettings.ProxyPort.Value), proxyType);

                context.Yield();
                // When WaitForResponse(1) returns true, the locals are saved and the command is
                // stored back in SequenceParameters[0] so the proxy can pass it again on
                // resumption. Otherwise BreakAfterYield is set and execution falls through to
                // handle the result in this same call.
                if (context.WaitForResponse(1))
                {
                    context.PushObject(ipAddress);
                    context.PushObject(proxyType);
                    context.PushObject(response);
                    context.SequenceParameters[0] = command;
                    return;
                }
                context.BreakAfterYield = true;
            }

			if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			
            // Checks the result type before the 'as' cast below, so a wrong response class is
            // reported by DbC rather than being dereferenced as null.
            DbC.Assert(this, context.ExecutionResult.Result is AlvatecCommClientData.CheckAlvatecResponse, "Sequence_CheckAlvatecCommClient: Invalid response class: " + context.ExecutionResult.Result);

            // If the tree node was disposed while waiting, the result is dropped and the command
            // is not marked successful. The sequence is still set to Finished.
            if (!base.Treenode.IsDisposed)
            {
                response = context.ExecutionResult.Result as AlvatecCommClientData.CheckAlvatecResponse;
                this.CheckResult.Value = response.CheckResult;
                command.ExecutionFinishedWithSuccess();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        private void Sequence_CheckAlvatecCommClient(SequenceContext context, CommandDataObject command)
        {
            // Registers the proxy as the function the coroutine runtime calls, and hands the
            // command over as element 0 of the parameter array.
            SequenceFunction func = Sequence_CheckAlvatecCommClient_Proxy_4781C7E7;
            // A null context is replaced by a new default one, while a disposed one is rejected
            // instead of being reused.
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = func;
            CoRoutine.ExecuteSequence(context, new object[] { command });
        }


        /// <summary>
        /// Called by the coroutine runtime with only the context. It unpacks the command from
        /// SequenceParameters[0], the slot filled when the sequence starts and refreshed before
        /// each suspension.
        /// </summary>
        [SequenceImplementationFound]
        [SynchronousExecutionAllowed]
        private void Sequence_CheckAlvatecCommClient_Proxy_4781C7E7(SequenceContext context)
        {
            object[] arguments = context.SequenceParameters;
            this.Sequence_CheckAlvatecCommClient_Impl_4781C7E7(context, (CommandDataObject)arguments[0]);
        }

    }
}
