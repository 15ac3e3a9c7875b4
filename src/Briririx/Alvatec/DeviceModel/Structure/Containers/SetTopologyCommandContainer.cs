using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using Briririx.Services.Application.Topology;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService;
using Briririx.Services.Implementation.Application.Topology;
using Briririx.DataTypes.ALVATECTopology;
using PrireLin.DataTypes;
using AlleLix;
using Briririx.Shared.DataObjects;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
    public class SetTopologyCommandContainer : DataObjectContainerBase, ISyncSubscriber
    {
        // Data Objects
        [NoConstraints,DAWritable]
        public CommandDataObject Start;
        [DynamicAttribute("Max"),DynamicAttribute("Min"),NoConstraints]
        public ProgressDataObject Progress;
        [NoConstraints]
        public LocalizedStringDataObject Status;

        private string _sequenceDomain;
        private IModuleTimerServer _timerServer;
        private AlvatecOnlineCommandsSessionContainer _onlineCommands;

        AlvatecTopologyObject _topologyContainer; //not properly initialized. use setter!
        AlvatecTopologyObject _deviceModelTopology;
        IFcdParentServer _fcdParentServer;
        IResourceManager _resourceManager;
        BooleanDataObject _setTopologyToALVATEC;
        TopologySession _sessionContainer;
        IMessagingServer _messagingServer;
        IModuleTimerServer _moduleTimerServer;

        public override void Initialize(IDictionary initData)
        {
            base.Initialize(initData);

            // Retrieve Standard service instances
            _sequenceDomain = initData["SequenceDomain"] as string;
            _timerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
            _resourceManager = initData["ResourceManager"] as IResourceManager;
            _messagingServer = initData["MessagingService"] as IMessagingServer;
            _deviceModelTopology = initData["DeviceModelTopology"] as AlvatecTopologyObject;
            _fcdParentServer = initData["FcdParentService"] as IFcdParentServer;
            _moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;

            DbC.RequireMemberNotNull(this, _sequenceDomain,_timerServer,_resourceManager,
                _messagingServer, _deviceModelTopology, _moduleTimerServer);

        }

        public void SetTopologyObject(AlvatecTopologyObject topologyContainer)
        {
            _topologyContainer = topologyContainer;
        }

        public void SetOnlineCommandContainer(AlvatecOnlineCommandsSessionContainer onlineContainer)
        {
            _onlineCommands = onlineContainer;
        }

        public void SetSetTopologyToALVATEC(BooleanDataObject setTopologyToALVATEC)
        {
            _setTopologyToALVATEC = setTopologyToALVATEC;
        }

        public void SetTopologySessionContainer(TopologySession sessionContainer)
        {
            _sessionContainer = sessionContainer;
        }

        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            //register methods
            Start.ExecuteCommandEvent += new EventHandler <CommandExecutionEventArgs>( Start_ExecuteCommandEvent );
        }

        /// <summary>
        /// All collaborators must be set through the setter methods before Start fires; Initialize
        /// only checks the services taken from initData, and the session container and online
        /// commands are never passed in there.
        /// </summary>
        private void Start_ExecuteCommandEvent(object sender, PrireLin.Frameworks.DataObjects.CommandExecutionEventArgs e)
        {
            // Check required resources
            DbC.RequireMemberNotNull(this, _sequenceDomain);
            DbC.RequireMemberNotNull(this, _onlineCommands);
            DbC.RequireMemberNotNull(this, _timerServer);
            DbC.RequireMemberNotNull(this, _topologyContainer);
            DbC.RequireMemberNotNull(this, _deviceModelTopology);
            DbC.RequireMemberNotNull(this, _setTopologyToALVATEC);
            DbC.RequireMemberNotNull(this, _messagingServer);
            SequenceContext context = new SequenceContext(_sequenceDomain);
            Sequence_SetTopology(context, e.Command);
        }

        int _commandIdentifier = -1;

