/*
 * Runs device commissioning, snapshot and tag-import commands for up to four segments as resumable
 * sequences, and mirrors their progress into the Progress data object. Each public Sequence_
 * method registers a proxy with the CoRoutine runtime. The proxy unpacks SequenceParameters and
 * calls an Impl method, which is a state machine keyed on context.ExecutionPosition; at each wait
 * it pushes its locals onto the context and pops them in reverse order when resumed. The three
 * start sequences pick a segment command and run Sequence_StartCommissioningCommand as a child,
 * which checks the device status, writes COMMISSIONING_CMD and then polls until an end state.
 * _commissioningCommandActive lets only one command run at a time, and Sequence_Cancel writes the
 * remembered cancel command and then waits until the command's epilogue continues it.
 */
#region Assemblies

using System;
using System.Collections;
using Briririx.DataTypes;
using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
using PrireLin.Services.Infrastructure.ModuleTimerService;
using PrireLin.Services.ProtocolSpecific.FF;

#endregion

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
	/// <summary>
	/// Extends TbAdmCommissioningOnlineContainer, from which the COMMISSIONING_CMD,
	/// COMMISSIONING_STATUS, COMMISSIONING_PROGRESS, TAGIMPORT_STATE and TAGIMPORT_PROGRESS objects
	/// used by the sequences below are inherited, since they are not declared here.
	/// </summary>
	[SessionOnlyContainerAttribute]
	public class TBAdmCommissioningOnlineSessionContainer : TbAdmCommissioningOnlineContainer
	{
		#region Data Objects

		/// <summary>
		/// Only its IsDAWritable flag is read here; StartCommissioning and StartTagImport refuse to
		/// run unless the OOS block-mode condition on this attribute makes it writable.
		/// </summary>
		[NoConstraintsAttribute]
		[DAWritableInBlockModeAttribute(EBlockMode.OOS)]
		public BooleanDataObject BlockModeHelper;

		/// <summary>
		/// Shown to the user while a command runs; ResetProgress returns it to 0 of 100 with an
		/// empty label and IsNotApplicable set, and StartCommissioningCommand clears
		/// IsNotApplicable to make it visible.
		/// </summary>
		[DynamicAttributeAttribute("Min")]
		[DynamicAttributeAttribute("Max")]
		[DynamicAttributeAttribute("IsMarquee")]
		[DynamicLabelAttribute("Briririx.ZenraFen.DeviceModel.Strings", "CommissioningCommand.Progress", "baec0fd9-e24d-4f0f-a34d-dfa4a3c37720", "Idle", "Commissioning command progress parameter")]
		[NoConstraintsAttribute]
		public ProgressDataObject Progress;

		#endregion

		#region Properties, Indexers

		/// <summary>
		/// True from the moment Sequence_Cancel's write succeeds until its position 2 or its
		/// failure path puts -1 back; the start and poll sequences check it after each response so
		/// they stop early.
		/// </summary>
		private bool IsCommandCanceled
		{
			get { return (_requestIdentifierCancelCommand != -1); }
		}

		#endregion

		#region Non-public methods

		/// <summary>
		/// Called from Decorate, at the start and end of every command, and when a cancel finishes
		/// or fails, so the bar keeps no stale label or value between commands.
		/// </summary>
		private void ResetProgress()
		{
			Progress.Max = 100;
			Progress.Value = 0;
			Progress.Label = LocalizedStringValue.Empty;
			Progress.IsNotApplicable = true;
		}

		#endregion

		#region Constants, Fields, Properties, Indexers

		private string _sequenceDomain;
		/// <summary>
		/// The explicit server does every device read and write below; the timer server supplies
		/// SynchronizeRequest and the 500 ms DelayRequest used between polls.
		/// </summary>
		private IExplicitDataObjectCommunicationServer _explicitCommServer;
		private IModuleTimerServer _moduleTimerServer;
		/// <summary>
		/// Set by each start sequence before it launches the command and consumed by
		/// Sequence_Cancel, which writes it once and then replaces it with DoNothing.
		/// </summary>
		private CommissioningCommandEnum _cancelCommand;

		/// <summary>
		/// -1 means no cancel is pending; any other value is the request identifier of the waiting
		/// Sequence_Cancel, which the command epilogue passes to CoRoutine.ContinueSequence.
		/// </summary>
		private int _requestIdentifierCancelCommand = -1;
		/// <summary>
		/// Label shown from the start of every command; the tag-import poll never replaces it.
		/// </summary>
		private readonly LocalizedStringValue _msgInitializing =
			new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "CommissioningCommand.Initialize",
				"dcbd0487-6fd3-4db0-bc9f-300c241c1245",
				"Initializing",
				"Progress bar status message");
		/// <summary>
		/// Replaces the initializing label once the commissioning poll has seen status Idle.
		/// </summary>
		private readonly LocalizedStringValue _msgRecordingSnapshot =
			new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "CommissioningCommand.RecordingSnapshot",
				"01d5d985-2e08-40d6-b864-811ea4611350",
				"Recording Snapshot",
				"Progress bar status message");
		/// <summary>
		/// Shown by Sequence_Cancel while the cancel write and the wait for the command to stop are
		/// in progress.
		/// </summary>
		private readonly LocalizedStringValue _msgCancel =
			new LocalizedStringValue("Briririx.ZenraFen.DeviceModel.Strings", "CommissioningCommand.Cancel",
				"ed6ed0d0-d1ba-446b-aad5-0592ad0ada1a",
				"Canceling",
				"Progress bar status message");

		#endregion

		#region Public methods

		/// <summary>
		/// Each entry is read with 'as', so a value of the wrong type becomes null and fails the
		/// DbC check just like a null value.
		/// </summary>
		public override void Initialize(IDictionary initData)
		{
			_sequenceDomain = initData["SequenceDomain"] as string;
			_explicitCommServer = initData["ExplicitDataObjectCommunicationServer"] as IExplicitDataObjectCommunicationServer;
			_moduleTimerServer = initData["ModuleTimerServer"] as IModuleTimerServer;

			DbC.RequireMemberNotNull(this, _sequenceDomain);
			DbC.RequireMemberNotNull(this, _explicitCommServer);
			DbC.RequireMemberNotNull(this, _moduleTimerServer);

			// Base initialization runs only after all three dependencies pass their checks, so a
			// failed check leaves the base uninitialized.
			base.Initialize(initData);
		}

		public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate(name, forceInternal, initializationFinished, isSession);
			// Runs after base decoration so Progress starts hidden at 0 of 100 with no label.
			ResetProgress();
		}

		/// <summary>
		/// Maps segmentIndex 0 to 3 onto Segment1SnapshotOnly through Segment4SnapshotOnly and runs
		/// that command as a child; for example segmentIndex 2 writes Segment3SnapshotOnly. Unlike
		/// the other two start sequences it does not check BlockModeHelper.
		/// </summary>
		private void Sequence_StartSnapshot_Impl_1A599AA9(SequenceContext context, int segmentIndex)
		{
			// A negative position means the runtime has not started this sequence; a position
			// beyond the last case reaches the default and throws ExecutionFinishedException.
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();

			context.ExecutionState = SequenceContext.SequenceExecutionState.Captured;

			#region Local Variables
			CommissioningCommandEnum cmd = default(CommissioningCommandEnum);
			int segmentIndex2 = 0;
			#endregion

			#region Execution Position Restoration

			// A non-zero position means a resume; locals are popped in the reverse of the order in
			// which SequenceSave pushed them, so segmentIndex2 comes out first.
			if (context.ExecutionPosition != 0)
			{
				segmentIndex2 = (int)context.PopObject();
				cmd = (CommissioningCommandEnum)context.PopObject();
			}

			#endregion

			switch (context.ExecutionPosition)
			{
				#region ExecutePointPosition = 0

				case 0:
					{
						#region Prologue

						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();

						#endregion
						segmentIndex2 = segmentIndex;
						switch (segmentIndex2)
						{
							case 0:
								cmd = CommissioningCommandEnum.Segment1SnapshotOnly;
								break;

							case 1:
								cmd = CommissioningCommandEnum.Segment2SnapshotOnly;
								break;

							case 2:
								cmd = CommissioningCommandEnum.Segment3SnapshotOnly;
								break;

							case 3:
								cmd = CommissioningCommandEnum.Segment4SnapshotOnly;
								break;

							// Any other index, such as 4 or -1, ends the sequence with an error
							// result, and no command is started.
							default:
								context.SetSequenceResult(new CoDIAException(string.Format("Invalid segment index: {0}", segmentIndex)));
								goto SequenceEpilogue;
						}

						// Remembered before the child starts so that a Sequence_Cancel issued
						// while the command runs knows what to write.
						_cancelCommand = CommissioningCommandEnum.CancelSnapshot;

						// The child runs in its own context from NewChild; its outcome arrives in
						// context.ExecutionResult at position 1.
						Sequence_StartCommissioningCommand(context.NewChild(), cmd);

						context.Yield();
						// True means the child has not answered yet, so the locals are saved and
						// the method returns, to be re-entered at position 1. False continues
						// straight into case 1 with BreakAfterYield set.
						if (context.WaitForResponse(1))
							goto SequenceSave;
						context.BreakAfterYield = true;
						goto case 1;
					}

				#endregion   //ExecutePointPosition = 0

				#region ExecutePointPosition = 1

				case 1:
					{
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();
						// The child's result becomes this sequence's result unchanged, so its
						// errors, including cancellation, reach the caller.
						context.SetSequenceResult(context.ExecutionResult.Result);
						goto SequenceEpilogue;
					}

					#endregion   //ExecutePointPosition = 1


				#region Default for Execution Position Error

				default:
					throw new ExecutionFinishedException();

				#endregion   //Default for Execution Position Error
			}
			#region Epilogue

			// Flushed marks the sequence as finished for the runtime; error exits set their result
			// before jumping here.
			SequenceEpilogue:
			context.ExecutionState = SequenceContext.SequenceExecutionState.Flushed;

			return;

			#endregion   //Epilogue

			// Besides saving the locals, SequenceSave writes segmentIndex back into
			// SequenceParameters[0] so the proxy can pass it again when the sequence resumes.
			SequenceSave:
			context.PushObject(cmd);
			context.PushObject(segmentIndex2);
			context.SequenceParameters[0] = segmentIndex;
		}

		/// <summary>
		/// Unboxes the segment index the runtime keeps in SequenceParameters[0] and calls the state
		/// machine; the cast throws if that entry is not an int.
		/// </summary>
		[SequenceImplementationFoundAttribute]
		private void Sequence_StartSnapshot_Proxy_1A599AA9(SequenceContext context)
		{
			object[] sequenceParameters = context.SequenceParameters;

			Sequence_StartSnapshot_Impl_1A599AA9(context, (int)sequenceParameters[0]);
		}

		/// <summary>
		/// A null context starts a fresh sequence, while a disposed one is rejected because its run
		/// is finished. The proxy is registered on the context before CoRoutine.ExecuteSequence
		/// starts it with segmentIndex as the parameter.
		/// </summary>
		public void Sequence_StartSnapshot(SequenceContext context, int segmentIndex)
		{
			SequenceFunction function = Sequence_StartSnapshot_Proxy_1A599AA9;

			if (context == null)
				context = new SequenceContext();
			else if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			context.ContextInformation.SequenceFunction = function;

			CoRoutine.ExecuteSequence(context, segmentIndex);
		}

		/// <summary>
		/// Same flow as Sequence_StartSnapshot, but it first requires BlockModeHelper to be
		/// writable and maps the index onto the SegmentNCommissioning commands.
		/// </summary>
		private void Sequence_StartCommissioning_Impl_8ACA6B36(SequenceContext context, int segmentIndex)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();

			context.ExecutionState = SequenceContext.SequenceExecutionState.Captured;

			#region Local Variables
			CommissioningCommandEnum cmd = default(CommissioningCommandEnum);
			int segmentIndex2 = 0;
			#endregion

			#region Execution Position Restoration

			if (context.ExecutionPosition != 0)
			{
				segmentIndex2 = (int)context.PopObject();
				cmd = (CommissioningCommandEnum)context.PopObject();
			}

			#endregion

			switch (context.ExecutionPosition)
			{
				#region ExecutePointPosition = 0

				case 0:
					{
						#region Prologue

						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();

						#endregion
						// IsDAWritable is the block-mode gate; when it is false nothing is written
						// to the device and the result is an error.
						if (!BlockModeHelper.IsDAWritable)
						{
							context.SetSequenceResult(new CoDIAException("ADM TB is not in block mode OOS"));
							goto SequenceEpilogue;
						}

						segmentIndex2 = segmentIndex;
						switch (segmentIndex2)
						{
							case 0:
								cmd = CommissioningCommandEnum.Segment1Commissioning;
								break;

							case 1:
								cmd = CommissioningCommandEnum.Segment2Commissioning;
								break;

							case 2:
								cmd = CommissioningCommandEnum.Segment3Commissioning;
								break;

							case 3:
								cmd = CommissioningCommandEnum.Segment4Commissioning;
								break;

							default:
								context.SetSequenceResult(new CoDIAException(string.Format("Invalid segment index: {0}", segmentIndex)));
								goto SequenceEpilogue;
						}

						// The cancel command remembered for commissioning is CancelSnapshot, the
						// same one the snapshot sequence uses.
						_cancelCommand = CommissioningCommandEnum.CancelSnapshot;

						Sequence_StartCommissioningCommand(context.NewChild(), cmd);

						context.Yield();
						if (context.WaitForResponse(1))
							goto SequenceSave;
						context.BreakAfterYield = true;
						goto case 1;
					}

				#endregion   //ExecutePointPosition = 0

				#region ExecutePointPosition = 1

				case 1:
					{
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();
						context.SetSequenceResult(context.ExecutionResult.Result);
						goto SequenceEpilogue;
					}

					#endregion   //ExecutePointPosition = 1


				#region Default for Execution Position Error

				default:
					throw new ExecutionFinishedException();

				#endregion   //Default for Execution Position Error
			}
			#region Epilogue

			SequenceEpilogue:
			context.ExecutionState = SequenceContext.SequenceExecutionState.Flushed;

			return;

			#endregion   //Epilogue

			SequenceSave:
			context.PushObject(cmd);
			context.PushObject(segmentIndex2);
			context.SequenceParameters[0] = segmentIndex;
		}

		[SequenceImplementationFoundAttribute]
		private void Sequence_StartCommissioning_Proxy_8ACA6B36(SequenceContext context)
		{
			object[] sequenceParameters = context.SequenceParameters;

			Sequence_StartCommissioning_Impl_8ACA6B36(context, (int)sequenceParameters[0]);
		}

		/// <summary>
		/// Public entry for commissioning; same context rules as Sequence_StartSnapshot.
		/// </summary>
		public void Sequence_StartCommissioning(SequenceContext context, int segmentIndex)
		{
			SequenceFunction function = Sequence_StartCommissioning_Proxy_8ACA6B36;

			if (context == null)
				context = new SequenceContext();
			else if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			context.ContextInformation.SequenceFunction = function;

			CoRoutine.ExecuteSequence(context, segmentIndex);
		}

		/// <summary>
		/// Like Sequence_StartCommissioning, including the block-mode gate, but maps the index onto
		/// the SegmentNTagImport commands and remembers CancelTagImport for Sequence_Cancel.
		/// </summary>
		private void Sequence_StartTagImport_Impl_884CBAF0(SequenceContext context, int segmentIndex)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();

			context.ExecutionState = SequenceContext.SequenceExecutionState.Captured;

			#region Local Variables
			CommissioningCommandEnum cmd = default(CommissioningCommandEnum);
			int segmentIndex2 = 0;
			#endregion

			#region Execution Position Restoration

			if (context.ExecutionPosition != 0)
			{
				segmentIndex2 = (int)context.PopObject();
				cmd = (CommissioningCommandEnum)context.PopObject();
			}

			#endregion

			switch (context.ExecutionPosition)
			{
				#region ExecutePointPosition = 0

				case 0:
					{
						#region Prologue

						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();

						#endregion
						if (!BlockModeHelper.IsDAWritable)
						{
							context.SetSequenceResult(new CoDIAException("ADM TB is not in block mode OOS"));
							goto SequenceEpilogue;
						}

						segmentIndex2 = segmentIndex;
						switch (segmentIndex2)
						{
							case 0:
								cmd = CommissioningCommandEnum.Segment1TagImport;
								break;

							case 1:
								cmd = CommissioningCommandEnum.Segment2TagImport;
								break;

							case 2:
								cmd = CommissioningCommandEnum.Segment3TagImport;
								break;

							case 3:
								cmd = CommissioningCommandEnum.Segment4TagImport;
								break;

							default:
								context.SetSequenceResult(new CoDIAException(string.Format("Invalid segment index: {0}", segmentIndex)));
								goto SequenceEpilogue;
						}

						_cancelCommand = CommissioningCommandEnum.CancelTagImport;

						Sequence_StartCommissioningCommand(context.NewChild(), cmd);

						context.Yield();
						// Same wait pattern as the other start sequences: true suspends after
						// SequenceSave, false falls into case 1 at once.
						if (context.WaitForResponse(1))
							goto SequenceSave;
						context.BreakAfterYield = true;
						goto case 1;
					}

				#endregion   //ExecutePointPosition = 0

				#region ExecutePointPosition = 1

				case 1:
					{
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();
						context.SetSequenceResult(context.ExecutionResult.Result);
						goto SequenceEpilogue;
					}

					#endregion   //ExecutePointPosition = 1


				#region Default for Execution Position Error

				default:
					throw new ExecutionFinishedException();

				#endregion   //Default for Execution Position Error
			}
			#region Epilogue

			SequenceEpilogue:
			context.ExecutionState = SequenceContext.SequenceExecutionState.Flushed;

			return;

			#endregion   //Epilogue

			SequenceSave:
			context.PushObject(cmd);
			context.PushObject(segmentIndex2);
			context.SequenceParameters[0] = segmentIndex;
		}

		[SequenceImplementationFoundAttribute]
		private void Sequence_StartTagImport_Proxy_884CBAF0(SequenceContext context)
		{
			object[] sequenceParameters = context.SequenceParameters;

			Sequence_StartTagImport_Impl_884CBAF0(context, (int)sequenceParameters[0]);
		}

		/// <summary>
		/// Public entry for tag import; same context rules as the other start sequences.
		/// </summary>
		public void Sequence_StartTagImport(SequenceContext context, int segmentIndex)
		{
			SequenceFunction function = Sequence_StartTagImport_Proxy_884CBAF0;

			if (context == null)
				context = new SequenceContext();
			else if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			context.ContextInformation.SequenceFunction = function;

			CoRoutine.ExecuteSequence(context, segmentIndex);
		}

		/// <summary>
		/// Runs alongside an active command: it writes the remembered cancel command, then parks
		/// until the command's epilogue continues it, and only then clears the cancel flag and
		/// Progress.
		/// </summary>
		private void Sequence_Cancel_Impl_FFD6A253(SequenceContext context)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();

			context.ExecutionState = SequenceContext.SequenceExecutionState.Captured;

			switch (context.ExecutionPosition)
			{
				#region ExecutePointPosition = 0

				case 0:
					{
						#region Prologue

						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();

						#endregion
						// Checks the shared flag set by Sequence_StartCommissioningCommand; with
						// no command running, nothing is written.
						if (!_commissioningCommandActive)
						{
							context.SetSequenceResult(new CoDIAException("No commissioning command is active"));
							goto SequenceEpilogue;
						}

						// Progress switches to the Canceling label at 0 before the write, so the
						// cancel is visible while the device answers.
						Progress.Label = _msgCancel;
						Progress.Value = 0;

						COMMISSIONING_CMD.Value = (int)_cancelCommand;
						// The remembered command is used up here, so a second cancel during the
						// same run would write DoNothing.
						_cancelCommand = CommissioningCommandEnum.DoNothing;

						_explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), COMMISSIONING_CMD);

						context.Yield();
						// This sequence keeps no locals, so a pending response just returns
						// without a save step.
						if (context.WaitForResponse(1))
							return;
						context.BreakAfterYield = true;
						goto case 1;
					}

				#endregion   //ExecutePointPosition = 0

				#region ExecutePointPosition = 1

				case 1:
					{
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();
						if (context.ExecutionResult.IsSuccessful())
						{
							// Storing this request identifier makes IsCommandCanceled true; the
							// running command and its poller see it on their next response and
							// end, and the command's epilogue calls CoRoutine.ContinueSequence
							// with it.
							_requestIdentifierCancelCommand = context.RequestIdentifier;

							context.Yield();
							// Nothing is started here; the wait ends when that ContinueSequence
							// call resumes this sequence at position 2.
							if (context.WaitForResponse(2))
								return;
							context.BreakAfterYield = true;
							goto case 2;
						}
						else
						{
							// A failed cancel write passes on its error, clears the identifier so
							// the running command is not treated as canceled, and hides Progress.
							context.SetSequenceResult(context.ExecutionResult.Result);
							_requestIdentifierCancelCommand = -1;
							ResetProgress();
						}
						goto SequenceEpilogue;
					}

					#endregion   //ExecutePointPosition = 1

				#region ExecutePointPosition = 2

				case 2:
					{
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();
						// Reached once the command has stopped; putting back -1 lets the next
						// command run without being seen as canceled.
						_requestIdentifierCancelCommand = -1;
						ResetProgress();
						goto SequenceEpilogue;
					}

					#endregion   //ExecutePointPosition = 2


				#region Default for Execution Position Error

				default:
					throw new ExecutionFinishedException();

				#endregion   //Default for Execution Position Error
			}
			#region Epilogue

			// Every exit reaches this point except the suspending returns at positions 0 and 1.
			SequenceEpilogue:
			context.ExecutionState = SequenceContext.SequenceExecutionState.Flushed;

			#endregion   //Epilogue
		}

		[SequenceImplementationFoundAttribute]
		private void Sequence_Cancel_Proxy_FFD6A253(SequenceContext context)
		{
			object[] sequenceParameters = context.SequenceParameters;

			Sequence_Cancel_Impl_FFD6A253(context);
		}

		/// <summary>
		/// Public entry; the cancel takes no parameters, so ExecuteSequence is called with the
		/// context alone.
		/// </summary>
		public void Sequence_Cancel(SequenceContext context)
		{
			SequenceFunction function = Sequence_Cancel_Proxy_FFD6A253;

			if (context == null)
				context = new SequenceContext();
			else if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			context.ContextInformation.SequenceFunction = function;

			CoRoutine.ExecuteSequence(context);
		}

		/// <summary>
		/// Runs one device command: a timer sync, a read of COMMISSIONING_STATUS, a write of cmd
		/// only if the device is Idle, a second sync, and then the poller that matches cmd. The
		/// already-active check returns directly, and every other path ends in the shared epilogue
		/// below.
		/// </summary>
		private void Sequence_StartCommissioningCommand_Impl_6300C9F7(SequenceContext context, CommissioningCommandEnum cmd)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();

			context.ExecutionState = SequenceContext.SequenceExecutionState.Captured;

			#region Local Variables
			// error is carried across resumes through SequenceSave and decides the final result in
			// the epilogue; null means the last execution result is used.
			CoDIAException error = null;
			#endregion

			#region Execution Position Restoration

			if (context.ExecutionPosition != 0)
				error = (CoDIAException)context.PopObject();

			#endregion

			switch (context.ExecutionPosition)
			{
				#region ExecutePointPosition = 0

				case 0:
					{
						#region Prologue

						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();

						#endregion
						error = null;

						// Only one command may run at a time; a second start fails without
						// touching Progress or the flag, so the running command is unaffected.
						if (_commissioningCommandActive)
						{
							context.SetSequenceResult(new CoDIAException("Sequence_StartCommissioningCommand() is already active"));
							context.ExecutionState = SequenceContext.SequenceExecutionState.Flushed;
							return;
						}

						// The flag is set before the first wait, so Sequence_Cancel can act from
						// this point on.
						_commissioningCommandActive = true;
						ResetProgress();

						Progress.Label = _msgInitializing;
						// Clearing IsNotApplicable after the reset makes the bar visible with the
						// initializing label.
						Progress.IsNotApplicable = false;

						// Uses this sequence's own request identifier, so the timer server's reply
						// resumes it at position 1.
						_moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);

						context.Yield();
						if (context.WaitForResponse(1))
							goto SequenceSave;
						context.BreakAfterYield = true;
						goto case 1;
					}

				#endregion   //ExecutePointPosition = 0

				#region ExecutePointPosition = 1

				case 1:
					{
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();

						// The read result lands in COMMISSIONING_STATUS, which position 2 compares
						// against Idle.
						_explicitCommServer.Sequence_ReadDataObjectRequest(context.NewChild(), COMMISSIONING_STATUS);

						context.Yield();
						if (context.WaitForResponse(2))
							goto SequenceSave;
						context.BreakAfterYield = true;
						goto case 2;
					}

					#endregion   //ExecutePointPosition = 1

				#region ExecutePointPosition = 2

				case 2:
					{
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();
						// A failed read or a pending cancel skips the write; the epilogue then
						// reports the read result or the cancellation.
						if ((context.ExecutionResult.IsSuccessful()) &&
							(!IsCommandCanceled))
						{
							// The command is written only when the status read back is Idle;
							// any other status ends the sequence with an error and nothing is
							// written.
							if (COMMISSIONING_STATUS.Value == (int)CommissioningStatusEnum.Idle)
							{
								// cmd is put into the data object that the following write request
								// sends to the device.
								COMMISSIONING_CMD.Value = (int)cmd;

								_explicitCommServer.Sequence_WriteDataObjectRequest(context.NewChild(), COMMISSIONING_CMD);

								context.Yield();
								if (context.WaitForResponse(3))
									goto SequenceSave;
								context.BreakAfterYield = true;
								goto case 3;
							}
							else
							{
								// The device did not report Idle, so the command is not written.
								error = new CoDIAException(string.Format("Invalid commissioning status: {0}", COMMISSIONING_STATUS.Value));
							}
						}
						else
						{
							goto SequenceEpilogue;
						}
						goto SequenceEpilogue;
					}

					#endregion   //ExecutePointPosition = 2

				#region ExecutePointPosition = 3

				case 3:
					{
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();
						// After the write, a failure or a cancel again ends the sequence here
						// instead of polling.
						if ((context.ExecutionResult.IsSuccessful()) &&
							(!IsCommandCanceled))
						{
							//Give devices (ABR) a chance to step hardware
							_moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
							context.Yield();
							if (context.WaitForResponse(4))
								goto SequenceSave;
							context.BreakAfterYield = true;
							goto case 4;
						}
						else
						{
							goto SequenceEpilogue;
						}
					}

					#endregion   //ExecutePointPosition = 3

				#region ExecutePointPosition = 4

				case 4:
					{
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();
						// The poller is chosen by numeric range, which relies on each command
						// family lying between these bounds in CommissioningCommandEnum;
						// reordering that enum changes the choice. A value in neither range ends
						// with an error after the command has already been written.
						if ((int)cmd >= (int)CommissioningCommandEnum.Segment1Commissioning &&
							(int)cmd <= (int)CommissioningCommandEnum.CancelSnapshot)
						{
							Sequence_PollCommissioningStatus(context.NewChild());
							context.Yield();
							if (context.WaitForResponse(5))
								goto SequenceSave;
							context.BreakAfterYield = true;
							goto case 5;
						}
						else if ((int)cmd >= (int)CommissioningCommandEnum.Segment1TagImport &&
								 (int)cmd <= (int)CommissioningCommandEnum.CancelTagImport)
						{
							// Tag-import commands are followed by the tag-import state poll,
							// resumed at position 6.
							Sequence_PollTagImportStatus(context.NewChild());
							context.Yield();
							if (context.WaitForResponse(6))
								goto SequenceSave;
							context.BreakAfterYield = true;
							goto case 6;
						}
						else
						{
							error = new CoDIAException(string.Format("Invalid commissioning start command: {0}", cmd));
						}
						goto SequenceEpilogue;
					}

				#endregion   //ExecutePointPosition = 4

				#region ExecutePointPosition = 5

				case 5:
					{
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();
						// A failed poll keeps its response code as the error, so the epilogue
						// reports that code rather than the raw result.
						if (context.ExecutionResult.IsSuccessful() == false)
						{
							error = context.ExecutionResult.Result.ResponseCode;
						}
						goto SequenceEpilogue;
					}

				#endregion   //ExecutePointPosition = 5

				#region ExecutePointPosition = 6

				case 6:
					{
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();
						if (context.ExecutionResult.IsSuccessful() == false)
						{
							error = context.ExecutionResult.Result.ResponseCode;
						}
						goto SequenceEpilogue;
					}

					#endregion   //ExecutePointPosition = 6


				#region Default for Execution Position Error

				default:
					throw new ExecutionFinishedException();

				#endregion   //Default for Execution Position Error
			}
			#region Epilogue

			// error takes precedence over the last execution result; for example the 'Invalid
			// commissioning status' error built at position 2 is what the caller sees.
			SequenceEpilogue:
			if (error != null)
				context.SetSequenceResult(error);
			else
				context.SetSequenceResult(context.ExecutionResult.Result);

			// A pending cancel overrides any result: the waiting Sequence_Cancel is continued
			// first, and this sequence then reports cancellation.
			if (IsCommandCanceled)
			{
				//Either continue here (sync.) or by calling a continue out of band (async)
				CoRoutine.ContinueSequence(_requestIdentifierCancelCommand);
				context.SetSequenceResult(new CoDIAException("Commissioning command was canceled"));
			}

			// Runs on every exit path except the "already active" one, so
			// _commissioningCommandActive is cleared before the next command can start.
			ResetProgress();
			_commissioningCommandActive = false;
			context.ExecutionState = SequenceContext.SequenceExecutionState.Flushed;

			return;

			#endregion   //Epilogue

			// Saves error and writes cmd back into SequenceParameters[0] so the proxy passes it
			// again on resume.
			SequenceSave:
			context.PushObject(error);
			context.SequenceParameters[0] = cmd;
		}

		/// <summary>
		/// Unboxes cmd from SequenceParameters[0] for the state machine.
		/// </summary>
		[SequenceImplementationFoundAttribute]
		private void Sequence_StartCommissioningCommand_Proxy_6300C9F7(SequenceContext context)
		{
			object[] sequenceParameters = context.SequenceParameters;

			Sequence_StartCommissioningCommand_Impl_6300C9F7(context, (CommissioningCommandEnum)sequenceParameters[0]);
		}

		/// <summary>
		/// Private; only the three start sequences launch it, each with a child context.
		/// </summary>
		private void Sequence_StartCommissioningCommand(SequenceContext context, CommissioningCommandEnum cmd)
		{
			SequenceFunction function = Sequence_StartCommissioningCommand_Proxy_6300C9F7;

			if (context == null)
				context = new SequenceContext();
			else if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			context.ContextInformation.SequenceFunction = function;

			CoRoutine.ExecuteSequence(context, cmd);
		}

		/// <summary>
		/// Reads COMMISSIONING_STATUS and COMMISSIONING_PROGRESS in one request, repeating every
		/// 500 ms. Until a read shows Idle it counts down 20 tries; after that it keeps syncing and
		/// re-reading until the status leaves Idle.
		/// </summary>
		private void Sequence_PollCommissioningStatus_Impl_5FF3FD34(SequenceContext context)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();

			context.ExecutionState = SequenceContext.SequenceExecutionState.Captured;

			#region Local Variables
			int index = 0;
			string statusText = null;
			string text = null;
			// All these locals survive each wait through SequenceSave, so the try counter and the
			// Idle flag persist across resumes.
			IDataObjectBase[] dos = null;
			bool completed = false;
			int noOfTries = 0;
			#endregion

			#region Execution Position Restoration

			if (context.ExecutionPosition != 0)
			{
				index = (int)context.PopObject();
				dos = (IDataObjectBase[])context.PopObject();
				text = (string)context.PopObject();
				statusText = (string)context.PopObject();
				noOfTries = (int)context.PopObject();
				completed = (bool)context.PopObject();
			}

			#endregion

			switch (context.ExecutionPosition)
			{
				#region ExecutePointPosition = 0

				case 0:
					#region Prologue

					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();

					#endregion
					completed = false;
					// With 20 tries, the first non-Idle read leaves 19 and the twentieth reaches 0
					// and fails before another delay, so the device gets 20 reads and 19 delays of
					// 500 ms, at least 9.5 seconds, to report Idle.
					noOfTries = 20;

				// Loop head; position 3 jumps back here after each delay.
				SequencePosition2:
					dos = new IDataObjectBase[] { COMMISSIONING_STATUS, COMMISSIONING_PROGRESS };
					// Passes this sequence's request identifier along with the child context.
					_explicitCommServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, dos);
					context.Yield();
					if (context.WaitForResponse(1))
						goto SequenceSave;
					context.BreakAfterYield = true;
					goto case 1;

				#endregion   //ExecutePointPosition = 0

				#region ExecutePointPosition = 1

				case 1:
					{
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();

						if ((context.ExecutionResult.IsSuccessful()) &&
							(!IsCommandCanceled))
						{
							// completed is only set true here and is saved across resumes, so once
							// Idle has been seen the try counter is no longer consulted.
							if (COMMISSIONING_STATUS.Value == (int)CommissioningStatusEnum.Idle)
								completed = true;

							if (completed)
							{
								Progress.Label = _msgRecordingSnapshot;
								// Progress shows the device's own progress value, read in the same
								// request as the status.
								Progress.Value = (uint)COMMISSIONING_PROGRESS.Value;

								_moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
								context.Yield();
								if (context.WaitForResponse(2))
									goto SequenceSave;
								context.BreakAfterYield = true;
								goto case 2;
							}
							else
							{
								noOfTries--;
								if (noOfTries == 0)
								{
									Log.Error(this, "Failed to start Commissioning command");
									context.SetSequenceResult(new CoDIAException("Failed to start Commissioning command"));
									goto SequenceEpilogue;
								}
								goto SequenceDelay;
							}
						}
						else
						{
							// A failed read or a pending cancel ends the poll with the current
							// result; StartCommissioningCommand then sees the cancel in its
							// epilogue.
							context.SetSequenceResult(context.ExecutionResult.Result);
							goto SequenceEpilogue;
						}
					}

				#endregion   //ExecutePointPosition = 1

				#region ExecutePointPosition = 2

				case 2:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();

					// Position 2 looks at the status read before the sync; while it is still Idle
					// the code falls through to the delay and reads again.
					if (COMMISSIONING_STATUS.Value != (int)CommissioningStatusEnum.Idle)
					{
						index = COMMISSIONING_STATUS.Value;
						switch (index)
						{
							// These two statuses end the poll with the current execution result;
							// every other non-Idle value is turned into an error.
							case (int)CommissioningStatusEnum.CommissioningError:
							case (int)CommissioningStatusEnum.HardwareProblem:
								context.SetSequenceResult(context.ExecutionResult.Result);
								goto SequenceEpilogue;
							default:
								// A value not defined in CommissioningStatusEnum is reported by
								// number, for example 'Unknown CommissioningStatusEnum value
								// (42)'.
								if (Enum.IsDefined(typeof(CommissioningStatusEnum), COMMISSIONING_STATUS.Value))
									statusText = Enum.GetName(typeof(CommissioningStatusEnum), COMMISSIONING_STATUS.Value);
								else
									statusText = string.Format("Unknown CommissioningStatusEnum value ({0})", COMMISSIONING_STATUS.Value);
								text = "Commissioning command failed. Status: " + statusText;
								Log.Error(this, text);
								context.SetSequenceResult(new CoDIAException(text));
								goto SequenceEpilogue;
						}
					}

				SequenceDelay:
					_moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(500));
					context.Yield();
					if (context.WaitForResponse(3))
						goto SequenceSave;
					context.BreakAfterYield = true;
					goto case 3;

				#endregion   //ExecutePointPosition = 2

				#region ExecutePointPosition = 3

				case 3:
					{
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();
						goto SequencePosition2;
					}

					#endregion   //ExecutePointPosition = 3


				#region Default for Execution Position Error

				default:
					throw new ExecutionFinishedException();

				#endregion   //Default for Execution Position Error
			}
			#region Epilogue

			// Whatever result was set on the way here is what the command sequence receives at
			// position 5.
			SequenceEpilogue:
			context.ExecutionState = SequenceContext.SequenceExecutionState.Flushed;

			return;

			#endregion   //Epilogue

			// The push order must be the reverse of the pops at the top; index is pushed last and
			// popped first.
			SequenceSave:
			context.PushObject(completed);
			context.PushObject(noOfTries);
			context.PushObject(statusText);
			context.PushObject(text);
			context.PushObject(dos);
			context.PushObject(index);
		}

		[SequenceImplementationFoundAttribute]
		private void Sequence_PollCommissioningStatus_Proxy_5FF3FD34(SequenceContext context)
		{
			object[] sequenceParameters = context.SequenceParameters;

			Sequence_PollCommissioningStatus_Impl_5FF3FD34(context);
		}

		/// <summary>
		/// Private; started only from position 4 of the command sequence for commands in the
		/// commissioning range.
		/// </summary>
		private void Sequence_PollCommissioningStatus(SequenceContext context)
		{
			SequenceFunction function = Sequence_PollCommissioningStatus_Proxy_5FF3FD34;

			if (context == null)
				context = new SequenceContext();
			else if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			context.ContextInformation.SequenceFunction = function;

			CoRoutine.ExecuteSequence(context);
		}

		/// <summary>
		/// Same polling scheme as the commissioning poll, but on TAGIMPORT_STATE and
		/// TAGIMPORT_PROGRESS; the Progress label is left as set at the start, and the loop ends
		/// when the state reaches Completed or a later value.
		/// </summary>
		private void Sequence_PollTagImportStatus_Impl_690B00C5(SequenceContext context)
		{
			if (context.ExecutionPosition < 0)
				throw new ExecutionNotStartedException();

			context.ExecutionState = SequenceContext.SequenceExecutionState.Captured;

			#region Local Variables
			int index = 0;
			string statusText = null;
			string text = null;
			IDataObjectBase[] dos = null;
			bool completed = false;
			int noOfTries = 0;
			#endregion

			#region Execution Position Restoration

			if (context.ExecutionPosition != 0)
			{
				index = (int)context.PopObject();
				dos = (IDataObjectBase[])context.PopObject();
				text = (string)context.PopObject();
				statusText = (string)context.PopObject();
				noOfTries = (int)context.PopObject();
				completed = (bool)context.PopObject();
			}

			#endregion

			switch (context.ExecutionPosition)
			{
				#region ExecutePointPosition = 0

				case 0:
					#region Prologue

					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();

					#endregion
					completed = false;
					noOfTries = 20;

				SequencePosition2:
					dos = new IDataObjectBase[] { TAGIMPORT_STATE, TAGIMPORT_PROGRESS };
					_explicitCommServer.Sequence_ReadMultipleDataObjectsRequest(context.NewChild(), context.RequestIdentifier, dos);
					context.Yield();
					if (context.WaitForResponse(1))
						goto SequenceSave;
					context.BreakAfterYield = true;
					goto case 1;

				#endregion   //ExecutePointPosition = 0

				#region ExecutePointPosition = 1

				case 1:
					{
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();

						if ((context.ExecutionResult.IsSuccessful()) &&
							(!IsCommandCanceled))
						{
							// Idle sets completed, after which the try counter is no longer
							// consulted; 20 reads without Idle end with the same 'Failed to start'
							// error as the commissioning poll.
							if (TAGIMPORT_STATE.Value == (int)Briririx.DataTypes.TagImportStateEnum.Idle)
								completed = true;

							if (completed)
							{
								Progress.Value = (uint)COMMISSIONING_PROGRESS.Value;
								_moduleTimerServer.SynchronizeRequest(context.RequestIdentifier);
								context.Yield();
								if (context.WaitForResponse(2))
									goto SequenceSave;
								context.BreakAfterYield = true;
								goto case 2;
							}
							else
							{
								noOfTries--;
								if (noOfTries == 0)
								{
									Log.Error(this, "Failed to start Commissioning command");
									context.SetSequenceResult(new CoDIAException("Failed to start Commissioning command"));
									goto SequenceEpilogue;
								}
								goto SequenceDelay;
							}
						}
						else
						{
							context.SetSequenceResult(context.ExecutionResult.Result);
							goto SequenceEpilogue;
						}
					}

				#endregion   //ExecutePointPosition = 1

				#region ExecutePointPosition = 2

				case 2:
					if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
						System.Diagnostics.Debugger.Break();

					// States numerically at or above Completed are treated as final, which relies
					// on the order of TagImportStateEnum; lower states, Idle included, fall
					// through to the delay and another read.
					if (TAGIMPORT_STATE.Value >= (int)TagImportStateEnum.Completed)
					{
						index = TAGIMPORT_STATE.Value;
						switch (index)
						{
							case (int)TagImportStateEnum.Completed:
								goto SequenceEpilogue;
							// A tag identification time-out is only logged at debug level and ends
							// the poll without setting an error.
							case (int)TagImportStateEnum.TagIdentTimedOut:
								Log.Debug(this, "No all tags were read. Ident time out occurred");
								goto SequenceEpilogue;
							// Any other final state becomes an error naming the state, or giving
							// its number if it is not defined in TagImportStateEnum.
							default:
								if (Enum.IsDefined(typeof(TagImportStateEnum), TAGIMPORT_STATE.Value))
									statusText = Enum.GetName(typeof(TagImportStateEnum), TAGIMPORT_STATE.Value);
								else
									statusText = string.Format("Unknown TagImportStateEnum value ({0})", TAGIMPORT_STATE.Value);
								text = "Tag import failed. Status: " + statusText;
								Log.Error(this, text);
								context.SetSequenceResult(new CoDIAException(text));
								goto SequenceEpilogue;
						}
					}

				SequenceDelay:
					_moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromMilliseconds(500));
					context.Yield();
					if (context.WaitForResponse(3))
						goto SequenceSave;
					context.BreakAfterYield = true;
					goto case 3;

				#endregion   //ExecutePointPosition = 2

				#region ExecutePointPosition = 3

				case 3:
					{
						if (CoRoutine.Diagnostic.AutomaticBreakpoints.ProcessAtomaticBreak(context))
							System.Diagnostics.Debugger.Break();
						goto SequencePosition2;
					}

					#endregion   //ExecutePointPosition = 3


				#region Default for Execution Position Error

				default:
					throw new ExecutionFinishedException();

				#endregion   //Default for Execution Position Error
			}
			#region Epilogue

			SequenceEpilogue:
			context.ExecutionState = SequenceContext.SequenceExecutionState.Flushed;

			return;

			#endregion   //Epilogue

			SequenceSave:
			context.PushObject(completed);
			context.PushObject(noOfTries);
			context.PushObject(statusText);
			context.PushObject(text);
			context.PushObject(dos);
			context.PushObject(index);
		}

		[SequenceImplementationFoundAttribute]
		private void Sequence_PollTagImportStatus_Proxy_690B00C5(SequenceContext context)
		{
			object[] sequenceParameters = context.SequenceParameters;

			Sequence_PollTagImportStatus_Impl_690B00C5(context);
		}

		/// <summary>
		/// Private; started only from position 4 of the command sequence for commands in the
		/// tag-import range.
		/// </summary>
		private void Sequence_PollTagImportStatus(SequenceContext context)
		{
			SequenceFunction function = Sequence_PollTagImportStatus_Proxy_690B00C5;

			if (context == null)
				context = new SequenceContext();
			else if (context.IsDisposed())
				throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");

			context.ContextInformation.SequenceFunction = function;

			CoRoutine.ExecuteSequence(context);
		}

		#endregion

		/// <summary>
		/// Shared guard: set by StartCommissioningCommand at its start, cleared in its epilogue,
		/// and read by Sequence_Cancel to decide whether there is anything to cancel.
		/// </summary>
		private bool _commissioningCommandActive;
	}
}
