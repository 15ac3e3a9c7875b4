/*
 * Holds per-session UI state for segment selection and locking, and forwards two coroutine
 * sequences, request and release of direct communication, to a UIModeManagerSession. Initialize
 * stores the timer server and session manager, Activate builds the manager from them, and
 * Deactivate releases it. Calls therefore go Initialize, Activate, any sequence, then Deactivate.
 * Each public sequence method stores a proxy in the SequenceContext and hands it to CoRoutine. The
 * proxy unpacks the stored arguments, and the Impl steps through execution positions, starting a
 * child sequence on the manager and possibly suspending.
 */
using System;
using System.Collections;
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;

namespace Briririx.Adm.DeviceModel.Container.DmaSystem
{
    #region Container definition
    [SessionOnlyContainer()]
    public class UIModeOnlineSessionContainer : DataObjectContainerBase, IUIModeOnlineSessionContainer
    {
        /// <summary>
        /// Created in Activate and released in Deactivate. Deactivate or either sequence body
        /// reaching position 0 before Activate dereferences null and throws NullReferenceException.
        /// </summary>
        private UIModeManagerSession uiModeManager;
        /// <summary>
        /// Filled only by Initialize, and passed on to UIModeManagerSession in Activate along with
        /// sessionManager.
        /// </summary>
        private IModuleTimerServer timerServer;
        private IDatasetSessionManager sessionManager;