#if COROUTINE_COMPILER_INPUT_FORM
        // Sequence for setting topology
        void Sequence_SetTopology(SequenceContext context, CommandDataObject command)
        {
            List<string> result = new List<string>();
            List<string> errors = new List<string>();

            Status.Value = new LocalizedStringValue(
                "Alvatec.Strings", "SetTopology.Status.Processing",
                "1a2f9e7d-10e0-4fb2-80b8-8140ed730fbb",
                "Processing topology...", "Status information");

            uint totalModifications = 0;
            // The counting pass below must use the same checked state as the work loops, otherwise
            // Progress.Value can pass Progress.Max. For example, one checked deleted ADM, one
            // checked new port and a checked ALVATEC tag give a Max of 3.
            TEAlvatec topology = _topologyContainer.Value;
            // sum up total modifications 1 for each modfied DTM and 1 for each deleted DTM
            foreach (TopologyElement element in new TopologyWalker(topology))
            {
                if (element.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked)
                {
                    totalModifications++;
                }
            }

            // The ALVATEC tag change is counted here but has no request of its own; it is written to
            // the session container after the loops, so the progress bar never reaches Max when
            // only the tag changed.
            if (topology.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked)
            {
                DbC.Assert(this, topology.ModificationState == TopologyElement.ModificationFlags.ChangedAddress, 
                    "If ALVATEC tag is checked, it shall also be marked as modified");
                totalModifications++;

                result.Add(_resourceManager.GetString(new LocalizedString(
                    "Alvatec.Strings", "SetTopology.Result.AlvatecTagChanged",
                    "8876f3ba-8fd8-4cf1-add8-b8589b9d55b5",
                    "Successfully changed ALVATEC DTM Tag: {0}",
                    "Text which is shown as result after stetting topology",
                    topology.Tag)));
            }

            Progress.Min = 0;
            Progress.Max = totalModifications;
            Progress.Value = 0;
            bool internalError = false;

            // Delete ADMs from removed ports
            foreach (TEPort port in topology.Ports)
            {
                   uint oldProgress = Progress.Value;
                if (port.ADMs != null)
                {
                    foreach (TEAdm adm in port.ADMs)
                    {
                        // The Require below repeats the checked condition of the enclosing if, so
                        // it can never fail here.
                        if (adm.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked &&
                            adm.ModificationState == TopologyElement.ModificationFlags.Deleted)
                        {
                            DbC.Require(this, adm.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked,
                                "ADM shall be selected for deletion if Port is removed");

                            Status.Value = new LocalizedStringValue(
                                "Alvatec.Strings", "SetTopology.Status.RemoveAdm",
                                "78b6db6f-78dd-4c1b-91f2-a001c4b32b45",
                                "Remove ADM DTM: {0}", "Status information",
                                adm.Tag);

                            // Removing a child of an ADM is not requested separately; only checked
                            // ADMs marked Deleted are removed, and then the port itself if it is
                            // checked as Deleted.
                            Sequence_RemoveChild(context.NewChild(), adm);
                            context.Yield();
                            if (false == context.WaitForResponse(1))
                            {
                                context.BreakAfterYield = true;
                            }

                            // Progress is counted whether or not the removal succeeded, so the bar
                            // still reaches its total when steps fail.
                            Progress.Value++;

                            if (context.ExecutionResult.IsSuccessful())
                            {
                                result.Add(_resourceManager.GetString(new LocalizedString(
                                            "Alvatec.Strings", "SetTopology.Result.RemoveAdmPort.Success",
                                            "6642898e-3b90-4dbe-8e31-b24fc3c2b5c2",
                                            "Successfully removed ADM DTM: {0}.{1}",
                                            "Text which is shown as result after stetting topology",
                                            port.Tag, adm.Tag)));
                            }
                            else
                            {
                                Log.Error(this, context.ExecutionResult.Result.ResponseCode.ToString());
                                string msg = _resourceManager.GetString(new LocalizedString(
                                    "Alvatec.Strings", "SetTopology.Result.RemoveAdmPort.Fail",
                                    "0a6e5539-eaa0-4093-b7ad-3516730e19d2",
                                    "Failed removing ADM DTM: {0}.{1}",
                                    "Text which is shown as result after stetting topology",
                                    port.Tag, adm.Tag));
                                result.Add(msg);
                                errors.Add(msg);
                                internalError = true;
                            }

                        }
                    }
                }

                if (port.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked &&
                    port.ModificationState == TopologyElement.ModificationFlags.Deleted)
                {
                    Status.Value = new LocalizedStringValue(
                                "Alvatec.Strings", "SetTopology.Status.RemovePort",
                                "efdae379-bf67-4346-b01d-6f8647927ba2",
                                "Remove Port DTM: {0}", "Status information",
                                port.Tag);

                    Sequence_RemoveChild(context.NewChild(), port);
                    context.Yield();
                    if (false == context.WaitForResponse(2))
                    {
                        context.BreakAfterYield = true;
                    }

                    Progress.Value++;

                    if (context.ExecutionResult.IsSuccessful())
                    {
                        result.Add(_resourceManager.GetString(new LocalizedString(
                                    "Alvatec.Strings", "SetTopology.Result.RemovePort.Success",
                                    "11667725-8e32-4ac5-ae20-859942267ec0",
                                    "Successfully removed Port DTM: {0}",
                                    "Text which is shown as result after stetting topology",
                                    port.Tag)));
                    }
                    else
                    {
                        Log.Error(this, context.ExecutionResult.Result.ResponseCode.ToString());
                        string msg = _resourceManager.GetString(new LocalizedString(
                                    "Alvatec.Strings", "SetTopology.Result.RemovePort.Fail",
                                    "ac61f98c-6dcb-447d-bb08-b4420281fde0",
                                    "Failed removing Port DTM: {0}",
                                    "Text which is shown as result after stetting topology",
                                    port.Tag));
                        result.Add(msg);
                        errors.Add(msg);
                        internalError = true;
                    }
                }

                // The one second delay only runs for ports where something was done, so an
                // unchanged port adds no wait.
                if (oldProgress != Progress.Value)
                {
                    // Delay a second to show the progress bar
                    Status.Value = new LocalizedStringValue(
                        "Alvatec.Strings", "SetTopology.Status.Processing",
                        "1a2f9e7d-10e0-4fb2-80b8-8140ed730fbb",
                        "Processing topology...", "Status information");
                    // DelayRequest answers to context.RequestIdentifier, which resumes this
                    // sequence at the following Yield.
                    _moduleTimerServer.DelayRequest(context.RequestIdentifier, new TimeSpan(0, 0, 0, 0, 1000));
                    context.Yield();
                    if (false == context.WaitForResponse(3))
                    {
                        context.BreakAfterYield = true;
                    }
                }
            }

            // Add or change ports and their ADMs
            foreach (TEPort port in topology.Ports)
            {

                uint oldProgress = Progress.Value;
                if (port.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked)
                {
                    if (port.ModificationState == TopologyElement.ModificationFlags.New)
                    {
                        Sequence_AddChild(context.NewChild(), port);
                        context.Yield();
                        if (false == context.WaitForResponse(4))
                        {
                            context.BreakAfterYield = true;
                        }

                        if (context.ExecutionResult.IsSuccessful())
                        {
                            result.Add(_resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.Result.AddPort.Success",
                                        "ce9fe7c8-8ff6-4d67-8588-1c6ca68d6a46",
                                        "Successfully added Port DTM: {0}",
                                        "Text which is shown as result after stetting topology",
                                        port.Tag)));
                        }
                        else
                        {
                            Log.Error(this, context.ExecutionResult.Result.ResponseCode.ToString());
                            string msg = _resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.Result.AddPort.Fail",
                                        "02a06143-4e7f-45e8-9084-5a2253813f6c",
                                        "Failed adding Port DTM: {0}",
                                        "Text which is shown as result after stetting topology",
                                        port.Tag));
                            result.Add(msg);
                            errors.Add(msg);
                            internalError = true;
                        }

                        Progress.Value++;
                    }
                    else if (port.ModificationState == TopologyElement.ModificationFlags.ChangedAddress)
                    {
                        Sequence_ChangeChild(context.NewChild(), port);
                        context.Yield();
                        if (false == context.WaitForResponse(5))
                        {
                            context.BreakAfterYield = true;
                        }

                        if (context.ExecutionResult.IsSuccessful())
                        {
                            result.Add(_resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.Result.ChangePort.Success",
                                        "5c175eba-7d95-41b5-b498-c91230431be1",
                                        "Successfully changed Port DTM: {0}",
                                        "Text which is shown as result after stetting topology",
                                        port.Tag)));
                        }
                        else
                        {
                            Log.Error(this, context.ExecutionResult.Result.ResponseCode.ToString());
                            string msg = _resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.Change.AddAdm.Fail",
                                        "b79cfe0d-a1e1-448f-a3af-73c893e4f022",
                                        "Failed changing Port DTM: {0}",
                                        "Text which is shown as result after stetting topology",
                                        port.Tag));
                            result.Add(msg);
                            errors.Add(msg);
                            internalError = true;
                        }

                        Progress.Value++;
                    }
                }

                // ADMs of a deleted port are skipped here because they were handled in the removal
                // loop. ADMs of a port that failed to be added are still attempted.
                if (port.ModificationState != TopologyElement.ModificationFlags.Deleted && port.ADMs != null)
                {
                    //add or change ADMs in ports which are not deleted
                    foreach (TEAdm adm in port.ADMs)
                    {
                        if (adm.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked)
                        {
                            if (adm.ModificationState == TopologyElement.ModificationFlags.New)
                            {
                                Sequence_AddChild(context.NewChild(), adm);
                                context.Yield();
                                if (false == context.WaitForResponse(6))
                                {
                                    context.BreakAfterYield = true;
                                }

                                if (context.ExecutionResult.IsSuccessful())
                                {
                                    result.Add(_resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.Result.AddAdm.Success",
                                        "50f16be1-442f-4a6e-8873-bb7540c4c42a",
                                        "Successfully added ADM DTM: {0}.{1}",
                                        "Text which is shown as result after stetting topology",
                                        port.Tag, adm.Tag)));
                                }
                                else
                                {
                                    Log.Error(this, context.ExecutionResult.Result.ResponseCode.ToString());
                                    string msg = _resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.Result.AddAdm.Fail",
                                        "3771d7c5-8a41-4e85-be74-a76ded432512",
                                        "Failed adding ADM DTM: {0}.{1}",
                                        "Text which is shown as result after stetting topology",
                                        port.Tag, adm.Tag));
                                    result.Add(msg);
                                    errors.Add(msg);
                                    internalError = true;
                                }

                                Progress.Value++;
                            }
                            else if (adm.ModificationState == TopologyElement.ModificationFlags.ChangedAddress)
                            {
                                Sequence_ChangeChild(context.NewChild(), adm);
                                context.Yield();
                                if (false == context.WaitForResponse(7))
                                {
                                    context.BreakAfterYield = true;
                                }

                                if (context.ExecutionResult.IsSuccessful())
                                {
                                    result.Add(_resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.Result.ChangeAdm.Success",
                                        "91609a93-7b5f-4fce-a09f-d83f1f22d6df",
                                        "Successfully changed ADM DTM: {0}.{1}",
                                        "Text which is shown as result after stetting topology",
                                        port.Tag, adm.Tag)));
                                }
                                else
                                {
                                    Log.Error(this, context.ExecutionResult.Result.ResponseCode.ToString());
                                    string msg = _resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.Result.ChangeAdm.Fail",
                                        "378ba519-9f61-47e5-b3d2-1473a6fbf2e0",
                                        "Failed changing ADM DTM: {0}.{1}",
                                        "Text which is shown as result after stetting topology",
                                        port.Tag, adm.Tag));
                                    result.Add(msg);
                                    errors.Add(msg);
                                    internalError = true;
                                }

                                Progress.Value++;
                            }
                        }
                    }
                }

                if (oldProgress != Progress.Value)
                {
                    // Delay a second to show the progress bar
                    Status.Value = new LocalizedStringValue(
                        "Alvatec.Strings", "SetTopology.Status.Processing",
                        "1a2f9e7d-10e0-4fb2-80b8-8140ed730fbb",
                        "Processing topology...", "Status information");
                    _moduleTimerServer.DelayRequest(context.RequestIdentifier, new TimeSpan(0, 0, 0, 0, 1000));
                    context.Yield();
                    if (false == context.WaitForResponse(8))
                    {
                        context.BreakAfterYield = true;
                    }
                }
            }

            Status.Value = new LocalizedStringValue(
                "Alvatec.Strings", "SetTopology.Status.Processing",
                "1a2f9e7d-10e0-4fb2-80b8-8140ed730fbb",
                "Processing topology...", "Status information");

            // The edited topology is replaced by the device model topology here, so later steps
            // (constraint check, configuration sent to the server) use the device model state
            // rather than the user's edit; the local variable topology still holds the edited tree
            // and is used for the tag below.
            _topologyContainer.Value = _deviceModelTopology.Value;

            if (topology.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked)
            {
                // change tag of device
                _sessionContainer.AlvatecDeviceInformation.TAG.BypassSessionManagement = true;
                _sessionContainer.AlvatecDeviceInformation.TAG.Value = topology.Tag;
                _sessionContainer.AlvatecDeviceInformation.TAG.IsSessionModified = true;
                _sessionContainer.AlvatecDeviceInformation.TAG.BypassSessionManagement = false;
            }

            //if topology shall be send to ALVATEC: do it
            if (_setTopologyToALVATEC.Value)
            {
                // init with true, reset if the user declines to set a partial topology
                bool showSetTopologyDialog = true;

                if (internalError)
                {
                    // Some internal error occured while setting the topology. Ask, if invliad stuff shall be written to ALVATEC anyay
                    string errorMsg = _resourceManager.GetString("Alvatec.Strings", "TopologyGui.ImportError.NoDefinedError",
                        "0f915f1f-e74f-4450-a728-71ba526f0939", "Undefined error",
                        "This message is shown if an error was detected, but no error message is available");

                    // At most the first ten error messages go into the dialog, followed by an
                    // ellipsis; with no messages the default "Undefined error" text remains.
                    if (errors.Count > 10)
                    {
                        errorMsg = string.Join(System.Environment.NewLine, errors.ToArray(), 0, 10);
                        errorMsg += Environment.NewLine + "...";
                    }
                    else if (errors.Count > 0)
                        errorMsg = string.Join(System.Environment.NewLine, errors.ToArray());

                    //show message "Shall this set anyway?"
                    _messagingServer.ShowInputDialogRequest(context.RequestIdentifier, new LocalizedStringValue("Alvatec.Strings", "TopologyGui.ImportError.SetTopologyQuestion.Title",
                        "e3fcd349-95af-49a0-902f-717606fd855e", "Set Topology",
                        "Title of Inputbox which is shown when the set topology failed an the topology shall be written to the ALVATEC"),
                        new LocalizedStringValue("Alvatec.Strings", "TopologyGui.ImportError.SetTopologyQuestion.Text",
                        "b52df4b4-3b6f-49a3-a98c-35daf59a6ece",
                        "An error occured while the new topology is set to the frame.\r\nShall this partial topology set to the ALVATEC server?\r\n\r\nFollowing errors detected:\r\n{0}",
                        "Text of Inputbox which is shown when the set topology failed an the topology shall be written to the ALVATEC",
                        errorMsg),
                        InputDialogIcon.QuestionMark,
                        InputDialogButtons.YesNo,
                        InputDialogButton.No);

                    context.Yield();
                    if (false == context.WaitForResponse(9))
                    {
                        context.BreakAfterYield = true;
                    }

                    DbC.AssertResponseType(this, context, typeof(MessagingClientData.ShowInputDialogResponse));
                    // When the dialog request itself fails, showSetTopologyDialog stays true and
                    // the topology is still sent to the server.
                    if (context.ExecutionResult.Result.ResponseCode.IsSuccess())
                    {
                        MessagingClientData.ShowInputDialogResponse response = context.ExecutionResult.Result as MessagingClientData.ShowInputDialogResponse;
                        if (response.MessageBoxButton != InputDialogButton.Yes)
                            showSetTopologyDialog = false;

                    }
                }

                if (showSetTopologyDialog)
                {
                    // The synchronize request is awaited so that pending device model updates from
                    // the steps above are applied before the constraints are evaluated.
                    _timerServer.SynchronizeRequest(context.RequestIdentifier);
                    context.Yield();
                    if (false == context.WaitForResponse(10))
                    {
                        context.BreakAfterYield = true;
                    }

                    // Constraint flags are refreshed first because AreConstraintsSatisfied reads
                    // them; without this the check could use stale flags.
                    _topologyContainer.Value.UpdateAllConstraintsFlags();

                    if (_topologyContainer.AreConstraintsSatisfied)
                    {
                        // ChangedIndication resumes the sequence with this identifier once the
                        // online command finishes or fails, so it must be stored before
                        // StartCommand.
                        _commandIdentifier = context.RequestIdentifier;
                        ALVATECConfig config = _topologyContainer.Value.GetALVATECConfiguration();
                        _onlineCommands.Parameters.CONFIGURATION.Value = config;
                        _onlineCommands.SetTopologyCommand.AddUsingSubscriber(this);
                        _onlineCommands.SetTopologyCommand.StartCommand();

                        // Wait until command is finished
                        context.Yield();
                        if (false == context.WaitForResponse(11))
                        {
                            context.BreakAfterYield = true;
                        }

                        // The subscriber is removed after resuming, so a later state change of the
                        // command cannot continue an identifier that is no longer waiting.
                        _onlineCommands.SetTopologyCommand.RemoveUsingSubscriber(this);

                        if (context.ExecutionResult.IsSuccessful())
                        {
                            result.Add(_resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.SetTopology.SuccessSetAlvatec",
                                        "09528415-f385-4285-bce5-8d11728dc892", "Successfully set Topology to ALVATEC server",
                                        "Text which is shown as result after stetting topology")));
                        }
                        else
                        {
                            result.Add(_resourceManager.GetString(new LocalizedString(
                                       "Alvatec.Strings", "SetTopology.SetTopology.FailSetAlvatec",
                                       "6e348648-a0fe-44f7-b7b3-f06b5d2a8f3a", "Failed setting Topology to ALVATEC server",
                                       "Text which is shown as result after stetting topology")));
                            internalError = true;
                        }
                    }
                    else
                    {
                        result.Add(_resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.SetTopology.NotConstraintSatisfied",
                                        "9ff4f16d-579f-44aa-8560-1e76474902b8", "Failed setting Topology to ALVATEC server, because topology contains invalid tags or addresses. " +
                                        "Please open ALVATEC Parameters GUI and verfiy topology.",
                                        "Text which is shown at set topology when topology is not constraint satisfied")));
                        internalError = true;
                    }
                }
            }

            //set result images
            if (internalError)
                _sessionContainer.WizardResultImage.Value = new LocalizedImageValue("PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow");
            else
                _sessionContainer.WizardResultImage.Value = new LocalizedImageValue("PrireLin.CommonImages", "Wizard.Result.Success.64px.Shadow");
            
            //set result description
            if (result.Count == 0 && !internalError)
                _sessionContainer.WizardResultDescription.Value = new LocalizedStringValue(
                    "Alvatec.Strings", "SetTopology.SetTopology.Success",
                    "40902f7c-acf9-412e-b560-b7b80f40d086", "Wizard finished successfully",
                    "Text which is shown as result when no actions made");
            else if (result.Count > 0)
            {
                string msg = String.Join(System.Environment.NewLine, result.ToArray());
                _sessionContainer.WizardResultDescription.Value = new LocalizedStringValue(
                    new UnlocalizedString(msg));
            }
            else
                _sessionContainer.WizardResultDescription.Value = new LocalizedStringValue(
                    "Alvatec.Strings", "SetTopology.SetTopology.Fail",
                    "cfc3db35-3e22-4579-b949-b10114029bcc", "Unknown error while executing wizard",
                    "Text which is shown as result after stetting topology when no detailed message is available");

            // Signal backgound commands finished
            command.ExecutionFinishedWithSuccess();

            // Marks the coroutine as done; the command is reported as successful even when steps
            // failed, since failures are shown only in the wizard result.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        // Sequence for adding child elements
        void Sequence_AddChild(SequenceContext context, TopologyElement child)
        {
            // Ports are added under Guid.Empty as parent; ADMs use their port's Id, so the port
            // must already exist in the device model.
            TEAlvatec topology = null;

            if (_fcdParentServer == null)
            {
                // Without the parent service, the sequence ends with an exception result, which
                // the caller reports as a failed step.
                context.SetSequenceResult(new CoDIAException());
                return;
            }

            // Call to FCD parent
            LogTrace.Trace(this, "Add new Topology element: " + child.Tag);

            if (child.GetType() == typeof(TEPort))
            {
                Status.Value = new LocalizedStringValue(
                    "Alvatec.Strings", "SetTopology.Status.AddPort",
                    "dc8ffada-48c1-4358-9b7a-c5354373b00b",
                    "Adding Port DTM: {0}", "Status information",
                    child.Tag);
                _fcdParentServer.AddChildRequest(context.RequestIdentifier, Guid.Empty, EnumFcdChildDescription.Port, new FcdPortParameters(child.Id, child.Tag,
                ((child as TEPort)).Address.CombinedAddress));
                context.Yield();
                if (false == context.WaitForResponse(1))
                {
                    context.BreakAfterYield = true;
                }

                DbC.AssertResponseType(this, context, typeof(FcdParentClientData.AddChildResponse));
                if (context.ExecutionResult.IsSuccessful())
                {
                    //if success: reset modification flags in temp topology
                    child.ResetModificationStates();
                }
            }
            else if (child.GetType() == typeof(TEAdm))
            {
                Status.Value = new LocalizedStringValue(
                    "Alvatec.Strings", "SetTopology.Status.AddAdm",
                    "3d5f528f-902c-476b-9f3b-053caf8235a4",
                    "Adding ADM DTM: {0}", "Status information",
                    child.Tag);
                _fcdParentServer.AddChildRequest(context.RequestIdentifier, child.Parent.Id, EnumFcdChildDescription.Adm, new FcdAdmParameters(child.Id, child.Tag,
                (child as TEAdm).Address, (child as TEAdm).SegmentTags));
                context.Yield();
                if (false == context.WaitForResponse(2))
                {
                    context.BreakAfterYield = true;
                }

                DbC.AssertResponseType(this, context, typeof(FcdParentClientData.AddChildResponse));
                
                if (context.ExecutionResult.IsSuccessful())
                {
                    //if success: update nodes of all segments in device model topology
                    topology = _deviceModelTopology.Value;
                    TEAdm modelAdm = topology.FindItem(child.Id) as TEAdm;
                    // Exactly four segments are copied; an ADM with fewer segments would throw
                    // here. The node arrays are assigned by reference, not cloned as in
                    // Sequence_ChangeChild.
                    modelAdm.Segments[0].Nodes = (child as TEAdm).Segments[0].Nodes;
                    modelAdm.Segments[1].Nodes = (child as TEAdm).Segments[1].Nodes;
                    modelAdm.Segments[2].Nodes = (child as TEAdm).Segments[2].Nodes;
                    modelAdm.Segments[3].Nodes = (child as TEAdm).Segments[3].Nodes;
                    _deviceModelTopology.Value = topology;

                    child.ResetModificationStatesRecursily();
                }
            }
            else
            {
                DbC.Fail(this, "Cannot add following Topology element: " + child.Tag);
            }
        }

        // Sequence for removing child elements
        void Sequence_RemoveChild(SequenceContext context, TopologyElement child)
        {
            // Ports are removed with Guid.Empty as parent, matching how Sequence_AddChild adds
            // them; any other element uses its parent's Id.
            Guid parentId = Guid.Empty;

            if (_fcdParentServer == null)
            {
                context.SetSequenceResult(new CoDIAException());
                return;
            }

            // Call to FCD parent
            if (!(child is TEPort))
                parentId = child.Parent.Id;
            LogTrace.Trace(this, "Remove topology element: " + child.Tag);
            _fcdParentServer.RemoveChildRequest(context.RequestIdentifier, parentId, child.Id);

            context.Yield();
            if (false == context.WaitForResponse(1))
            {
                context.BreakAfterYield = true;
            }

            // Only the response type is checked here; success or failure is read by the caller
            // from ExecutionResult.
            DbC.AssertResponseType(this, context, typeof(FcdParentClientData.RemoveChildResponse));
        }

        // Sequence for changing address of child elements
        void Sequence_ChangeChild(SequenceContext context, TopologyElement child)
        {
            TEAlvatec topology = null;
            TEPort port = null;
            TEAlvatec modelTopology = null;
            TEAdm adm = null;

            if (_fcdParentServer == null)
            {
                context.SetSequenceResult(new CoDIAException());
                return;
            }

            // Call to parent
            LogTrace.Trace(this, "Change Topology element: " + child.Tag);

            if (child.GetType() == typeof(TEPort))
            {
                Status.Value = new LocalizedStringValue(
                    "Alvatec.Strings", "SetTopology.Status.ChangePort",
                    "93036c43-30d0-438c-bb4b-6897be77b094",
                    "Changing Port DTM: {0}", "Status information",
                    child.Tag);
                _fcdParentServer.ChangeParametersRequest(context.RequestIdentifier, Guid.Empty, child.Id, new FcdPortParameters(child.Id, child.Tag,
                ((child as TEPort)).Address.CombinedAddress));
                context.Yield();
                if (false == context.WaitForResponse(1))
                {
                    context.BreakAfterYield = true;
                }

                DbC.AssertResponseType(this, context, typeof(FcdParentClientData.ChangeParametersResponse));
                if (context.ExecutionResult.IsSuccessful())
                {
                    //if success: reset modification flags in temp topology
                    child.ResetModificationStates();
                    // After a successful change the matching entry in the device model topology is
                    // updated and written back through Value so that the change is published.
                    topology = _deviceModelTopology.Value;
                    port = topology.FindPort(child.Id);
                    port.Tag = child.Tag;
                    port.Address = (child as TEPort).Address;
                    _deviceModelTopology.Value = topology;
                }
            }
            else if (child.GetType() == typeof(TEAdm))
            {
                Status.Value = new LocalizedStringValue(
                    "Alvatec.Strings", "SetTopology.Status.ChangeAdm",
                    "3c3a4e95-1d5d-4485-a4f2-c62e47f04bac",
                    "Changing ADM DTM: {0}", "Status information",
                    child.Tag);
                _fcdParentServer.ChangeParametersRequest(context.RequestIdentifier, child.Parent.Id, child.Id, new FcdAdmParameters(child.Id, child.Tag, (child as TEAdm).Address, (child as TEAdm).SegmentTags));
                context.Yield();
                if (false == context.WaitForResponse(2))
                {
                    context.BreakAfterYield = true;
                }

                DbC.AssertResponseType(this, context, typeof(FcdParentClientData.ChangeParametersResponse));
                if (context.ExecutionResult.IsSuccessful())
                {
                    //if success: reset modification flags in temp topology
                    child.ResetModificationStatesRecursily();
                    modelTopology = _deviceModelTopology.Value;
                    adm = modelTopology.FindPort(child.Parent.Id).FindAdm(child.Id);
                    adm.Tag = child.Tag;
                    adm.Address = (child as TEAdm).Address;
                    // The loop uses the device model ADM's segment count and indexes the edited
                    // ADM's segments with it, so both must have the same length.
                    for (int i = 0; i < adm.Segments.Length; i++)
                    {
                        adm.Segments[i].Tag = (child as TEAdm).Segments[i].Tag;
                        // must be cloned to check for modifications, otherwise modification check results in alway "no changes!"
                        if ((child as TEAdm).Segments[i].Nodes == null)
                            adm.Segments[i].Nodes = null;
                        else
                            adm.Segments[i].Nodes = (TENode[])(child as TEAdm).Segments[i].Nodes.Clone();
                    }
                    _deviceModelTopology.Value = modelTopology;
                }
            }
            else
            {
                DbC.Fail(this, "Cannot add following Topology element: " + child.Tag);
            }
        }

