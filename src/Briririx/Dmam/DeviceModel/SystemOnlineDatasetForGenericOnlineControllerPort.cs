/*
 * Defines the online and offline device models for a single-segment device, the dataset built from
 * the offline model, and a helper that tracks device model lock ownership for direct
 * communication. UIModeManagerSession answers the GUI's check for other modified sessions with
 * immediate success. It also offers two sequences that must be called in pairs:
 * RequestDirectCommunication records the current lock ownership on a stack and takes the lock if
 * asked, and ReleaseDirectCommunication pops that record and gives the lock back only if the
 * matching request acquired it. Each sequence runs through a public entry that registers a proxy,
 * which unpacks the parameters and calls the implementation.
 */
using System;
using System.Collections.Generic;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.DataTypes;
using Briririx.Adm.DeviceModel;
using System.Collections;
using Briririx.Adm.DeviceModel.DataObjects;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Adm.DeviceModel.Container.DmaSegment;

namespace Briririx.Dmam.DeviceModel
{
    public class SystemOnlineDeviceModel : SystemOnlineDeviceModelBase
    {
        [ToplevelContextInformation("AlvatecPort.ComPort")]
        [ConstantStringDefault("USB_VID=10C4_PID=0000_DEVNR=0")]
        [NoConstraints]
        public StringDataObject
            ComPort;

        public UIModeOnlineContainer UIMode;
        [DataObjectContainerArray(1)]
        public SegmentOnlineDeviceModelContainer[] Segment;

        /// <summary>
        /// Both overrides return the same fields, so code working through the base types reaches
        /// the UI mode and the segment array.
        /// </summary>
        public override IUIModeOnlineContainer UIMode_
        {
            get { return UIMode; }
        }

        public override SegmentOnlineDeviceModelContainer[] Segment_
        {
            get
            {
                return Segment;
            }
        }
    }

    public class SystemOfflineDeviceModel : SystemOfflineDeviceModelBase
    {
        [DataObjectContainerArray(1)]
		public SegmentOfflineDeviceModelContainer[] Segment;

		public override SegmentOfflineDeviceModelContainer[] Segment_
		{
			get
			{
				return Segment;
			}
        }
    }

    public class Dataset : PrireLin.Frameworks.BaseModules.DataObjectContainerDatasetBase
    {
        /// <summary>
        /// The dataset is built from a fresh offline model, with 1 passed as the second base
        /// argument.
        /// </summary>
        public Dataset()
            :base(new SystemOfflineDeviceModel(), 1)
        {
        }
    }

    public class UIModeManagerSession
    {
        UIModeOnlineSessionContainer _uiMode;

        public UIModeManagerSession(UIModeOnlineSessionContainer uiMode)
        {
            _uiMode = uiMode;
            // Release removes this handler again; a new delegate for the same method and instance
            // compares equal, so removal there matches this subscription.
            _uiMode.GuiCheckOtherModifiedSessions.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(GuiCheckOtherModifiedSessions_ExecuteCommandEvent);


        }

        public void Release()
        {
            _uiMode.GuiCheckOtherModifiedSessions.ExecuteCommandEvent -= new EventHandler<CommandExecutionEventArgs>(GuiCheckOtherModifiedSessions_ExecuteCommandEvent);
        }

        void GuiCheckOtherModifiedSessions_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // Completes the check with success at once, without inspecting any other session.
            e.Command.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Holds one boxed bool per outstanding request: the IsLockOwner value seen when that
        /// request started. Requests and releases pair up in last-in, first-out order.
        /// </summary>
        Stack commRequestStack = new Stack();

        private void Sequence_RequestDirectCommunication_Impl_ADB8CCA0(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, SegmentEnum desiredSegment, bool uiModeRequired, bool lockRequired, int timeout)
        {
            #region Generated Sequence Code

            // A negative position means the sequence was never started. At position 0 nothing is
            // popped, while any later position pops a stored result and then fails as already
            // finished, so the body runs only from position 0.
            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;

            BrinoLin.Infrastructure.Exceptions.CoDIAException sequenceResult = null;

            if (context.ExecutionPosition == 0)
            {

            } else
                sequenceResult = (BrinoLin.Infrastructure.Exceptions.CoDIAException) context.PopObject();

            if (context.ExecutionPosition > 0)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

            // Breaks into the debugger only when ProcessAtomaticBreak reports a breakpoint for
            // this context.
            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

            #endregion Generated Sequence Code

            sequenceResult = BrinoLin.Infrastructure.Exceptions.CoDIAException.Success;

            // The previous state is pushed even when no lock is required, so every request needs
            // exactly one release.
            commRequestStack.Push(_uiMode.IsLockOwner.Value);

            if (lockRequired)
            {
                if (_uiMode.IsLockOwner.Value == false)
                {
                    // Ownership is set before the lock command starts, and the assertion expects
                    // the command to be finished as soon as StartCommand returns.
                    _uiMode.IsLockOwner.Value = true;
                    _uiMode.DeviceModelLock_Internal.StartCommand();
                    DbC.Assert(this, _uiMode.DeviceModelLock_Internal.State == PrireLin.DataTypes.ECommandState.Finished, "Lock command not finished");
                }
            }

            context.SetSequenceResult(sequenceResult);

            #region Generated Sequence Code

            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;

            #endregion Generated Sequence Code
        }

