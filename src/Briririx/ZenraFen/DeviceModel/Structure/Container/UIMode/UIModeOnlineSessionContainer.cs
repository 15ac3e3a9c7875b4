using System;
using System.Collections;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using Briririx.Adm.DeviceModel;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.UIMode
{
    /// <summary>
    /// Session class.
    /// </summary>
    public class UIModeOnlineSessionContainer : DataObjectContainerBase, IUIModeOnlineSessionContainer
    {
        #region Fields (for session relevant data only!)

        /// <summary>
        /// UIMode Manager Session
        /// </summary>
        private UIModeManagerSession uiModeManager = null;
        /// <summary>
        /// Explicit main port ADM communication server.
        /// </summary>
        private AdmEthernetDirectCommunicationServer explicitMainPortADMCommServer;

        /// <summary>
        /// Module timer service server.
        /// </summary>
        private IModuleTimerServer timerServer;
        /// <summary>
        /// Session domain.
        /// </summary>
        private string sequenceDomain;

        #endregion

        #region Commands

        /// <summary>
        /// Command to select a segment.
        /// The requested segment is communicated in the property <c>SelectedSegment</c>.
        /// </summary>
        [DAWritable(FreezeSessionBeforeWrite=false)]
        [NoConstraints]
        public CommandDataObject SelectSegment;

        /// <summary>
        /// The selected segment.
        /// This value is modified by ZENRAFEN runtime only!
        /// A manual change can result in loss of data.
        /// </summary>
        [FireEventOnEveryWriteAccess]
        [ConstantEnumerationDefault((int)SegmentEnum.None)]
        [NoConstraints]
        public GenericNonExtendableEnumerationDataObject<SegmentEnum> SelectedSegment;


        /// <summary>
        /// The Lock value.
        /// This value is modified by ZENRAFEN runtime only!
        /// A manual change can result in loss of data.
        /// </summary>
        [NoConstraints]
        public BooleanDataObject Locked;

        /// <summary>
        /// The IsLockOwner value.
        /// This value is modified by ZENRAFEN runtime only!
        /// A manual change can result in loss of data.
        /// </summary>
        [NoConstraints]
        public BooleanDataObject IsLockOwner;

        /// <summary>
        /// The Segment ID value.
        /// This value is modified by ZENRAFEN runtime only!
        /// A manual change can result in loss of data.
        /// </summary>
        [ConstantU8Default(0), NoConstraints]
        public U8DataObject SegmentId;
        /// <summary>
        /// The UIModeManagerEnable value.
        /// This value is modified by ZENRAFEN runtime only!
        /// A manual change have no persistent effect.
        /// </summary>
        [NoConstraints]
        public BooleanDataObject Enabled;
        /// <summary>
        /// The CommLocked value.
        /// This value is modified by ZENRAFEN runtime only!
        /// A manual change can result in loss of data.
        /// </summary>
        [NoConstraints]
        public BooleanDataObject CommLocked;
        /// <summary>
        /// The IsCommLockOwner value.
        /// This value is modified by ZENRAFEN runtime only!
        /// A manual change can result in loss of data.
        /// </summary>
        [NoConstraints]
        public BooleanDataObject IsCommLockOwner;

        #region UI Mode Trigger Command
        /// <summary>
        /// Trigger command value
        /// </summary>
        [DeviceParameter, ConstantContextEntry("IgnoreImplicitCommunication", true)]
        public UIModeTriggerCommandRecordDataObject C_UI_MODE;
        #endregion UI Mode Trigger Command

        #endregion COMMANDS

        #region ExplicitCommands
        /// <summary>
        /// Explicit DeviceModel Command to request the communication.
        /// </summary>
        [NoConstraints]
        internal DeviceModelCommandDataObject DeviceModelRequestCommunication_Internal;

        /// <summary>
        /// Explicit DeviceModel Command to release the communication.
        /// </summary>
        [NoConstraints]
        internal DeviceModelCommandDataObject DeviceModelReleaseCommunication_Internal;
        #endregion ExplicitCommands

        #region IUIModeOnlineSessionContainer Members

        /// <summary>
        /// Sets the <see cref="AdmEthernetDirectCommunicationServer">ADM Ethernet explicit communication server.</see>
        /// </summary>
        /// <param name="comSvr">the ADM Ethernet explicit communication server.</param>
        public void SetAdmEthernetDirectCommunicationServer(AdmEthernetDirectCommunicationServer comSvr)
        {
            // Activate requires this server, so it must be set first.
            DbC.RequireParameterNotNull(this, comSvr);
            this.explicitMainPortADMCommServer = comSvr;
        }

        /// <summary>
        /// Activates the ui mode container.
        /// </summary>
        public void Activate()
        {
            // Initialize must have run already, so that timerServer and sequenceDomain are set; a
            // new manager replaces any earlier one without releasing it.
            DbC.RequireMemberNotNull(this, this.explicitMainPortADMCommServer);
            this.uiModeManager = new UIModeManagerSession(
                this,
                this.timerServer,
                this.explicitMainPortADMCommServer,
                this.sequenceDomain);
        }

        /// <summary>
        /// Deactivate the ui mode container.
        /// </summary>
        public void Deactivate()
        {
            // Throws if Activate has not run, because uiModeManager is then still null.
            this.uiModeManager.Release();
        }

        /// <summary>
        /// Gets the selected segment data object..
        /// </summary>
        /// <value>The selected segment data object.</value>
        public GenericNonExtendableEnumerationDataObject<SegmentEnum> SelectedSegment_
        {
            get {return this.SelectedSegment;}
        }

        public BooleanDataObject IsLockOwner_
        {
            get {return this.IsLockOwner;}
        }

        public BooleanDataObject Locked_
        {
            get {return this.Locked;}
        }

        public U8DataObject SegmentId_
        {
            get {return this.SegmentId;}
        }

        public BooleanDataObject Enabled_
        {
            get
            {
                return this.Enabled;
            }
        }

        #endregion

        #region DataObjectContainerBase Members

        /// <summary>
        /// initData must contain "SequenceDomain" as a string and "ModuleTimerServer" as an
        /// IModuleTimerServer. A wrong type becomes null through "as" and then fails the contract
        /// check.
        /// </summary>
        public override void Initialize(IDictionary initData)
        {
            base.Initialize(initData);
            this.sequenceDomain = initData["SequenceDomain"] as string;
            this.timerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
            // Both values are needed later by Activate when it builds the manager.
            DbC.RequireMemberNotNull( this, this.sequenceDomain, this.timerServer );
        }

        #endregion

        #region IUIModeOnlineSessionContainer Members

        /// <summary>
        /// Sequence body: delegates to the manager in a child context. The child's result becomes
        /// this sequence's result through Yield.
        /// </summary>
        [Sequence()]
        private void Sequence_RequestDirectCommunication_Impl(SequenceContext context, SegmentEnum desiredSegment, bool uiModeRequired, bool lockrequired, int timeout)
        {
            this.uiModeManager.Sequence_RequestDirectCommunication(context.NewChild(), desiredSegment, uiModeRequired, lockrequired, timeout);
            context.Yield();
        }

        /// <summary>
        /// A null context starts a new sequence, and a disposed context throws. Parameters are
        /// boxed in the order segment, uiModeRequired, lockrequired, timeout.
        /// </summary>
        public void Sequence_RequestDirectCommunication(SequenceContext context, SegmentEnum desiredSegment, bool uiModeRequired, bool lockrequired, int timeout)
        {
            SequenceFunction newFunction = new SequenceFunction(Sequence_RequestDirectCommunication_Proxy);
			if(context==null)
				context = new SequenceContext();
			if(context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = newFunction;
			CoRoutine.ExecuteSequence(context, desiredSegment, uiModeRequired, lockrequired, timeout); 
        }
        [SequenceImplementationFound]
        private void Sequence_RequestDirectCommunication_Proxy(SequenceContext context)
        {
            Object[] param = context.SequenceParameters;
            // The casts unbox in the same order as ExecuteSequence; reordering the parameters
            // there would break these casts.
            Sequence_RequestDirectCommunication_Impl( context, (SegmentEnum)param[0], (bool)param[1], (bool)param[2], (int)param[3]);        
        }

        /// <summary>
        /// Sequence body: releases the connection through the manager. Activate must have run
        /// first.
        /// </summary>
        [Sequence()]
        private void Sequence_ReleaseDirectCommunication_Impl(SequenceContext context)
        {
            this.uiModeManager.Sequence_ReleaseDirectCommunication(context.NewChild());
            context.Yield();
        }
        /// <summary>
        /// Same entry pattern as the request: a null context starts a new sequence, and a disposed
        /// context throws.
        /// </summary>
        public void Sequence_ReleaseDirectCommunication(SequenceContext context)
        {
            SequenceFunction newFunction = new SequenceFunction(Sequence_ReleaseDirectCommunication_Proxy);
			if(context==null)
				context = new SequenceContext();
			if(context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = newFunction;
			CoRoutine.ExecuteSequence(context); 
        }
        [SequenceImplementationFound]
        private void Sequence_ReleaseDirectCommunication_Proxy(SequenceContext context)
        {
            // This sequence takes no parameters; the array is read but unused.
            Object[] param = context.SequenceParameters;
            Sequence_ReleaseDirectCommunication_Impl( context );        
        }

        #endregion
    }
}
