using System;
using System.Xml.Serialization;
using PrireLin.Frameworks.DataObjects;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.AsynchronousExecution;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Services.Application.Topology;
using Briririx.Alvatec.DeviceModel.DataObjects;
using Briririx.Shared.DataObjects;
using AlleLix;
using Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using Briririx.DataTypes;
using Briririx.DataTypes.ALVATECTopology;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.DataTypes;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;

namespace Briririx.Alvatec.DeviceModel.Structure
{
	/// <summary>
	/// Session that polls the server's ALARMS parameter and rebuilds AlarmsAndWarningsList through
	/// a subscriber, filtered by AlarmFilter; it also opens the Diagnostics function of a module or
	/// segment.
	/// </summary>
	public class DiagnosticsSession : AlvatecOnlineSession
	{
        #region non persistent members
        private string _sequenceDomain;
        private IExplicitDataObjectCommunicationServer _explicitCommServer;
        private IModuleTimerServer _moduleTimerServer;
        private bool _active = false;
        private bool _explicitCommActive = false;

        private AlvatecTopologyObject _deviceModelTopology = null;
		private AlvatecAlarmAndWarningsSubscriber _subscriber = null;
			
        /// <summary>
        /// Cleared on Deactivate; not read or written elsewhere in this class.
        /// </summary>
        private readonly HybridDictionary _lastAlarmTimes = new HybridDictionary();

        private IFcdParentServer _fcdParentServer = null;
        /// <summary>
        /// Ensures the automatic switch to showing all entries happens only after the first
        /// successful read, so a filter the user picks later is never overridden.
        /// </summary>
        private bool _showOnlyErrorItemsInitialized = false;
        #endregion

        #region persistent members
		[ConstantLabel("Alvatec.Strings", "AlvatecAlarmsAndWarnings.Label", "50b88e12-fae1-45b2-af79-6b006de49001", "Alarms And Warnings", "Label for Alarms and Warnings List")]
		[ConstantHelp("Alvatec.Strings", "AlvatecAlarmsAndWarnings.Help", "f80d06fb-b0b4-4466-b75e-11859db1f6be", "Alarms And Warnings", "Help text for Alarms and Warnings List")]
		[NoConstraints]
        [VirtualDeviceParameter]
        public GenericListDataObject<AlvatecAlarmsAndWarningsItem> AlarmsAndWarningsList;

        [DAWritable]
        [NoConstraints]
        public CommandDataObject OpenAdmDTMCommand;

        [ConstantLabel("Alvatec.Strings", "AlvatecAlarmsAndWarnings.AlarmFilter.Label", "f5d26bc0-de43-42f5-80ec-d921e2f0b6f7", "Filter entries", "Session Parameter")]
        [ConstantHelp("Alvatec.Strings", "AlvatecAlarmsAndWarnings.AlarmFilter.Help", "54cf27bd-355a-4fad-817a-dadbd672f863", "Filter entries by alarm/warning and last alarm time", "Session Parameter")]
        [DAWritable(FreezeSessionBeforeWrite = false)]
        [ConstantEnumerationListProvider(typeof(AlarmFilterEnumList))]
        [ConstantEnumerationDefault((int)EAlarmFilter.ErrorsAndWarningsOnly)]
        [NoConstraints]
        public NonExtendableEnumerationDataObject AlarmFilter;

        [ConstantBooleanThreeStateDefault(EBooleanThreeState.Intermediate)]
        [ConstantHelp("Alvatec.Strings", "AlvatecConfigDifferent.Text", "f8ca840d-62eb-444e-b417-a818d14e24e1",
            "The configuration of ALVATEC server is different to project config. Some values in the table below may be not current anymore.",
            "Text shown in ALVATEC DTM Diagnostic GUI when the config of the server is not in sync with device model config.")]
        [NoConstraints]
        public GenericEnumDataObject<EBooleanThreeState> AlvatecConfigDifferent;
        #endregion

        #region override PrireLin.Frameworks.BaseModules.Session.ClosingSessionBase

