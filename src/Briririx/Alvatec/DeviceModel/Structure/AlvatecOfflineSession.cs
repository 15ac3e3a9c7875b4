/*
 * Keeps an editable offline copy of the topology tree in a session and loads the selected tree
 * element into one of five property containers so that its fields can be edited one by one.
 * Selecting an element first writes the previous element's container values back into the tree,
 * then loads the new element. Edits to subscribed properties flow back into the tree through
 * ChangedIndication. On apply, PreApplyEventHandler stores the current element, resets flags and
 * compares the session tree with the device model topology. It then runs a resumable sequence that
 * either sends port and Adm parameters to the parent service or reverts the session tree.
 * Drag-and-drop and device tag import change the tree directly.
 */
using System;
using System.Xml;
using System.Collections;
using BrinoLin.BasicDataTypes;
using System.Collections.Generic;
using Briririx.DataTypes.ALVATECTopology;
using BrinoLin.Infrastructure.Logging;
using AlleLix;
using Briririx.Services.Application.Topology;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using ShowInputDialogResponse = BrinoLin.Services.Implementation.Clients.Application.UserInteraction.MessagingService.MessagingClientData.ShowInputDialogResponse;
using ChangeParametersResponse = Briririx.Services.Implementation.Application.Topology.FcdParentClientData.ChangeParametersResponse;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using Briririx.Shared.DataObjects;
using Briririx.Alvatec.DeviceModel.TopologyHandling;
using Briririx.Alvatec.DeviceModel.Structure.Containers;
using Briririx.DataTypes;

namespace Briririx.Alvatec.DeviceModel.Structure
{
    public class AlvatecOfflineSession : AlvatecOfflineSessionBase, ISyncSubscriber
    {
        IResourceManager _resourceManager;

        /// <summary>
        /// Reference topology that the session tree is compared against on apply, and that is
        /// written back into the session tree when elements were added or removed.
        /// </summary>
        protected AlvatecTopologyObject _deviceModelTopology;
        /// <summary>
        /// May be null, because Initialize does not require it; in that case
        /// Sequence_SetTopology_Impl neither sends parameters nor reverts, and just finishes.
        /// </summary>
        protected IFcdParentServer _fcdParentServer;
        /// <summary>
        /// Domain used to build the SequenceContext for every apply.
        /// </summary>
        protected string _sequenceDomain;
        protected IMessagingServer _messagingServer;

        public AlvatecTopologySessionContainer Topology;

        /// <summary>
        /// One container per editable context type; GetPropertyContainer picks the container that
        /// matches a TopologyContext.
        /// </summary>
        public AlvatecTopologyAlvatecPropertiesContainer AlvatecProperties;
        public AlvatecTopologyPortPropertiesContainer PortProperties;
        public AlvatecTopologyAdmPropertiesContainer AdmProperties;
        public AlvatecTopologySegmentPropertiesContainer SegmentProperties;
        public AlvatecTopologyDiagnosticGatewayPropertiesContainer DiagnosticGatewayProperties;

        /// <summary>
        /// Its argument is a string that is parsed into a TopologyContext.
        /// </summary>
        [DAWritable, NoApplyOnWrite, NoConstraints]
        public CommandDataObject SelectTopologyElement;

        [IsNotApplicable, NoConstraints, ConstantLabel("Alvatec.Strings", "SetTopologyProgressCounter", "2a1062c0-a589-4188-b6bd-88f2afa388a1", "Setting Topology", "Label for Progressbar in OfflineGui"), DynamicU32Max(100)]
        public ProgressDataObject SetTopologyProgressCounter;

        /// <summary>
        /// These two values are written before DragDropCommand executes, and the command handler
        /// reads both of them.
        /// </summary>
        [DAWritable, NoConstraints]
        public StringDataObject     DragDropContextElement;
        [DAWritable, NoConstraints]
        public GenericPersistentValueDataObject<Briririx.DataTypes.DiagnosticGatewayDeviceItem>     DragDropGatewayElement;
        [DAWritable, NoApplyOnWrite, NoConstraints]
        public CommandDataObject    DragDropCommand;

