/*
 * Keeps a persisted list of access point strings and a derived list of diagnostic gateway items,
 * and exposes commands to rebuild that list from a neighbour scan, add or remove an access point,
 * and make gateways flash their LEDs. The update, add and locate commands run as coroutine
 * sequences, where each yield suspends until a dialog, timer or online command answers for the
 * sequence's request identifier. An online command's answer reaches its waiting sequence through
 * ChangedIndication, which finds the identifier in _commandIdentifiers by the command object and
 * resumes or fails the sequence. Services come from Initialize(IDictionary), and the online and
 * communication containers come from the two-argument Initialize. Locating runs two sequences at
 * once that share the _doLocate flag, so closing the dialog ends the repeating locate loop.
 */
using System;
using System.Collections;
using System.Net;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Infrastructure.ModuleTimerService;

using Briririx.DataTypes;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.Alvatec.DeviceModel.Structure.Rules;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    /// <summary>
    /// Also implements ISyncSubscriber so that it can subscribe to online commands and learn
    /// through ChangedIndication when they finish or fail.
    /// </summary>
    public class DiagnosticGatewayContainerDeviceModel : DataObjectContainerBase, ISyncSubscriber
    {
        /// <summary>
        /// Maps a running online command object to the int request identifier of the sequence
        /// waiting on it. An entry is written before the command starts and removed after the
        /// sequence resumes.
        /// </summary>
        private readonly Hashtable _commandIdentifiers = new Hashtable();

        /// <summary>
        /// Domain used for every SequenceContext created here. Initialize(IDictionary) requires it
        /// to be non-null.
        /// </summary>
        private string _sequenceDomain;
        private AlvatecOnlineCommandsContainer _onlineCommands;
        private CommunicationInformationContainer _communicationInformation;
        private IMessagingServer _messagingServer;
        /// <summary>
        /// Shared between Sequence_DoLocate_Steps, which repeats while it is true, and
        /// Sequence_ShowLocateDialog_Steps, which sets it to false once the dialog is closed.
        /// </summary>
        private bool _doLocate;
        private IModuleTimerServer _timerServer;

        #region DataObject Declarations

        /// <summary>
        /// Written only by Sequence_UpdateGateways_Steps, where it is replaced as a whole array.
        /// Unlike AccessPointList it carries no Persistent attribute.
        /// </summary>
        [Dependency(typeof(AccessPointListForwarder), new[] { "AccessPointList" })]
        [NoConstraints]
        public GenericListDataObject<DiagnosticGatewayDeviceItem> DiagnosticGatewayList_; // not persistent

        /// <summary>
        /// Each add, remove or update assigns a new array instead of changing the stored one, so
        /// every change goes through the Value setter.
        /// </summary>
        [Persistent]
        [NoConstraints]
        public StringArrayDataObject AccessPointList;

        [NoConstraints]
        public CommandDataObject AddAccessPointCommand;

        [NoConstraints]
        public CommandDataObject RemoveAccessPointCommand;

        [NoConstraints]
        public CommandDataObject UpdateGatewayListCommand;

        /// <summary>
        /// Its execution argument is a semicolon-separated list of the gateways to locate.
        /// </summary>
        [NoConstraints]
        public CommandDataObject LocateGatewayCommand_;

        #endregion

        #region Overriden / Called Methods

        /// <summary>
        /// The command fields are dereferenced after base.Decorate, so they must be set by the time
        /// it returns. Handlers are attached once for each call.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished,
            bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            // Register events for client-defineds commands
            UpdateGatewayListCommand.ExecuteCommandEvent += UpdateGatewayListCommand_ExecuteCommandEvent;
            AddAccessPointCommand.ExecuteCommandEvent += AddAccessPointCommand_ExecuteCommandEvent;
            RemoveAccessPointCommand.ExecuteCommandEvent += RemoveAccessPointCommand_ExecuteCommandEvent;
            LocateGatewayCommand_.ExecuteCommandEvent += LocateGatewayCommand_ExecuteCommandEvent;
        }


        /// <summary>
        /// The checks below need the two-argument Initialize to have supplied both containers
        /// before this point.
        /// </summary>
        public override void InitializeFull(string name, bool isSession, IDictionary moduleConfig)
        {
            // This method is called for DeviceModel instance within DM configuration. Not called for a Device model instance within Session
            base.InitializeFull(name, isSession, moduleConfig);

            DbC.RequireMemberNotNull(this, _onlineCommands);
            DbC.RequireMemberNotNull(this, _communicationInformation);
        }

        /// <summary>
        /// The as casts turn a missing or wrongly typed entry into null, which the checks then
        /// reject before base.Initialize runs.
        /// </summary>
        public override void Initialize(IDictionary initData)
        {
            _sequenceDomain = initData["SequenceDomain"] as string;
            _messagingServer = initData["MessagingService"] as IMessagingServer;
            _timerServer = initData["ModuleTimerServer"] as IModuleTimerServer;


            DbC.RequireMemberNotNull(this, _sequenceDomain);
            DbC.RequireMemberNotNull(this, _messagingServer);
            DbC.RequireMemberNotNull(this, _timerServer);

            base.Initialize(initData);
        }

        /// <summary>
        /// Stores the containers without checking them. InitializeFull and the sequences that use
        /// _onlineCommands check them instead.
        /// </summary>
        public void Initialize(AlvatecOnlineCommandsContainer onlineContainer,
            CommunicationInformationContainer communicationInformation)
        {
            _onlineCommands = onlineContainer;
            _communicationInformation = communicationInformation;
        }

        #endregion

        #region Event handlers

        private void UpdateGatewayListCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // see UpdateGateways
            UpdateGatewayList(e.Command, DiagnosticGatewayList_);
        }

        private void AddAccessPointCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // see AddAccessPointToList
            AddAccessPointToList(e.Command, e.Argument, AccessPointList);
        }

        /// <summary>
        /// Removal needs no dialog, so it runs directly without a sequence.
        /// </summary>
        private void RemoveAccessPointCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            RemoveAccessPointFromList(e.Command, e.Argument, AccessPointList);
        }

        #endregion

        #region Client-Side behaviour implementations

        /// <summary>
        /// Each invocation gets a fresh SequenceContext in _sequenceDomain, which identifies the
        /// dialogs and command waits of that run.
        /// </summary>
        protected void UpdateGatewayList(CommandDataObject sender,
            GenericListDataObject<DiagnosticGatewayDeviceItem> diagnosticGatewayList)
        {
            Sequence_UpdateGateways(
                new SequenceContext(_sequenceDomain),
                sender,
                diagnosticGatewayList,
                AccessPointList);
        }

        /// <summary>
        /// Hands the step iterator to CoRoutine.ExecuteSequenceFunction, which drives it. Each
        /// yielded WaitForResponse suspends the iterator until the matching response arrives.
        /// </summary>
        [Sequence]
        private void Sequence_UpdateGateways(
            SequenceContext context, CommandDataObject sender,
            GenericListDataObject<DiagnosticGatewayDeviceItem> diagnosticGatewayList, StringArrayDataObject accessPointList)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_UpdateGateways_Steps(context, sender, diagnosticGatewayList, accessPointList));
        }

        /// <summary>
        /// Step form of Sequence_UpdateGateways: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_UpdateGateways_Steps(
            SequenceContext context, CommandDataObject sender,
            GenericListDataObject<DiagnosticGatewayDeviceItem> diagnosticGatewayList, StringArrayDataObject accessPointList)
        {
            // Only _onlineCommands is checked here, while _communicationInformation is
            // dereferenced next.
            DbC.RequireMemberNotNull(this, _onlineCommands);

            // When not connected, a warning dialog is shown and acknowledged, and then the command
            // finishes with an error while both lists stay unchanged.
            if (!_communicationInformation.CommunicationEnabled.Value)
            {
                _messagingServer.ShowInputDialogRequest(context.RequestIdentifier,
                    new LocalizedStringValue("Alvatec.Strings", "DiagnosticGatewayContainerDM.UpdateGateways.NotConnected.Title",
                        "4827ba08-2bf5-4337-9948-7b8cfd3b7082", "Communication Error",
                        "Message Box title when Update Diagnostic Gateways failed because of communication not set"),
                    new LocalizedStringValue("Alvatec.Strings", "DiagnosticGatewayContainerDM.UpdateGateways.NotConnected.Text",
                        "72688530-20b1-4242-9bff-e02713ddd7bc",
                        "Communication not set on the ALVATEC DTM." + Environment.NewLine + "Please connect the DTM.",
                        "Message Box text when Update Diagnostic Gateways failed because of communication not set"),
                    InputDialogIcon.Warning,
                    InputDialogButtons.Ok,
                    InputDialogButton.Button_1);
                yield return context.WaitForResponse();

                DbC.AssertResponseSuccess(this, context, "ShowInputDialogRequest failed");
                sender.ExecutionFinishedWithError();

                yield break;
            }

            // If the scan command is not ready, the command reports success and nothing is scanned
            // or changed.
            if (!_onlineCommands.FindNeighboursCommand.IsReady)
            {
                sender.ExecutionFinishedWithSuccess();

                yield break;
            }

            //
            // first update port settings
            //
            var accessPointsString = accessPointList.Value;
            // Index-aligned with the stored list. Each entry is trimmed and converted to the
            // combined address of a DiagGateway port before the scan uses it.
            var accessPointsArray = new string[accessPointsString.Length];

            for (var i = 0; i < accessPointsString.Length; i++)
            {
                var accessPoint = new PortAddress(accessPointsString[i].Trim(), PortAddress.EnumPortType.DiagGateway);
                accessPointsArray[i] = accessPoint.CombinedAddress;
            }

            // These scan settings hold only while the command runs and are cleared again after the
            // wait.
            _onlineCommands.ScanPortSettings.DiagGateways.Value = accessPointsArray;


            Log.Debug(this, "Start FindNeighboursCommand: " + context.RequestIdentifier);
            // The identifier is stored before subscribing and starting, because ChangedIndication
            // asserts that the command is known as soon as it reports.
            _commandIdentifiers[_onlineCommands.FindNeighboursCommand] = context.RequestIdentifier;

            _onlineCommands.FindNeighboursCommand.AddUsingSubscriber(this);
            _onlineCommands.FindNeighboursCommand.StartCommand();

            // Resumes with success when the command reaches Finished, or with an exception when it
            // reaches Error.
            yield return context.WaitForResponse();

            // Unsubscribing and dropping the identifier happen whatever the outcome, so a later
            // run starts from a clean map.
            _onlineCommands.FindNeighboursCommand.RemoveUsingSubscriber(this);
            _commandIdentifiers.Remove(_onlineCommands.FindNeighboursCommand);

            _onlineCommands.ScanPortSettings.DiagGateways.Value = null;


            var gatewayList = new ArrayList();

            // On success the list is built from the NEIGHBOURS parameter, one subnet at a time. A
            // local subnet keeps its trimmed name and the Local flag, while a remote one uses the
            // Address of a PortAddress parsed from its name, with no flags.
            if (context.ExecutionResult.IsSuccessful())
            {
                var neighboursNets = _onlineCommands.Parameters.NEIGHBOURS.Value;
                foreach (var neighbourNet in neighboursNets.Subnets)
                {
                    var neighboursStatus = DiagnosticGatewayStatus.NoDiagGateways;
                    var accessPoint = neighbourNet.Name.Trim();
                    var accessPointFlags = DiagnosticGatewayFlags.Local;

                    if (!neighbourNet.IsLocal)
                    {
                        accessPoint = new PortAddress(accessPoint).Address;
                        accessPointFlags = DiagnosticGatewayFlags.None;
                    }

                    // Only gateways that answer unicast become items. The status turns Normal at
                    // the first such gateway and stays that way for the rest of the subnet.
                    if (neighbourNet.DiagGateways.Length > 0)
                    {
                        foreach (var diagGateway in neighbourNet.DiagGateways)
                        {
                            if (!diagGateway.UnicastOK) continue;

                            neighboursStatus = DiagnosticGatewayStatus.Normal;

                            var newDiagnosticGatewayDeviceItem = new DiagnosticGatewayDeviceItem(diagGateway.Tag.Trim(),
                                GetReadableIp(diagGateway.Ipv4address), accessPoint, neighboursStatus, accessPointFlags,
                                neighbourNet.Status, GetReadableIp(diagGateway.Ipv4LockedBy));
                            gatewayList.Add(newDiagnosticGatewayDeviceItem);
                        }

                        // A remote subnet whose gateways all failed unicast gets one placeholder
                        // that puts the access point in both the address and access point fields.
                        // A local subnet in the same case adds nothing.
                        if (!neighbourNet.IsLocal && neighboursStatus == DiagnosticGatewayStatus.NoDiagGateways)
                        {
                            // No Diagnostic Gateway reachable via unicast, thus just the access point field shall be filled in the list...
                            var unreachableDiagnosticGateway = new DiagnosticGatewayDeviceItem(string.Empty, accessPoint, accessPoint,
                                neighboursStatus, accessPointFlags, neighbourNet.Status, string.Empty);
                            gatewayList.Add(unreachableDiagnosticGateway);
                        }
                    }
                    else if (!neighbourNet.IsLocal && neighbourNet.Status == 0x23000005)
                    {
                        // Add item even if there is no answer from Diagnostic Gateway which may mean that it is connected via Soft Modem
                        var noDiagnosticGateway = new DiagnosticGatewayDeviceItem(string.Empty, accessPoint, accessPoint,
                            DiagnosticGatewayStatus.DiagGatewayUnreachable, accessPointFlags, neighbourNet.Status,
                            string.Empty);
                        gatewayList.Add(noDiagnosticGateway);
                    }
                    else if (!neighbourNet.IsLocal)
                    {
                        // Error that can not be determined, thus just the access point field shall be filled in the list...
                        var emptyDiagnosticGateway = new DiagnosticGatewayDeviceItem(string.Empty, accessPoint, accessPoint,
                            neighboursStatus, accessPointFlags, neighbourNet.Status, string.Empty);
                        // Any other remote subnet without gateways gets a NoDiagGateways
                        // placeholder, while a local subnet without gateways adds no item.
                        gatewayList.Add(emptyDiagnosticGateway);
                    }
                }
            }
            else
            {
                // Error in finding neighbours, thus just the stored access point shall be filled in the list
                foreach (var accessPoint in accessPointsString)
                {
                    // When the scan fails, each stored access point string, untrimmed, becomes an
                    // Error item with status 0.
                    var emptyDiagnosticGateway = new DiagnosticGatewayDeviceItem(string.Empty, accessPoint, accessPoint,
                        DiagnosticGatewayStatus.Error, DiagnosticGatewayFlags.None, 0, string.Empty);
                    gatewayList.Add(emptyDiagnosticGateway);
                }
            }

            // update AcessPointList for case when local pc has no DG but defines access point
            ArrayList newAccessPointList = new ArrayList();
            // Rebuilds the access point list from non-local items, dropping duplicates while
            // keeping the order they were first seen. For example, remote items with A, A, B plus
            // one local item give [A, B].
            foreach (DiagnosticGatewayDeviceItem item in gatewayList)
            {
                if (!item.IsLocal)
                    if (!newAccessPointList.Contains(item.AccessPoint))
                        newAccessPointList.Add(item.AccessPoint);
            }

            // The gateway list is assigned before the access point list, so both change only after
            // the whole result is built.
            diagnosticGatewayList.Value = (DiagnosticGatewayDeviceItem[])gatewayList.ToArray(typeof(DiagnosticGatewayDeviceItem));

            accessPointList.Value = (string[])newAccessPointList.ToArray(typeof(string));

            // Success is reported even when the scan failed; that failure shows only as Error
            // items.
            sender.ExecutionFinishedWithSuccess();
        }

        private string GetReadableIp(uint ipv4Address)
        {
            var ipAddress = new IPAddress(ipv4Address);
            return ipAddress.ToString();
        }

        /// <summary>
        /// Runs as a sequence because a duplicate entry needs a dialog to be acknowledged.
        /// </summary>
        protected void AddAccessPointToList(CommandDataObject sender, string accessPoint,
            StringArrayDataObject accessPointList)
        {
            Sequence_AddAccessPointToList(
                new SequenceContext(_sequenceDomain),
                sender,
                accessPoint,
                accessPointList);
        }

        [Sequence]
        private void Sequence_AddAccessPointToList(SequenceContext context, CommandDataObject sender, string accessPoint,
            StringArrayDataObject accessPointList)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_AddAccessPointToList_Steps(context, sender, accessPoint, accessPointList));
        }

        /// <summary>
        /// Step form of Sequence_AddAccessPointToList: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_AddAccessPointToList_Steps(SequenceContext context, CommandDataObject sender, string accessPoint,
            StringArrayDataObject accessPointList)
        {
            // The argument must be non-null and non-empty.
            DbC.RequireParameterNotNull(this, accessPoint);
            DbC.RequireParameterNotNull(this, accessPointList);
            DbC.Require(this, accessPoint.Length > 0, "No AccessPoint as argument set");

            // Matching is exact string equality with no trimming. For example, with ["a"] stored,
            // "a " is still added.
            var temp = new ArrayList(AccessPointList.Value);

            if (!temp.Contains(accessPoint))
            {
                temp.Add(accessPoint);
                AccessPointList.Value = (string[])temp.ToArray(typeof(string));
            }
            else
            {
                // For a duplicate, an information dialog is shown and the command still finishes
                // with success once it is closed.
                _messagingServer.ShowInputDialogRequest(context.RequestIdentifier,
                    new LocalizedStringValue("Alvatec.Strings", "DiagnosticGatewayContainerDM.AddAccessPointToList.ErrorDuplicated.Title",
                        "9ae5f401-0552-407d-ab2d-105e831861a1", "Already used",
                        "Message Box title when AccessPoint shall be added, but already existant in AccessPoint-list"),
                    new LocalizedStringValue("Alvatec.Strings", "DiagnosticGatewayContainerDM.AddAccessPointToList.ErrorDuplicated.Text",
                        "5ed1df53-49e2-4bbe-9ca7-179a703bc5e4",
                        "The entered Access Point is already entered.",
                        "Message Box title when Add AccessPoint shall be added, but already existant in AccessPoint-list"),
                    InputDialogIcon.Information,
                    InputDialogButtons.Ok,
                    InputDialogButton.Button_1);
                yield return context.WaitForResponse();

                DbC.AssertResponseSuccess(this, context, "ShowInputDialogRequest failed");
            }

            sender.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Runs synchronously. It checks the same preconditions as the add command.
        /// </summary>
        protected void RemoveAccessPointFromList(CommandDataObject sender, string accessPoint,
            StringArrayDataObject accessPointList)
        {
            DbC.RequireParameterNotNull(this, accessPoint);
            DbC.RequireParameterNotNull(this, accessPointList);
            DbC.Require(this, accessPoint.Length > 0, "No AccessPoint as argument set");

            var temp = new ArrayList(accessPointList.Value);

            // ArrayList.Remove deletes only the first equal entry. An access point that is not in
            // the list leaves it unchanged and still reports success.
            if (temp.Contains(accessPoint))
            {
                temp.Remove(accessPoint);
                accessPointList.Value = (string[])temp.ToArray(typeof(string));
            }

            sender.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// The communication state is taken once into _doLocate. When connected, the locate loop
        /// starts first and the dialog sequence next, so both are waiting at the same time under
        /// separate contexts.
        /// </summary>
        private void LocateGatewayCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            _doLocate = _communicationInformation.CommunicationEnabled.Value;

            // the locating runs while the dialog is open (a host may show it before it answers)
            if (_doLocate) this.Sequence_DoLocate(new SequenceContext(_sequenceDomain), e);
            this.Sequence_ShowLocateDialog(new SequenceContext(_sequenceDomain));
        }

        [Sequence]
        private void Sequence_ShowLocateDialog(SequenceContext context)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_ShowLocateDialog_Steps(context));
        }

        /// <summary>
        /// Step form of Sequence_ShowLocateDialog: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_ShowLocateDialog_Steps(SequenceContext context)
        {
            // Checked again here: when not connected, only the warning dialog is shown and the
            // sequence ends without touching _doLocate.
            if (!_communicationInformation.CommunicationEnabled.Value)
            {
                _messagingServer.ShowInputDialogRequest(context.RequestIdentifier,
                    new LocalizedStringValue("Alvatec.Strings", "DiagnosticGatewayContainerDM.LocateGateways.NotConnected.Title",
                        "4a7a3960-9fbe-41ca-b081-b37e5d5b3bf6", "Communication Error",
                        "Message Box title when Locate Diagnostic Gateways is called, but communication not set"),
                    new LocalizedStringValue("Alvatec.Strings", "DiagnosticGatewayContainerDM.LocateGateways.NotConnected.Text",
                        "5ee84d92-abca-4c4d-a8c8-029d429a9d55",
                        "Communication not set on the ALVATEC DTM." + Environment.NewLine + "Please connect the DTM.",
                        "Message Box text when Locate Diagnostic Gateways is called, but communication not set"),
                    InputDialogIcon.Warning,
                    InputDialogButtons.Ok,
                    InputDialogButton.Button_1);
                yield return context.WaitForResponse();

                DbC.AssertResponseSuccess(this, context, "ShowInputDialogRequest failed");
                yield break;
            }

            _messagingServer.ShowInputDialogRequest(context.RequestIdentifier,
                new LocalizedStringValue("Alvatec.Strings", "LocateDiagGatewayDialog.Title", "4132a0f4-7d37-4e57-9b1e-2655d62b6550",
                    "Locating Diagnostic Gateways",
                    "Dialog title which is shown when diagnostic gateways are 'located'"),
                new LocalizedStringValue("Alvatec.Strings", "LocateDiagGatewayDialog.Text", "ff032b77-f520-4a1a-b16e-b8bf7c26e68e",
                    "Locating Diagnostic Gateways...." + Environment.NewLine +
                    "The status LEDs of the Diagnostic Gateways should flash now.",
                    "Dialog text which is shown when diagnostic gateways are 'located'"),
                InputDialogIcon.Information,
                InputDialogButtons.Ok,
                InputDialogButton.Button_1);
            // Returns when the user closes the dialog. Setting _doLocate to false then stops the
            // locate loop at its next check.
            yield return context.WaitForResponse();

            _doLocate = false;
        }

        [Sequence]
        private void Sequence_DoLocate(SequenceContext context, CommandExecutionEventArgs e)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_DoLocate_Steps(context, e));
        }

        /// <summary>
        /// Step form of Sequence_DoLocate: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_DoLocate_Steps(SequenceContext context, CommandExecutionEventArgs e)
        {
            DbC.RequireMemberNotNull(this, _onlineCommands);

            // Split on ';' without trimming, and empty pieces are kept. For example, "gw1;gw2"
            // gives ["gw1","gw2"].
            var activationString = e.Argument;
            var activatedGateways = activationString.Split(';');

            // Subscribes once for the whole loop, and every round's wait uses the same identifier.
            _onlineCommands.LocateDiagGatewaysCommand.AddUsingSubscriber(this);
            _commandIdentifiers[_onlineCommands.LocateDiagGatewaysCommand] = context.RequestIdentifier;

            // Each round sets the gateways, enables locating, starts the command and waits, then
            // pauses 2000 ms before the next round.
            while (_doLocate)
            {
                Log.Debug(this, "Start LocateDiagGatewaysCommand: " + context.RequestIdentifier);
                _onlineCommands.ScanPortSettings.LocateDiagGateways.Value = activatedGateways;
                _onlineCommands.ScanPortSettings.LocateEnable.Value = true;
                _onlineCommands.LocateDiagGatewaysCommand.StartCommand();

                yield return context.WaitForResponse();

                // so the do-while shouldn't block the they yield
                if (!_doLocate) continue;

                // The pause is skipped when the flag cleared during the command wait, so the loop
                // ends without an extra two-second delay.
                _timerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(2000));
                yield return context.WaitForResponse();
            }

            // disable activation of led for finishing blinking while disabling loop
            Log.Debug(this, "Start LocateDiagGatewaysCommand: " + context.RequestIdentifier);
            // A last run with LocateEnable false stops the blinking, and its answer is awaited
            // before cleaning up.
            _onlineCommands.ScanPortSettings.LocateEnable.Value = false;
            _onlineCommands.LocateDiagGatewaysCommand.StartCommand();

            yield return context.WaitForResponse();

            _onlineCommands.LocateDiagGatewaysCommand.RemoveUsingSubscriber(this);
            _commandIdentifiers.Remove(_onlineCommands.LocateDiagGatewaysCommand);
            // The locate command is completed only here, after the loop has ended and the last run
            // has been answered.
            e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Reacts only to command senders. Finished resumes the sequence with success, Error
        /// resumes it with an exception, and any other state leaves it waiting.
        /// </summary>
        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            if (sender is CommandDataObjectBase)
            {
                var command = sender as CommandDataObjectBase;
                DbC.Assert(this, _commandIdentifiers.ContainsKey(sender),
                    "Command Identifier for command is unknown: " + command.Name);
                // Unboxes the identifier stored by the sequence, which the assertion above
                // requires to exist.
                var requestIdentifier = (int)_commandIdentifiers[sender];

                if (command.State == ECommandState.Finished)
                {
                    Log.Debug(this, "Continue Sequence: " + requestIdentifier);
                    CoRoutine.ContinueSequence(requestIdentifier, CoDIAException.Success);
                }
                else
                {
                    if (command.State == ECommandState.Error)
                        CoRoutine.ContinueSequence(requestIdentifier, new CoDIAException("Command finished with error"));
                }
            }
        }
    }

    #endregion
}
