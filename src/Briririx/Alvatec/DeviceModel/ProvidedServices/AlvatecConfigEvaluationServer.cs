/*
 * Answers check-configuration requests by comparing the configuration an ALVATEC reports with the
 * project topology and, when they differ, asking the user through the messaging server. Each
 * request runs as a resumable sequence. The public entry wraps the arguments in a SequenceContext.
 * The implementation stores the reported config in the main port's dataset, lets
 * ShowCheckConfigurationDialog send one of four dialogs or none, yields until the dialog response
 * arrives, and then answers the client with a response code, an action and, optionally, a new
 * configuration. BuildMessageText renders the differences for the download question. After a
 * dialog is answered, the project topology is remembered, and later requests skip the dialog while
 * the project topology still equals it.
 */
#region Using

using System;
using System.Collections;
using System.Text;

using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.BasicDataTypes;

using BrinoLin.Services.Application.UserInteraction.MessagingService;

using Briririx.Services.Communication.AlvatecCommunicationService;

using AlleLix;

using Briririx.Shared.DataObjects;

using Briririx.Alvatec.DeviceModel.TopologyHandling;

using Briririx.DataTypes.ALVATECTopology;
using MessagingClientData = BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClientData;

#endregion

namespace Briririx.Alvatec.DeviceModel.ProvidedServices
{
    public class AlvatecConfigEvaluationServer : BrinoLin.Services.Implementation.ServiceBase
                                             , IAlvatecConfigEvaluationServer
    {
        #region Fields

        /// <summary>
        /// Project topology recorded when the last dialog was answered; while
        /// _showErrorMessageCompareDifferent is false and the project topology still equals it,
        /// ShowCheckConfigurationDialog returns 0 without comparing.
        /// </summary>
        private TEAlvatec _lastIgnoredTopology;

        /// <summary>
        /// Set from the constructor argument, but overwritten with the main port's messaging server
        /// on every dialog check that is not disabled.
        /// </summary>
        private IMessagingServer _messagingServer;
        private IAlvatecConfigEvaluationClient _alvatecConfigClient;

        private IAlvatecTopology _topology;

        /// <summary>
        /// Domain handed to the SequenceContext that CheckConfigurationRequest creates for each
        /// request.
        /// </summary>
        private readonly string _sequenceDomain;

        private IResourceManager _resourceManager;

        /// <summary>
        /// Supplies the dataset that receives every reported config, the ConfigEvalDisabled switch
        /// and the messaging server used for the dialogs.
        /// </summary>
        private StaticMainPortBase _mainPort;

        #endregion

        /// <summary>
        /// When true, a detected difference only produces an information box with an OK button. The
        /// user is then never asked whether to download, and the result is always GoOnWithOldConfiguration.
        /// </summary>
        public bool WarnOnly { get; set; }

        /// <summary>
        /// True means a detected difference must be shown; it is cleared after any dialog has been
        /// answered and set back to true when a comparison finds no difference.
        /// </summary>
        private bool _showErrorMessageCompareDifferent = true;

        #region Localization fields
        /// <summary>
        /// Template texts; for the detail lines, BuildMessageText builds new LocalizedString
        /// objects with these fields' namespace, id, uuid and default text plus the argument values
        /// that fill the numbered placeholders.
        /// </summary>
        readonly LocalizedString _baseIntroduction =
            new LocalizedString("Alvatec.Strings", "MessageBox.CheckConfigRequestMsg",
                                "748e6b87-a2a5-4781-923c-585af81a716e",
                                "The Topology Configuration of the ALVATEC differs from the Project Topology Configuration.\r\nDetected differences:\r\n\r\n",
                                "Upper text of message box Check Config");
        readonly LocalizedString _baseQuestion =
            new LocalizedString("Alvatec.Strings", "MessageBox.CheckConfigRequestQuestion",
                                "0a49f6cf-bb15-4cf4-a0fc-cbd2192610ab",
                                "Do you want to download the Project Topology Configuration to the Server now?",
                                "Lower text of message box Check Config");

        readonly LocalizedString _alvatecTagDifferent =
            new LocalizedString("Alvatec.Strings", "MessageBox.CheckConfig.ChangedAlvatecTag",
                                "d45a1b2d-3b07-4c69-a2d4-7afd63d511af",
                                "- ALVATEC Tag is different: {0}",
                                "Text in message box Check Config if ALVATEC tag is different");
        readonly LocalizedString _portTagDifferent =
            new LocalizedString("Alvatec.Strings", "MessageBox.CheckConfig.ChangedPortTag",
                                "4c81284e-7826-4b87-8da4-9890191b2899",
                                "- Port Tag or address is different (Port:Tag): {0}:{1}",
                                "Text in message box Check Config if Port tag or address is different");
        readonly LocalizedString _admTagDifferent =
            new LocalizedString("Alvatec.Strings", "MessageBox.CheckConfig.ChangedAdmTag",
                                "25b1cf6f-361a-4d43-99e6-2573d6b52c8e",
                                "- HD2-DM-A Tag is different (Port:HD2-DM-A-Address:Tag): {0}:{1}:{2}",
                                "Text in message box Check Config if ADM tag is different");
        readonly LocalizedString _addedPort =
            new LocalizedString("Alvatec.Strings", "MessageBox.CheckConfig.AddedPort",
                                "ba0f6b7d-6707-4858-b204-c5b3b2bfcce0",
                                "- Port currently configured in the project (Port): {0}",
                                "Text in message box Check Config for ports that are new in project");
        readonly LocalizedString _addedAdm =
            new LocalizedString("Alvatec.Strings", "MessageBox.CheckConfig.AddedAdm",
                                "ebe120d6-1d5e-4ea5-9c96-3a4be9b88005",
                                "- HD2-DM-A currently configured in the project (Port:HD2-DM-A-Address): {0}:{1}",
                                "Text in message box Check Config for ADMs that are new in project");
        readonly LocalizedString _removedPort =
            new LocalizedString("Alvatec.Strings", "MessageBox.CheckConfig.RemovedPort",
                                "7e6aa4a7-4174-48b3-bf07-045a034068d5",
                                "- Port currently configured in the ALVATEC (Port): {0}",
                                "Text in message box Check Config for ports that are removed in project");
        readonly LocalizedString _removedAdm =
            new LocalizedString("Alvatec.Strings", "MessageBox.CheckConfig.RemovedAdm",
                                "875df58e-d332-40bd-94b3-201dcd3fd78d",
                                "- HD2-DM-A currently configured in the ALVATEC (Port:HD2-DM-A-Address): {0}:{1}",
                                "Text in message box Check Config for ADMs that are removed in project");
        #endregion

        /// <summary>
        /// Only stores the dependencies; nothing is checked or called here, so null arguments
        /// surface later, on first use.
        /// </summary>
        public AlvatecConfigEvaluationServer(string sequenceDomain,
                                         IMessagingServer messagingServer,
                                         IResourceManager resourceManager,
                                         IAlvatecTopology topology,
                                         IAlvatecConfigEvaluationClient client,
                                         StaticMainPortBase mainPort)
        {
            _sequenceDomain = sequenceDomain;

            _messagingServer = messagingServer;
            _resourceManager = resourceManager;
            _topology = topology;
            _alvatecConfigClient = client;

            _mainPort = mainPort;
        }

        /// <summary>
        /// Drops every held reference on explicit disposal before the base class disposes, so any
        /// request that runs afterwards fails on a null field.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _messagingServer = null;
                _alvatecConfigClient = null;
                _lastIgnoredTopology = null;
                _topology = null;
                _resourceManager = null;
                _mainPort = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each call starts a fresh sequence with a new context in the configured domain, so
        /// concurrent requests do not share sequence state.
        /// </summary>
        public void CheckConfigurationRequest(int requestId, ALVATECConfig configuration)
        {
            LogTrace.Method.Enter(this, nameof(CheckConfigurationRequest), requestId, configuration);

            Sequence_CheckConfigurationRequest(new SequenceContext(_sequenceDomain), requestId, configuration);
        }

        /// <summary>
        /// A null context is replaced by a default one; a context whose sequence has already
        /// finished cannot be reused and raises ObjectDisposedException.
        /// </summary>
        private void Sequence_CheckConfigurationRequest(SequenceContext context, int requestId, ALVATECConfig configuration)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_CheckConfigurationRequest_Proxy);
            if (context == null)
                context = new SequenceContext();
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;