        #region Generated Sequence Code

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_RequestDirectCommunication_Proxy_ADB8CCA0(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            // Parameters arrive as an object array in the order desiredSegment, uiModeRequired,
            // lockRequired, timeout, matching the ExecuteSequence call in the public entry;
            // changing only one side breaks the casts.
            object[] args = context.SequenceParameters;
            Sequence_RequestDirectCommunication_Impl_ADB8CCA0(context, ((Briririx.Adm.DeviceModel.DataObjects.SegmentEnum)args[0]), ((bool)args[1]), ((bool)args[2]), ((int)args[3]));
        }

        public void Sequence_RequestDirectCommunication(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context, Briririx.Adm.DeviceModel.DataObjects.SegmentEnum desiredSegment, bool uiModeRequired, bool lockRequired, int timeout)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_RequestDirectCommunication_Proxy_ADB8CCA0);

            // A null context starts a fresh sequence, while a disposed one is rejected, so a
            // finished context cannot be reused.
            if (context == null) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();

            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, desiredSegment, uiModeRequired, lockRequired, timeout);
        }

        #endregion

        private void Sequence_ReleaseDirectCommunication_Impl_21A3D5D7(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            #region Generated Sequence Code

            if (context.ExecutionPosition < 0) throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionNotStartedException();

            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Running;

            bool sequenceResult = default(bool);

            if (context.ExecutionPosition == 0)
            {

            } else
                sequenceResult = (bool) context.PopObject();

            if (context.ExecutionPosition > 0)
                throw new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.ExecutionFinishedException();

            if (BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context)) System.Diagnostics.Debugger.Break();

            #endregion Generated Sequence Code
            
            // Enforces the pairing: releasing with an empty stack violates the contract.
            DbC.Require(this, commRequestStack.Count > 0, "'ReleaseDirectCommunication()' called without prior call to 'RequestDirectCommunication()'!");

            bool oldLockState = (bool)commRequestStack.Pop();

            // Example: an outer request with lockRequired while not the owner pushes false and
            // takes the lock, and a nested request then pushes true. The nested release pops true
            // and keeps the lock, and the outer release pops false and unlocks. If the lock was
            // already held before the outer request, neither release unlocks.
            if (_uiMode.IsLockOwner.Value)
            {
                if (!oldLockState)
                {
                    _uiMode.IsLockOwner.Value = false;
                    // Ownership is cleared before the unlock command starts, mirroring the
                    // request, and the assertion expects the command to finish synchronously.
                    _uiMode.DeviceModelUnlock_Internal.StartCommand();
                    DbC.Assert(this, _uiMode.DeviceModelUnlock_Internal.State == PrireLin.DataTypes.ECommandState.Finished, "Unlock command not finished");
                }
            }
           context.SetSequenceResult(BrinoLin.Infrastructure.Exceptions.CoDIAException.Success);

            #region Generated Sequence Code

            context.ExecutionState = BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext.SequenceExecutionState.Finished;

            #endregion Generated Sequence Code
        }

        #region Generated Sequence Code

        [BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceImplementationFound]
        private void Sequence_ReleaseDirectCommunication_Proxy_21A3D5D7(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            object[] args = context.SequenceParameters;
            Sequence_ReleaseDirectCommunication_Impl_21A3D5D7(context);
        }

        public void Sequence_ReleaseDirectCommunication(BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext context)
        {
            BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction sequenceFunction = new BrinoLin.Infrastructure.AsynchronousExecution.Implementation.SequenceFunction(Sequence_ReleaseDirectCommunication_Proxy_21A3D5D7);

            if (context == null) context = new BrinoLin.Infrastructure.AsynchronousExecution.SequenceContext();

            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

            context.ContextInformation.SequenceFunction = sequenceFunction;

            // Started with no extra arguments, so the proxy calls the implementation with the
            // context alone.
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context);
        }

        #endregion
    }
}
