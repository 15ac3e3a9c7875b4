/*
 * Holds the session-side UI-mode state: segment selection, lock ownership and flags. It also
 * provides two sequences that ask a UIModeManagerSession to request or release direct device
 * communication. Activate creates that manager and Deactivate releases it, so Activate must come
 * before either sequence reaches its forwarding step. Each public Sequence_ method stores a proxy
 * on the SequenceContext, packs its arguments into an object array and passes both to
 * CoRoutine.ExecuteSequence. The proxy unpacks the array into the Impl method, which uses
 * ExecutionPosition as a resume point.
 */
using System;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder.Attributes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using BrinoLin.Services.Application.DataAccess.DataSynchronizationService;
using PrireLin.Frameworks.DataObjects.Communication;
using BrinoLin.Services.Application.DataAccess.DataAccessService;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using Briririx.Adm.DeviceModel;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Dmam.DeviceModel
{
	/// <summary>
	/// This type is the UIMode field of CommissioningSession, OscilloscopeSession, SnapshotSession
	/// and SystemOnlineSession.
	/// </summary>
	public class UIModeOnlineSessionContainer : DataObjectContainerBase, IUIModeOnlineSessionContainer
	{
		/// <summary>
		/// Both sequences forward to this manager, so it must exist before they run.
		/// </summary>
		UIModeManagerSession _uiModeManager;
		/// <summary>
		/// SelectSegment, UIModeRequired and EnsureUnmodifiedSessionOnSwitch are writable without
		/// freezing the session first, while GuiCheckOtherModifiedSessions uses the attribute's
		/// defaults.
		/// </summary>
		[NoConstraintsAttribute()]
		[DAWritableAttribute(FreezeSessionBeforeWrite=false)]
		public CommandDataObject   SelectSegment;
		[NoConstraintsAttribute()]
		[ConstantEnumerationDefaultAttribute(0)]
		public GenericNonExtendableEnumerationDataObject<SegmentEnum>   SelectedSegment;
		[DAWritableAttribute()]
		[NoConstraintsAttribute()]
		public CommandDataObject   GuiCheckOtherModifiedSessions;
		/// <summary>
		/// Only IsLockOwner has a constant default here. Locked, SegmentId and Enabled carry none,
		/// unlike their counterparts in UIModeOnlineContainer.
		/// </summary>
		[ConstantBooleanDefaultAttribute(false)]
		[NoConstraintsAttribute()]
		public BooleanDataObject   IsLockOwner;
		[NoConstraintsAttribute()]
		public BooleanDataObject   Locked;
		[NoConstraintsAttribute()]
		public U8DataObject   SegmentId;
		[NoConstraintsAttribute()]
		public BooleanDataObject   Enabled;		/// <summary>
		///  DAC60CH0: (0x001)<br>
		///  Lock device model.
 	    ///</summary>
		[NoConstraintsAttribute()]
		internal DeviceModelCommandDataObject   DeviceModelLock_Internal;		/// <summary>
		///  DAC60CH0: (0x001)<br>
		///  Unlock device model.
 	    ///</summary>
		[NoConstraintsAttribute()]
		internal DeviceModelCommandDataObject   DeviceModelUnlock_Internal;		/// <summary>
		///  DAC60CH0: (0x001)<br>
		///  Specify whether uiMode is required.
 	    ///</summary>
		[NoConstraintsAttribute()]
		[DAWritableAttribute(FreezeSessionBeforeWrite=false)]
		public BooleanDataObject   UIModeRequired;
		[NoConstraintsAttribute()]
		[DAWritableAttribute(FreezeSessionBeforeWrite=false)]
		public BooleanDataObject   EnsureUnmodifiedSessionOnSwitch;		public void Activate() { _uiModeManager = new UIModeManagerSession(this); }
		/// <summary>
		/// Calling Deactivate before Activate dereferences a null manager and throws
		/// NullReferenceException.
		/// </summary>
		public void Deactivate() { _uiModeManager.Release(); }


#region "Interface implementations"
		
		/// <summary>
		/// Only these five objects are exposed through the interface; the commands and the writable
		/// flags are reached through the public fields.
		/// </summary>
		public GenericNonExtendableEnumerationDataObject<SegmentEnum> SelectedSegment_ { get { return SelectedSegment; } }
		public BooleanDataObject IsLockOwner_ { get { return IsLockOwner; } }
		public BooleanDataObject Locked_ { get { return Locked; } }
		public U8DataObject SegmentId_ { get { return SegmentId; } }
		public BooleanDataObject Enabled_ { get { return Enabled; } }


#endregion

		public void Sequence_RequestDirectCommunication(SequenceContext context, SegmentEnum desiredSegment, bool uiModeRequired, bool lockrequired, int timeout)
		{
			SequenceFunction proxy = Sequence_RequestDirectCommunication_Proxy_6A210AEE;
			// A null context starts a fresh sequence, but a disposed one is rejected below.
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = proxy;
			object[] _sequenceParameters;
			// The order must match the casts in the proxy: SegmentEnum, bool, bool, int. Swapping
			// entries makes unboxing throw InvalidCastException.
			_sequenceParameters = new object[] {desiredSegment, uiModeRequired, lockrequired, timeout};
			CoRoutine.ExecuteSequence(context, _sequenceParameters);
		}
		
		private void Sequence_RequestDirectCommunication_Impl_6A210AEE(SequenceContext context, SegmentEnum desiredSegment, bool uiModeRequired, bool lockrequired, int timeout)
		{

			// A negative position means the coroutine has not started the sequence.
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			// Position 1 is the resume point after the yield, and it skips straight to finishing;
			// a position above 1 means the sequence has already finished.
			if (context.ExecutionPosition != 1)
			{
				if (context.ExecutionPosition > 1)
					throw new ExecutionFinishedException();
				if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
					System.Diagnostics.Debugger.Break();
				// The manager's sequence runs on a child of this context with the same four
				// arguments.
				_uiModeManager.Sequence_RequestDirectCommunication(context.NewChild(),desiredSegment, uiModeRequired, lockrequired, timeout);
				
				context.Yield();
				// When WaitForResponse(1) is true, the arguments are written back in proxy order
				// and the method returns with the state still Running, so a later re-entry sees
				// the same values. Otherwise BreakAfterYield is set and the method falls through
				// to Finished in the same call.
				if (context.WaitForResponse(1))
				{
					object[] parameters = context.SequenceParameters;
					parameters[0] = desiredSegment;
					parameters[1] = uiModeRequired;
					parameters[2] = lockrequired;
					parameters[3] = timeout;
					return;
				}
				context.BreakAfterYield = true;
			}
			if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			// Reaching here marks the sequence Finished, whether it was resumed at position 1 or
			// fell through.
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}
		
		[SequenceImplementationFoundAttribute()]
		private void Sequence_RequestDirectCommunication_Proxy_6A210AEE(SequenceContext context)
		{
			// The parameter array is the one built in the public method, so its layout is fixed by
			// that method.
			object[] parameters = context.SequenceParameters;
			Sequence_RequestDirectCommunication_Impl_6A210AEE(context, (SegmentEnum) parameters[0], (bool) parameters[1], (bool) parameters[2], (int) parameters[3]);
		}
		
		public void Sequence_ReleaseDirectCommunication(SequenceContext context)
		{
			SequenceFunction proxy = Sequence_ReleaseDirectCommunication_Proxy_0FCCB23E;
			if (context == null)
				context = new SequenceContext();
			if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
			context.ContextInformation.SequenceFunction = proxy;
			object[] _sequenceParameters;
			// The release sequence takes no arguments, so its array is empty and nothing is
			// written back after the wait.
			_sequenceParameters = new object[] {};
			CoRoutine.ExecuteSequence(context, _sequenceParameters);
		}
		
		private void Sequence_ReleaseDirectCommunication_Impl_0FCCB23E(SequenceContext context)
		{

			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
			if (context.ExecutionPosition != 1)
			{
				if (context.ExecutionPosition > 1)
					throw new ExecutionFinishedException();
				if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
					System.Diagnostics.Debugger.Break();
				// As with the request sequence, this forwards to the manager on a child context
				// and then yields.
				_uiModeManager.Sequence_ReleaseDirectCommunication(context.NewChild());
				
				context.Yield();
				// A true wait result returns early without finishing; otherwise the flow continues
				// to Finished as in the request sequence.
				if (context.WaitForResponse(1))
					return;
				context.BreakAfterYield = true;
			}
			if (AutomaticBreakpoints.ProcessAtomaticBreak(context))
				System.Diagnostics.Debugger.Break();
			context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
		}
		
		[SequenceImplementationFoundAttribute()]
		private void Sequence_ReleaseDirectCommunication_Proxy_0FCCB23E(SequenceContext context)
		{
			object[] parameters = context.SequenceParameters;
			Sequence_ReleaseDirectCommunication_Impl_0FCCB23E(context);
		}
	}
}