#else
        // Sequence for setting topology
        [Sequence]
        void Sequence_SetTopology(SequenceContext context, CommandDataObject command)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_SetTopology_Steps(context, command));
        }

        /// <summary>
        /// Step form of Sequence_SetTopology: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_SetTopology_Steps(SequenceContext context, CommandDataObject command)
        {
            List<string> result = new List<string>();
            List<string> errors = new List<string>();

            Status.Value = new LocalizedStringValue(
                "Alvatec.Strings", "SetTopology.Status.Processing",
                "1a2f9e7d-10e0-4fb2-80b8-8140ed730fbb",
                "Processing topology...", "Status information");

            uint totalModifications = 0;
            // The counting pass below must use the same checked state as the work loops, otherwise
            // Progress.Value can pass Progress.Max. For example, one checked deleted ADM, one
            // checked new port and a checked ALVATEC tag give a Max of 3.
            TEAlvatec topology = _topologyContainer.Value;
            // sum up total modifications 1 for each modfied DTM and 1 for each deleted DTM
            foreach (TopologyElement element in new TopologyWalker(topology))
            {
                if (element.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked)
                {
                    totalModifications++;
                }
            }

            // The ALVATEC tag change is counted here but has no request of its own; it is written to
            // the session container after the loops, so the progress bar never reaches Max when
            // only the tag changed.
            if (topology.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked)
            {
                DbC.Assert(this, topology.ModificationState == TopologyElement.ModificationFlags.ChangedAddress, 
                    "If ALVATEC tag is checked, it shall also be marked as modified");
                totalModifications++;

                result.Add(_resourceManager.GetString(new LocalizedString(
                    "Alvatec.Strings", "SetTopology.Result.AlvatecTagChanged",
                    "8876f3ba-8fd8-4cf1-add8-b8589b9d55b5",
                    "Successfully changed ALVATEC DTM Tag: {0}",
                    "Text which is shown as result after stetting topology",
                    topology.Tag)));
            }

            Progress.Min = 0;
            Progress.Max = totalModifications;
            Progress.Value = 0;
            bool internalError = false;

            // Delete ADMs from removed ports
            foreach (TEPort port in topology.Ports)
            {
                   uint oldProgress = Progress.Value;
                if (port.ADMs != null)
                {
                    foreach (TEAdm adm in port.ADMs)
                    {
                        // The Require below repeats the checked condition of the enclosing if, so
                        // it can never fail here.
                        if (adm.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked &&
                            adm.ModificationState == TopologyElement.ModificationFlags.Deleted)
                        {
                            DbC.Require(this, adm.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked,
                                "ADM shall be selected for deletion if Port is removed");

                            Status.Value = new LocalizedStringValue(
                                "Alvatec.Strings", "SetTopology.Status.RemoveAdm",
                                "78b6db6f-78dd-4c1b-91f2-a001c4b32b45",
                                "Remove ADM DTM: {0}", "Status information",
                                adm.Tag);

                            // Removing a child of an ADM is not requested separately; only checked
                            // ADMs marked Deleted are removed, and then the port itself if it is
                            // checked as Deleted.
                            Sequence_RemoveChild(context.NewChild(), adm);
                            yield return context.WaitForResponse();

                            // Progress is counted whether or not the removal succeeded, so the bar
                            // still reaches its total when steps fail.
                            Progress.Value++;

                            if (context.ExecutionResult.IsSuccessful())
                            {
                                result.Add(_resourceManager.GetString(new LocalizedString(
                                            "Alvatec.Strings", "SetTopology.Result.RemoveAdmPort.Success",
                                            "6642898e-3b90-4dbe-8e31-b24fc3c2b5c2",
                                            "Successfully removed ADM DTM: {0}.{1}",
                                            "Text which is shown as result after stetting topology",
                                            port.Tag, adm.Tag)));
                            }
                            else
                            {
                                Log.Error(this, context.ExecutionResult.Result.ResponseCode.ToString());
                                string msg = _resourceManager.GetString(new LocalizedString(
                                    "Alvatec.Strings", "SetTopology.Result.RemoveAdmPort.Fail",
                                    "0a6e5539-eaa0-4093-b7ad-3516730e19d2",
                                    "Failed removing ADM DTM: {0}.{1}",
                                    "Text which is shown as result after stetting topology",
                                    port.Tag, adm.Tag));
                                result.Add(msg);
                                errors.Add(msg);
                                internalError = true;
                            }

                        }
                    }
                }

                if (port.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked &&
                    port.ModificationState == TopologyElement.ModificationFlags.Deleted)
                {
                    Status.Value = new LocalizedStringValue(
                                "Alvatec.Strings", "SetTopology.Status.RemovePort",
                                "efdae379-bf67-4346-b01d-6f8647927ba2",
                                "Remove Port DTM: {0}", "Status information",
                                port.Tag);

                    Sequence_RemoveChild(context.NewChild(), port);
                    yield return context.WaitForResponse();

                    Progress.Value++;

                    if (context.ExecutionResult.IsSuccessful())
                    {
                        result.Add(_resourceManager.GetString(new LocalizedString(
                                    "Alvatec.Strings", "SetTopology.Result.RemovePort.Success",
                                    "11667725-8e32-4ac5-ae20-859942267ec0",
                                    "Successfully removed Port DTM: {0}",
                                    "Text which is shown as result after stetting topology",
                                    port.Tag)));
                    }
                    else
                    {
                        Log.Error(this, context.ExecutionResult.Result.ResponseCode.ToString());
                        string msg = _resourceManager.GetString(new LocalizedString(
                                    "Alvatec.Strings", "SetTopology.Result.RemovePort.Fail",
                                    "ac61f98c-6dcb-447d-bb08-b4420281fde0",
                                    "Failed removing Port DTM: {0}",
                                    "Text which is shown as result after stetting topology",
                                    port.Tag));
                        result.Add(msg);
                        errors.Add(msg);
                        internalError = true;
                    }
                }

                // The one second delay only runs for ports where something was done, so an
                // unchanged port adds no wait.
                if (oldProgress != Progress.Value)
                {
                    // Delay a second to show the progress bar
                    Status.Value = new LocalizedStringValue(
                        "Alvatec.Strings", "SetTopology.Status.Processing",
                        "1a2f9e7d-10e0-4fb2-80b8-8140ed730fbb",
                        "Processing topology...", "Status information");
                    // DelayRequest answers to context.RequestIdentifier, which resumes this
                    // sequence at the following Yield.
                    _moduleTimerServer.DelayRequest(context.RequestIdentifier, new TimeSpan(0, 0, 0, 0, 1000));
                    yield return context.WaitForResponse();
                }
            }

            // Add or change ports and their ADMs
            foreach (TEPort port in topology.Ports)
            {

                uint oldProgress = Progress.Value;
                if (port.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked)
                {
                    if (port.ModificationState == TopologyElement.ModificationFlags.New)
                    {
                        Sequence_AddChild(context.NewChild(), port);
                        yield return context.WaitForResponse();

                        if (context.ExecutionResult.IsSuccessful())
                        {
                            result.Add(_resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.Result.AddPort.Success",
                                        "ce9fe7c8-8ff6-4d67-8588-1c6ca68d6a46",
                                        "Successfully added Port DTM: {0}",
                                        "Text which is shown as result after stetting topology",
                                        port.Tag)));
                        }
                        else
                        {
                            Log.Error(this, context.ExecutionResult.Result.ResponseCode.ToString());
                            string msg = _resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.Result.AddPort.Fail",
                                        "02a06143-4e7f-45e8-9084-5a2253813f6c",
                                        "Failed adding Port DTM: {0}",
                                        "Text which is shown as result after stetting topology",
                                        port.Tag));
                            result.Add(msg);
                            errors.Add(msg);
                            internalError = true;
                        }

                        Progress.Value++;
                    }
                    else if (port.ModificationState == TopologyElement.ModificationFlags.ChangedAddress)
                    {
                        Sequence_ChangeChild(context.NewChild(), port);
                        yield return context.WaitForResponse();

                        if (context.ExecutionResult.IsSuccessful())
                        {
                            result.Add(_resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.Result.ChangePort.Success",
                                        "5c175eba-7d95-41b5-b498-c91230431be1",
                                        "Successfully changed Port DTM: {0}",
                                        "Text which is shown as result after stetting topology",
                                        port.Tag)));
                        }
                        else
                        {
                            Log.Error(this, context.ExecutionResult.Result.ResponseCode.ToString());
                            string msg = _resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.Change.AddAdm.Fail",
                                        "b79cfe0d-a1e1-448f-a3af-73c893e4f022",
                                        "Failed changing Port DTM: {0}",
                                        "Text which is shown as result after stetting topology",
                                        port.Tag));
                            result.Add(msg);
                            errors.Add(msg);
                            internalError = true;
                        }

                        Progress.Value++;
                    }
                }

                // ADMs of a deleted port are skipped here because they were handled in the removal
                // loop. ADMs of a port that failed to be added are still attempted.
                if (port.ModificationState != TopologyElement.ModificationFlags.Deleted && port.ADMs != null)
                {
                    //add or change ADMs in ports which are not deleted
                    foreach (TEAdm adm in port.ADMs)
                    {
                        if (adm.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked)
                        {
                            if (adm.ModificationState == TopologyElement.ModificationFlags.New)
                            {
                                Sequence_AddChild(context.NewChild(), adm);
                                yield return context.WaitForResponse();

                                if (context.ExecutionResult.IsSuccessful())
                                {
                                    result.Add(_resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.Result.AddAdm.Success",
                                        "50f16be1-442f-4a6e-8873-bb7540c4c42a",
                                        "Successfully added ADM DTM: {0}.{1}",
                                        "Text which is shown as result after stetting topology",
                                        port.Tag, adm.Tag)));
                                }
                                else
                                {
                                    Log.Error(this, context.ExecutionResult.Result.ResponseCode.ToString());
                                    string msg = _resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.Result.AddAdm.Fail",
                                        "3771d7c5-8a41-4e85-be74-a76ded432512",
                                        "Failed adding ADM DTM: {0}.{1}",
                                        "Text which is shown as result after stetting topology",
                                        port.Tag, adm.Tag));
                                    result.Add(msg);
                                    errors.Add(msg);
                                    internalError = true;
                                }

                                Progress.Value++;
                            }
                            else if (adm.ModificationState == TopologyElement.ModificationFlags.ChangedAddress)
                            {
                                Sequence_ChangeChild(context.NewChild(), adm);
                                yield return context.WaitForResponse();

                                if (context.ExecutionResult.IsSuccessful())
                                {
                                    result.Add(_resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.Result.ChangeAdm.Success",
                                        "91609a93-7b5f-4fce-a09f-d83f1f22d6df",
                                        "Successfully changed ADM DTM: {0}.{1}",
                                        "Text which is shown as result after stetting topology",
                                        port.Tag, adm.Tag)));
                                }
                                else
                                {
                                    Log.Error(this, context.ExecutionResult.Result.ResponseCode.ToString());
                                    string msg = _resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.Result.ChangeAdm.Fail",
                                        "378ba519-9f61-47e5-b3d2-1473a6fbf2e0",
                                        "Failed changing ADM DTM: {0}.{1}",
                                        "Text which is shown as result after stetting topology",
                                        port.Tag, adm.Tag));
                                    result.Add(msg);
                                    errors.Add(msg);
                                    internalError = true;
                                }

                                Progress.Value++;
                            }
                        }
                    }
                }

                if (oldProgress != Progress.Value)
                {
                    // Delay a second to show the progress bar
                    Status.Value = new LocalizedStringValue(
                        "Alvatec.Strings", "SetTopology.Status.Processing",
                        "1a2f9e7d-10e0-4fb2-80b8-8140ed730fbb",
                        "Processing topology...", "Status information");
                    _moduleTimerServer.DelayRequest(context.RequestIdentifier, new TimeSpan(0, 0, 0, 0, 1000));
                    yield return context.WaitForResponse();
                }
            }

            Status.Value = new LocalizedStringValue(
                "Alvatec.Strings", "SetTopology.Status.Processing",
                "1a2f9e7d-10e0-4fb2-80b8-8140ed730fbb",
                "Processing topology...", "Status information");

            // The edited topology is replaced by the device model topology here, so later steps
            // (constraint check, configuration sent to the server) use the device model state
            // rather than the user's edit; the local variable topology still holds the edited tree
            // and is used for the tag below.
            _topologyContainer.Value = _deviceModelTopology.Value;

            if (topology.ModificationCheckBoxState == TopologyElement.CheckBoxState.Checked)
            {
                // change tag of device
                _sessionContainer.AlvatecDeviceInformation.TAG.BypassSessionManagement = true;
                _sessionContainer.AlvatecDeviceInformation.TAG.Value = topology.Tag;
                _sessionContainer.AlvatecDeviceInformation.TAG.IsSessionModified = true;
                _sessionContainer.AlvatecDeviceInformation.TAG.BypassSessionManagement = false;
            }

            //if topology shall be send to ALVATEC: do it
            if (_setTopologyToALVATEC.Value)
            {
                // init with true, reset if the user declines to set a partial topology
                bool showSetTopologyDialog = true;

                if (internalError)
                {
                    // Some internal error occured while setting the topology. Ask, if invliad stuff shall be written to ALVATEC anyay
                    string errorMsg = _resourceManager.GetString("Alvatec.Strings", "TopologyGui.ImportError.NoDefinedError",
                        "0f915f1f-e74f-4450-a728-71ba526f0939", "Undefined error",
                        "This message is shown if an error was detected, but no error message is available");

                    // At most the first ten error messages go into the dialog, followed by an
                    // ellipsis; with no messages the default "Undefined error" text remains.
                    if (errors.Count > 10)
                    {
                        errorMsg = string.Join(System.Environment.NewLine, errors.ToArray(), 0, 10);
                        errorMsg += Environment.NewLine + "...";
                    }
                    else if (errors.Count > 0)
                        errorMsg = string.Join(System.Environment.NewLine, errors.ToArray());

                    //show message "Shall this set anyway?"
                    _messagingServer.ShowInputDialogRequest(context.RequestIdentifier, new LocalizedStringValue("Alvatec.Strings", "TopologyGui.ImportError.SetTopologyQuestion.Title",
                        "e3fcd349-95af-49a0-902f-717606fd855e", "Set Topology",
                        "Title of Inputbox which is shown when the set topology failed an the topology shall be written to the ALVATEC"),
                        new LocalizedStringValue("Alvatec.Strings", "TopologyGui.ImportError.SetTopologyQuestion.Text",
                        "b52df4b4-3b6f-49a3-a98c-35daf59a6ece",
                        "An error occured while the new topology is set to the frame.\r\nShall this partial topology set to the ALVATEC server?\r\n\r\nFollowing errors detected:\r\n{0}",
                        "Text of Inputbox which is shown when the set topology failed an the topology shall be written to the ALVATEC",
                        errorMsg),
                        InputDialogIcon.QuestionMark,
                        InputDialogButtons.YesNo,
                        InputDialogButton.No);

                    yield return context.WaitForResponse();

                    DbC.AssertResponseType(this, context, typeof(MessagingClientData.ShowInputDialogResponse));
                    // When the dialog request itself fails, showSetTopologyDialog stays true and
                    // the topology is still sent to the server.
                    if (context.ExecutionResult.Result.ResponseCode.IsSuccess())
                    {
                        MessagingClientData.ShowInputDialogResponse response = context.ExecutionResult.Result as MessagingClientData.ShowInputDialogResponse;
                        if (response.MessageBoxButton != InputDialogButton.Yes)
                            showSetTopologyDialog = false;

                    }
                }

                if (showSetTopologyDialog)
                {
                    // The synchronize request is awaited so that pending device model updates from
                    // the steps above are applied before the constraints are evaluated.
                    _timerServer.SynchronizeRequest(context.RequestIdentifier);
                    yield return context.WaitForResponse();

                    // Constraint flags are refreshed first because AreConstraintsSatisfied reads
                    // them; without this the check could use stale flags.
                    _topologyContainer.Value.UpdateAllConstraintsFlags();

                    if (_topologyContainer.AreConstraintsSatisfied)
                    {
                        // ChangedIndication resumes the sequence with this identifier once the
                        // online command finishes or fails, so it must be stored before
                        // StartCommand.
                        _commandIdentifier = context.RequestIdentifier;
                        ALVATECConfig config = _topologyContainer.Value.GetALVATECConfiguration();
                        _onlineCommands.Parameters.CONFIGURATION.Value = config;
                        _onlineCommands.SetTopologyCommand.AddUsingSubscriber(this);
                        _onlineCommands.SetTopologyCommand.StartCommand();

                        // Wait until command is finished
                        yield return context.WaitForResponse();

                        // The subscriber is removed after resuming, so a later state change of the
                        // command cannot continue an identifier that is no longer waiting.
                        _onlineCommands.SetTopologyCommand.RemoveUsingSubscriber(this);

                        if (context.ExecutionResult.IsSuccessful())
                        {
                            result.Add(_resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.SetTopology.SuccessSetAlvatec",
                                        "09528415-f385-4285-bce5-8d11728dc892", "Successfully set Topology to ALVATEC server",
                                        "Text which is shown as result after stetting topology")));
                        }
                        else
                        {
                            result.Add(_resourceManager.GetString(new LocalizedString(
                                       "Alvatec.Strings", "SetTopology.SetTopology.FailSetAlvatec",
                                       "6e348648-a0fe-44f7-b7b3-f06b5d2a8f3a", "Failed setting Topology to ALVATEC server",
                                       "Text which is shown as result after stetting topology")));
                            internalError = true;
                        }
                    }
                    else
                    {
                        result.Add(_resourceManager.GetString(new LocalizedString(
                                        "Alvatec.Strings", "SetTopology.SetTopology.NotConstraintSatisfied",
                                        "9ff4f16d-579f-44aa-8560-1e76474902b8", "Failed setting Topology to ALVATEC server, because topology contains invalid tags or addresses. " +
                                        "Please open ALVATEC Parameters GUI and verfiy topology.",
                                        "Text which is shown at set topology when topology is not constraint satisfied")));
                        internalError = true;
                    }
                }
            }

            //set result images
            if (internalError)
                _sessionContainer.WizardResultImage.Value = new LocalizedImageValue("PrireLin.CommonImages", "Wizard.Result.Error.64px.Shadow");
            else
                _sessionContainer.WizardResultImage.Value = new LocalizedImageValue("PrireLin.CommonImages", "Wizard.Result.Success.64px.Shadow");
            
            //set result description
            if (result.Count == 0 && !internalError)
                _sessionContainer.WizardResultDescription.Value = new LocalizedStringValue(
                    "Alvatec.Strings", "SetTopology.SetTopology.Success",
                    "40902f7c-acf9-412e-b560-b7b80f40d086", "Wizard finished successfully",
                    "Text which is shown as result when no actions made");
            else if (result.Count > 0)
            {
                string msg = String.Join(System.Environment.NewLine, result.ToArray());
                _sessionContainer.WizardResultDescription.Value = new LocalizedStringValue(
                    new UnlocalizedString(msg));
            }
            else
                _sessionContainer.WizardResultDescription.Value = new LocalizedStringValue(
                    "Alvatec.Strings", "SetTopology.SetTopology.Fail",
                    "cfc3db35-3e22-4579-b949-b10114029bcc", "Unknown error while executing wizard",
                    "Text which is shown as result after stetting topology when no detailed message is available");

            // Signal backgound commands finished
            command.ExecutionFinishedWithSuccess();
        }

        // Sequence for adding child elements
        [Sequence]
        void Sequence_AddChild(SequenceContext context, TopologyElement child)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_AddChild_Steps(context, child));
        }

        /// <summary>
        /// Step form of Sequence_AddChild: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_AddChild_Steps(SequenceContext context, TopologyElement child)
        {
            // Ports are added under Guid.Empty as parent; ADMs use their port's Id, so the port
            // must already exist in the device model.
            TEAlvatec topology = null;

            if (_fcdParentServer == null)
            {
                // Without the parent service, the sequence ends with an exception result, which
                // the caller reports as a failed step.
                context.SetSequenceResult(new CoDIAException());
                yield break;
            }

            // Call to FCD parent
            LogTrace.Trace(this, "Add new Topology element: " + child.Tag);

            if (child.GetType() == typeof(TEPort))
            {
                Status.Value = new LocalizedStringValue(
                    "Alvatec.Strings", "SetTopology.Status.AddPort",
                    "dc8ffada-48c1-4358-9b7a-c5354373b00b",
                    "Adding Port DTM: {0}", "Status information",
                    child.Tag);
                _fcdParentServer.AddChildRequest(context.RequestIdentifier, Guid.Empty, EnumFcdChildDescription.Port, new FcdPortParameters(child.Id, child.Tag,
                ((child as TEPort)).Address.CombinedAddress));
                yield return context.WaitForResponse();

                DbC.AssertResponseType(this, context, typeof(FcdParentClientData.AddChildResponse));
                if (context.ExecutionResult.IsSuccessful())
                {
                    //if success: reset modification flags in temp topology
                    child.ResetModificationStates();
                }
            }
            else if (child.GetType() == typeof(TEAdm))
            {
                Status.Value = new LocalizedStringValue(
                    "Alvatec.Strings", "SetTopology.Status.AddAdm",
                    "3d5f528f-902c-476b-9f3b-053caf8235a4",
                    "Adding ADM DTM: {0}", "Status information",
                    child.Tag);
                _fcdParentServer.AddChildRequest(context.RequestIdentifier, child.Parent.Id, EnumFcdChildDescription.Adm, new FcdAdmParameters(child.Id, child.Tag,
                (child as TEAdm).Address, (child as TEAdm).SegmentTags));
                yield return context.WaitForResponse();

                DbC.AssertResponseType(this, context, typeof(FcdParentClientData.AddChildResponse));
                
                if (context.ExecutionResult.IsSuccessful())
                {
                    //if success: update nodes of all segments in device model topology
                    topology = _deviceModelTopology.Value;
                    TEAdm modelAdm = topology.FindItem(child.Id) as TEAdm;
                    // Exactly four segments are copied; an ADM with fewer segments would throw
                    // here. The node arrays are assigned by reference, not cloned as in
                    // Sequence_ChangeChild.
                    modelAdm.Segments[0].Nodes = (child as TEAdm).Segments[0].Nodes;
                    modelAdm.Segments[1].Nodes = (child as TEAdm).Segments[1].Nodes;
                    modelAdm.Segments[2].Nodes = (child as TEAdm).Segments[2].Nodes;
                    modelAdm.Segments[3].Nodes = (child as TEAdm).Segments[3].Nodes;
                    _deviceModelTopology.Value = topology;

                    child.ResetModificationStatesRecursily();
                }
            }
            else
            {
                DbC.Fail(this, "Cannot add following Topology element: " + child.Tag);
            }
        }

        // Sequence for removing child elements
        [Sequence]
        void Sequence_RemoveChild(SequenceContext context, TopologyElement child)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_RemoveChild_Steps(context, child));
        }

        /// <summary>
        /// Step form of Sequence_RemoveChild: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_RemoveChild_Steps(SequenceContext context, TopologyElement child)
        {
            // Ports are removed with Guid.Empty as parent, matching how Sequence_AddChild adds
            // them; any other element uses its parent's Id.
            Guid parentId = Guid.Empty;

            if (_fcdParentServer == null)
            {
                context.SetSequenceResult(new CoDIAException());
                yield break;
            }

            // Call to FCD parent
            if (!(child is TEPort))
                parentId = child.Parent.Id;
            LogTrace.Trace(this, "Remove topology element: " + child.Tag);
            _fcdParentServer.RemoveChildRequest(context.RequestIdentifier, parentId, child.Id);

            yield return context.WaitForResponse();

            // Only the response type is checked here; success or failure is read by the caller
            // from ExecutionResult.
            DbC.AssertResponseType(this, context, typeof(FcdParentClientData.RemoveChildResponse));
        }

        // Sequence for changing address of child elements
        [Sequence]
        void Sequence_ChangeChild(SequenceContext context, TopologyElement child)
        {
            CoRoutine.ExecuteSequenceFunction(context, Sequence_ChangeChild_Steps(context, child));
        }

        /// <summary>
        /// Step form of Sequence_ChangeChild: each wait a yield.
        /// </summary>
        private IEnumerable Sequence_ChangeChild_Steps(SequenceContext context, TopologyElement child)
        {
            TEAlvatec topology = null;
            TEPort port = null;
            TEAlvatec modelTopology = null;
            TEAdm adm = null;

            if (_fcdParentServer == null)
            {
                context.SetSequenceResult(new CoDIAException());
                yield break;
            }

            // Call to parent
            LogTrace.Trace(this, "Change Topology element: " + child.Tag);

            if (child.GetType() == typeof(TEPort))
            {
                Status.Value = new LocalizedStringValue(
                    "Alvatec.Strings", "SetTopology.Status.ChangePort",
                    "93036c43-30d0-438c-bb4b-6897be77b094",
                    "Changing Port DTM: {0}", "Status information",
                    child.Tag);
                _fcdParentServer.ChangeParametersRequest(context.RequestIdentifier, Guid.Empty, child.Id, new FcdPortParameters(child.Id, child.Tag,
                ((child as TEPort)).Address.CombinedAddress));
                yield return context.WaitForResponse();

                DbC.AssertResponseType(this, context, typeof(FcdParentClientData.ChangeParametersResponse));
                if (context.ExecutionResult.IsSuccessful())
                {
                    //if success: reset modification flags in temp topology
                    child.ResetModificationStates();
                    // After a successful change the matching entry in the device model topology is
                    // updated and written back through Value so that the change is published.
                    topology = _deviceModelTopology.Value;
                    port = topology.FindPort(child.Id);
                    port.Tag = child.Tag;
                    port.Address = (child as TEPort).Address;
                    _deviceModelTopology.Value = topology;
                }
            }
            else if (child.GetType() == typeof(TEAdm))
            {
                Status.Value = new LocalizedStringValue(
                    "Alvatec.Strings", "SetTopology.Status.ChangeAdm",
                    "3c3a4e95-1d5d-4485-a4f2-c62e47f04bac",
                    "Changing ADM DTM: {0}", "Status information",
                    child.Tag);
                _fcdParentServer.ChangeParametersRequest(context.RequestIdentifier, child.Parent.Id, child.Id, new FcdAdmParameters(child.Id, child.Tag, (child as TEAdm).Address, (child as TEAdm).SegmentTags));
                yield return context.WaitForResponse();

                DbC.AssertResponseType(this, context, typeof(FcdParentClientData.ChangeParametersResponse));
                if (context.ExecutionResult.IsSuccessful())
                {
                    //if success: reset modification flags in temp topology
                    child.ResetModificationStatesRecursily();
                    modelTopology = _deviceModelTopology.Value;
                    adm = modelTopology.FindPort(child.Parent.Id).FindAdm(child.Id);
                    adm.Tag = child.Tag;
                    adm.Address = (child as TEAdm).Address;
                    // The loop uses the device model ADM's segment count and indexes the edited
                    // ADM's segments with it, so both must have the same length.
                    for (int i = 0; i < adm.Segments.Length; i++)
                    {
                        adm.Segments[i].Tag = (child as TEAdm).Segments[i].Tag;
                        // must be cloned to check for modifications, otherwise modification check results in alway "no changes!"
                        if ((child as TEAdm).Segments[i].Nodes == null)
                            adm.Segments[i].Nodes = null;
                        else
                            adm.Segments[i].Nodes = (TENode[])(child as TEAdm).Segments[i].Nodes.Clone();
                    }
                    _deviceModelTopology.Value = modelTopology;
                }
            }
            else
            {
                DbC.Fail(this, "Cannot add following Topology element: " + child.Tag);
            }
        }

#endif
        // If command execution has finished we use event Indication function to continue on command execution
        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            // Only state changes of a command object are handled; other senders and intermediate
            // states are ignored.
            CommandDataObjectBase command = sender as CommandDataObjectBase;

            if (command != null)
            {
                if (command.State == ECommandState.Finished)
                {
                    // Synchronize sequence by command identifier
                    CoRoutine.ContinueSequence(_commandIdentifier);
                }
                else if (command.State == ECommandState.Failed)
                {
                    CoRoutine.ContinueSequence(_commandIdentifier, new CoDIAException("Command failed to execute"));
                }
            }
        }
    }
}