        /// <summary>
        /// Context whose values are loaded in a property container. The code treats an element as
        /// loaded only when its type is not Root, and writes it back only when its revision equals
        /// the tree's current revision.
        /// </summary>
        private TopologyContext _currentSelectedItemCtx = TopologyContext.Uninitialized;

        [DAWritable, NoConstraints, ConstantLabel("Alvatec.Strings", "ImportDeviceTags.Label", "b5a7670e-d361-4a1f-bfca-f7880cab1552", "Import Device Tags...", "Label of ImportDeviceTags command which does only import device tags for existing segments, no other topology elements are created or changed.")]
        public CommandDataObject ImportDeviceTags;

        /// <summary>
        /// Wires the command handlers and registers this instance as subscriber on the editable
        /// properties, so that ChangedIndication runs when one of them changes.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);

            SelectTopologyElement.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(SelectTopologyElement_ExecuteCommandEvent);
            DragDropCommand.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(DragDropCommand_ExecuteCommandEvent);
            ImportDeviceTags.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ImportDeviceTags_ExecuteCommandEvent);

            AlvatecProperties.Tag.AddAlgorithmSubscriber(this);

            PortProperties.Tag.AddAlgorithmSubscriber(this);
            PortProperties.ComPortAddress.AddAlgorithmSubscriber(this);
            PortProperties.AlvatecCommUrl.AddAlgorithmSubscriber(this);
            PortProperties.DiagnosticGatewayIpAddress.AddAlgorithmSubscriber(this);
            PortProperties.AddressType.AddAlgorithmSubscriber(this);
            
            AdmProperties.Tag.AddAlgorithmSubscriber(this);
            AdmProperties.Address.AddAlgorithmSubscriber(this);