            // The parameter array order (requestId, then configuration) is the order the proxy
            // unpacks it in.
            CoRoutine.ExecuteSequence(context, new object[] { requestId, configuration });
        }

        /// <summary>
        /// Entry point the coroutine runtime calls, both at start and on resume; it casts the
        /// stored parameters back to their types.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_CheckConfigurationRequest_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_CheckConfigurationRequest_Impl(context, (int)parameters[0], (ALVATECConfig)parameters[1]);
        }

        private void Sequence_CheckConfigurationRequest_Impl(SequenceContext context, int requestId, ALVATECConfig configuration)
        {
            ALVATECConfig newConfig = null;
            enumCheckConfigAction resultAction = default(enumCheckConfigAction);
            CoDIAException cex = default(CoDIAException);

            // A negative position means the sequence was never started by ExecutionSequence.
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // Any position other than 0 is a resume after the yield; the locals come back in
            // reverse of the order they were pushed below (stack order).
            if (context.ExecutionPosition != 0)
            {
                newConfig = (ALVATECConfig)context.PopObject();
                cex = (CoDIAException)context.PopObject();
                resultAction = (enumCheckConfigAction)context.PopObject();
            }

            // The resume position is the dialog code returned by ShowCheckConfigurationDialog, so
            // only 0 (first run) and 1 to 4 are valid.
            int dialogPosition = context.ExecutionPosition;
            if (dialogPosition > 4)
                throw new ExecutionFinishedException();

            if (dialogPosition == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

                // The reported configuration is stored before any checks, so it is recorded even
                // when evaluation is disabled or no dialog follows.
                _mainPort.AlvatecDatasetBase.CurrentAlvatecConfig.Value = configuration;
                newConfig = null;

                dialogPosition = ShowCheckConfigurationDialog(context, configuration);
                // Code 0 means no dialog was needed: evaluation is disabled, the difference was
                // already accepted, or there is no difference. The client is answered immediately
                // with GoOnWithOldConfiguration and a null config.
                if (dialogPosition == 0)
                {
                    resultAction = enumCheckConfigAction.GoOnWithOldConfiguration;
                    cex = CoDIAException.Success;
                    _alvatecConfigClient.CheckConfigurationResponse(requestId, cex, resultAction, newConfig);
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }

                // WaitForResponse is keyed by the dialog code; when it returns true, the locals
                // and parameters are saved and the method returns until the messaging response
                // resumes it at that code.
                context.Yield();
                if (context.WaitForResponse(dialogPosition))
                {
                    context.PushObject(resultAction);
                    context.PushObject(cex);
                    context.PushObject(newConfig);
                    context.SequenceParameters[0] = requestId;
                    context.SequenceParameters[1] = configuration;
                    return;
                }
                // When WaitForResponse returns false, execution continues in this same call
                // straight into the response handling below.
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

            // The response must be the input-dialog response that ShowInputDialogRequest produces;
            // the cast further down relies on that.
            DbC.AssertResponseType(this, context, typeof(MessagingClientData.ShowInputDialogResponse));

            // The dialog's response code is forwarded as is. For the information-only dialogs
            // (codes 1 to 3) the action is always GoOnWithOldConfiguration.
            cex = context.ExecutionResult.Result.ResponseCode;
            resultAction = enumCheckConfigAction.GoOnWithOldConfiguration;

            // Only the download question (code 4) can change the action. Answering Yes sends the
            // project topology converted to an ALVATEC configuration as the new config.
            if (dialogPosition == 4 && cex.IsSuccess())
            {
                MessagingClientData.ShowInputDialogResponse response =
                    context.ExecutionResult.Result as MessagingClientData.ShowInputDialogResponse;
                // Any other button, such as No, keeps GoOnWithOldConfiguration and a null config.
                if (response.MessageBoxButton == InputDialogButton.Yes)
                {
                    resultAction = enumCheckConfigAction.SetNewConfiguration;
                    newConfig = _topology.TopologyTree.Value.GetALVATECConfiguration();
                }
                else
                    resultAction = enumCheckConfigAction.GoOnWithOldConfiguration;
            }

            // Runs after every answered dialog, including the warning and invalid-config dialogs:
            // the current project topology is marked as handled, so the same difference is not
            // reported again until the project topology changes or a match is seen.
            this._showErrorMessageCompareDifferent = false;
            this._lastIgnoredTopology = _topology.TopologyTree.Value;

            // Always answers with the original requestId, so the client can match the response to
            // its request.
            _alvatecConfigClient.CheckConfigurationResponse(requestId, cex, resultAction, newConfig);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        private int ShowCheckConfigurationDialog(SequenceContext context, ALVATECConfig configuration)
        {
            // Checked first: with evaluation disabled, neither the messaging server nor the
            // handled-topology state is touched.
            if (_mainPort.ConfigEvalDisabled)
                return 0;
            // the main port's messaging server, which it holds once its module is initialized (after
            // this service was handed out to the comm server)
            _messagingServer = _mainPort.MessagingServer;

            // If the current configuration is already processed and set by the user, don't ask anymore. Use the new config
            if (!this._showErrorMessageCompareDifferent && _topology.TopologyTree.UnclonedValue.Equals(this._lastIgnoredTopology))
                return 0;

            // check if the applied configuration differs from the existing one
            var newTree = TopologyImporter.CreateFromAlvatecConfig(_topology.TopologyTree.Value, configuration);
            // The merged tree carries ModificationState flags set by TopologyImporter; the walk
            // stops at the first flagged element, since a single change is enough to decide that a
            // dialog is needed.
            TopologyWalker walker = new TopologyWalker(newTree, TopologyWalker.WalkingDepth.Ports);
            var changedConfig = false;
            foreach (TopologyElement element in walker)
            {
                if (element.ModificationState != TopologyElement.ModificationFlags.None)
                {
                    changedConfig = true;
                    break;
                }
            }

            // No difference: re-arm the flag so that a later difference is reported even if the
            // project topology equals the one last handled.
            if (!changedConfig)
            {
                this._showErrorMessageCompareDifferent = true;
                return 0;
            }

            // The warning path skips validation and the question entirely and returns code 1, so
            // the final action is GoOnWithOldConfiguration.
            if (this.WarnOnly)
            {
                _messagingServer.ShowInputDialogRequest(
                    context.RequestIdentifier,
                    new LocalizedStringValue("Alvatec.Strings", "MessageBox.CheckConfigRequestTitle",
                                             "acb4dd55-5bb8-4dbb-a907-2ef9ea6d8ab1",
                                             "Configuration is different",
                                             "Messagebox title Check Config"),
                    new LocalizedStringValue("Alvatec.Strings", "MessageBox.CheckConfigRequestText.Different",
                                             "e5713f93-17bd-4e78-99e5-a2f602a2ae00",
                                             "The topology configuration of the QuameRen Diagnostic Server (ALVATEC)\r\n" +
                                             "differs from the topology configured at the corresponding DTM.\r\n" +
                                             "As a result the QuameRen Diagnostic Server may not be able to provide\r\n" +
                                             "alarm data for all Segments or or may be unable to communicate\r\n" +
                                             "to the ADMs. To correct the problem please check the topology configured\r\n" +
                                             "at the QuameRen DiagnosticServer (PRM) DTM and execute a set topology.\r\n\r\n" +
                                             "The DTM will now try to establish a connection to the ADM anyway.",
                                             "MessageBox text Check Config is Different"),
                    InputDialogIcon.Information,
                    InputDialogButtons.Ok,
                    InputDialogButton.Default);
                return 1;
            }

            //Test Config (Parameter Sets should be "Valid Assigned").
            var currentTopology = _topology.TopologyTree.Value;
            // Validates the project topology down to parameter depth; the result starts with the
            // root's own constraints and is ANDed with each visited element, stopping at the first
            // failure.
            TopologyWalker treeWalker = new TopologyWalker(currentTopology, TopologyWalker.WalkingDepth.Parameters);
            bool isUnassignedDgwFound = false;
            var allConstraintsStatisFied = ((TopologyElement)currentTopology).AllConstraintsSatisfied();
            foreach (TopologyElement element in treeWalker)
            {
                if (element is TEPort)
                {
                    var temp = element as TEPort;
                    // A Device Gateway port whose address string is empty counts as unassigned;
                    // ports after a constraint failure are not visited, but that case is reported
                    // as code 2 first anyway.
                    if (temp.Address.PortType == PortAddress.EnumPortType.DeviceGateway && temp.Address.Address.Length == 0)
                    {
                        isUnassignedDgwFound = true;
                    }
                }
                allConstraintsStatisFied &= element.AllConstraintsSatisfied();
                if (allConstraintsStatisFied == false)
                    break;
            }

            // Priority of the dialogs: constraint failures (2) before unassigned gateways (3)
            // before the download question (4).
            if (!allConstraintsStatisFied)
            {
                _messagingServer.ShowInputDialogRequest(
                    context.RequestIdentifier,
                    new LocalizedStringValue("Alvatec.Strings", "MessageBox.ConfigInvalidTitle", "2e36cc5e-d8ec-4ef2-9874-e7cf71217708",
                                             "Configuration not valid",
                                             "Messagebox title when frame config is invalid"),
                    new LocalizedStringValue("Alvatec.Strings", "MessageBox.ConfigInvalidText", "7795c96c-6498-4e57-8887-abc32d1089e8",
                                             "The ALVATEC topology contains invalid tags or duplicated addresses.\r\n"
                                             + "Please open ALVATEC Parameterization and verify tags and addresses.\r\n"
                                             + "The DTM will now try to establish a connection to the ADM anyway.",
                                             "Messagebox text when frame config is invalid"),
                    InputDialogIcon.Information,
                    InputDialogButtons.Ok,
                    InputDialogButton.Default);
                return 2;
            }

            if (isUnassignedDgwFound)
            {
                _messagingServer.ShowInputDialogRequest(
                    context.RequestIdentifier,
                    new LocalizedStringValue("Alvatec.Strings", "MessageBox.ConfigInvalidTitle", "a86bab1d-e0e1-4026-836e-7563210395a5",
                                             "Configuration not valid",
                                             "Messagebox title when frame config is invalid"),
                    new LocalizedStringValue("Alvatec.Strings", "MessageBox.ConfigInvalidTextUnassignedDgws", "b9e847be-0647-4aed-9e04-a9758053552b",
                                             "The ALVATEC topology contains unassigned Diagnostic Gateways.\r\n"
                                             + "Please open ALVATEC Parameterization and make sure all Diagnostic Gateways have an address assigned.\r\n"
                                             + "The DTM will now try to establish a connection to the ADM anyway.",
                                             "Messagebox text when frame config is invalid"),
                    InputDialogIcon.Information,
                    InputDialogButtons.Ok,
                    InputDialogButton.Default);
                return 3;
            }

            // The question text comes from BuildMessageText applied to the merged tree, not the
            // project tree; Yes is preselected, and code 4 is the only case in which the answer
            // can change the action.
            _messagingServer.ShowInputDialogRequest(
                 context.RequestIdentifier,
                 new LocalizedStringValue("Alvatec.Strings", "MessageBox.CheckConfigRequestTitle", "7659f38b-b6f0-4fb9-8238-ef01d47809c5",
                                          "Configuration is different",
                                          "Messagebox title Check Config"),
                 new LocalizedStringValue(new UnlocalizedString(BuildMessageText(newTree))),
                 InputDialogIcon.Question,
                 InputDialogButtons.YesNo,
                 InputDialogButton.Yes);
            return 4;
        }

        /// <summary>
        /// Builds the question text from the difference flags of the merged tree. At most 9 detail
        /// lines are listed, in this order: changed tags (New), entries only on the ALVATEC (Changed),
        /// then entries only in the project (Created).
        /// </summary>
        private string BuildMessageText(TEAlvatec topology)
        {
            // The introduction text ends with blank lines, so the detail lines follow directly.
            StringBuilder sb = new StringBuilder();
            sb.Append(_resourceManager.GetString(_baseIntroduction));

            ArrayList newlyCreated = new ArrayList();
            ArrayList removed = new ArrayList();
            ArrayList created = new ArrayList();
            // Shared countdown across all three lists; each appended line decrements it.
            int MaxMessageEntries = 9; // shortening the message is due to the limited space in the dialog

            // Details (probably not all will be added to the final message due to space reasons
            var walker = new TopologyWalker(topology, TopologyWalker.WalkingDepth.Ports);
            // Elements with no flag, or with any value other than these three, are not listed.
            foreach (TopologyElement el in walker)
            {
                // The flag-to-list mapping is fixed here (the flags TopologyImporter sets). Inserted
                // elements (only in the ALVATEC) go to the "currently configured in the ALVATEC"
                // texts, Deleted elements (only in the project) to the "currently configured in the
                // project" texts and Modified ones to the "different" texts.
                if (el.ModificationState == TopologyElement.ModificationFlags.Inserted)
                    removed.Add(el);
                else if (el.ModificationState == TopologyElement.ModificationFlags.Deleted)
                    created.Add(el);
                else if (el.ModificationState == TopologyElement.ModificationFlags.Modified)
                    newlyCreated.Add(el);
            }
            // Only TEAlvatec, TEPort and TEAdm are expected here; any other type triggers DbC.Fail
            // and appends a null message.
            foreach (TopologyElement el in newlyCreated)
            {
                string message = null;
                if (el is TEAlvatec)
                {
                    var castElement = el as TEAlvatec;
                    // The tag shown is the one on the merged-tree element.
                    message = _resourceManager.GetString(new LocalizedString(_alvatecTagDifferent.ResourceNamespace, _alvatecTagDifferent.Id, _alvatecTagDifferent.Uuid, _alvatecTagDifferent.DefaultText, null, new object[] { castElement.Tag }));
                }
                else if (el is TEPort)
                {
                    var castElement = el as TEPort;
                    message = _resourceManager.GetString(new LocalizedString(_portTagDifferent.ResourceNamespace, _portTagDifferent.Id, _portTagDifferent.Uuid, _portTagDifferent.DefaultText, null, new object[] { castElement.Address.CombinedAddress, castElement.Tag }));
                }
                else if (el is TEAdm)
                {
                    var castElement = el as TEAdm;
                    var parentCasted = castElement.Parent as TEPort;
                    // An ADM line shows the parent port's combined address, the ADM address and
                    // the tag; the parent is expected to be a TEPort.
                    message = _resourceManager.GetString(new LocalizedString(_admTagDifferent.ResourceNamespace, _admTagDifferent.Id, _admTagDifferent.Uuid, _admTagDifferent.DefaultText, null, new object[] { parentCasted.Address.CombinedAddress, castElement.Address, castElement.Tag }));
                }
                else
                    DbC.Fail(this, "Invalid changed item: " + el);

                sb.Append(message);
                sb.Append(Environment.NewLine);
                // Example: on the ninth line the counter drops from 1 to 0 and is pushed to -1,
                // which breaks this loop, skips the following lists and later adds the "further
                // differences" line.
                if (--MaxMessageEntries <= 0)
                {
                    MaxMessageEntries--;
                    break;
                }
            }

            // Only reached with room left; each of these lists appends only while the countdown
            // stays above zero.
            if (MaxMessageEntries > 0)
                foreach (TopologyElement el in removed)
                {
                    string message = null;
                    if (el is TEPort)
                    {
                        var castElement = el as TEPort;
                        // Ports in this list only show the combined address, since no tag
                        // comparison applies.
                        message = _resourceManager.GetString(new LocalizedString(_removedPort.ResourceNamespace, _removedPort.Id, _removedPort.Uuid, _removedPort.DefaultText, null, new object[] { castElement.Address.CombinedAddress }));
                    }
                    else if (el is TEAdm)
                    {
                        var castElement = el as TEAdm;
                        var parentCasted = castElement.Parent as TEPort;
                        message = _resourceManager.GetString(new LocalizedString(_removedAdm.ResourceNamespace, _removedAdm.Id, _removedAdm.Uuid, _removedAdm.DefaultText, null, new object[] { parentCasted.Address.CombinedAddress, castElement.Address }));
                    }
                    else
                        DbC.Fail(this, "Invalid added item: " + el);

                    sb.Append(message);
                    sb.Append(Environment.NewLine);
                    // Same countdown as the first list; reaching zero here also skips the third
                    // list.
                    if (--MaxMessageEntries <= 0)
                    {
                        MaxMessageEntries--;
                        break;
                    }
                }

            // The third list uses the texts for entries configured only in the project.
            if (MaxMessageEntries > 0)
                foreach (TopologyElement el in created)
                {
                    string message = null;
                    if (el is TEPort)
                    {
                        var castElement = el as TEPort;
                        message = _resourceManager.GetString(new LocalizedString(_addedPort.ResourceNamespace, _addedPort.Id, _addedPort.Uuid, _addedPort.DefaultText, null, new object[] { castElement.Address.CombinedAddress }));
                    }
                    else if (el is TEAdm)
                    {
                        var castElement = el as TEAdm;
                        var parentCasted = castElement.Parent as TEPort;
                        // As in the other lists, the ADM is located by its parent port's combined
                        // address plus its own address.
                        message = _resourceManager.GetString(new LocalizedString(_addedAdm.ResourceNamespace, _addedAdm.Id, _addedAdm.Uuid, _addedAdm.DefaultText, null, new object[] { parentCasted.Address.CombinedAddress, castElement.Address }));
                    }
                    else
                        DbC.Fail(this, "Invalid removed item: " + el);

                    sb.Append(message);
                    sb.Append(Environment.NewLine);
                    if (--MaxMessageEntries <= 0)
                    {
                        MaxMessageEntries--;
                        break;
                    }
                }
            // A negative counter means the limit of nine was hit. Example: with 12 differences,
            // nine lines are shown, the counter ends at -1 and this extra line is appended; with
            // fewer than nine it stays positive and nothing is added.
            if (MaxMessageEntries < 0)
            {
                sb.Append(_resourceManager.GetString("Alvatec.Strings", "MessageBox.CheckConfig.MoreAvailable",
                                                      "b42b4ab8-aa39-4a77-bd65-ade652f876b1",
                                                      "- (there are further differences ...)",
                                                      "Text shown at the bottom that tells that more info is available but is not shown because that would make the message too long."));
                sb.Append(Environment.NewLine);
            }
            // A blank line separates the details from the closing download question, which
            // ShowCheckConfigurationDialog pairs with Yes/No buttons.
            sb.Append(Environment.NewLine);
            sb.Append(_resourceManager.GetString(_baseQuestion));
            return sb.ToString();
        }
    }
}