        /// <summary>
        /// The subscriber is created here, so Activate and Deactivate must only run after
        /// decoration.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            _subscriber = new AlvatecAlarmAndWarningsSubscriber(this);
            OpenAdmDTMCommand.ExecuteCommandEvent +=
                new EventHandler<CommandExecutionEventArgs>(OpenAdmDTMCommand_ExecuteCommandEvent);
        }
        #endregion

        #region public methods
        /// <summary>
        /// Sets _active before starting the polling sequence, because the loop exits as soon as the
        /// flag is false. SetDeviceModelTopology must have been called first, or the contract check
        /// fails.
        /// </summary>
        public void Activate()
        {
            _active = true;
            this.Sequence_ReadAlarmsAndWarningsList(new SequenceContext(_sequenceDomain));

            DbC.RequireMemberNotNull(this, _deviceModelTopology);
            Parameters.ALARMS.AddUsingSubscriber(_subscriber);
            _deviceModelTopology.AddUsingSubscriber(_subscriber);
            AlarmFilter.AddUsingSubscriber(_subscriber);
        }

      
        /// <summary>
        /// Clearing _active ends the polling loop on its next wake-up, within about one 20 ms
        /// delay.
        /// </summary>
        public void Deactivate()
        {
            _active = false;
            _lastAlarmTimes.Clear();

            AlarmFilter.RemoveUsingSubscriber(_subscriber);
            Parameters.ALARMS.RemoveUsingSubscriber(_subscriber);
            _deviceModelTopology.RemoveUsingSubscriber(_subscriber);
        }

        /// <summary>
        /// initData must supply the sequence domain, the explicit communication server and the
        /// timer server; a missing or wrongly typed entry leaves the field null.
        /// </summary>
        public override void Initialize(IDictionary initData)
        {
            base.Initialize(initData);
            _sequenceDomain = initData["SequenceDomain"] as string;
            _explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
            _moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
        }
        public void SetDeviceModelTopology(AlvatecTopologyObject dmTopology)
        {
            _deviceModelTopology = dmTopology;
        }
        public AlvatecTopologyObject DeviceModelTopology
        {
            get { return _deviceModelTopology; }
        }

       
        #endregion

        #region Fcd parent methods

        public void SetFcdParentServer(IFcdParentServer parentServer)
        {
            _fcdParentServer = parentServer;
        }
        #endregion

        #region Sequences

#if COROUTINE_COMPILER_INPUT_FORM
        /// <summary>
        /// Polling loop: wakes every 20 ms and reads ALARMS roughly once per 100 wake-ups (about 2
        /// s, plus read time) while refresh is enabled.
        /// </summary>
        [Sequence]
        public void Sequence_ReadAlarmsAndWarningsList(SequenceContext context)
        {
            // Starts at 100 so the first eligible tick reads at once rather than after a full 2 s.
            var waitingCounter = 100;
            while( _active ) // Abort this sequence if session is deactivated
            {
                _moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(20));
                context.Yield(); // the next line is where we always continue execution

                // With refresh disabled the counter does not advance, so the next read follows
                // about 100 ticks after refresh is enabled again.
                if (Parameters.ALARMS.RefreshEnabled)
                {
                    if (!_explicitCommActive)
                    {
                        waitingCounter++;
                        if (waitingCounter >= 100)
                        {
                            waitingCounter = 0;
                            // Blocks overlapping reads while the child read is still pending.
                            _explicitCommActive = true;
                            _explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), Parameters.ALARMS);
                            context.Yield();
                            // The response type is checked before ExecutionResult is used.
                            DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.ReadDataObjectResponse));

                            // Apply initial filter: Show errors and warnings only, if there are entries
                            if (context.ExecutionResult.IsSuccessful())
                            {
                                if (!_showOnlyErrorItemsInitialized)
                                {
                                    _showOnlyErrorItemsInitialized = true;
                                    // The list is rebuilt by the subscriber from the new ALARMS
                                    // value; if the default filter leaves it empty, switch to all
                                    // entries once.
                                    if (AlarmsAndWarningsList.Value.Length == 0)
                                        AlarmFilter.Value = (int)EAlarmFilter.AllEntries; // If no entries with errors and warnings -> display all entries
                                }
                            }

                            _explicitCommActive = false;
                        }
                    }
                }
            }
        }