            SegmentProperties.Tag.AddAlgorithmSubscriber(this);
        }

        /// <summary>
        /// Services are read from initData by key, and the as casts give null for missing or
        /// mismatched entries. Only the messaging server, sequence domain and device model topology
        /// are required; the resource manager and parent service are not checked.
        /// </summary>
        public override void Initialize(IDictionary initData)
        {
            base.Initialize(initData);

            _messagingServer       = initData["MessagingService"] as IMessagingServer;
            _resourceManager       = initData["ResourceManager"] as IResourceManager;
            _sequenceDomain        = initData["SequenceDomain"] as string;
            _deviceModelTopology   = initData["DeviceModelTopology"] as AlvatecTopologyObject;
            _fcdParentServer       = initData["FcdParentService"] as IFcdParentServer;

            DbC.RequireMemberNotNull(this,   _messagingServer);
            DbC.RequireMemberNotNull(this,   _sequenceDomain);
            DbC.RequireMemberNotNull(this,   _deviceModelTopology);
        }

        /// <summary>
        /// A Root argument means deselect. If the session is frozen, the previous element's values
        /// are flushed into the tree. If the session is not frozen, the selection is dropped
        /// instead.
        /// </summary>
        void SelectTopologyElement_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            TopologyContext newCtx = new TopologyContext(e.Argument);
            if (newCtx.Type == TopologyContext.ContextType.Root)
            {
                if (_currentSelectedItemCtx.Type != TopologyContext.ContextType.Root)
                {
                    if (SessionState.SessionFrozen.Value)
                    {
                        // The revision check keeps container values from being written into a tree
                        // revision other than the one they were loaded from.
                        if (_currentSelectedItemCtx.ContextRevision == Topology.Tree.UnclonedValue.Revision)
                        {
                            // The element is changed on the tree obtained from Value, and
                            // assigning Value publishes the change.
                            TEAlvatec f = Topology.Tree.Value;
                            TopologyElement te = f.Get(_currentSelectedItemCtx);
                            StoreTopologyElement(_currentSelectedItemCtx, te);
                            Topology.Tree.Value = f;
                        }
                    }
                    else
                    {
                        _currentSelectedItemCtx = TopologyContext.Uninitialized;
                    }
                }
            }
            else
            {
                // A new non-root selection first flushes the previous element, under the same
                // frozen, non-root and revision conditions.
                if (SessionState.SessionFrozen.Value && _currentSelectedItemCtx.Type != TopologyContext.ContextType.Root && _currentSelectedItemCtx.ContextRevision == Topology.Tree.UnclonedValue.Revision)
                {
                    TEAlvatec f = Topology.Tree.Value;
                    TopologyElement te = f.Get(_currentSelectedItemCtx);
                    StoreTopologyElement(_currentSelectedItemCtx, te);
                    // The tree is reassigned only when storing actually changed it, so an
                    // unchanged tree is not republished.
                    if (!Topology.Tree.UnclonedValue.Equals(f))
                    {
                        Topology.Tree.Value = f;
                    }
                }

                // A context built for another revision is discarded rather than loaded, and
                // SelectedItem is left as it was.
                if (newCtx.ContextRevision != Topology.Tree.UnclonedValue.Revision)
                {
                    _currentSelectedItemCtx = TopologyContext.Uninitialized;
                }
                else
                {
                    TopologyElement te = Topology.Tree.UnclonedValue.Get(newCtx);
                    DbC.Assert(this, te != null, "Invalid TopologyContext: " + newCtx);
                    Topology.SelectedItem.Value = e.Argument;
                    RestoreTopologyElement(newCtx, te);
                    // Remembered so that later stores, flushes and reverts target this element.
                    _currentSelectedItemCtx = newCtx;
                }
            }
            // Success is reported on every path, including a discarded context.
            e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// A dropped diagnostic gateway is applied to a port: its tag is copied only when
        /// non-empty, and the address becomes the gateway IP as a network port. A drop on any other
        /// element type changes nothing but still succeeds.
        /// </summary>
        void DragDropCommand_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            Log.Debug(this, "DragDropCommand_ExecuteCommandEvent");

            TopologyContext newCtx = new TopologyContext(DragDropContextElement.Value);
            TEAlvatec f = Topology.Tree.Value;
            TopologyElement te = f.Get(newCtx);
            if (te is TEPort)
            {
                DiagnosticGatewayDeviceItem gw = DragDropGatewayElement.Value;
                TEPort port = te as TEPort;
                if (gw.Tag.Length > 0)
                {
                    port.Tag = gw.Tag;
                }
                port.Address = new PortAddress(gw.IPAddress, PortAddress.EnumPortType.NetworkPort);
                // Constraint flags are recomputed after the address change, before the tree is
                // written back.
                port.UpdateConstraintsFlags();
                Topology.Tree.Value = f;
            }
            e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Copies the container values into the element, then refreshes constraint flags on every
        /// child of the element's parent, which includes the element itself. A parentless element
        /// refreshes only its own flags.
        /// </summary>
        void StoreTopologyElement(TopologyContext ctx, TopologyElement te)
        {
            IAlvatecTopologyProperties propertyContainer = GetPropertyContainer(ctx);
            propertyContainer.Store(te);

            if(te.Parent != null)
            {
                foreach (TopologyElement child in te.Parent.ChildElements)
                {
                    child.UpdateConstraintsFlags();
                }
            }
            else
            {
                te.UpdateConstraintsFlags();
            }

        }

        void RestoreTopologyElement(TopologyContext ctx, TopologyElement te)
        {
            IAlvatecTopologyProperties propertyContainer = GetPropertyContainer(ctx);
            propertyContainer.Restore(te);
        }

        /// <summary>
        /// Context types Alvatec, Port, Adm, Segment and DiagnosticPort map to their containers.
        /// Any other type, Root included, reaches DbC.Fail, and null is returned if that call
        /// returns.
        /// </summary>
        IAlvatecTopologyProperties GetPropertyContainer(TopologyContext ctx)
        {
            IAlvatecTopologyProperties propertyContainer = null;

            switch (ctx.Type)
            {
                case TopologyContext.ContextType.Alvatec:
                    {
                        propertyContainer = AlvatecProperties;
                        break;
                    }
                case TopologyContext.ContextType.Port:
                    {
                        propertyContainer = PortProperties;
                        break;
                    }
                case TopologyContext.ContextType.Adm:
                    {
                        propertyContainer = AdmProperties;
                        break;
                    }
                case TopologyContext.ContextType.Segment:
                    {
                        propertyContainer = SegmentProperties;
                        break;
                    }
                case TopologyContext.ContextType.DiagnosticPort:
                    {
                        propertyContainer = DiagnosticGatewayProperties;
                        break;
                    }
                default:
                    {
                        DbC.Fail(this, "Invalid TopologyContext.");
                        break;
                    }
            }
            return propertyContainer;
        }

        /// <summary>
        /// Order matters here: the current edit is flushed into the tree before the flags are reset
        /// and the tree is published, so the comparison sees the latest values.
        /// </summary>
        public void PreApplyEventHandler(IDataObjectSession sender)
        {
                TEAlvatec topology = Topology.Tree.Value;
                if (_currentSelectedItemCtx.Type != TopologyContext.ContextType.Root)
                {
                    TopologyElement te = topology.Get(_currentSelectedItemCtx);
                    StoreTopologyElement(_currentSelectedItemCtx, te);
                }

                TopologyWalker tw = new TopologyWalker(topology, TopologyWalker.WalkingDepth.recursive);
                // The root is handled on its own, and then the same call is made for every element
                // the recursive walker yields.
                topology.SetAndResetPropertiesFlags(TopologyElement.PropertyFlags.Default, TopologyElement.PropertyFlags.Delete);
                foreach (TopologyElement te in tw)
                {
                    te.SetAndResetPropertiesFlags(TopologyElement.PropertyFlags.Default, TopologyElement.PropertyFlags.Delete);
                }
                Topology.Tree.Value = topology;

                // The comparer's changed, added and removed lists decide which path the sequence
                // takes.
                TopologyComparer comparer = new TopologyComparer(_deviceModelTopology.Value, Topology.Tree.Value);
                LogTrace.Trace(this, "Found " + comparer.changedElements.Count + " changed elements");
                LogTrace.Trace(this, "Found " + comparer.addedElements.Count + " added elements");
                LogTrace.Trace(this, "Found " + comparer.removedElements.Count + " removed elements");

                Sequence_SetTopology(new SequenceContext(_sequenceDomain), comparer);
        }

        /// <summary>
        /// After a revert, the container is reloaded from the reverted tree. If the selected
        /// element no longer exists there, the selection is dropped.
        /// </summary>
        public void PostRevertEventHandler(IDataObjectSession sender)
        {
            TEAlvatec topology = Topology.Tree.Value;
            if (_currentSelectedItemCtx.Type != TopologyContext.ContextType.Root)
            {
                TopologyElement te = topology.Get(_currentSelectedItemCtx);
                if (te != null)
                {
                    RestoreTopologyElement(_currentSelectedItemCtx, te);
                    Topology.SelectedItem.Value = _currentSelectedItemCtx.ToString();
                }
                else
                {
                    _currentSelectedItemCtx = TopologyContext.Uninitialized;
                }
            }
        }

        /// <summary>
        /// Resumable coroutine body. ExecutionPosition 0 is a fresh start, 1 resumes after a
        /// ChangeParametersResponse and 2 resumes after the dialog response. A negative position
        /// throws ExecutionNotStartedException, and any position above 2 throws
        /// ExecutionFinishedException.
        /// </summary>
        void Sequence_SetTopology_Impl(SequenceContext context, TopologyComparer comparer)
        {
            TopologyElement[] changedElements = default(TopologyElement[]);
            uint progressValue = default(uint);
            TopologyElement topologyElement = default(TopologyElement);
            TopologyElement[] elements = default(TopologyElement[]);
            int index = default(int);

            if (context.ExecutionPosition < 0)
            {
                throw new ExecutionNotStartedException();
            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.running;
            if (context.ExecutionPosition != 0)
            {
                // The pop order is the reverse of the push order in SaveSetTopologyState (index is
                // pushed last and popped first), so the two methods must change together.
                index = (int)context.PopObject();
                elements = (TopologyElement[])context.PopObject();
                topologyElement = (TopologyElement)context.PopObject();
                progressValue = (uint)context.PopObject();
                changedElements = (TopologyElement[])context.PopObject();
            }
            if (context.ExecutionPosition > 2)
            {
                throw new ExecutionFinishedException();
            }

            bool updateParameters = false;
            bool revertTopology = false;
            bool resumingParameters = context.ExecutionPosition == 1;
            bool resumingDialog = context.ExecutionPosition == 2;

            if (context.ExecutionPosition == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
                // Progress example: with 3 changed elements, Max is 4. The value rises once per
                // element visited, skipped ones included, so it reaches 3 before the counter is
                // hidden.
                changedElements = (TopologyElement[])comparer.changedElements.ToArray(typeof(TopologyElement));

                if (_fcdParentServer != null)
                {
                    // Parameters are sent only when the structure is unchanged. Any added or
                    // removed element leads to a revert instead.
                    if (comparer.addedElements.Count == 0 && comparer.removedElements.Count == 0)
                    {
                        progressValue = 0;
                        SetTopologyProgressCounter.Value = 0;
                        SetTopologyProgressCounter.Max = (uint)(changedElements.Length + 1);
                        SetTopologyProgressCounter.IsNotApplicable = false;
                        elements = changedElements;
                        index = 0;
                        updateParameters = true;
                    }
                    else
                    {
                        revertTopology = true;
                    }
                }
            }

            if (updateParameters || resumingParameters)
            {
                // On resume, the first pass skips sending and goes straight to checking the
                // response for elements[index].
                while (index < elements.Length)
                {
                    if (resumingParameters)
                    {
                        resumingParameters = false;
                    }
                    else
                    {
                        topologyElement = elements[index];
                        SetTopologyProgressCounter.Value = ++progressValue;
                        // Only TEPort and TEAdm elements are sent. Other elements still count
                        // toward progress.
                        if (!(topologyElement is TEPort) && !(topologyElement is TEAdm))
                        {
                            index++;
                            continue;
                        }
                        // An Adm element is sent with its parent's id; a port is sent with
                        // Guid.Empty.
                        _fcdParentServer.ChangeParametersRequest(context.RequestIdentifier, topologyElement is TEAdm ? topologyElement.Parent.Id : Guid.Empty, topologyElement.Id, GetDtmParameters(topologyElement));
                        context.Yield();
                        // A true result saves the state and ends this call; the later call with
                        // ExecutionPosition 1 continues at the response check below. A false
                        // result continues in this same call.
                        if (context.WaitForResponse(1))
                        {
                            SaveSetTopologyState(context, comparer, changedElements, progressValue, topologyElement, elements, index);
                            return;
                        }
                        context.BreakAfterYield = true;
                    }

                    if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    {
                        System.Diagnostics.Debugger.Break();
                    }
                    DbC.AssertResponseType(this, context, typeof(ChangeParametersResponse));
                    // A failed response is only logged, and the loop goes on with the next
                    // element.
                    if (!context.ExecutionResult.IsSuccessful())
                    {
                        Log.Warn(this, "Changing DTM Parameters for '" + topologyElement.Tag + "' failed!");
                    }
                    index++;
                }
                SetTopologyProgressCounter.IsNotApplicable = true;
            }

            if (revertTopology)
            {
                // The override is set only around this assignment, so the reference topology can
                // be written back whatever its constraint state.
                Topology.Tree.OverrideContraintSatisfied = true;
                Topology.Tree.Value = _deviceModelTopology.Value;
                Topology.Tree.OverrideContraintSatisfied = false;
                // The dialog is shown only when elements also changed. A pure add or remove
                // reverts without a message.
                if (comparer.changedElements.Count > 0)
                {
                    _messagingServer.ShowInputDialogRequest(context.RequestIdentifier, new LocalizedStringValue("Alvatec.Strings", "MessageBox.ApplyOfflineSession.TopologyDifference.Title",
                        "70ec2c0a-8486-4a40-9e77-5f8960338832", "Frame topology changed",
                        "MessageBox title when the deviceModel topology has different elements than the session topology"),
                        new LocalizedStringValue("Alvatec.Strings", "MessageBox.ApplyOfflineSession.TopologyDifference.Text",
                        "54fbc9b6-fc8f-4b02-b6fe-04db65e00447", "The frame topology is different to the session topology.\r\nThis occur if the frame topology is changed at the same time as the offline topology.\r\nThe changes made at the offline topology will be reverted.",
                        "MessageBox text when the deviceModel topology has different elements than the session topology"),
                    InputDialogIcon.None, InputDialogButtons.Ok, InputDialogButton.Button2);
                    context.Yield();
                    // Suspends in the same way as the parameter request, but resumes at
                    // ExecutionPosition 2.
                    if (context.WaitForResponse(2))
                    {
                        SaveSetTopologyState(context, comparer, changedElements, progressValue, topologyElement, elements, index);
                        return;
                    }
                    context.BreakAfterYield = true;
                    // Set so that the path that continues without suspending also checks the
                    // dialog response type below.
                    resumingDialog = true;
                }
            }

            if (resumingDialog)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                {
                    System.Diagnostics.Debugger.Break();
                }
                DbC.AssertResponseType(this, context, typeof(ShowInputDialogResponse));
            }

            // Reached on every path that does not suspend, including when the parent service is
            // null.
            context.ExecutionState = SequenceContext.SequenceExecutionState.finished;
        }

        /// <summary>
        /// Pushes the locals for the pops at the start of the implementation. It also stores the
        /// comparer in the sequence parameters so that the proxy can pass it in again on resume.
        /// </summary>
        void SaveSetTopologyState(SequenceContext context, TopologyComparer comparer, TopologyElement[] changedElements, uint progressValue, TopologyElement topologyElement, TopologyElement[] elements, int index)
        {
            context.PushObject(changedElements);
            context.PushObject(progressValue);
            context.PushObject(topologyElement);
            context.PushObject(elements);
            context.PushObject(index);
            ((object[])context.SequenceParameters)[0] = comparer;
        }

        /// <summary>
        /// Registered sequence function; it unpacks the comparer from SequenceParameters on each
        /// start or resume.
        /// </summary>
        [SequenceImplementationFound]
        void Sequence_SetTopology_Proxy(SequenceContext context)
        {
            object[] parameters = (object[])context.SequenceParameters;
            Sequence_SetTopology_Impl(context, (TopologyComparer)parameters[0]);
        }

        /// <summary>
        /// A null context is replaced by a new one, and a disposed context throws. The comparer
        /// travels as the first sequence parameter.
        /// </summary>
        void Sequence_SetTopology(SequenceContext context, TopologyComparer comparer)
        {
            SequenceFunction sequenceFunction = new SequenceFunction(Sequence_SetTopology_Proxy);
            if (context == null)
            {
                context = new SequenceContext();
            }
            if (context.IsDisposed())
            {
                throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequenceFunction;
            CoRoutine.ExecuteSequence(context, new object[] { comparer });
        }

        /// <summary>
        /// Adm parameters carry id, tag, address and segment tags; port parameters carry id, tag
        /// and the combined address. Any other type reaches DbC.Fail.
        /// </summary>
        FcdDtmParameters GetDtmParameters(TopologyElement topologyElement)
        {
            if (topologyElement is TEAdm)
            {
                return new Briririx.Services.Application.Topology.FcdAdmParameters(topologyElement.Id, topologyElement.Tag, (topologyElement as TEAdm).Address, (topologyElement as TEAdm).SegmentTags);
            }
            else if (topologyElement is Briririx.DataTypes.ALVATECTopology.TEPort)
            {
                return new Briririx.Services.Application.Topology.FcdPortParameters(topologyElement.Id, topologyElement.Tag, (topologyElement as TEPort).Address.CombinedAddress);
            }

            DbC.Fail(this, "TopologyElement of type " + topologyElement.GetType() + " not supported.");
            return null;
        }

        void ImportDeviceTags_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // parsing configuration file
            XmlDocument configXmlDocument = new XmlDocument();
            // With no resolver, Load does not fetch external resources such as DTDs referenced by
            // the file.
            configXmlDocument.XmlResolver = null;
            try
            {
                // The command argument is what Load reads the file from.
                configXmlDocument.Load(e.Argument);
            }
            catch (Exception ex)
            {
                Log.Warn(this, "Exception in alvatecConfigXml.Load", ex);
                e.Command.ExecutionFinishedWithError(_resourceManager.GetString(
                "Alvatec.Strings", "ImportDeviceTags.InvalidAlvatecConfigXml.ErrorMessage", "00000000-0003-0000-0019-00000000000B",
                "The selected ALVATEC Configuration File is not a valid XML file!\r\nDetail message: {0}",
                "Message shown when 'Import Device Tags' from ALVATEC Offline GUI is executed and the selected file was no valid xml file.", ex.Message));
                return;
            }

            // deserializing xml-data
            ALVATECConfig alvatecConfig;
            try
            {
               // A conversion exception and a null result both lead to the same error message
               // below.
               alvatecConfig = TopologyConverter.CreateALVATECConfigFromFile(configXmlDocument);
            }
            catch(Exception ex)
            {
                Log.Warn(this, "Exception in CreateALVATECConfigFromFile", ex);
                alvatecConfig = null;
            }

            if (alvatecConfig == null)
            {
                e.Command.ExecutionFinishedWithError(_resourceManager.GetString(
                    "Alvatec.Strings", "ImportDeviceTags.InvalidAlvatecConfig.ErrorMessage", "00000000-0003-0000-0019-00000000000C",
                    @"The selected file could not be recognized as ALVATEC Configuration!", 
                    "Message shown when 'Import Device Tags' from ALVATEC Offline GUI is executed and the selected file did not contain a valid ALVATEC config (Xml structure was not as expected)."));
                return;
            }

            // importing device tags
            int segmentsMatchedTotal;
            int deviceTagsAdded;
            TEAlvatec currentTopology = Topology.Tree.Value;
            // Returns a new topology together with the number of matched segments and the number
            // of added tags.
            TEAlvatec newTopology = TopologyImporter.ImportDeviceTags(currentTopology, alvatecConfig, out segmentsMatchedTotal, out deviceTagsAdded);

            // changing the offline topology
            if (deviceTagsAdded > 0)
                Topology.Tree.Value = newTopology;

            // Creating result message
            if (segmentsMatchedTotal == 0)
                e.Command.ExecutionFinishedWithSuccess(_resourceManager.GetString(
                    "Alvatec.Strings", "ImportDeviceTags.ResultMessage.NoMatchedSegmentsFound", "6eee13a6-fb3d-4477-91bb-304a58be0624",
                    "Device Tag Import completed.\r\nNone of the imported segments match a segment in current topology!\r\nMake sure that your current topology is up-to-date and that you imported the correct ALVATEC Configuration!",
                    "Message that is shown to the user when the Device Tag Import was completed, but there was no match between imported segments and already present segments."));
            else
                e.Command.ExecutionFinishedWithSuccess(_resourceManager.GetString(
                    "Alvatec.Strings", "ImportDeviceTags.ResultMessage.CompletedSuccessfully", "0818410e-f8dd-4e74-b9e0-6e709ece561e",
                    "Device Tag Import completed.\r\n{0} Device Tags were added.",
                    "Message that is show after Device Tag Import was completed. The placeholder is filled with the number of added device tags.", deviceTagsAdded));
        }

        /// <summary>
        /// Pushes an edit of a subscribed property into the selected element. This happens only for
        /// a value change made in this session on an object that is neither insecure nor not
        /// applicable.
        /// </summary>
        public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
        {
            if (!(sender as DataObjectBase).IsInsecure && !(sender as DataObjectBase).IsNotApplicable)
            {
                if ((sender as DataObjectBase).IsSessionModified)
                {
                    // The element must be loaded and belong to the tree's current revision, the
                    // same rule the selection handler uses.
                    if (reason.ValueChanged && _currentSelectedItemCtx.Type != TopologyContext.ContextType.Root && Topology.Tree.UnclonedValue.Revision == _currentSelectedItemCtx.ContextRevision)
                    {
                        TEAlvatec topology = Topology.Tree.Value;
                        TopologyElement te = topology.Get(_currentSelectedItemCtx);
                        // The flags are saved before storing, so that a change caused by the new
                        // values can be detected.
                        TopologyElement.PropertyFlags oldPropertyFlags = te.SumPropertyFlags;
                        StoreTopologyElement(_currentSelectedItemCtx, te);
                        if(oldPropertyFlags != te.SumPropertyFlags)
                        {
                            // If the TopologyElement already holds the new values, it doesn't need to be published. But if some flags changed, it needs to be republished.
                            Topology.Tree.Value = topology;
                        }
                    }
                }
            }
        }
    }
}
