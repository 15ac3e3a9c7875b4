/*
 * Session container for finding diagnostic gateways. It holds the gateway list, an access point IP
 * entry and the commands that act on them. Decorate attaches handlers to the locate command and
 * the "no gateway selected" command, and Initialize takes the messaging server from the init data.
 * The locate handler passes its command to LocateGateways. The other handler runs a coroutine that
 * checks whether any gateway is selected. When none is, it asks a yes/no question through the
 * messaging server and finishes the command once the answer arrives. Initialize must run before
 * that command executes, because the dialog uses _messagingServer.
 */
using System;
using System.Collections.Generic;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using ShowInputDialogResponse = BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClientData.ShowInputDialogResponse;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    public class DiagnosticGatewayContainer : DiagnosticGatewayContainerSessionBase
    {
        #region Messaging Service

        /// <summary>
        /// Set in Initialize and used only to show the confirmation dialog when no gateway is
        /// selected.
        /// </summary>
        private IMessagingServer _messagingServer;

        #endregion

        /// <summary>
        /// Gateway items whose Selected flags decide whether the confirmation dialog appears. A
        /// forwarder rule links it to the "DiagnosticGatewayList_" argument.
        /// </summary>
        [ConstantLabel("Alvatec.Strings", "Topology.KnownDiagnosticGatewayList.Label", "aeaa72fa-0339-4dc2-9eed-33e387bcf673", "KnownDiagnosticGatewayList", "Session Parameter")]
        [Dependency(typeof(Rules.DiagnosticGatewayListSessionForwarder), "DiagnosticGatewayList_")]
        [ConstantHelp("Alvatec.Strings", "Topology.KnownDiagnosticGatewayList.Help", "3a3acfb6-ecb2-4495-b3b6-77609946537a", "KnownDiagnosticGatewayList", "Help")]
        [NoConstraints]
        [DAWritable]
        public GenericListDataObject<DiagnosticGatewayDeviceItem> DiagnosticGatewayList;

        [NoApplyOnWrite]
        [NoConstraints]
        [DAWritable]
        public CommandDataObject RemoveAccessPointCommand;

        [ConstantStringValidationRegex("(\\b(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\b)|()")]
        [Constraint(typeof(StringRegexValidationMatchWhenSessionModifiedConstraint), Usage = EConstraintDependencyUsage.EnforceConstraintOnValueChanged)]
        [ConstantErrorHelp("Alvatec.Strings", "Topology.AddAccessPoint.ErrorHelp", "295be152-db5c-41ed-a151-ac80e7511182", "The IP Address for the Diagnostic Gateway has the wrong format. Please enter an IP address in the format: 255.255.255.255", "Errorhelp for adding accesspoint IP address")]
        [DAWritable]
        [ConstantHelp("Alvatec.Strings", "Topology.AddAccessPoint.Help", "db75db2c-efda-4a6b-aceb-03bdb9fa9e6c", "Enter Accesspoint IP address for finding Diagnostic Gateways which are located in the same subnet as thd ALVATEC server", "Help for adding accesspoint IP address")]
        [ConstantLabel("Alvatec.Strings", "Topology.AddAccessPoint.Label", "5300d21c-3db7-46e9-aaaa-6671664275bf", "Accesspoint IP Address", "Label for adding accesspoint IP address")]
        public StringDataObject AddAccessPoint;

        /// <summary>
        /// Starts out not writable. Its writability is then recalculated from AddAccessPoint by the
        /// dependency rule.
        /// </summary>
        [NoConstraints]
        [Dependency(typeof(DataObjects.RulesAndDependencies.DAWriteableIfAccessPointValid), "AddAccessPoint")]
        [NoApplyOnWrite]
        [DAWritable(Initial = false)]
        [ConstantLabel("Alvatec.Strings", "Topology.AddAccessPointCommand.Label", "c9d50b8c-313b-421b-a759-6eaf0978a52e", "Add", "Command button label which adds the 'AddAccessPoint' to the search list for the diagnostic gateways")]
        [ConstantHelp("Alvatec.Strings", "Topology.AddAccessPointCommand.Help", "45051568-866b-43e7-b831-ad581e445669", "Search for Diagnostic Gateways at the given Accesspoint IP Address", "Command button help which adds the 'AddAccessPoint' to the search list for the diagnostic gateways")]
        public CommandDataObject AddAccessPointCommand;

        [NoConstraints]
        [DAWritable]
        [ConstantHelp("Alvatec.Strings", "Topology.UpdateGatewayListCommand.Help", "77ef3f32-cb5b-4950-809c-e7268800ffa2", "Updates the list of all found Diagnostic Gateways", "Command button help for updating all Diagnostic Gateways")]
        [ConstantLabel("Alvatec.Strings", "Topology.UpdateGatewayListCommand.Label", "1e60b301-85a7-4773-80e6-51c04c14930d", "Update", "Command button label for updating all Diagnostic Gateways")]
        [NoApplyOnWrite]
        public CommandDataObject UpdateGatewayListCommand;

        /// <summary>
        /// Runs the selection check and confirmation dialog through the handler attached in
        /// Decorate.
        /// </summary>
        [DAWritable]
        [NoConstraints]
        [NoApplyOnWrite]
        public CommandDataObject ShowErrorWhenNoGatewaySelectedCommand;

        /// <summary>
        /// A dependency on "LocateGatewayList" recalculates its writability.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        [NoApplyOnWrite]
        [ConstantHelp("Alvatec.Strings", "Topology.LocateGatewayCommand.Help", "bd53b247-63f7-4a66-af0b-48106c87406d", "Locates the selected Diagnostic Gateways", "Command button help for locating Diagnostic Gateways")]
        [Dependency(typeof(DataObjects.RulesAndDependencies.DAWritableIfArrayContainsElements), "LocateGatewayList")]
        [ConstantLabel("Alvatec.Strings", "Topology.LocateGatewayCommand.Label", "62e6cbd5-5ab7-493f-83b7-f64aafaedac8", "Locate selected gateway(s)", "Command button label for locating Diagnostic Gateways")]
        public CommandDataObject LocateGatewayCommand;

        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            // The base decoration runs first so the command objects exist before the handlers
            // below are attached to their events.
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            this.AddAccessPoint.FreezeBeforeWrite = false;

            // Each Decorate call adds one more subscription, so decorating the same instance twice
            // would run each handler twice per execution.
            LocateGatewayCommand.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(LocateGatewayCommand_ExecuteCommandEvent);
            ShowErrorWhenNoGatewaySelectedCommand.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ShowErrorWhenNoGatewaySelectedCommand_ExecuteCommandEvent);
        }

        public override void Initialize(System.Collections.IDictionary initData)
        {
            base.Initialize(initData);

            // The as-cast gives null when the entry is missing or is not an IMessagingServer, and
            // the next check rejects that.
            _messagingServer = initData["MessagingService"] as IMessagingServer;
            DbC.RequireMemberNotNull(this, _messagingServer);
        }

        /// <summary>
        /// Locates the selected Diagnostic Gateways.
        /// </summary>
        void LocateGatewayCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            this.LocateGateways(e.Command);
        }

        void ShowErrorWhenNoGatewaySelectedCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // A new context is built on every execution, so each run gets its own request
            // identifier and response slot in the sequence domain.
            Sequence_ShowErrorWhenNoGatewaySelected(new SequenceContext(_sequenceDomain), e.Command);
        }

        /// <summary>
        /// Coroutine-style sequence: it shows the dialog, yields, and goes on when the dialog
        /// response arrives.
        /// </summary>
        [Sequence(eSequenceFlags.NoNeedForResume)]
        void Sequence_ShowErrorWhenNoGatewaySelected(SequenceContext context, CommandDataObject sender)
        {
            // The coroutine runner advances the step iterator up to its first yield. It resumes
            // the iterator when the awaited response comes back.
            CoRoutine.ExecuteSequenceFunction(context, Sequence_ShowErrorWhenNoGatewaySelected_Steps(context, sender));
        }

        /// <summary>
        /// Step form of Sequence_ShowErrorWhenNoGatewaySelected: the wait a yield.
        /// </summary>
        private System.Collections.IEnumerable Sequence_ShowErrorWhenNoGatewaySelected_Steps(SequenceContext context, CommandDataObject sender)
        {
            {
                bool gatewaySelected = false;

                #region Check whether a gateway is selected
                // The list is read once and scanned as it stood at that moment.
                DiagnosticGatewayDeviceItem[] oldList = DiagnosticGatewayList.Value;
                foreach (DiagnosticGatewayDeviceItem oldItem in oldList)
                {
                    // Accumulates an OR over all items. For example, Selected values false, true,
                    // false give true after the second item and stay true. An empty list leaves
                    // the flag false, so the dialog is shown.
                    gatewaySelected = gatewaySelected || oldItem.Selected;
                }
                
                #endregion

                if (!gatewaySelected)
                {
                    // The request carries the context's identifier so the response is routed back
                    // to this sequence. The dialog offers Yes and No, with No as the default
                    // button.
                    _messagingServer.ShowInputDialogRequest(
                        context.RequestIdentifier,
                        //Title
                        new LocalizedStringValue("Alvatec.Strings", "Topology.ErrorNoGatewaySelected.Label", "51a5d480-4f79-4722-9ae5-06447deb5846", "No Gateway selected", "Title of Inputbox which is shown in Topology Dgw scanning when no gateway is selected"),
                        //Text
                        new LocalizedStringValue("Alvatec.Strings", "Topology.ErrorNoGatewaySelected.Text", "5eac115c-608c-4949-929d-45a7e0d8433d", "There is no Gateway selected.\r\nDo you want to continue?\r\n", "Text of Inputbox which is shown in Topology Dgw scanning when no gateway is selected"),
                        InputDialogIcon.Question,
                        InputDialogButtons.YesNo,
                        InputDialogButton.No);
                    // The sequence pauses here until the messaging server delivers the dialog
                    // response into the context.
                    yield return context.WaitForResponse();

                    // Makes sure the result is a ShowInputDialogResponse before the as-cast below
                    // relies on it.
                    DbC.AssertResponseType(this, context, typeof(ShowInputDialogResponse));
                    // If the response code is not a success, neither completion call is made here.
                    if (context.ExecutionResult.Result.ResponseCode.IsSuccess())
                    {
                        ShowInputDialogResponse response = context.ExecutionResult.Result as ShowInputDialogResponse;
                        if (response.MessageBoxButton == InputDialogButton.Yes)
                        {
                            sender.ExecutionFinishedWithSuccess();
                        }
                        else
                        {
                            // Any answer other than Yes, including the default No, finishes the
                            // command with the error text "Cancel".
                            sender.ExecutionFinishedWithError("Cancel");
                        }
                    }
                }
                else
                {
                    // With at least one gateway selected, the command finishes at once and no
                    // dialog is shown.
                    sender.ExecutionFinishedWithSuccess();
                }
            }
        }
    }
}