        #region General
        /// <summary>
        /// Activates this instance.
        /// </summary>
        public void Activate()
        {
            // Passes the fields set by Initialize; if Initialize did not run or its entries were
            // absent, nulls are handed to the manager. A second Activate replaces the reference,
            // and Release is called only from Deactivate.
            uiModeManager = new UIModeManagerSession(this, sessionManager, timerServer);
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        public void Deactivate()
        {
            // Releases the manager created by Activate; the field keeps its reference afterwards.
            uiModeManager.Release();
        }

        /// <summary>
        /// Initialize an a <paramref name="initData"/>. The initialization data
        /// will depend on the type of data that will be connected to this
        /// instance. Examples for initialization data are registration naming
        /// data for the object reference service and dataset managers for
        /// session containers.
        /// </summary>
        public override void Initialize(IDictionary initData)
        {
            base.Initialize(initData);
            // The as casts give null for absent or differently typed entries, and neither value is
            // checked here.
            this.timerServer = initData["ModuleTimerServer"] as IModuleTimerServer;
            this.sessionManager = initData["SessionManager"] as IDatasetSessionManager;
        }
        #endregion

        #region Sequence definition "RequestDirectCommunication"
        #region Private sequence implementation
        /// <summary>
        /// Resumable body of RequestDirectCommunication, driven by ExecutionPosition. Position 0
        /// starts the child request and may suspend, position 1 marks the sequence finished, and
        /// any other position throws ExecutionFinishedException.
        /// </summary>
        private void Sequence_RequestDirectCommunication_Impl_D2FE5922(SequenceContext context, SegmentEnum desiredSegment, bool uiModeRequired, bool lockrequired, int timeout)
        {
            #region User is allowed to add sequence initialization here
            #endregion
            // A negative position means the coroutine machinery has not started this context, so
            // running the body is rejected.
            if (context.ExecutionPosition < 0)
            {
                throw new ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            switch (context.ExecutionPosition)
            {
                case 0:
                    {
                        #region User is allowed to add sequence code for execution position 0 here - initialization of local variables
                        #endregion
                        // Stops in the debugger at this position when the CoRoutine diagnostics
                        // request an automatic break for this context.
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();

                        // The actual request is delegated to the manager as a child of this
                        // context, with the same four arguments.
                        uiModeManager.Sequence_RequestDirectCommunication(context.NewChild(), desiredSegment, uiModeRequired, lockrequired, timeout);
                        context.Yield();
                        // When waiting is needed, the arguments are written back into
                        // SequenceParameters in the order the proxy casts them (SegmentEnum, bool,
                        // bool, int). The method then returns, so a resumed run through the proxy
                        // gets them again. Otherwise it falls straight into position 1 in this
                        // same call.
                        if (context.WaitForResponse(1))
                        {
                            context.SequenceParameters[0] = desiredSegment;
                            context.SequenceParameters[1] = uiModeRequired;
                            context.SequenceParameters[2] = lockrequired;
                            context.SequenceParameters[3] = timeout;
                            return;
                        }
                        // Set only on the no-wait path, just before falling through to position 1.
                        context.BreakAfterYield = true;
                        goto case 1;
                    }
                case 1:
                    {
                        #region User is allowed to add sequence code to this execution position 1 here
                        #endregion
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();

                        // Marking Finished is the last step; no further position follows in this
                        // switch.
                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        #region User is allowed to add sequence de-initialization code here
                        #endregion
                        break;
                    }
                default:
                    {
                        // Positions other than 0 and 1 are rejected.
                        throw new ExecutionFinishedException();
                    }
            }

            #region User is allowed to add sequence de-initialization code here
            #endregion
        }


        /// <summary>
        /// Registered as the SequenceFunction. It casts SequenceParameters[0] to [3] to the Impl's
        /// argument types, so the array must hold those types in that order or the unboxing casts
        /// throw.
        /// </summary>
        [SequenceImplementationFound()]
        private void Sequence_RequestDirectCommunication_Proxy_D2FE5922 (SequenceContext context)
        {
            #region User is allowed to add proxy de-initialization code here
            #endregion
            object[] parameter;
            parameter = context.SequenceParameters;
            Sequence_RequestDirectCommunication_Impl_D2FE5922(context, (SegmentEnum) parameter[0], (bool) parameter[1], (bool) parameter[2], (int) parameter[3]);
            #region User is allowed to add proxy de-initialization code here
            #endregion
        }
        #endregion

        /// <param name="context">
        /// context for execution
        /// </param>
        public void Sequence_RequestDirectCommunication(SequenceContext context, SegmentEnum desiredSegment, bool uiModeRequired, bool lockrequired, int timeout)
        {
            // The proxy, not the Impl, is wrapped, so every execution unpacks the stored
            // parameters before the body runs.
            SequenceFunction function = new SequenceFunction(Sequence_RequestDirectCommunication_Proxy_D2FE5922);

            // A null context starts a fresh sequence. A disposed one is rejected, because its
            // execution has already finished and it cannot be reused.
            if (context == null)
            {
                context = new SequenceContext();
            }
            else
            {
                if (context.IsDisposed())
                {
                    throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
                }
            }

            context.ContextInformation.SequenceFunction = function;
            #region User is allowed to add parameter validation code here
            #endregion
            // The proxy reads the arguments back by index 0 to 3, so this argument order must
            // match its casts.
            CoRoutine.ExecuteSequence(context, desiredSegment, uiModeRequired, lockrequired, timeout);
        }
        #endregion

        #region Sequence definition "ReleaseDirectCommunication"
        #region Private sequence implementation
        /// <summary>
        /// Same two-position pattern as the request sequence, but without arguments. Position 0
        /// starts the manager's release as a child and may suspend, and position 1 finishes.
        /// </summary>
        private void Sequence_ReleaseDirectCommunication_Impl_9256771D(SequenceContext context)
        {
            #region User is allowed to add sequence initialization here
            #endregion
            if (context.ExecutionPosition < 0)
            {
                throw new ExecutionNotStartedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Executing;
            switch (context.ExecutionPosition)
            {
                case 0:
                    {
                        #region User is allowed to add sequence code for execution position 0 here - initialization of local variables
                        #endregion
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();

                        uiModeManager.Sequence_ReleaseDirectCommunication(context.NewChild());
                        context.Yield();
                        // Nothing is saved before suspending, since this sequence takes no
                        // arguments to restore.
                        if (context.WaitForResponse(1)) return;
                        context.BreakAfterYield = true;
                        goto case 1;
                    }
                case 1:
                    {
                        #region User is allowed to add sequence code to this execution position 1 here
                        #endregion
                        if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
                            System.Diagnostics.Debugger.Break();

                        context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
                        #region User is allowed to add sequence de-initialization code here
                        #endregion
                        break;
                    }
                default:
                    {
                        throw new ExecutionFinishedException();
                    }
            }

            #region User is allowed to add sequence de-initialization code here
            #endregion
        }


        [SequenceImplementationFound()]
        private void Sequence_ReleaseDirectCommunication_Proxy_9256771D (SequenceContext context)
        {
            #region User is allowed to add proxy de-initialization code here
            #endregion
            object[] parameter;
            parameter = context.SequenceParameters;
            Sequence_ReleaseDirectCommunication_Impl_9256771D(context);
            #region User is allowed to add proxy de-initialization code here
            #endregion
        }
        #endregion

        /// <param name="context">
        /// context for execution
        /// </param>
        public void Sequence_ReleaseDirectCommunication(SequenceContext context)
        {
            SequenceFunction function = new SequenceFunction(Sequence_ReleaseDirectCommunication_Proxy_9256771D);

            // Null and disposed contexts are handled exactly as in
            // Sequence_RequestDirectCommunication.
            if (context == null)
            {
                context = new SequenceContext();
            }
            else
            {
                if (context.IsDisposed())
                {
                    throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
                }
            }

            context.ContextInformation.SequenceFunction = function;
            #region User is allowed to add parameter validation code here
            #endregion
            CoRoutine.ExecuteSequence(context);
        }
        #endregion


		/// <summary>
		/// Written without freezing the session first (FreezeSessionBeforeWrite = false), as are
		/// the other UI-facing writable objects below.
		/// </summary>
		[DAWritable(FreezeSessionBeforeWrite = false)]
		[NoConstraints()]
		public CommandDataObject SelectSegment;

        /// <summary>
        /// FireEventOnEveryWriteAccess raises the change event on each write, and the initial value
        /// comes from ConstantEnumerationDefault(-1).
        /// </summary>
        [NoConstraints(), FireEventOnEveryWriteAccess()]
        [ConstantEnumerationDefault(-1)]
		public GenericNonExtendableEnumerationDataObject<SegmentEnum> SelectedSegment;

		/// <summary>
		/// Exactly four status containers, each deriving its Status from this container's
		/// SegmentId, Locked and IsLockOwner.
		/// </summary>
		[DataObjectContainerArray(4)]
		public GuiSegmentStatusContainer[] GuiSegmentStatus;

		[NoConstraints()]
		[DAWritable(FreezeSessionBeforeWrite = false)]
		public CommandDataObject GuiCheckOtherModifiedSessions;

		[NoConstraints()]
		[DAWritable(FreezeSessionBeforeWrite = false)]
		public BooleanDataObject UIModeRequired;

		[NoConstraints()]
		[DAWritable(FreezeSessionBeforeWrite = false)]
		public BooleanDataObject EnsureUnmodifiedSessionOnSwitch;

		/// <summary>
		/// Locked, SegmentId and Enabled are bound to session management targets of the same names;
		/// IsLockOwner and RelevantModifiedSessionCount have no such binding.
		/// </summary>
		[SessionManagementBaseTarget("Locked")]
		[NoConstraints()]
		public BooleanDataObject Locked;

		[NoConstraints()]
		public BooleanDataObject IsLockOwner;

		[SessionManagementBaseTarget("SegmentId")]
		[NoConstraints()]
		[FireEventOnEveryWriteAccess()]
		public U8DataObject SegmentId;

		[SessionManagementBaseTarget("Enabled")]
		[NoConstraints()]
		public BooleanDataObject Enabled;

		[NoConstraints()]
		public U32DataObject RelevantModifiedSessionCount;

		/// <summary>
		/// Properties returning the public fields SelectedSegment, IsLockOwner, Locked, SegmentId
		/// and Enabled as they are, through getters only.
		/// </summary>
		public GenericNonExtendableEnumerationDataObject<SegmentEnum> SelectedSegment_
		{
			get { return this.SelectedSegment;}
		}
		public BooleanDataObject IsLockOwner_
		{
			get { return this.IsLockOwner;}
		}
		public BooleanDataObject Locked_
		{
			get { return this.Locked;}
		}
		public U8DataObject SegmentId_
		{
			get { return this.SegmentId;}
		}
		public BooleanDataObject Enabled_
		{
			get { return this.Enabled;}
		}
		#region Inner class definition

		/// <summary>
		/// Status is computed by GuiSegmentStatusRule from ^.SegmentId, ^.Locked, ^.IsLockOwner and
		/// $.Management.D_SEG_STATE, and starts from ConstantEnumerationDefault(-1).
		/// </summary>
		[TreenodeCommContext("Area", "GuiSegmentStatus")]
		public class GuiSegmentStatusContainer: DataObjectContainerBase
		{
			[NoConstraints()]
			[ConstantEnumerationDefault(-1)]
			[Dependency(typeof(GuiSegmentStatusRule), "^.SegmentId", "^.Locked", "^.IsLockOwner", "$.Management.D_SEG_STATE")]
			public GenericNonExtendableEnumerationDataObject<SegmentStatusEnum> Status;

		}
		#endregion

		#region Internally used methods
		#endregion

		#region Internal elements, not part of the interface
		[NoConstraints]
		internal DeviceModelCommandDataObject DeviceModelDesire_Internal;

		/// <summary>
		/// Of the internal commands, only this one is marked DAWritable, and its writability is
		/// tied to IsLockOwner through UIModeLockedRule.
		/// </summary>
		[DAWritable()]
		[NoConstraints()]
		[Dependency(typeof(UIModeLockedRule), "IsLockOwner")]
		internal DeviceModelCommandDataObject DeviceModelUndesire_Internal;

		[NoConstraints()]
		internal DeviceModelCommandDataObject DeviceModelSwitch_Internal;

		[NoConstraints()]
		internal DeviceModelCommandDataObject DeviceModelLock_Internal;

		[NoConstraints()]
		internal DeviceModelCommandDataObject DeviceModelUnlock_Internal;

		[NoConstraints()]
		internal DeviceModelCommandDataObject DeviceModelIncreaseRelevantModifiedSessionCount_Internal;

		[NoConstraints()]
		internal DeviceModelCommandDataObject DeviceModelDecreaseRelevantModifiedSessionCount_Internal;
		#endregion
	}
    #endregion
}
