/*
 * Adapts a Fieldbus device model port to one device whose online model has a resource block, an IO
 * transducer block, sixteen ADM transducer blocks and a set of function blocks. During service
 * setup it wraps the communication service under its alias into a direct-communication server,
 * created once per instance. Its sequence methods run as resumable coroutines. Activating online
 * services gives every block, segment and dynamic device parameter its addressing context. Device
 * identification checks the identity parameters, and the ST_REV sequences compare or record block
 * revision counters against the offline dataset. SetOfflineSessionContext copies the addressing
 * context to an offline model.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin;
using PrireLin.DataTypes;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using PrireLin.Services.Application.Licensing.LicensingService;
using PrireLin.Services.Application.StartStopServerService;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Briririx.ZenraFen.DeviceModel.Structure;
using Briririx.ZenraFen.DeviceModel.Structure.Container;
using Briririx.Services;

namespace Briririx.ZenraFen.DeviceModel
{
    [RequiredService("Licensing", typeof(ILicensingServer))]
    [RequiredService("Licensing", typeof(IBaseSubscriptionServer))]
    [RequiredService(AdmEthernetDirectCommunicationPortAlias, typeof(IDeviceModelCommunicationServer))]
    [DynamicRequiredService("Communication", typeof(IDeviceModelCommunicationServer))]
    [RequiredService("FunctionManager", typeof(IBaseSubscriptionServer))]
    [RequiredService("HostData", typeof(IBaseSubscriptionServer))]
    [DynamicRequiredService("ParametersAdapter", typeof(IStartStopServerServer))]
    [RequiredService("Messaging", typeof(IMessagingServer))]
    [DynamicRequiredService("Communication", typeof(IDeviceParameterMonitoringServer))]
    [RequiredService("FunctionManager", typeof(IFunctionExecutionServer))]
    public partial class StaticMainPort : FFDeviceModelStaticMainPortBase
    {
        /// <summary>
        /// Typed view of the base dataset; the `as` cast yields null rather than throwing when the
        /// base holds a different model type.
        /// </summary>
        public SystemOfflineDeviceModel Dataset
        {
            get { return base.Dataset as SystemOfflineDeviceModel; }
        }

        /// <summary>
        /// Typed view of the base online model; every index and identification step below reaches
        /// the device blocks through it, so a null here would fail at the first block access.
        /// </summary>
        public SystemOnlineDeviceModel OnlineDeviceModel
        {
            get { return base.OnlineDeviceModel as SystemOnlineDeviceModel; }
        }

        /// <summary>
        /// Port alias shared by the class-level RequiredService attribute, the lookup in
        /// GetSessionInitData and the client factory in InternalGetServiceClient; all three must
        /// stay equal for the direct-communication port to resolve.
        /// </summary>
        public const string AdmEthernetDirectCommunicationPortAlias = "AdmEthernetDirectCommunication";

        /// <summary>
        /// Passes the online model type to the base, which presumably builds the model that
        /// OnlineDeviceModel casts back to SystemOnlineDeviceModel.
        /// </summary>
        public StaticMainPort()
            : base(typeof(SystemOnlineDeviceModel))
        {
        }

        #region AdmEthernetDirectCommunicationPort
        /// <summary>
        /// Created lazily in GetSessionInitData and kept for the life of the port, so later
        /// sessions reuse the same server and wrapper.
        /// </summary>
        private AdmEthernetDirectCommunicationServer _directCommunicationServer;

        public AdmEthernetDirectCommunicationServer AdmEthernetDirectCommunicationServer
        {
            get { return _directCommunicationServer; }

        }
        #endregion

        /// <summary>
        /// Remembers that the last identification failure already showed its error box, so repeated
        /// failures during retries show it only once until a successful identification clears the
        /// flag.
        /// </summary>
        private bool _lastDeviceIdentError = false;

        protected override void Initialize()
        {
        }

        #region Dependency Injection.

        /// <summary>
        /// Answers the service request at once through the base response, without requesting
        /// anything beyond what the attributes declare.
        /// </summary>
        protected override void InitializeServicesRequest(RequiredServices requiredServices)
        {
            base.InitializeServicesResponse();
        }

        /// <summary>
        /// Builds the direct-communication server before handing off to the base, so the server
        /// exists by the time session init data is produced.
        /// </summary>
        protected override void GetSessionInitData(RequiredServices requiredServices, IDictionary initData)
        {
            // The null check makes the construction one-time; a second session reuses the existing
            // server instead of wrapping the communication service again.
            if (_directCommunicationServer == null)
            {
                IDeviceModelCommunicationServer aDeviceModelCommunicationServer =
                    (IDeviceModelCommunicationServer)requiredServices.GetService(AdmEthernetDirectCommunicationPortAlias,
                      typeof(IDeviceModelCommunicationServer));
                // Fails through the design-by-contract helper if the required communication
                // service under the alias was not provided, before any wrapper is built around it.
                DbC.RequireMemberNotNull(this, aDeviceModelCommunicationServer);

                // The wrapper couples the raw communication service with this port; the direct
                // server talks to the device only through it.
                AdmEthernetDeviceModelCommunicationServerWrapper communicationWrapper =
                    new AdmEthernetDeviceModelCommunicationServerWrapper(
                    aDeviceModelCommunicationServer, this);

                DbC.RequireMemberNotNull(this, communicationWrapper);

                // The server also receives the base messaging server and sequence domain, so its
                // sequences can show messages and run in the same coroutine domain as this port.
                _directCommunicationServer = new AdmEthernetDirectCommunicationServer(communicationWrapper, base.MessagingServer, base.SequenceDomain, this);
            }
            // The base call runs after the server is ready and on every call, whether or not the
            // server was just created.
            base.GetSessionInitData(requiredServices, initData);
        }

        /// <summary>
        /// Hands out a dedicated client only for the exact pair of alias and interface type; any
        /// other pair, including the same alias with another interface, goes to the base factory.
        /// </summary>
        protected override IAbstractClient InternalGetServiceClient(string portAliasName, Type requestedService)
        {
            if (portAliasName == AdmEthernetDirectCommunicationPortAlias
                && requestedService == typeof(IDeviceModelCommunicationServer))
            {
                /// Create a client object for AdmEthernetDirectCommunicationServer
                return new AdmEthernetDirectCommunicationClient();
            }

            return base.InternalGetServiceClient(portAliasName, requestedService);
        }
        #endregion Dependency Injection.

        #region ServiceConnection

        /// <summary>
        /// Runs the base persistence handling first, then overwrites the help-file name, so the
        /// base never replaces this value afterwards.
        /// </summary>
        public override void OnPersistenceSet()
        {
            base.OnPersistenceSet();
            // The localized value carries a resource set, key, identifier, default text and
            // translator note; the default file name applies when no translation is found.
            Dataset.EnvironmentInformation.HelpFileName.Value =
                    new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "HELPFILE",
                "444949d9-de21-44a6-a808-46d691d088d6", "tdoct0919_eng.pdf",
                "Filename of help file");
        }

        #region Activation / Deactivation

        #region Sequence_ActivateModule
        /// <summary>
        /// Same coroutine skeleton as every sequence here: a negative position means the sequence
        /// was never started, and any position past the last resume point means it already
        /// finished. This one has a single step, so only position 0 is valid.
        /// </summary>
        private void Sequence_ActivateModule_Impl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();

            // Lets the coroutine diagnostics request a debugger break at each step boundary; with
            // no breakpoint configured the call returns false and execution continues.
            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) )
                Debugger.Break();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// The attribute marks the proxy as the entry the coroutine runtime invokes; the proxy
        /// unpacks no parameters because this sequence has none.
        /// </summary>
        [SequenceImplementationFound]
        private void Sequence_ActivateModule_Proxy(SequenceContext context)
        {
            Sequence_ActivateModule_Impl(context);
        }

        /// <summary>
        /// Entry pattern shared by all public sequences: bind the proxy as the sequence function,
        /// create a context when the caller passes null, reject a disposed context and let
        /// CoRoutine run it with the parameter array the proxy later reads back.
        /// </summary>
        protected override void Sequence_ActivateModule(SequenceContext context)
        {
            SequenceFunction sequenceFunction = Sequence_ActivateModule_Proxy;
            if (context == null)
                context = new SequenceContext();

            // A disposed context belongs to a finished run; reusing it would resume at a stale
            // position, so the caller must pass a fresh context or null.
            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext",
                    "Sequence execution is already finished and SequenceContext object is " +
                    "disposed. Re-create the SequenceContext object or set it to null to start" +
                    " sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            // The empty array is the sequence parameter list, matching a proxy that reads no
            // parameters.
            CoRoutine.ExecuteSequence(context, new object[0]);
        }
        #endregion

        #region Sequence_DeactivateModule
        /// <summary>
        /// Deactivation has no work of its own; it only moves the context through Running to
        /// Finished so the base lifecycle sees a completed step.
        /// </summary>
        private void Sequence_DeactivateModule_Impl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) )
                Debugger.Break();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_DeactivateModule_Proxy(SequenceContext context)
        {
            Sequence_DeactivateModule_Impl(context);
        }

        /// <summary>
        /// Same entry pattern as activation, bound to the deactivation proxy.
        /// </summary>
        protected override void Sequence_DeactivateModule(SequenceContext context)
        {
            SequenceFunction sequenceFunction = Sequence_DeactivateModule_Proxy;
            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext",
                    "Sequence execution is already finished and SequenceContext object is " +
                    "disposed. Re-create the SequenceContext object or set it to null to start" +
                    " sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        #endregion

        #region Sequence_ActivateOnlineServices
        /// <summary>
        /// Runs synchronously in one step with no yields. It writes the FFBlockIndexOffset and
        /// FFIndex context values that later reads and writes need to address each block and
        /// parameter, so it must complete before any device communication that relies on those
        /// contexts.
        /// </summary>
        private void Sequence_ActivateOnlineServices_Impl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                Debugger.Break();

            // Setting the Index offset in context for Resource block
            OnlineDeviceModel.ResourceBlock.SetContext("FFBlockIndexOffset",
                new U32Value(GetUInt32ConfigAttribute("RESBStartIndex")));
            // The resource and IO transducer blocks each get a single start index read from the
            // configuration attributes; no stride applies to them.
            OnlineDeviceModel.TransducerBlockIO.SetContext("FFBlockIndexOffset",
                new U32Value(GetUInt32ConfigAttribute("IOTBStartIndex")));

            // Calculate indexes dynamically for each ADM Transducer Block and for each segment:
            // AdmTBStartIndex, NextAdmtbOffset
            uint admTbStartIndex = GetUInt32ConfigAttribute("AdmTbStartIndex");
            // The ADM transducer blocks sit at evenly spaced offsets; for example a start of 2000
            // and an offset of 200 would place block 3 at 2000 + 200*3 = 2600.
            uint nextAdmtbOffset = GetUInt32ConfigAttribute("NextAdmtbOffset");
            // The count of 16 is fixed here and must match the length of TransducerBlockAdm in the
            // online model; Get_ST_REV_Table uses the same fixed count.
            for (int tbCounter = 0; tbCounter < 16; tbCounter++)
            {
                // The sum is computed in unsigned arithmetic and wraps silently if the configured
                // values are large enough to overflow 32 bits.
                uint tbIndexNumber = (uint)(admTbStartIndex + (nextAdmtbOffset*(uint)tbCounter));
                Log.Debug(this, "Set ADMTB offset to " + tbIndexNumber);
                OnlineDeviceModel.TransducerBlockAdm[tbCounter].SetContext
                ("FFBlockIndexOffset", new U32Value(tbIndexNumber));

                // Set TAG_DESC to relative index 10 within TB
                OnlineDeviceModel.TransducerBlockAdm[tbCounter].SetContext("FFIndex",
                    new U32Value(10));

                // Calculate and Set segment indexes
                uint segmentIx = 12; // Absolute index
                // Segment numbering restarts at relative index 12 for every ADM block. Each
                // segment takes its index and then advances by 3 for its dynamic parameters and by
                // a further 10, so the first segment is at 12 with parameters at 15, the second at
                // 25 with parameters at 28, the third at 38 with parameters at 41.
                for (int segmentCount = 0; segmentCount < OnlineDeviceModel.TransducerBlockAdm[tbCounter].Segment.Length; segmentCount++)
                {
                    // The segment gets the index before the +3 step, so the segment index and its
                    // parameters' index always differ by exactly 3.
                    OnlineDeviceModel.TransducerBlockAdm[tbCounter].Segment[segmentCount].SetContext("FFIndex", new U32Value(segmentIx));
                    // After this step segmentIx holds the index assigned to every configured and
                    // unconfigured dynamic parameter of the current segment, all of them sharing
                    // the same FFIndex.
                    segmentIx = segmentIx + 3;

                    //Also set indexes for dynamic device parameters within the segment
                    for (int fdCount = 0; fdCount < OnlineDeviceModel.TransducerBlockAdm[tbCounter].Segment[segmentCount].FDConfigured.Length; fdCount++)
                    OnlineDeviceModel.TransducerBlockAdm[tbCounter].Segment[segmentCount].FDConfigured[fdCount].SetContext("FFIndex", new U32Value((segmentIx)));
                    // Unconfigured parameters receive the same index as the configured ones in
                    // this segment.
                    for (int fdCount = 0; fdCount < OnlineDeviceModel.TransducerBlockAdm[tbCounter].Segment[segmentCount].FDUnconfigured.Length; fdCount++)
                    OnlineDeviceModel.TransducerBlockAdm[tbCounter].Segment[segmentCount].FDUnconfigured[fdCount].SetContext("FFIndex", new U32Value((segmentIx)));

                    //Next segment index is 10 after the dynamic device parameters
                    segmentIx = (uint)((segmentIx) + 10);
                }
            }

            // Setting the Index offset in context for Function blocks
            uint functionBlock1IndexNumber = GetUInt32ConfigAttribute("FbStartIndex");
            // Function blocks follow the same start-plus-stride rule as the ADM blocks, but their
            // count comes from the online model rather than a fixed constant.
            uint nextFbOffset = GetUInt32ConfigAttribute("NextfbOffset");
            // The array order sets the offsets, so reordering the blocks returned by
            // GetFunctionBlocks shifts their addresses.
            ZenraFenFunctionBlock[] functionBlocks = OnlineDeviceModel.GetFunctionBlocks();
            for (int fbCounter = 0; fbCounter < functionBlocks.Length; fbCounter++)
            {
                // The product of the uint stride and the int counter is widened to long and cast
                // back to uint, so overflow wraps rather than throwing.
                uint fbIndexNumber = (uint)(functionBlock1IndexNumber+( nextFbOffset*fbCounter));
                Log.Debug(this, "Set Function Block offset to " + fbIndexNumber);
                functionBlocks[fbCounter].SetContext("FFBlockIndexOffset",
                    new U32Value(fbIndexNumber));
            }
            // The state is set to Finished with no explicit sequence result, so this step never
            // reports failure through the context.
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;

        }

        [SequenceImplementationFound]
        private void Sequence_ActivateOnlineServices_Proxy(SequenceContext context)
        {
            Sequence_ActivateOnlineServices_Impl(context);
        }

        /// <summary>
        /// Same entry pattern, with no parameters passed.
        /// </summary>
        protected override void Sequence_ActivateOnlineServices(SequenceContext context)
        {
            SequenceFunction sequenceFunction = Sequence_ActivateOnlineServices_Proxy;
            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext",
                    "Sequence execution is already finished and SequenceContext object is " +
                    "disposed. Re-create the SequenceContext object or set it to null to start" +
                    " sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            CoRoutine.ExecuteSequence(context, new object[0]);
        }
        #endregion

        #region Sequence_DeactivateOnlineServices
        /// <summary>
        /// A one-step no-op like the other activation stubs; only the state transitions happen.
        /// </summary>
        private void Sequence_DeactivateOnlineServices_Impl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) )
                Debugger.Break();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_DeactivateOnlineServices_Proxy(SequenceContext context)
        {
            Sequence_DeactivateOnlineServices_Impl(context);
        }

        protected override void Sequence_DeactivateOnlineServices(SequenceContext context)
        {
            SequenceFunction sequenceFunction = Sequence_DeactivateOnlineServices_Proxy;
            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext",
                    "Sequence execution is already finished and SequenceContext object is " +
                    "disposed. Re-create the SequenceContext object or set it to null to start" +
                    " sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        #endregion
        #region Sequence_ActivateOfflineServices
        /// <summary>
        /// A one-step no-op sequence; the offline services need no setup beyond the state changes.
        /// </summary>
        private void Sequence_ActivateOfflineServices_Impl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) )
                Debugger.Break();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_ActivateOfflineServices_Proxy(SequenceContext context)
        {
            Sequence_ActivateOfflineServices_Impl(context);
        }

        protected override void Sequence_ActivateOfflineServices(SequenceContext context)
        {
            SequenceFunction sequenceFunction = Sequence_ActivateOfflineServices_Proxy;
            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext",
                    "Sequence execution is already finished and SequenceContext object is " +
                    "disposed. Re-create the SequenceContext object or set it to null to start" +
                    " sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        #endregion

        #region Sequence_DeactivateOfflineServices
        /// <summary>
        /// A one-step no-op sequence mirroring offline activation.
        /// </summary>
        private void Sequence_DeactivateOfflineServices_Impl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition > 0)
                throw new ExecutionFinishedException();

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak( context ) )
                Debugger.Break();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_DeactivateOfflineServices_Proxy(SequenceContext context)
        {
            Sequence_DeactivateOfflineServices_Impl(context);
        }

        protected override void Sequence_DeactivateOfflineServices(SequenceContext context)
        {
            SequenceFunction sequenceFunction = Sequence_DeactivateOfflineServices_Proxy;
            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext",
                    "Sequence execution is already finished and SequenceContext object is " +
                    "disposed. Re-create the SequenceContext object or set it to null to start" +
                    " sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        #endregion
        #endregion

        #region Sequence_DeviceIdentification
        /// <summary>
        /// Identifies the device in up to four resume positions. Position 0 reads the identity
        /// parameters. Position 1 checks them and may show an error message. Position 2 records
        /// that the message was shown. The final step reads the device PD tag. The sequence result
        /// is the identification outcome in exc, not the result of the PD tag read.
        /// </summary>
        private void Sequence_DeviceIdentification_Impl(SequenceContext context, IExplicitDataObjectCommunicationServer explicitComm, int numberOfOpenConnections, OpenRequestParameters parameters)
        {
            // The locals must survive suspension, so they are declared up front, pushed before
            // each early return and restored on re-entry.
            CoDIAException exc = default(CoDIAException);
            IDataObjectBase[] dataObjs = default(IDataObjectBase[]);
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // On any resume the two locals come back in reverse push order: exc was pushed before
            // dataObjs, so dataObjs is popped first.
            if (context.ExecutionPosition != 0)
            {
                dataObjs = (IDataObjectBase[])context.PopObject();
                exc = (CoDIAException)context.PopObject();
            }

            int position = context.ExecutionPosition;
            // Valid resume positions are 0 to 3; a higher one means the sequence already finished.
            if (position > 3)
                throw new ExecutionFinishedException();

            if (position == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    Debugger.Break();
                // exc starts as the failure value and becomes Success only when the identity check
                // in position 1 passes, so any read error or mismatch leaves it as a failure.
                exc = new DeviceModelCommunicationManager.DeviceIdentificationFailedException();
                // Manufacturer, device type, revision and serial number are read in one request;
                // the serial number is not checked here but is read into the online model with the
                // rest.
                dataObjs = new IDataObjectBase[]
                {
                    OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.MANUFAC_ID,
                    OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.DEV_TYPE,
                    OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.DEV_REV,
                    OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.SERIAL_NUMBER
                };
                // A child context carries the read so its outcome shows up in this context's
                // ExecutionResult on resume.
                explicitComm.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, dataObjs);
                context.Yield();

                // When WaitForResponse asks for suspension, locals and parameters are saved so the
                // proxy can rebuild the call at position 1; otherwise BreakAfterYield is set and
                // execution falls through synchronously.
                if (context.WaitForResponse(1))
                {
                    context.PushObject(exc);
                    context.PushObject(dataObjs);
                    context.SequenceParameters[0] = explicitComm;
                    context.SequenceParameters[1] = numberOfOpenConnections;
                    context.SequenceParameters[2] = parameters;
                    return;
                }
                context.BreakAfterYield = true;
                position = 1;
            }

            // The identity is accepted only if the read succeeded and the manufacturer and type
            // match exactly while the revision is at least 1; a higher revision is still accepted.
            if (position == 1)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    Debugger.Break();

                // Check the IDENT, to see if it is valid
                if (context.ExecutionResult.IsSuccessful()
                    && OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.MANUFAC_ID.Value == 0x502B46U
                    && OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.DEV_TYPE.Value == 5
                    && OnlineDeviceModel.ResourceBlock.FFResourceBlockParameters.DEV_REV.Value >= 1)
                {
                    // A valid identification clears the flag, so the next failure shows its
                    // message again.
                    exc = CoDIAException.Success;
                    _lastDeviceIdentError = false;
                }

                // The message appears only for the first failure in a row; when the flag is
                // already set, position 2 is skipped and flow goes straight to the PD tag read
                // with exc still a failure.
                if (exc != CoDIAException.Success && !_lastDeviceIdentError)
                {
                    // show error message
                    MessagingServer.ShowErrorMessageRequest(context.RequestIdentifier,
                        new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "ErrorIdentifyingDeviceTitle",
                        "f5b62154-df89-4ce4-a958-d489674a9279", "Error identifying device",
                        "Title of error message box stating that device identification failed (product type)"),
                        new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "DeviceIdent.WrongProduct",
                        "00000000-0003-0000-0022-000000000002", "The detected product is not supported by this application. Expected ZENRAFEN.",
                        "Error message of device model when manufacturer id, device type and device revision is not supported.")
                    );

                    // Waits for the message box to be answered before continuing; the proxy
                    // attribute notes that the host may answer before the yield, which allows the
                    // synchronous path.
                    context.Yield();
                    if (context.WaitForResponse(2))
                    {
                        context.PushObject(exc);
                        context.PushObject(dataObjs);
                        context.SequenceParameters[0] = explicitComm;
                        context.SequenceParameters[1] = numberOfOpenConnections;
                        context.SequenceParameters[2] = parameters;
                        return;
                    }
                    context.BreakAfterYield = true;
                    position = 2;
                }
            }

            // Reached either after the message when running synchronously or on resume at position
            // 2; only then is the error marked as already shown.
            if (position == 2)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    Debugger.Break();
                _lastDeviceIdentError = true;
            }

            // Runs whether identification passed or failed, so the PD tag is read in both cases.
            if (position < 3)
            {
                // The read targets PDTagDevice, the device-side copy, which is promoted into PDTag
                // only after a successful read.
                explicitComm.Sequence_ReadDataObjectRequest(context.NewChild(), OnlineDeviceModel.FFAddress.PDTagDevice);
                context.Yield();

                if (context.WaitForResponse(3))
                {
                    context.PushObject(exc);
                    context.PushObject(dataObjs);
                    context.SequenceParameters[0] = explicitComm;
                    context.SequenceParameters[1] = numberOfOpenConnections;
                    context.SequenceParameters[2] = parameters;
                    return;
                }
                // No position is assigned here; on the synchronous path execution simply continues
                // into the final step.
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                Debugger.Break();

            // ExecutionResult now reflects the PD tag read, so a failed tag read leaves PDTag
            // unchanged without affecting exc.
            if (context.ExecutionResult.IsSuccessful())
                OnlineDeviceModel.FFAddress.PDTag.Value = OnlineDeviceModel.FFAddress.PDTagDevice.Value;

            Log.Debug(this, "Sequence_DeviceIdentification finished");
            // The sequence reports the identification outcome, so a successful tag read cannot
            // turn a rejected device into a success.
            context.SetSequenceResult(exc);
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        [SynchronousExecutionAllowed] // the FDT host answers a message or question before the yield
        private void Sequence_DeviceIdentification_Proxy(SequenceContext context)
        {
            // Parameter slots 0 to 2 hold the explicit communication server, the connection count
            // and the open parameters, in the order given to ExecuteSequence and rewritten before
            // each suspension.
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_DeviceIdentification_Impl(context,
                (IExplicitDataObjectCommunicationServer)sequenceParameters[0],
                (int)sequenceParameters[1],
                (OpenRequestParameters)sequenceParameters[2]);
        }

        /// <summary>
        /// The three parameters travel through the context rather than the call stack, so a resumed
        /// run rebuilds them from SequenceParameters.
        /// </summary>
        public override void Sequence_DeviceIdentification(SequenceContext context, IExplicitDataObjectCommunicationServer explicitComm, int numberOfOpenConnections, OpenRequestParameters parameters)
        {
            SequenceFunction sequenceFunction = Sequence_DeviceIdentification_Proxy;
            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext",
                    "Sequence execution is already finished and SequenceContext object is " +
                    "disposed. Re-create the SequenceContext object or set it to null to start" +
                    " sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            CoRoutine.ExecuteSequence(context, new object[] { explicitComm, numberOfOpenConnections, parameters });
        }

        #endregion Sequence_DeviceIdentification

        #region DeviceDataChanged
        #region Sequence_IsDeviceDataChanged
        /// <summary>
        /// Reports whether device data differs from the last upload or download: not connected
        /// gives OfflineNoDeviceDataAvailable without touching the device, and when connected it
        /// reads all ST_REVs and compares them through IsDeviceDataChangedInternal.
        /// </summary>
        private void Sequence_IsDeviceDataChanged_Impl(SequenceContext context)
        {
            DeviceModelStaticMainPortBase.EDeviceDataState edds = default(DeviceModelStaticMainPortBase.EDeviceDataState);
            object[] args = default(object[]);
            object[] results = default(object[]);
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            // Restores results, args and edds in reverse push order; only position 1 is a valid
            // resume point.
            if (context.ExecutionPosition != 0)
            {
                results = (object[])context.PopObject();
                args = (object[])context.PopObject();
                edds = (DeviceModelStaticMainPortBase.EDeviceDataState)context.PopObject();

            }

            if (context.ExecutionPosition > 1)
                throw new ExecutionFinishedException();

            if (context.ExecutionPosition == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    Debugger.Break();

                // Only a Connected state triggers a device read; any other state finishes at once
                // with the offline result.
                if (Dataset.CommunicationInformation.ConnectionState.Value ==
                   EConnectionState.Connected)
                {

                    // Reads the ST_REV values into the online model through a child sequence
                    // before the comparison in the next step.
                    Sequence_ReadAllSTREVs(context.NewChild());
                    context.Yield();

                    if (context.WaitForResponse(1))
                    {
                        context.PushObject(edds);
                        context.PushObject(args);
                        context.PushObject(results);
                        return;
                    }
                    context.BreakAfterYield = true;
                }
                else
                {
                    // The result code is Success even when no data is available; callers learn the
                    // state only from the payload.
                    results = new object[]{ DeviceModelStaticMainPortBase.EDeviceDataState.OfflineNoDeviceDataAvailable};
                    context.SetSequenceResult(CoDIAException.Success, results);
                    context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                    return;
                }
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                Debugger.Break();

            // Checks the child read's outcome; a failed read is reported as no data available,
            // again with a Success code.
            if (context.ExecutionResult.IsSuccessful())
            {
                // Builds a fresh table pairing each online ST_REV with its stored offline
                // counterpart and passes it to the base comparison.
                edds = IsDeviceDataChangedInternal(Get_ST_REV_Table());
                args = new object[] { edds };
                context.SetSequenceResult(CoDIAException.Success, args);
            }
            else
            {
                results = new object[] { DeviceModelStaticMainPortBase.EDeviceDataState.OfflineNoDeviceDataAvailable };
                context.SetSequenceResult(CoDIAException.Success, results);
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_IsDeviceDataChanged_Proxy(SequenceContext context)
        {
            Sequence_IsDeviceDataChanged_Impl(context);
        }

        protected override void Sequence_IsDeviceDataChanged(SequenceContext context)
        {
            SequenceFunction sequenceFunction = Sequence_IsDeviceDataChanged_Proxy;
            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext",
                    "Sequence execution is already finished and SequenceContext object is " +
                    "disposed. Re-create the SequenceContext object or set it to null to start" +
                    " sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        #endregion

        /// <summary>
        /// Pairs each online block's ST_REV object (key) with the offline dataset's stored ST_REV
        /// from the last upload or download (value). It covers the resource block, the IO
        /// transducer block and the 16 ADM blocks, which gives 18 entries; function blocks are not
        /// included.
        /// </summary>
        public Dictionary<U16DataObject,U16DataObject> Get_ST_REV_Table()
        {
            Dictionary<U16DataObject, U16DataObject> stRevTable = new Dictionary<U16DataObject, U16DataObject>();

            // Keys are the data objects themselves, so the table can be reused as the list of
            // objects to read.
            stRevTable.Add(OnlineDeviceModel.ResourceBlock.ST_REV, Dataset.ResourceBlock.Last_UpDownload_ST_REV);
            stRevTable.Add(OnlineDeviceModel.TransducerBlockIO.ST_REV, Dataset.TransducerBlockIO.Last_UpDownload_ST_REV);
            // The fixed count of 16 must not exceed the length of TransducerBlockAdm in either
            // model, or indexing throws.
            for (int tbCounter = 0;
                 tbCounter < 16; tbCounter++)
                  stRevTable.Add(OnlineDeviceModel.TransducerBlockAdm[tbCounter].ST_REV, Dataset.TransducerBlockAdm[tbCounter].Last_UpDownload_ST_REV);

            return stRevTable;
        }

        #region Sequence_ReadAllSTREVs
        /// <summary>
        /// Reads every ST_REV key from Get_ST_REV_Table in one multi-object request and asserts the
        /// response type; it has a single resume position.
        /// </summary>
        private void Sequence_ReadAllSTREVs_Impl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            Dictionary<U16DataObject, U16DataObject> stRevTable = default(Dictionary<U16DataObject, U16DataObject>);
            U16DataObject[] keys = default(U16DataObject[]);
            // The table and key array are restored on resume even though only the response check
            // follows; keys was pushed last, so it is popped first.
            if (context.ExecutionPosition != 0)
            {
                keys = (U16DataObject[])context.PopObject();
                stRevTable = (Dictionary<U16DataObject, U16DataObject>)context.PopObject();
            }

            if (context.ExecutionPosition > 1)
                throw new ExecutionFinishedException();

            if (context.ExecutionPosition == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    Debugger.Break();

                // The key array fixes the objects passed to the read request;
                // Dictionary.Keys.CopyTo fills it in the dictionary's enumeration order.
                stRevTable = Get_ST_REV_Table();
                // Sized from the table count, which is 18 with the fixed ADM count.
                keys = new U16DataObject[stRevTable.Count];
                stRevTable.Keys.CopyTo(keys, 0);

                // read multiple data objects request
                ExplicitDataObjectCommunicationServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, keys);
                // On the asynchronous path the table and keys are saved for the resume at position
                // 1.
                context.Yield();

                if (context.WaitForResponse(1))
                {
                    context.PushObject(stRevTable);
                    context.PushObject(keys);
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                Debugger.Break();
            // Verifies that the child produced a ReadMultipleDataObjectsResponse; the state is set
            // to Finished afterwards.
            DbC.AssertResponseType(this, context, typeof(PrireLin.Frameworks.DataObjects.Communication.ExplicitDataObjectCommunicationClientData.ReadMultipleDataObjectsResponse));
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_ReadAllSTREVs_Proxy(SequenceContext context)
        {
            Sequence_ReadAllSTREVs_Impl(context);
        }

        public void Sequence_ReadAllSTREVs(SequenceContext context)
        {
            SequenceFunction sequenceFunction = Sequence_ReadAllSTREVs_Proxy;
            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext",
                    "Sequence execution is already finished and SequenceContext object is " +
                    "disposed. Re-create the SequenceContext object or set it to null to start" +
                    " sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            CoRoutine.ExecuteSequence(context, new object[0]);
        }

        #endregion
        #endregion DeviceDataChanged

        #region Sequence_UpDownloadSuccessful

        /// <summary>
        /// After a successful upload or download, re-reads all ST_REVs from the device, copies each
        /// online value into its offline counterpart and records the session's serial number. A
        /// later IsDeviceDataChanged then compares against these stored values.
        /// </summary>
        private void Sequence_UpDownloadSuccessful_Impl(SequenceContext context, SystemOnlineSession session)
        {
            KeyValuePair<U16DataObject, U16DataObject> couple = default(KeyValuePair<U16DataObject, U16DataObject>);
            Dictionary<U16DataObject, U16DataObject>.Enumerator enumerator = default(Dictionary<U16DataObject, U16DataObject>.Enumerator);
            if (context.ExecutionPosition < 0)
                throw new ExecutionNotStartedException();

            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            if (context.ExecutionPosition != 0)
            {
                enumerator = (Dictionary<U16DataObject, U16DataObject>.Enumerator)context.PopObject();
                couple = (KeyValuePair<U16DataObject, U16DataObject>)context.PopObject();

            }

            if (context.ExecutionPosition > 1)
                throw new ExecutionFinishedException();

            if (context.ExecutionPosition == 0)
            {
                if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                    Debugger.Break();

                // Reads the current counters first so the stored offline values match what the
                // device holds after the transfer.
                Sequence_ReadAllSTREVs(context.NewChild());

                context.Yield();

                if (context.WaitForResponse(1))
                {
                    context.PushObject(couple);
                    context.PushObject(enumerator);
                    context.SequenceParameters[0] = session;
                    return;
                }
                context.BreakAfterYield = true;
            }

            if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                Debugger.Break();

            // A failed read leaves the stored counters and serial untouched, so the next change
            // check compares against the previous transfer.
            if (context.ExecutionResult.IsSuccessful())
            {
                foreach (KeyValuePair<U16DataObject, U16DataObject> curCouple in Get_ST_REV_Table())
                {
                    couple = curCouple;
                    // KeyValuePair is a struct, but its Value is a reference to the offline data
                    // object, so this assignment updates the dataset itself.
                    couple.Value.Value = couple.Key.Value;
                }
                // The serial number comes from the session's resource block, not from the online
                // model, so the session must already hold the value it read.
                Dataset.OnlineOfflineDatasetSync.LastUpDownloadSerial.Value = session.ResourceBlock.FFResourceBlockParameters.SERIAL_NUMBER.Value;

            }
            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        [SequenceImplementationFound]
        private void Sequence_UpDownloadSuccessful_Proxy(SequenceContext context)
        {
            object[] sequenceParameters = context.SequenceParameters;
            Sequence_UpDownloadSuccessful_Impl(context, (SystemOnlineSession)sequenceParameters[0]);
        }

        /// <summary>
        /// The session travels as the only sequence parameter, slot 0, and is rewritten there
        /// before suspension so the proxy can pass it back on resume.
        /// </summary>
        public void Sequence_UpDownloadSuccessful(SequenceContext context, SystemOnlineSession session)
        {
            SequenceFunction sequenceFunction = Sequence_UpDownloadSuccessful_Proxy;
            if (context == null)
                context = new SequenceContext();

            if (context.IsDisposed())
                throw new ObjectDisposedException("SequenceContext",
                    "Sequence execution is already finished and SequenceContext object is " +
                    "disposed. Re-create the SequenceContext object or set it to null to start" +
                    " sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            CoRoutine.ExecuteSequence(context, new object[] { session });
        }

        #endregion

        
        /// <summary>
        /// Copies the addressing context that Sequence_ActivateOnlineServices wrote on the online
        /// model into the given offline model, so offline objects resolve the same indices. It
        /// reads those context entries, so it needs that activation to have run first.
        /// </summary>
        public void SetOfflineSessionContext(SystemOfflineDeviceModel session)
        {
            // The online model is the source of every value copied here; the given offline model
            // is only written.
            SystemOnlineDeviceModel dataset = OnlineDeviceModel;
            session.ResourceBlock.SetContext("FFBlockIndexOffset",
                dataset.ResourceBlock.Context["FFBlockIndexOffset"]);
            session.TransducerBlockIO.SetContext("FFBlockIndexOffset",
                dataset.TransducerBlockIO.Context["FFBlockIndexOffset"]);
            // The loop bound comes from the online model, so the offline model needs at least as
            // many ADM blocks.
            for (int tbCounter = 0; tbCounter < dataset.TransducerBlockAdm.Length; tbCounter++)
            {
                session.TransducerBlockAdm[tbCounter].SetContext("FFBlockIndexOffset",
                    dataset.TransducerBlockAdm[tbCounter].Context["FFBlockIndexOffset"]);
                session.TransducerBlockAdm[tbCounter].SetContext("FFIndex",
                    dataset.TransducerBlockAdm[tbCounter].Context["FFIndex"]);
                // Segment indices are copied one to one for every segment the online block has.
                for (int segmentCounter = 0;
                         segmentCounter < dataset.TransducerBlockAdm[tbCounter].Segment.Length;
                         segmentCounter++)
                {
                    session.TransducerBlockAdm[tbCounter].Segment[segmentCounter].SetContext("FFIndex",
                        dataset.TransducerBlockAdm[tbCounter].Segment[segmentCounter].Context["FFIndex"]);
                    
                    // Each configured dynamic parameter gets the same FFIndex as its online
                    // counterpart, which is the shared per-segment value assigned during
                    // activation.
                    for (int fdCounter = 0;
                         fdCounter <  dataset.TransducerBlockAdm[tbCounter].Segment[segmentCounter].FDConfigured.Length;
                         fdCounter++)
                      session.TransducerBlockAdm[tbCounter].Segment[segmentCounter].FDConfigured[fdCounter].SetContext("FFIndex", dataset.TransducerBlockAdm[tbCounter].Segment[segmentCounter].FDConfigured[fdCounter].Context["FFIndex"]);
                }
                
            }
        }

        #endregion ServiceConnections
    }
}
