/*
 * Device application module main port for a device model whose online type is
 * SystemOnlineDeviceModel. Its attributes list the services the module needs, and connect and
 * disconnect indications are forwarded to the UI mode manager. When persistence is set, the port
 * fills the dataset's help file name and product code, and older persisted data is loaded through
 * Adm1PersistenceLoader. Activating online services sets up a module timer and activates the UI
 * mode on the four segment enable flags, then starts the retrigger before running the base
 * activation. Deactivation stops the retrigger and deactivates the UI mode before the base
 * deactivation runs.
 */
using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;
using BrinoLin.Services.Application.UserInteraction.MessagingService;
using PrireLin.Services.Application.Licensing.LicensingService;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Services.Application.StartStopServerService;
using Briririx.Services.Application.SnapshotLocationService;
using Briririx.Adm.DeviceModel.Container.DmaSystem;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Adm.DeviceModel.Persistence;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Each attribute pairs a service name with the interface the module uses under it;
    /// FunctionManager, Licensing and Communication each appear with two interfaces, and
    /// SnapshotLocation is the only one marked optional.
    /// </summary>
    [RequiredService("FunctionManager", typeof(IBaseSubscriptionServer))]
    [RequiredService("FunctionManager", typeof(IFunctionExecutionServer))]
    [DynamicRequiredService("Communication", typeof(IDeviceParameterMonitoringServer))]
    [DynamicRequiredService("ParametersAdapter", typeof(IStartStopServerServer))]
    [RequiredService("Licensing", typeof(ILicensingServer))]
    [RequiredService("Licensing", typeof(IBaseSubscriptionServer))]
    [OptionallyRequiredService("SnapshotLocation", typeof(ISnapshotLocationServer))]
    [RequiredService("HostData", typeof(IBaseSubscriptionServer))]
    [RequiredService("Messaging", typeof(IMessagingServer))]
    [DynamicRequiredService("Communication", typeof(IDeviceModelCommunicationServer))]
    public class StaticMainPort : StaticMainPortBase
    {
        #region Constructors / Disposal

        /// <summary>
        /// The online model type given to the base is what the OnlineDeviceModel property below
        /// casts back to.
        /// </summary>
        public StaticMainPort()
            : base(typeof(SystemOnlineDeviceModel))
        {
            // Both indications are forwarded to the UI mode manager by the handlers below.
            ConnectedIndication += new EventHandler(StaticMainPort_ConnectedIndication);
            DisconnectedIndication += new EventHandler(StaticMainPort_DisconnectedIndication);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The as-casts return null when the base holds an object of another type, and the members
        /// using them would then fail on dereference.
        /// </summary>
        public SystemOfflineDeviceModel Dataset { get { return (base.Dataset as SystemOfflineDeviceModel); } }
        public SystemOnlineDeviceModel OnlineDeviceModel { get { return (base.OnlineDeviceModel as SystemOnlineDeviceModel); } }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a new single-entry list on each read, holding the same product code that
        /// OnPersistenceSet and activation write into the dataset.
        /// </summary>
        public override ArrayList RequiredProductCodes
        {
            get
            {
                return (new ArrayList(new string[] { "HD2-DM-A" }));
            }

        }

        /// <summary>
        /// Runs the base handling first and then overwrites the dataset defaults named below.
        /// </summary>
        public override void OnPersistenceSet()
        {
            base.OnPersistenceSet();

            // dataset specific default initialization
            Dataset.EnvironmentInformation.HelpFileName.Value = new LocalizedStringValue("Briririx.Adm.DeviceModel", "ManualFileName", "ba752952-fa39-44a1-8efa-fe5771fa703c", "tdoct0919_eng.pdf", "Name of the manual file", new object[0]);
            // preset the product code and its default
            Dataset.DeviceIdentification.PRODUCT_CODE.CreateInstanceAttribute("Default");
            // The instance-level Default attribute is created before its default value is set, and
            // the current value is then set to the same code.
            Dataset.DeviceIdentification.PRODUCT_CODE.DefaultValue = new StringValue("HD2-DM-A");
            Dataset.DeviceIdentification.PRODUCT_CODE.Value = "HD2-DM-A";
        }

        /// <summary>
        /// Fails the DbC check when the online model has no UI mode manager; otherwise the manager
        /// is told about the connection.
        /// </summary>
        void StaticMainPort_ConnectedIndication(object sender, EventArgs e)
        {
            DbC.RequireMemberNotNull(this, OnlineDeviceModel.UIMode.UIModeManager);
            OnlineDeviceModel.UIMode.UIModeManager.ConnectedIndication();
        }

        /// <summary>
        /// Same check as on connect, then the manager is told about the disconnection.
        /// </summary>
        void StaticMainPort_DisconnectedIndication(object sender, EventArgs e)
        {
            DbC.RequireMemberNotNull(this, OnlineDeviceModel.UIMode.UIModeManager);
            OnlineDeviceModel.UIMode.UIModeManager.DisconnectedIndication();
        }

        /// <summary>
        /// Passes the raw bytes, the dataset and the base resource manager to the ADM1 loader,
        /// which fills the dataset from them.
        /// </summary>
        protected override void LoadPreCoDIAPersistence(byte[] data, int encodingVersion, int encodingFormat)
        {
            Adm1PersistenceLoader.SetPersistentDataFromADM1(Dataset, data, base.ResourceManager);
        }
        /// <summary>
        /// The sequence has no parameters, so the proxy only forwards the context to the
        /// implementation.
        /// </summary>
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
        private void Sequence_ActivateOnlineServices_Proxy_D262AC4A(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_ActivateOnlineServices_Impl_D262AC4A(context);
        }
        /// <summary>
        /// Resumable step function: position 0 runs the body and starts the base activation, and
        /// position 1 runs after the base has finished. The two locals survive the yield by being
        /// pushed onto the context and popped on resume.
        /// </summary>
        private void Sequence_ActivateOnlineServices_Impl_D262AC4A(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Active;
            PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer moduleTimer = default(PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer);
            PrireLin.Frameworks.DataObjects.BooleanDataObject[] segmentEnableFlags = default(PrireLin.Frameworks.DataObjects.BooleanDataObject[]);
            // Pops in reverse push order: segmentEnableFlags was pushed last, so it comes off
            // first, then moduleTimer.
            if ((context.ExecutionPosition != 0))
            {
                segmentEnableFlags = ((PrireLin.Frameworks.DataObjects.BooleanDataObject[])(context.PopObject()));
                moduleTimer = ((PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer)(context.PopObject()));
            }
            if ((context.ExecutionPosition != 1))
            {
                if ((context.ExecutionPosition > 1))
                {
                    throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
                }
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                // Start body
                // (the UI mode's timer in the online domain: its retrigger delays run while the
                // device model is online, and a port's deactivation waits until no co-routine of
                // the module's domain runs)
                moduleTimer = new PrireLin.Services.Implementation.Infrastructure.ModuleTimerService.ModuleTimerServer(OnlineSequenceDomain, OnlineSequenceDomain,
                    new PrireLin.Services.Implementation.Infrastructure.ModuleTimerService.ModuleTimerClient(), ApplicationTimer);
                // The product code is set again at activation, the same way as in
                // OnPersistenceSet.
                Dataset.DeviceIdentification.PRODUCT_CODE.CreateInstanceAttribute("Default");
                Dataset.DeviceIdentification.PRODUCT_CODE.DefaultValue = new StringValue("HD2-DM-A");
            	Dataset.DeviceIdentification.PRODUCT_CODE.Value = "HD2-DM-A";
                UIModeOnlineContainer uIMode = OnlineDeviceModel.UIMode;
                // Takes exactly four segments, which matches the four-entry Segment array declared
                // by SystemOnlineDeviceModel.
                segmentEnableFlags = new PrireLin.Frameworks.DataObjects.BooleanDataObject[4] { OnlineDeviceModel.Segment[0].General.C_H1_ENABLE, OnlineDeviceModel.Segment[1].General.C_H1_ENABLE, OnlineDeviceModel.Segment[2].General.C_H1_ENABLE, OnlineDeviceModel.Segment[3].General.C_H1_ENABLE };
                // (the explicit communication is set once the services are active: the UI mode manager
                // writes through the sessions' one, which goes to it then)
                uIMode.Activate(segmentEnableFlags, OnlineDeviceModel.General.FixedSegment, OnlineSequenceDomain, SessionExplicitDataObjectCommunicationServer, moduleTimer);
                // Reads the retrigger time from the UIMode.RetriggerTime config attribute and uses
                // 60 when it is absent.
                OnlineDeviceModel.UIMode.UIModeManager.RetriggerTimeInSec = GetOptionalInt32ConfigAttribute("UIMode.RetriggerTime", 60);
                // The retrigger runs on its own new context in the online domain, not as a child
                // of this sequence, so this sequence does not wait for it.
                OnlineDeviceModel.UIMode.UIModeManager.RetriggerUIMode(new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext(OnlineSequenceDomain));
                // End body
            	base.Sequence_ActivateOnlineServices(context.NewChild());
                // The base activation was started on a child context, so the yield waits for it to
                // complete.
                context.Yield();
                if (context.WaitForResponse(1))
                {
                    // moduleTimer is pushed before segmentEnableFlags, which is why the resume
                    // path pops segmentEnableFlags first.
                    context.PushObject(moduleTimer);
                    context.PushObject(segmentEnableFlags);
                    return;
                }
                // Without a wait the method falls through to the finish step in the same call.
                context.BreakAfterYield = true;
            }
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            // Reached only after the base activation has completed, which marks the whole
            // activation as finished.
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
            return;
        }
        /// <summary>
        /// Sets up the activation co-routine: a null context is replaced, a disposed one raises
        /// ObjectDisposedException, and the sequence runs with an empty parameter array.
        /// </summary>
        protected override void Sequence_ActivateOnlineServices(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_ActivateOnlineServices_Proxy_D262AC4A);
            if ((context == null))
            {
                context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            }
            if (context.IsDisposed())
            {
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] sequenceParameters = new object[] { };
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, sequenceParameters);
        }
        /// <summary>
        /// Same setup as activation, bound to the deactivation proxy.
        /// </summary>
        protected override void Sequence_DeactivateOnlineServices(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_DeactivateOnlineServices_Proxy_A04B9B33);
            if ((context == null))
            {
                context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();
            }
            if (context.IsDisposed())
            {
                throw new System.ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            }
            context.ContextInformation.SequenceFunction = sequenceFunction;
            object[] sequenceParameters = new object[] { };
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, sequenceParameters);
        }
        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound()]
        private void Sequence_DeactivateOnlineServices_Proxy_A04B9B33(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_DeactivateOnlineServices_Impl_A04B9B33(context);
        }
        /// <summary>
        /// Mirrors activation in reverse order: the UI mode is stopped and deactivated first, then
        /// the base deactivation runs on a child context and is waited for.
        /// </summary>
        private void Sequence_DeactivateOnlineServices_Impl_A04B9B33(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            if (context.ExecutionPosition < 0)
            {
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();
            }
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Active;
            if ((context.ExecutionPosition != 1))
            {
                if ((context.ExecutionPosition > 1))
                {
                    throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();
                }
                if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
                // Start body
                OnlineDeviceModel.UIMode.UIModeManager.StopRetrigger();
                OnlineDeviceModel.UIMode.Deactivate();
                // End body
            	base.Sequence_DeactivateOnlineServices(context.NewChild());
                context.Yield();
                // When a wait is needed the method returns and resumes at position 1; otherwise it
                // falls through to the finish step at once.
                if (context.WaitForResponse(1)) { return; }
                context.BreakAfterYield = true;
            }
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();
            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;
            return;
        }
        #endregion
    }
}