#else
        /// <summary>
        /// Polling loop: wakes every 20 ms and reads ALARMS roughly once per 100 wake-ups (about 2
        /// s, plus read time) while refresh is enabled.
        /// </summary>
        [Sequence]
        public void Sequence_ReadAlarmsAndWarningsList(SequenceContext context)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_ReadAlarmsAndWarningsList_Steps(context));
        }

        /// <summary>
        /// Step form of the polling loop: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_ReadAlarmsAndWarningsList_Steps(SequenceContext context)
        {
            // Starts at 100 so the first eligible tick reads at once rather than after a full 2 s.
            var waitingCounter = 100;
            while( _active ) // Abort this sequence if session is deactivated
            {
                _moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(20));
                yield return context.WaitForResponse(); // the next line is where we always continue execution

                // With refresh disabled the counter does not advance, so the next read follows
                // about 100 ticks after refresh is enabled again.
                if (Parameters.ALARMS.RefreshEnabled)
                {
                    if (!_explicitCommActive)
                    {
                        waitingCounter++;
                        if (waitingCounter >= 100)
                        {
                            waitingCounter = 0;
                            // Blocks overlapping reads while the child read is still pending.
                            _explicitCommActive = true;
                            _explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), Parameters.ALARMS);
                            yield return context.WaitForResponse();
                            // The response type is checked before ExecutionResult is used.
                            DbC.AssertResponseType(this, context, typeof(ExplicitDataObjectCommunicationClientData.ReadDataObjectResponse));

                            // Apply initial filter: Show errors and warnings only, if there are entries
                            if (context.ExecutionResult.IsSuccessful())
                            {
                                if (!_showOnlyErrorItemsInitialized)
                                {
                                    _showOnlyErrorItemsInitialized = true;
                                    // The list is rebuilt by the subscriber from the new ALARMS
                                    // value; if the default filter leaves it empty, switch to all
                                    // entries once.
                                    if (AlarmsAndWarningsList.Value.Length == 0)
                                        AlarmFilter.Value = (int)EAlarmFilter.AllEntries; // If no entries with errors and warnings -> display all entries
                                }
                            }

                            _explicitCommActive = false;
                        }
                    }
                }
            }
        }
#endif
        #endregion

        #region events
        private void OpenAdmDTMCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            Sequence_OpenAdmDTMCommand_ExecuteCommandEvent(new SequenceContext(_sequenceDomain), e);
        }

        /// <summary>
        /// e.Argument carries the GUID of a module or segment in the device model topology. A
        /// module opens with itself as the function target and its parent as the group; a segment
        /// uses its parent module and grandparent and passes the channel as a parameter.
        /// </summary>
        [Sequence]
        private void Sequence_OpenAdmDTMCommand_ExecuteCommandEvent(SequenceContext context, CommandExecutionEventArgs e)
        {
            if (_fcdParentServer != null)
            {
                Guid fgGuid = Guid.Empty;
                Guid wncGuid = Guid.Empty;
                TopologyElement parameter = _deviceModelTopology.Value.FindItem(new Guid(e.Argument));
                FunctionOpenParameters functionParam = null;
                if (parameter is TEAdm)
                {
                    wncGuid = parameter.Id;
                    fgGuid = parameter.Parent.Id;
                }
                else if (parameter is TESegment)
                {
                    wncGuid = parameter.Parent.Id;
                    fgGuid = parameter.Parent.Parent.Id;

                    // The channel is narrowed to a byte and formatted with the invariant culture
                    // so the parameter string never depends on the user's locale.
                    var channel = (byte)((TESegment)parameter).Channel;
                    var channelStr = Convert.ToString(channel, CultureInfo.InvariantCulture);
                    functionParam = new FunctionOpenParameters(new[] { channelStr });
                }
                else
                    DbC.Fail(this, "Unsupported type");

                _fcdParentServer.ExecuteFunctionRequest(context.RequestIdentifier, fgGuid, wncGuid, "Diagnostics", functionParam);
                context.Yield();
            }
            // Reports success even when no parent server is set, so the command always completes.
            e.Command.ExecutionFinishedWithSuccess();
        }
        #endregion
    }
}
